/*
 * Places filler plates between two angle members in a Tekla model, using spacing, size, material
 * and numbering read from an INI parameter file. 创建 validates the file and inputs, switches the
 * work plane to 角钢1's coordinate system, and classifies the pair as cross, long-leg T or short-leg
 * T from their solid bounding boxes. It then reuses one plate object, moving its points along X
 * and inserting it at each position, and welds 角钢2 and every plate to 角钢1. Every exit after the
 * plane switch restores the original plane and commits.
 */
using System;
using System.IO;
using Tekla.Structures;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Dialog;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Filtering;
using Tekla.Structures.Filtering.Categories;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.Operations;
using MessageBox = System.Windows.Forms.MessageBox;

namespace ZENRERIX
{
  public class J2
  {
    /// <summary>
    /// Minimum accepted value of 参数版本号 in the parameter file; any file with a lower value is
    /// rejected.
    /// </summary>
    public static int 支持参数文件版本号 = 20210823;
    /// <summary>
    /// Returns true only when plates were placed; every failure shows its message through
    /// DisplayPrompt and returns false.
    /// </summary>
    public  static bool 创建(string 参数文件路径, Beam 角钢1, Beam 角钢2)
    {
      string 错误提示 = "";
      if (!File.Exists(参数文件路径))
        错误提示 = "参数文件不存在";
      else if (文本操作.ToInt(INI文件.读配置项("版本号", "参数版本号", "", 参数文件路径)) < 支持参数文件版本号)
        错误提示 = "不支持该参数文件版本号";
      else if (角钢1 == null)
        错误提示 = "角钢1不能为null";
      else if (角钢2 == null)
        错误提示 = "角钢2不能为null";
      else
      {
        //  算法  //

        Model 模型 = new Model();
        WorkPlaneHandler 工作平面 = 模型.GetWorkPlaneHandler();
        TransformationPlane 原平面 = 工作平面.GetCurrentTransformationPlane();
        // All later coordinates are read and placed in this local system, so the original plane
        // must be restored on every exit.
        工作平面.SetCurrentTransformationPlane(new TransformationPlane(角钢1.GetCoordinateSystem()));

        // Shared exit for failures found after the plane switch: shows 错误提示, restores the saved
        // plane and commits, so no error leaves the model in 角钢1's local plane.
        bool 失败()
        {
          Operation.DisplayPrompt(错误提示);
          工作平面.SetCurrentTransformationPlane(原平面);
          模型.CommitChanges();
          return false;
        }

        Solid 角钢1实体 = 角钢1.GetSolid();
        Solid 角钢2实体 = 角钢2.GetSolid();

        String 类型 = "";
        // A gap of more than 5 in Z means the angles are separated along Z; a further gap of more
        // than 5 in Y gives the cross case, and matching minimum Y within 2 gives the long-leg T.
        if (角钢1实体.MinimumPoint.Z - 角钢2实体.MaximumPoint.Z > 5)
        {
          if (角钢1实体.MinimumPoint.Y - 角钢2实体.MaximumPoint.Y > 5)
            类型 = "十字型";
          else if (Math.Abs(角钢1实体.MinimumPoint.Y - 角钢2实体.MinimumPoint.Y) < 2)
            类型 = "T字型长肢相接";
          else
          {
            错误提示 = "未识别到双角钢相对位置关系。";
            return 失败();
          }
        }
        else if (Math.Abs(角钢1实体.MinimumPoint.Z - 角钢2实体.MinimumPoint.Z) < 2)
          类型 = "T字型短肢相接";
        else
        {
          错误提示 = "未识别到双角钢相对位置关系。";
          return 失败();
        }

        //读取参数
        string 编号前缀 = INI文件.读配置项("垫块", "前缀", "", 参数文件路径);
        string 编号起始 = INI文件.读配置项("垫块", "起始编号", "", 参数文件路径);
        string 厚度 = INI文件.读配置项("垫块", "厚度", "", 参数文件路径);
        string 宽度 = INI文件.读配置项("垫块", "宽度", "", 参数文件路径);
        string 材质 = INI文件.读配置项("垫块", "材质", "", 参数文件路径);
        // An empty material entry falls back to 角钢1's material.
        if (材质 == "") 材质 = 角钢1.Material.MaterialString;
        double 突出长度 = 文本操作.ToDouble(INI文件.读配置项("垫块", "凸出长度", "", 参数文件路径));
        double 间距 = 文本操作.ToDouble(INI文件.读配置项("垫块", "间距", "", 参数文件路径));

        //获取肢长
        double 肢长 = 角钢1实体.MaximumPoint.X - 角钢1实体.MinimumPoint.X;
        // Forces an odd count with one plate at the middle. For example, an X extent of 1000 and
        // spacing 150 give (int)3.33 = 3, so 3*2+1 = 7.
        int 个数 = (int)(肢长 / 2 / 间距) * 2 + 1;
        // A count of 1 means the spacing is at least half of the X extent, so only the middle
        // plate would fit.
        if (个数 <= 1)
        {
          错误提示 = "垫块间距过大。";
          return 失败();
        }
        //插入垫板
        Beam 垫板 = new Beam();
        垫板.Profile.ProfileString = "PL" + 厚度 + "*" + 宽度;
        垫板.Material.MaterialString = 材质;
        垫板.PartNumber.Prefix = 编号前缀;
        垫板.PartNumber.StartNumber = 文本操作.ToInt(编号起始);
        垫板.Position.Depth = Position.DepthEnum.MIDDLE;

        //垫板对角钢焊接
        Weld 垫板焊接 = new Weld();
        垫板焊接.MainObject = 角钢1;
        垫板焊接.SecondaryObject = 角钢2;
        垫板焊接.ShopWeld = true;
        垫板焊接.Insert();



        if (类型 == "十字型")
        {
          垫板.Position.Rotation = Position.RotationEnum.TOP;
          // Vertical plate centred in the Y gap and running in Z from 突出长度 above 角钢1 to 突出长度 below
          // 角钢2.
          垫板.StartPoint = new Point(肢长 / 2, 角钢1实体.MinimumPoint.Y / 2 + 角钢2实体.MaximumPoint.Y / 2, 角钢1实体.MaximumPoint.Z + 突出长度);
          垫板.EndPoint = new Point(肢长 / 2, 角钢1实体.MinimumPoint.Y / 2 + 角钢2实体.MaximumPoint.Y / 2, 角钢2实体.MinimumPoint.Z - 突出长度);
          垫板.Insert();
          垫板焊接.SecondaryObject = 垫板; 垫板焊接.Insert();
          // In the cross case, TOP plates sit at even multiples of the spacing from the middle.
          // With 个数 = 7, this loop adds one pair at ±2 spacings.
          for (int i = 1; i <= (个数 - 1) / 4; i++)
          {
            垫板.StartPoint.X = 肢长 / 2 - i * 2 * 间距;
            垫板.EndPoint.X = 垫板.StartPoint.X;
            垫板.Insert();
            垫板焊接.SecondaryObject = 垫板;
            垫板焊接.Insert();

            垫板.StartPoint.X = 肢长 / 2 + i * 2 * 间距;
            垫板.EndPoint.X = 垫板.StartPoint.X;
            垫板.Insert();
            垫板焊接.SecondaryObject = 垫板;
            垫板焊接.Insert();
          }
          // FRONT plates fill the odd multiples. With 个数 = 7, (7-3)/4+1 = 2 pairs go at ±1 and ±3
          // spacings, so orientations alternate and 7 plates are placed in total.
          垫板.Position.Rotation = Position.RotationEnum.FRONT;
          垫板.StartPoint = new Point(0, 角钢1实体.MaximumPoint.Y + 突出长度, 角钢1实体.MinimumPoint.Z / 2 + 角钢2实体.MaximumPoint.Z / 2);
          垫板.EndPoint = new Point(0, 角钢2实体.MinimumPoint.Y - 突出长度, 角钢1实体.MinimumPoint.Z / 2 + 角钢2实体.MaximumPoint.Z / 2);
          // The X of 0 set above is overwritten on the first pass of this loop.
          for (int i = 1; i <= (个数 - 3) / 4 + 1; i++)
          {
            垫板.StartPoint.X = 肢长 / 2 - (i * 2 - 1) * 间距;
            垫板.EndPoint.X = 垫板.StartPoint.X;
            垫板.Insert();
            垫板焊接.SecondaryObject = 垫板;
            垫板焊接.Insert();

            垫板.StartPoint.X = 肢长 / 2 + (i * 2 - 1) * 间距;
            垫板.EndPoint.X = 垫板.StartPoint.X;
            垫板.Insert();
            垫板焊接.SecondaryObject = 垫板;
            垫板焊接.Insert();
          }
        }
        else if (类型 == "T字型长肢相接")
        {
          垫板.Position.Rotation = Position.RotationEnum.FRONT;
          垫板.StartPoint = new Point(肢长 / 2, 角钢1实体.MaximumPoint.Y + 突出长度, 角钢1实体.MinimumPoint.Z / 2 + 角钢2实体.MaximumPoint.Z / 2);
          垫板.EndPoint = new Point(肢长 / 2, 角钢1实体.MinimumPoint.Y - 突出长度, 角钢1实体.MinimumPoint.Z / 2 + 角钢2实体.MaximumPoint.Z / 2);
          垫板.Insert();
          垫板焊接.SecondaryObject = 垫板; 垫板焊接.Insert();
          // Both T cases put one plate at every spacing, with (个数-1)/2 pairs around the middle
          // plate, for 个数 plates in all.
          for (int i = 1; i <= (个数 - 1) / 2; i++)
          {
            垫板.StartPoint.X = 肢长 / 2 - i * 间距;
            垫板.EndPoint.X = 垫板.StartPoint.X;
            垫板.Insert();
            垫板焊接.SecondaryObject = 垫板;
            垫板焊接.Insert();

            垫板.StartPoint.X = 肢长 / 2 + i * 间距;
            垫板.EndPoint.X = 垫板.StartPoint.X;
            垫板.Insert();
            垫板焊接.SecondaryObject = 垫板;
            垫板焊接.Insert();
          }


        }
        else if (类型 == "T字型短肢相接")
        {
          // Z spans only 角钢1's own depth plus 突出长度 on each side, because in this case both angles
          // share the same minimum Z.
          垫板.Position.Rotation = Position.RotationEnum.TOP;
          垫板.StartPoint = new Point(肢长 / 2, 角钢1实体.MinimumPoint.Y / 2 + 角钢2实体.MaximumPoint.Y / 2, 角钢1实体.MaximumPoint.Z + 突出长度);
          垫板.EndPoint = new Point(肢长 / 2, 角钢1实体.MinimumPoint.Y / 2 + 角钢2实体.MaximumPoint.Y / 2, 角钢1实体.MinimumPoint.Z - 突出长度);
          垫板.Insert();
          垫板焊接.SecondaryObject = 垫板; 垫板焊接.Insert();
          for (int i = 1; i <= (个数 - 1) / 2; i++)
          {
            垫板.StartPoint.X = 肢长 / 2 - i * 间距;
            垫板.EndPoint.X = 垫板.StartPoint.X;
            垫板.Insert();
            垫板焊接.SecondaryObject = 垫板;
            垫板焊接.Insert();

            垫板.StartPoint.X = 肢长 / 2 + i * 间距;
            垫板.EndPoint.X = 垫板.StartPoint.X;
            垫板.Insert();
            垫板焊接.SecondaryObject = 垫板;
            垫板焊接.Insert();
          }

        }

        // Success path: restores the plane and commits, as 失败 does.
        Operation.DisplayPrompt("成功执行命令！");
        工作平面.SetCurrentTransformationPlane(原平面);
        模型.CommitChanges();
        return true;
      }

      // Reached only from the checks before the plane switch, so there is no plane to restore
      // here.
      Operation.DisplayPrompt(错误提示);
      return false;


    }
  }
}
