/*
 * Builds a pad plate for every bolt of a Tekla bolt group, with settings read from an INI
 * parameter file. 创建 checks the file, its version and the bolt group, then switches the work plane
 * to the bolt group's coordinate system. It builds one template plate centred on the local origin
 * just above the group's solid and gives it a single hole. It copies that plate to each bolt
 * position, deletes the template, restores the work plane and commits.
 */
using System;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using Operation = Tekla.Structures.Model.Operations.Operation;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Model.Operations;
using ModelObject = Tekla.Structures.Model.ModelObject;
using Solid = Tekla.Structures.Model.Solid;
using 轴线 = Tekla.Structures.Model.Grid;
using Point = Tekla.Structures.Geometry3d.Point;
using Line = Tekla.Structures.Geometry3d.Line;
using Part = Tekla.Structures.Model.Part;
using Tekla.Structures.Filtering;
using Tekla.Structures.Filtering.Categories;
using Tekla.Structures;
using Tekla.Structures.Model.Forms;
using Templates = Tekla.Structures.Model.Templates;
using 点 = Tekla.Structures.Geometry3d.Point;
using Beam = Tekla.Structures.Model.Beam;
using Connection = Tekla.Structures.Model.Connection;
using Model = Tekla.Structures.Model.Model;
using Op = Tekla.Structures.Model.Operations.Operation;
using System.Runtime.Remoting.Messaging;

namespace ZENRERIX
{
    public class J3
    {
        /// <summary>
        /// Minimum accepted value of the 版本号/参数版本号 entry; a file whose entry converts to a smaller
        /// integer is rejected.
        /// </summary>
        public static int 支持参数文件版本号 = 20210823;

        public static bool 创建(string 参数文件路径, BoltGroup 螺栓组)
        {
            string 提示 = "";
            if (System.IO.File.Exists(参数文件路径) == false)
            {
                提示 = "参数文件不存在";
            }
            else if (文本操作.ToInt(INI文件.读配置项("版本号", "参数版本号", "", 参数文件路径)) < 支持参数文件版本号)
            {
                // Only this first failing check is shown as a prompt at the end of the method,
                // which then returns false.
                提示 = "不支持该参数文件版本号";
            }
            else if (螺栓组 == null)
            {
                提示 = "螺栓组不能为null";
            }
            else
            {
                //修改坐标系
                Model 模型 = new Model();
                WorkPlaneHandler 工作平面 = 模型.GetWorkPlaneHandler();
                TransformationPlane 原平面 = 工作平面.GetCurrentTransformationPlane();
                // The original plane is saved first so it can be restored before committing.
                工作平面.SetCurrentTransformationPlane(new TransformationPlane(螺栓组.GetCoordinateSystem()));
                // The group is fetched again after the plane switch so that its solid and
                // BoltPositions are expressed in the bolt group's own coordinates.
                螺栓组 = new Model().SelectModelObject(螺栓组.Identifier) as BoltGroup;
                //参数
                string 前缀 = INI文件.读配置项("垫块", "前缀", "", 参数文件路径);
                string 起始编号 = INI文件.读配置项("垫块", "起始编号", "", 参数文件路径);
                string 厚度 = INI文件.读配置项("垫块", "厚度", "", 参数文件路径);
                if (厚度 == "" || 厚度 == "0")
                {
                    // An empty or "0" thickness falls back to the smallest value found in the
                    // bolted part's profile string.
                    厚度 = 数值转换.取最小值(文本操作.ToDoubleArray正(螺栓组.PartToBoltTo.Profile.ProfileString, false)).ToString();
                }
                double 宽度 = 文本操作.ToDouble(INI文件.读配置项("垫块", "宽度", "", 参数文件路径));
                string 材质 = INI文件.读配置项("垫块", "材质", "", 参数文件路径);
                if (材质 == "")
                {
                    材质 = 螺栓组.PartToBoltTo.Material.MaterialString;
                }
                double 孔径 = 文本操作.ToDouble(INI文件.读配置项("垫块", "孔径", "", 参数文件路径));
                Beam 板件 = new Beam();
                板件.Profile.ProfileString = "PL" + 厚度 + "*" + 宽度.ToString();
                板件.Material.MaterialString = 材质;
                板件.PartNumber.Prefix = 前缀;
                板件.PartNumber.StartNumber = 文本操作.ToInt(起始编号);
                板件.Position.Depth = Position.DepthEnum.MIDDLE;
                板件.Position.Rotation = Position.RotationEnum.FRONT;
                Solid 螺栓组实体 = 螺栓组.GetSolid();
                // Both points lie on the local X axis, centred on the origin. Their Z is the
                // solid's top plus half the thickness, so the middle-depth plate sits on top of
                // the group's solid.
                板件.StartPoint = new Point(-宽度 / 2, 0, 螺栓组实体.MaximumPoint.Z + double.Parse(厚度) / 2);
                板件.EndPoint = new Point(宽度 / 2, 0, 螺栓组实体.MaximumPoint.Z + double.Parse(厚度) / 2);
                板件.Insert();
                BoltArray boltArray = new BoltArray();
                boltArray.BoltSize = 20;
                boltArray.BoltStandard = "A";
                // The array bolt size is fixed at 20, so tolerance is hole diameter minus 20. For
                // example, 孔径 26 gives a tolerance of 6 and a 26 hole.
                if (孔径 > 0)
                {
                    boltArray.Tolerance = 孔径 - 20;
                }
                else if(孔径 <= 0)
                {
                    // With 孔径 ≤ 0, the hole follows the bolt group's hole and 孔径 is added as a
                    // reduction. For example, BoltSize 20, Tolerance 2, no slot and 孔径 0 gives a
                    // tolerance of 2, which is a 22 hole.
                    if (螺栓组.Hole1)
                    {
                        if(螺栓组.HoleType == BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED)
                        {
                            boltArray.Tolerance = 螺栓组.BoltSize + 螺栓组.Tolerance + 螺栓组.SlottedHoleX + 孔径 - 20;
                        }
                        else if (螺栓组.HoleType == BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_SLOTTED)
                        {
                            // A slotted hole contributes only its smaller slot length.
                            if(螺栓组.SlottedHoleX<=螺栓组.SlottedHoleY)
                            {
                                boltArray.Tolerance = 螺栓组.BoltSize + 螺栓组.Tolerance + 螺栓组.SlottedHoleX + 孔径 - 20;
                            }
                            else
                            {
                                boltArray.Tolerance = 螺栓组.BoltSize + 螺栓组.Tolerance + 螺栓组.SlottedHoleY + 孔径 - 20;
                            }
                        }
                    }
                    else
                    {
                        boltArray.Tolerance = 螺栓组.BoltSize + 螺栓组.Tolerance + 孔径 - 20;
                    }
                }
                boltArray.FirstPosition = 板件.StartPoint;
                boltArray.SecondPosition = 板件.EndPoint;
                // An offset of half the width along the plate's length places the single hole at
                // the plate's centre, the local origin.
                boltArray.StartPointOffset.Dx = 宽度 / 2;
                boltArray.PartToBoltTo = 板件;
                boltArray.PartToBeBolted = 板件;
                // Bolt false makes the array cut a hole in the plate without creating a bolt.
                boltArray.Bolt = false;
                boltArray.AddBoltDistX(0);
                boltArray.AddBoltDistY(0);
                boltArray.Insert();
                foreach (Point p in 螺栓组.BoltPositions)
                {
                    // The template is centred at the origin, so moving it by each bolt's X and Y
                    // centres one copy on that bolt.
                    Operation.CopyObject(板件, new Vector(p.X, p.Y, 0));
                }
                // The template at the origin is removed, leaving only the copies.
                板件.Delete();
                Operation.DisplayPrompt("成功执行命令！");
                工作平面.SetCurrentTransformationPlane(原平面);
                模型.CommitChanges();
                return true;
            }
            Operation.DisplayPrompt(提示);
            return false;
        }
    }
}
