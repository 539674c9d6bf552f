/*
 * Builds a purlin lap connection in a Tekla model from an INI parameter file, and can add a welded
 * stiffener plate. 创建 checks the file, its version and the required parts, then reads the
 * stiffener settings as strings. It inserts a Connection loaded from a named attributes file, with
 * one or two purlins as secondaries. Unless disabled, it finds a child beam whose PROFILE_TYPE is
 * "B" and builds the stiffener contour in that beam's local coordinates. It then inserts the
 * plate, shop-welds it to the main part and commits the model.
 */
using System.Collections;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Filtering.Categories;
using System.Windows.Forms;

namespace ZENRERIX
{
    public class J1
    {
        /// <summary>
        /// Minimum accepted 参数版本号; a parameter file reporting a lower number is rejected.
        /// </summary>
        public static int 支持参数文件版本号 = 1;

        public static bool 创建(string 参数文件路径, Part 主零件, Part 檩条1, Part 檩条2)
        {
            string 报错 = "";
            if (!System.IO.File.Exists(参数文件路径))
            {
                报错 = "参数文件不存在";
                Operation.DisplayPrompt(报错);
                return false;
            }
            if (文本操作.ToInt(INI文件.读配置项("版本号", "参数版本号", "", 参数文件路径)) < 支持参数文件版本号)
            {
                报错 = "不支持该参数文件版本号";
                Operation.DisplayPrompt(报错);
                return false;
            }
            if (主零件 == null)
            {
                报错 = "主零件不能为null";
                Operation.DisplayPrompt(报错);
                return false;
            }
            if (檩条1 == null)
            {
                报错 = "檩条1不能为null";
                Operation.DisplayPrompt(报错);
                return false;
            }
            // An empty material, prefix, start number or H value means the matching value is taken
            // from the purlin found below.
            string 加劲板是否创建 = INI文件.读配置项("加劲板", "是否创建", "", 参数文件路径);
            string 加劲板前缀 = INI文件.读配置项("加劲板", "前缀", "", 参数文件路径);
            string 加劲板起始编号 = INI文件.读配置项("加劲板", "起始编号", "", 参数文件路径);
            string 加劲板厚度 = INI文件.读配置项("加劲板", "厚度", "", 参数文件路径);
            string 加劲板材质 = INI文件.读配置项("加劲板", "材质", "", 参数文件路径);
            string 加劲板H = INI文件.读配置项("加劲板", "H", "", 参数文件路径);
            string 加劲板B1 = INI文件.读配置项("加劲板", "B1", "", 参数文件路径);
            string 加劲板B2 = INI文件.读配置项("加劲板", "B2", "", 参数文件路径);
            string 加劲板d = INI文件.读配置项("加劲板", "d", "", 参数文件路径);
            string 参数文件名称 = INI文件.读配置项("组件", "参数文件名称", "", 参数文件路径);
            Connection connection = new Connection();
            // The primary part is set before the attributes file is loaded, and the name of that
            // file comes from the INI's 组件 section.
            connection.SetPrimaryObject(主零件);
            if (!connection.LoadAttributesFromFile(参数文件名称))
            {
                报错 = "组件参数文件加载失败！";
                Operation.DisplayPrompt(报错);
                return false;
            }
            connection.Name = "冷弯卷边搭接";
            connection.Number = 80000001;
            // With no second purlin only 檩条1 becomes the secondary; otherwise both are passed
            // together as a list.
            if (檩条2 == null)
            {
                connection.SetSecondaryObject(檩条1);
            }
            else
            {
                ArrayList parts = new ArrayList();
                parts.Add(檩条1);
                parts.Add(檩条2);
                connection.SetSecondaryObjects(parts);
            }
            // A failed insert returns false without a prompt or a commit.
            if (!connection.Insert()) { return false; }
            // Only the exact text "false" skips the stiffener, so an empty or missing value still
            // creates it.
            if (加劲板是否创建 != "false")
            {
                Beam LingTiao = null;
                double Tw = 0, L = 0, LingLen = 0;
                ModelObjectEnumerator children = connection.GetChildren();
                // The loop does not stop at the first match, so with several matching beams the
                // last one supplies the profile and length.
                foreach (ModelObject child in children)
                {
                    if (child is Beam)
                    {
                        if (TS模型.GetReportProperty(child, "PROFILE_TYPE") == "B")
                        {
                            LingTiao = child as Beam;
                            // The first two numbers in the profile string are used as Tw and L.
                            double[] 截面数值 = 文本操作.ToDoubleArray正(LingTiao.Profile.ProfileString, false);
                            Tw = 截面数值[0];
                            L = 截面数值[1];
                            LingLen = (new UPoint(LingTiao.StartPoint) - new UPoint(LingTiao.EndPoint)).Length;
                        }
                    }
                }
                if (LingTiao == null) { return false; }

                ContourPlate CP = new ContourPlate();
                CP.Profile.ProfileString = "PL" + 加劲板厚度;
                if (加劲板材质 == "") { CP.Material.MaterialString = LingTiao.Material.MaterialString; }
                else { CP.Material.MaterialString = 加劲板材质; }
                if (加劲板前缀 == "") { CP.PartNumber.Prefix = LingTiao.PartNumber.Prefix; }
                else { CP.PartNumber.Prefix = 加劲板前缀; }
                if (加劲板起始编号 == "") { CP.PartNumber.StartNumber = LingTiao.PartNumber.StartNumber; }
                else { CP.PartNumber.StartNumber = 文本操作.ToInt(加劲板起始编号); }
                // An empty H uses L, and a negative H is taken from L, so L = 200 with H = -20
                // gives 180. A positive H is used unchanged.
                if (加劲板H == "") { 加劲板H = L.ToString(); }
                else if (文本操作.ToDouble(加劲板H) < 0) { 加劲板H = (L + 文本操作.ToDouble(加劲板H)).ToString(); }
                // All points lie at mid-length (x = LingLen/2) and start at y = -L/2. With L = 200
                // and H = 180, P4 ends up at y = 80. P1 carries a d-by-d line chamfer.
                Point P1 = new Point(LingLen / 2, -L / 2, Tw / 2);
                ContourPoint CPoint1 = new ContourPoint(P1, new Chamfer(文本操作.ToInt(加劲板d), 文本操作.ToInt(加劲板d), Chamfer.ChamferTypeEnum.CHAMFER_LINE));
                CP.Contour.AddContourPoint(CPoint1);
                Point P2 = new Point(LingLen / 2, -L / 2, Tw / 2 + 文本操作.ToDouble(加劲板B2));
                ContourPoint CPoint2 = new ContourPoint(P2, new Chamfer());
                CP.Contour.AddContourPoint(CPoint2);
                // When B1 is zero, P3 is left out and the contour is the triangle P1, P2, P4.
                if (文本操作.ToDouble(加劲板B1) != 0)
                {
                    Point P3 = new Point(LingLen / 2, -L / 2 + 文本操作.ToDouble(加劲板H), Tw / 2 + 文本操作.ToDouble(加劲板B1));
                    ContourPoint CPoint3 = new ContourPoint(P3, new Chamfer());
                    CP.Contour.AddContourPoint(CPoint3);
                }
                Point P4 = new Point(LingLen / 2, -L / 2 + 文本操作.ToDouble(加劲板H), Tw / 2);
                ContourPoint CPoint4 = new ContourPoint(P4, new Chamfer());
                CP.Contour.AddContourPoint(CPoint4);
                // Converts the local points from the purlin's coordinate system before the insert.
                CP.Contour.ContourPoints = TS模型.轮廓点集坐标转换(CP.Contour.ContourPoints, LingTiao.GetCoordinateSystem(), null);
                CP.Insert();

                Weld weld = new Weld();
                // The stiffener is welded to the main part as a shop weld, not to the purlin.
                weld.MainObject = 主零件;
                weld.SecondaryObject = CP;
                weld.ShopWeld = true;
                weld.Insert();
            }

            // Commits once, after the connection and any stiffener plate and weld are in place.
            new Model().CommitChanges();
            Operation.DisplayPrompt("成功执行命令！");
            return true;
        }
    }
}
