/*
 * Wraps AutoCAD COM automation: attaching to or starting AutoCAD, picking points and objects on
 * screen, drawing lines, 3D polylines and circles, and setting a named UCS. Most helpers re-attach
 * through 连接 and walk from the application to the active document and then to its utility, model
 * space or collections. They return null or an empty list when any link is missing, rather than
 * throwing. Callers work in the current UCS. Drawing methods convert points to WCS before adding
 * entities, and picked points are converted from WCS back to UCS, all through 点坐标转换. Most creating
 * methods end with 更新程序 so the view refreshes.
 */
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace ZENRERIX
{
    public class CAD操作
    {
        // 创建AutoCAD应用程序
        public static AcadApplication 创建()
        {
            AcadApplication acad;
            try
            {
                // Starts a new AutoCAD instance through COM and shows it; any exception while
                // starting or showing it yields null.
                acad = new AcadApplication();
                acad.Visible = true;
            }
            catch
            {
                return null;
            }

            // Program.allow is checked only after the instance has been started and made visible,
            // so a false flag returns null while that instance stays open.
            if (!Program.allow)
                return null;

            return acad;
        }

        // 连接AutoCAD应用程序
        public static AcadApplication 连接()
        {
            AcadApplication app;
            try
            {
                // Attaches to an AutoCAD instance that is already running, through its ProgID;
                // with none running the call throws and null is returned. Setting Visible also
                // brings a hidden instance into view.
                app = (AcadApplication)
                Marshal.GetActiveObject("AutoCAD.Application");
                app.Visible = true;
            }
            catch
            {
                return null;
            }

            // Same Program.allow gate as 创建, so every helper built on 连接 (document, utility, model
            // space, selection sets, UCS collection) returns null when the flag is false.
            if (!Program.allow)
                return null;

            return app;
        }

        /// <summary>
        /// 更新CAD程序
        /// </summary>
        public static void 更新程序()
        {
            AcadApplication app;
            try
            {
                // Attaches without touching Visible or Program.allow, so a refresh still runs when
                // 连接 would return null; with no running AutoCAD it silently does nothing.
                app = (AcadApplication)
                Marshal.GetActiveObject("AutoCAD.Application");
            }
            catch
            {
                return;
            }
            app.Update();
        }

        // 取AutoCAD活动文档
        public static AcadDocument 取活动文档()
        {
            // Re-attaches on each call instead of caching the application, so the result follows
            // whichever document is active at the moment of the call.
            AcadApplication app = 连接();
            if (app == null)
                return null;

            AcadDocument doc;
            try
            {
                doc = app.ActiveDocument;
            }
            catch
            {
                return null;
            }

            return doc;
        }

        // 取AutoCAD实用工具
        public static AcadUtility 取实用工具()
        {
            AcadDocument doc = 取活动文档();
            if (doc == null)
                return null;

            AcadUtility acadUtility;
            try
            {
                acadUtility = doc.Utility;
            }
            catch
            {
                return null;
            }

            return acadUtility;
        }

        // 取AutoCAD模型空间
        public static AcadModelSpace 取模型空间()
        {
            AcadDocument doc = 取活动文档();
            if (doc == null)
                return null;

            AcadModelSpace modelSpace;
            try
            {
                modelSpace = doc.ModelSpace;
            }
            catch
            {
                return null;
            }

            return modelSpace;
        }

        // 置提示
        public static void 置提示(string 提示)
        {
            // The text goes to the AutoCAD command line; a missing document or a failed Prompt
            // call is ignored, so the caller gets no signal either way.
            AcadUtility acadUtility = 取实用工具();
            if (acadUtility == null)
                return;

            try
            {
                acadUtility.Prompt(提示);
            }
            catch { }
        }

        // 选择点
        /// <summary>
        /// 在模型空间选择用户空间的点
        /// </summary>
        /// <param name="操作">操作类型。0：单个点。1：多个点</param>
        /// <param name="提示">提示信息</param>
        /// <returns></returns>
        public static List<UPoint> 选择点(int 操作, string 提示 = null)
        {
            // 操作 == 1 keeps picking until the user ends input; any other value returns after one
            // pick. A null 提示 gets a default message that matches the mode.
            AcadUtility acadUtility = 取实用工具();
            if (acadUtility == null)
                return null;
            if (提示 == null)
            {
                if (操作 == 1)
                    提示 = "选择多个点。按空格结束命令。";
                else
                    提示 = "选择一个点。按空格结束命令。";
            }

            List<UPoint> 点列表 = new List<UPoint>();

            UPoint 点 = null;
            UPoint 参考点 = null;
            while (true)
            {
                //取用户空间坐标
                try
                {
                    // After the first point, the last picked point, turned back to WCS, is passed as
                    // the base point, so AutoCAD rubber-bands from it.
                    if (参考点 != null)
                        点 = new UPoint((double[])
                            acadUtility.GetPoint(点坐标转换(参考点,
                                AcCoordinateSystem.acUCS,
                                AcCoordinateSystem.acWorld).To3dDouble(), 提示));
                    else
                        点 = new UPoint((double[])
                            acadUtility.GetPoint(Type.Missing, 提示));
                }
                catch
                {
                    // GetPoint throws when the user ends input without picking, and that is how
                    // the loop ends: the points gathered so far are returned, so single-point mode
                    // yields an empty list if nothing was picked.
                    return 点列表;
                }

                // GetPoint returns WCS coordinates, converted here to the current UCS so callers
                // receive user-space values. A null result is neither added nor used as the next
                // base point.
                点 = 点坐标转换(点,
                   AcCoordinateSystem.acWorld,
                   AcCoordinateSystem.acUCS);

                if (点 != null)
                {
                    参考点 = 点;
                    点列表.Add(点);
                }

                //如果只需要1个点，就退出循环
                if (操作 != 1)
                    return 点列表;
            }
        }

        // 取AutoCAD选择集集
        public static AcadSelectionSets 取选择集集()
        {
            AcadDocument doc = 取活动文档();
            if (doc == null)
                return null;

            AcadSelectionSets selectionSets;
            try
            {
                selectionSets = doc.SelectionSets;
            }
            catch
            {
                return null;
            }

            return selectionSets;
        }

        /// <summary>
        /// Sequence number that names the temporary selection set of each 选择对象 call; it is shared
        /// by all calls and persists for the life of the process.
        /// </summary>
        private static int 选择集命名序号 = 0;
        // 在模型空间中选择对象
        public static ArrayList 选择对象(
                 Int16[] 过滤类型 = null,
                 object[] 过滤值 = null)
        {

            ArrayList 选择对象集 = new ArrayList();

            AcadSelectionSets 选择集集 = 取选择集集();
            if (选择集集 == null)
                return 选择对象集;

            //循环次数少，就会重复使用选择集，不会在图形中生成大量无用的选择集
            //有时因为进入AutoCAD速度太慢，导致选择集添加后，有时生成大量无用的选择集
            选择集命名序号++;
            // Wraps into 1..1000: after the call that used 1000, the next increment gives 1001,
            // which resets to 1, so the name "选择集1" is reused.
            if (选择集命名序号 > 1000)
                选择集命名序号 = 1;
            // A set already stored under the chosen name is deleted first, because Add refuses an
            // existing name; when none exists, Item throws and the error is ignored.
            try
            {
                AcadSelectionSet s = 选择集集.Item(
                    "选择集" + 选择集命名序号.ToString());
                s.Delete();
            }
            catch { }

            // Add and SelectOnScreen sit outside any try, so their exceptions reach the caller.
            AcadSelectionSet 记忆选择集
                 = 选择集集.Add("选择集" + 选择集命名序号.ToString());

            // Filtering applies only when both arrays are given; they pair element by element as
            // DXF group codes and values, so they must have the same length. If either is null,
            // the user may pick any object.
            if (过滤类型 == null || 过滤值 == null)
                记忆选择集.SelectOnScreen();
            else
                记忆选择集.SelectOnScreen(过滤类型, 过滤值);

            try
            {
                记忆选择集.Highlight(true);
                记忆选择集.Update();
                // Selection set items are indexed from 0, hence Item(i - 1) in this 1-based loop.
                for (int i = 1; i <= 记忆选择集.Count; i++)
                {
                    try
                    {
                        选择对象集.Add(记忆选择集.Item(i - 1));
                    }
                    catch
                    {
                        // An item that Item cannot return is skipped, and the next index is read.
                        continue;
                    }
                }
                // The set is deleted once its objects are copied out, so the returned list holds
                // the entities themselves. If anything in this block throws, the objects gathered
                // so far are returned and the set stays in the drawing until the counter comes
                // back to its name.
                记忆选择集.Delete();
                更新程序();
            }
            catch
            {
                return 选择对象集;
            }
            return 选择对象集;
        }

        public static ArrayList 选择文本()
        {
            // Group code -4 with "<OR" and "OR>" brackets an OR condition, and each code 0 matches
            // one entity type name, so any of the four text types can be picked; codes and values
            // line up one to one.
            return 选择对象(
                new Int16[] { -4, 0, 0, 0, 0, -4 },
                new object[]
                { "<OR", "MText", "Text","TCH_Text", "TCH_MText", "OR>" });
        }

        // 拾取一个文本
        public static string 拾取一个文本()
        {
            // Several objects may be selected, but only the last one is read. An empty selection,
            // an object that is neither AcadMText nor AcadText, or an error reading its text
            // returns an empty string.
            ArrayList 选择结果 = 选择文本();
            if (选择结果.Count == 0)
                return "";

            try
            {
                if (选择结果[选择结果.Count - 1] is AcadMText)
                {
                    AcadMText acadObject
                        = (AcadMText)选择结果[选择结果.Count - 1];
                    return acadObject.TextString;
                }
                else if (选择结果[选择结果.Count - 1] is AcadText)
                {
                    AcadText acadObject
                        = (AcadText)选择结果[选择结果.Count - 1];
                    return acadObject.TextString;
                }
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }

        // 选择线
        public static ArrayList 选择线()
        {
            // Same OR filter layout as 选择文本, matching line and polyline entity types only.
            return 选择对象(
                new Int16[] { -4, 0, 0, 0, 0, -4 },
                new object[]
                { "<OR", "Line", "Polyline",
                  "LWPolyline", "3DPolyline", "OR>" });
        }

        // 选择线弧
        public static ArrayList 选择线弧()
        {
            // Adds Arc and Circle to the 选择线 filter; eight codes pair with eight values, the first
            // and last being the OR brackets.
            return 选择对象(
                new Int16[] { -4, 0, 0, 0, 0, 0, 0, -4 },
                new object[]
                { "<OR", "Line", "Polyline",
                  "LWPolyline", "3DPolyline", "Arc",
                  "Circle", "OR>" });
        }

        // 取文本
        public static List<string> 取文本(ArrayList 选择集)
        {
            // Objects that are neither AcadMText nor AcadText are skipped, so the list can be
            // shorter than the selection while keeping its order. Reading TextString is not
            // guarded, so a failure there propagates.
            List<string> 文本列表 = new List<string>();
            for (int i = 1; i <= 选择集.Count; i++)
            {
                if (选择集[i - 1] is AcadMText)
                {
                    文本列表.Add(((AcadMText)选择集[i - 1]).TextString);
                }
                else if (选择集[i - 1] is AcadText)
                {
                    文本列表.Add(((AcadText)选择集[i - 1]).TextString);
                }
            }
            return 文本列表;
        }

        // 创建直线
        public static AcadLine 创建直线(UPoint 起点, UPoint 终点)
        {
            AcadModelSpace modelSpace = 取模型空间();
            if (modelSpace == null)
                return null;

            // Endpoints are taken as UCS coordinates and converted to WCS for AddLine. If a
            // conversion yields null, To3dDouble fails inside the try and null is returned.
            UPoint 起 = 点坐标转换(起点,
               AcCoordinateSystem.acUCS,
               AcCoordinateSystem.acWorld);
            UPoint 终 = 点坐标转换(终点,
                      AcCoordinateSystem.acUCS,
                      AcCoordinateSystem.acWorld);

            AcadLine 线对象;
            try
            {
                线对象 = modelSpace.AddLine(起.To3dDouble(), 终.To3dDouble());
            }
            catch
            {
                return null;
            }

            // Every created line gets the current UCS's Z axis, in WCS, as its normal.
            线对象.Normal = 点坐标转换(new UPoint(0, 0, 1),
               AcCoordinateSystem.acUCS,
               AcCoordinateSystem.acWorld, true).To3dDouble();
            线对象.Update();
            更新程序();
            return 线对象;
        }

        // 创建多段线
        public static Acad3DPolyline 创建多段线(UPointList 点集)
        {
            AcadModelSpace modelSpace = 取模型空间();
            if (modelSpace == null)
                return null;

            // The whole list is converted from UCS to WCS first; when conversion cannot be done
            // this gives an empty list, not null.
            UPointList 原点集 = 点坐标转换(点集,
                               AcCoordinateSystem.acUCS,
                               AcCoordinateSystem.acWorld);

            Acad3DPolyline acad3DPolyline;
            try
            {
                acad3DPolyline = modelSpace.Add3DPoly(原点集.To3dDouble());
            }
            catch
            {
                return null;
            }

            更新程序();
            return acad3DPolyline;
        }

        public static AcadCircle 创建圆(UArc 用户弧)
        {
            // 用户弧 is read before any check, so a null arc throws instead of returning null.
            UPoint 圆心 = 用户弧.圆心;
            double 半径 = 用户弧.半径;
            UVector 向量 = 用户弧.Normal;

            AcadModelSpace modelSpace = 取模型空间();
            if (modelSpace == null)
                return null;

            UPoint 原圆心 = 点坐标转换(圆心,
                AcCoordinateSystem.acUCS,
                AcCoordinateSystem.acWorld);
            // The normal is converted as the point 圆心 + 向量, and the converted center is subtracted
            // from it further down, which cancels the UCS origin offset and leaves the direction
            // in WCS. Example: with the UCS origin at WCS (100, 0, 0) and no rotation, center (0,
            // 0, 0) maps to (100, 0, 0) and center + (0, 0, 1) maps to (100, 0, 1), a difference
            // of (0, 0, 1).
            UPoint 原向量 = 点坐标转换(圆心 + 向量,
                AcCoordinateSystem.acUCS,
                AcCoordinateSystem.acWorld);

            AcadCircle circle;
            try
            {
                circle = modelSpace.AddCircle(原圆心.To3dDouble(), 半径);//绘制Circle
            }
            catch
            {
                return null;
            }

            circle.Normal = (原向量 - 原圆心).To3dDouble();//设定拉直角
            circle.Update();
            更新程序();

            return circle;
        }

        // 取AutoCAD用户坐标系集
        public static AcadUCSs 取用户坐标系集()
        {
            AcadDocument doc = 取活动文档();
            if (doc == null)
                return null;

            AcadUCSs userUCSs;
            try
            {
                userUCSs = doc.UserCoordinateSystems;
            }
            catch
            {
                return null;
            }

            return userUCSs;
        }

        // 置用户坐标系
        public static AcadUCS 置用户坐标系(
                  double[] 原点,
                  double[] 向量X,
                  double[] 向量Y)
        {
            // 原点, 向量X and 向量Y must each hold at least three values; index errors from shorter
            // arrays occur inside the try around Add and give null.
            AcadDocument doc = 取活动文档();
            if (doc == null)
                return null;
            AcadUCSs acadUCSs;
            try
            {
                acadUCSs = doc.UserCoordinateSystems;
            }
            catch
            {
                return null;
            }

            try
            {
                // Only one UCS named "用户坐标系" is kept: an existing one is deleted so Add can reuse
                // the name, and a missing one makes Item throw, which is ignored.
                acadUCSs.Item("用户坐标系").Delete();
            }
            catch { }

            AcadUCS acadUCS;
            try
            {
                // Add takes the origin, a point on the X axis and a point on the Y axis, so each
                // direction vector is added to the origin. Example: origin (10, 5, 0) with 向量X (1,
                // 0, 0) gives the X point (11, 5, 0).
                acadUCS = acadUCSs.Add(原点,
                    new double[] { 原点[0] + 向量X[0], 原点[1] + 向量X[1], 原点[2] + 向量X[2] },
                    new double[] { 原点[0] + 向量Y[0], 原点[1] + 向量Y[1], 原点[2] + 向量Y[2] }, "用户坐标系");
            }
            catch
            {
                return null;
            }

            // These viewport settings and the activation run outside any try, so their exceptions
            // reach the caller after the UCS has already been added.
            doc.ActiveViewport.UCSIconAtOrigin = true;//视口显示坐标系原点图标
            doc.ActiveViewport.UCSIconOn = true;//显示坐标系

            //坐标系切换
            doc.ActiveUCS = acadUCS;

            return acadUCS;
        }

        public static AcadUCS 置用户坐标系3P(
                  double[] 原点,
                  double[] 点X,
                  double[] 点Y)
        {
            // Turns the two points into direction vectors by subtracting the origin, which 置用户坐标系
            // adds back, so the points reach Add unchanged. Example: origin (10, 5, 0) and 点X (20,
            // 5, 0) give the vector (10, 0, 0), which becomes (20, 5, 0) again.
            return 置用户坐标系(原点, new double[] {
                                 点X[0] - 原点[0],
                                 点X[1] - 原点[1],
                                 点X[2] - 原点[2]},
                                 new double[] {
                                 点Y[0] - 原点[0],
                                 点Y[1] - 原点[1],
                                 点Y[2] - 原点[2] });
        }
        /// <summary>
        /// 点坐标转换
        /// </summary>
        /// <param name="点集"></param>
        /// <param name="原坐标系"></param>
        /// <param name="新坐标系"></param>
        /// <param name="是否向量"></param>
        /// <returns></returns>
        public static UPointList 点坐标转换(
            UPointList 点集,
            AcCoordinateSystem 原坐标系,
            AcCoordinateSystem 新坐标系,
            bool 是否向量 = false,
            double[] OCS法线 = null)
        {
            // Converts each point through AcadUtility.TranslateCoordinates in order; a null list
            // or a missing utility gives an empty list, and no path returns null.
            UPointList 返回 = new UPointList();
            if (点集 == null)
                return 返回;

            AcadUtility acadUtility = 取实用工具();
            if (acadUtility == null)
                return 返回;

            // TranslateCoordinates takes an integer flag: 0 treats the input as a point and 1 as a
            // displacement, which ignores the origin shift between the systems.
            int 是否是向量 = 0;
            if (是否向量)
                是否是向量 = 1;


            for (int i = 1; i <= 点集.Count; i++)
            {
                UPoint 点a;
                // The OCS normal is passed only when given, and Type.Missing omits that optional
                // argument otherwise. Exceptions from TranslateCoordinates are not caught here and
                // reach the caller.
                if (OCS法线 == null)
                    点a = new UPoint((double[])acadUtility.TranslateCoordinates(
                    点集[i - 1].To3dDouble(),
                    原坐标系,
                    新坐标系,
                    是否是向量,
                    Type.Missing));//是否是向量。0为点。
                else
                    点a = new UPoint((double[])acadUtility.TranslateCoordinates(
                    点集[i - 1].To3dDouble(),
                    原坐标系,
                    新坐标系,
                    是否是向量,
                    OCS法线));//是否是向量。0为点。

                if (点a != null)
                    返回.Add(点a);
                else
                    return new UPointList();
            }

            return 返回;
        }

        public static UPoint 点坐标转换(
            UPoint 点,
            AcCoordinateSystem 原坐标系,
            AcCoordinateSystem 新坐标系,
            bool 是否向量 = false,
            double[] OCS法线 = null)
        {
            // A null point or a missing utility yields null, which callers such as 选择点 check
            // before use.
            if (点 == null)
                return null;

            AcadUtility acadUtility = 取实用工具();
            if (acadUtility == null)
                return null;

            int 是否是向量 = 0;
            if (是否向量)
                是否是向量 = 1;

            if (OCS法线 == null)
            {
                double[] 点a = (double[])acadUtility.TranslateCoordinates(
                点.To3dDouble(),
                原坐标系,
                新坐标系,
                是否是向量,
                Type.Missing);//是否是向量。0为点。
                return new UPoint(点a);
            }
            else
            {
                double[] 点a = (double[])acadUtility.TranslateCoordinates(
                点.To3dDouble(),
                原坐标系,
                新坐标系,
                是否是向量,
                OCS法线);//是否是向量。0为点。
                return new UPoint(点a);
            }

        }
    }
}
