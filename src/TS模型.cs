/*
 * Wraps Tekla Structures model operations as static helpers: control lines and planes, interactive
 * point and object picking, plate-outline and beam-point editing, merging, splitting and
 * converting parts, moving or copying attachments, bolt conversions, coordinate transforms and
 * catalog lookups. The picking helpers feed the edge and vertex selectors, which return a plate or
 * beam with a 1-based edge or vertex number. The outline editors take ArrayLists of ContourPoint.
 * Several of them move the points into a frame built from the outline itself, compute there, and
 * transform back before the part is modified. Methods that change the model generally finish with
 * Model.CommitChanges, and those that switch the work plane restore the earlier plane afterwards.
 * Most merge and beam/plate conversion paths carry attachments to the new part before the old ones
 * are deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Filtering;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Model.UI;

namespace ZENRERIX
{
    /// <summary>
    /// 构件
    /// </summary>
    public sealed class TS模型
    {
        /// <summary>
        /// 创建一条直线实体
        /// </summary>
        public static ControlLine 创建直线(Point 起点, Point 终点)
        {
            // The line is committed only when Insert succeeds; on failure null is returned and
            // nothing is committed.
            ControlLine Cline = new ControlLine(new LineSegment(起点, 终点), false);
            if (Cline.Insert())
            {
                new Model().CommitChanges();
                return Cline;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 创建多段线实体
        /// </summary>
        public static ArrayList 创建多段线(ArrayList 点集合)
        {
            // Each pair of consecutive points becomes one control line, so n points give at most
            // n-1 lines. A segment whose Insert fails is skipped, and the result then holds fewer
            // lines. Empty or single-point input returns an empty list and makes no commit.
            ArrayList 结果集合 = new ArrayList();
            for (int i = 1; i <= 点集合.Count - 1; i++)
            {
                Point 前一点 = 点集合[i - 1] as Point;
                Point 后一点 = 点集合[i] as Point;
                ControlLine Cline = new ControlLine(new LineSegment(前一点, 后一点), false);
                if (Cline.Insert())
                {
                    结果集合.Add(Cline);
                }
            }
            // Commit only when at least one line was inserted.
            if (结果集合.Count != 0)
            {
                new Model().CommitChanges();
            }
            return 结果集合;
        }
        /// <summary>
        /// 创建辅助面
        /// </summary>
        public static ControlPlane 创建辅助面(Point 点1, Point 点2, Point 点3)
        {
            // The plane's origin is 点1, its X axis runs toward 点2 and its Y axis toward 点3. Both
            // axes keep the point distances as their lengths, and the trimming below relies on
            // those lengths.
            Plane 平面 = new Plane();
            平面.Origin = new Point(点1);
            平面.AxisX = new Vector(点2 - 点1);
            平面.AxisY = new Vector(点3 - 点1);
            ControlPlane ControlPl = new ControlPlane(平面, false);
            if (ControlPl.Insert())
            {
                // After insertion the plane is read back with Select and pulled in by 20 on every
                // side. The origin moves 20 along X and 20 along Y, and each axis loses 40 of
                // length. Example: axes 1000 and 600 long give an origin shifted by 20 along each
                // axis, and axes of 960 and 560.
                ControlPl.Select();
                平面 = ControlPl.Plane;
                Point 修补原点 = 平面.Origin + (20 / 平面.AxisX.GetLength() * 平面.AxisX);
                修补原点 = 修补原点 + (20 / 平面.AxisY.GetLength() * 平面.AxisY);
                平面.Origin = new Point(修补原点);
                平面.AxisX = (平面.AxisX.GetLength() - 40) / 平面.AxisX.GetLength() * 平面.AxisX;
                平面.AxisY = (平面.AxisY.GetLength() - 40) / 平面.AxisY.GetLength() * 平面.AxisY;
                // Modify is called after the edit. An axis 40 long or shorter is scaled by a zero
                // or negative factor: at 30 long it becomes 10 long and points the other way.
                ControlPl.Modify();
                new Model().CommitChanges();
                return ControlPl;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 根据属性创建一个过滤
        /// </summary>
        public static void 创建过滤()
        {
            // Builds an object-group selection filter: part name equal to BEAM1, BEAM2 or BEAM3,
            // or the Comment user string containing test.
            Tekla.Structures.Filtering.Categories.PartFilterExpressions.Name 名称属性 = new Tekla.Structures.Filtering.Categories.PartFilterExpressions.Name();
            StringConstantFilterExpression 名称值1 = new StringConstantFilterExpression("BEAM1");
            StringConstantFilterExpression 名称值2 = new StringConstantFilterExpression("BEAM2");
            StringConstantFilterExpression 名称值3 = new StringConstantFilterExpression("BEAM3");
            Tekla.Structures.Filtering.Categories.PartFilterExpressions.CustomString 备注属性 = new Tekla.Structures.Filtering.Categories.PartFilterExpressions.CustomString("Comment");
            StringConstantFilterExpression 备注值 = new StringConstantFilterExpression("test");
            BinaryFilterExpression 名称条件1 = new BinaryFilterExpression(名称属性, StringOperatorType.IS_EQUAL, 名称值1);
            BinaryFilterExpression 名称条件2 = new BinaryFilterExpression(名称属性, StringOperatorType.IS_EQUAL, 名称值2);
            BinaryFilterExpression 名称条件3 = new BinaryFilterExpression(名称属性, StringOperatorType.IS_EQUAL, 名称值3);
            BinaryFilterExpression 备注条件 = new BinaryFilterExpression(备注属性, StringOperatorType.CONTAINS, 备注值);
            BinaryFilterExpressionCollection 条件集 = new BinaryFilterExpressionCollection();
            // Each item's operator joins it to the following item, so the four conditions are
            // chained with OR. The last item carries no operator.
            条件集.Add(new BinaryFilterExpressionItem(名称条件1, BinaryFilterOperatorType.BOOLEAN_OR));
            条件集.Add(new BinaryFilterExpressionItem(名称条件2, BinaryFilterOperatorType.BOOLEAN_OR));
            条件集.Add(new BinaryFilterExpressionItem(名称条件3, BinaryFilterOperatorType.BOOLEAN_OR));
            条件集.Add(new BinaryFilterExpressionItem(备注条件));
            // The filter file is written to the attributes folder of the current model with a
            // fixed name, and any earlier file of that name is targeted again on each call.
            string destPath = new Model().GetInfo().ModelPath + @"\attributes\ffff";
            Filter filter = new Filter(条件集);
            filter.CreateFile(FilterExpressionFileType.OBJECT_GROUP_SELECTION, destPath);
        }
        #region 选择对象
        /// <summary>
        /// 选择一个点
        /// </summary>
        /// <returns>应打开Tekla后才能使用</returns>
        public static UPoint 选择一个点(string 提示 = "")
        {
            // Any exception from PickPoint, for example an interrupted pick, turns into a null
            // result.
            try
            {
                return new UPoint(new Picker().PickPoint(提示));
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 选择多个点
        /// </summary>
        /// <returns>应打开Tekla后才能使用</returns>
        public static UPoint[] 选择多个点(int 点数, string 提示 = "")
        {
            // Points are picked one at a time with the same prompt. If any pick throws, null is
            // returned and the points already picked are dropped. A count of 0 or less returns an
            // empty array without prompting.
            List<UPoint> 结果 = new List<UPoint>();
            Picker 拾取 = new Picker();
            for (int i = 1; i <= 点数; i++)
            {
                Point 选择点;
                try
                {
                    选择点 = 拾取.PickPoint(提示);
                    结果.Add(new UPoint(选择点));
                }
                catch
                {
                    return null;
                }
            }
            return 结果.ToArray();
        }
        /// <summary>
        /// 选点
        /// </summary>
        /// <param name="操作">0：一个点；1：两个点；2：多个点；3：一条线；4：一个面。</param>
        /// <param name="提示">为空时提示内容零件。</param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static UPointList 选择点(int 操作, string 提示 = null)
        {
            // Only codes 0 to 4 are accepted, and they are cast straight to Picker.PickPointEnum,
            // so the documented numbering follows that enum's order. Other codes yield an empty
            // list.
            if (操作 < 0 || 操作 > 4)
            {
                return new UPointList();
            }
            Picker.PickPointEnum 操作2 = (Picker.PickPointEnum)操作;
            // A null prompt gets a default text matching the pick mode. An empty string is kept as
            // given.
            if (提示 == null)
            {
                if (操作2 == Picker.PickPointEnum.PICK_ONE_POINT)
                {
                    提示 = "选择一个点。";
                }
                else if (操作2 == Picker.PickPointEnum.PICK_TWO_POINTS)
                {
                    提示 = "选择两个点。";
                }
                else if (操作2 == Picker.PickPointEnum.PICK_POLYGON)
                {
                    提示 = "选择多个点。";
                }
                else if (操作2 == Picker.PickPointEnum.PICK_LINE)
                {
                    提示 = "选择一条线。";
                }
                else if (操作2 == Picker.PickPointEnum.PICK_FACE)
                {
                    提示 = "选择一个面。";
                }
            }
            ArrayList 结果1 = null;
            // A failed or interrupted pick returns an empty list rather than null.
            try
            {
                结果1 = new Picker().PickPoints(操作2, 提示);
            }
            catch
            {
                return new UPointList();
            }
            // Face picks are passed through the current work plane's to-local matrix before
            // returning. The other modes return the points as the picker gave them.
            if (操作2 == Picker.PickPointEnum.PICK_FACE)
            {
                TransformationPlane 当前面 = new Model().GetWorkPlaneHandler().GetCurrentTransformationPlane();
                Matrix 转换矩阵 = 当前面.TransformationMatrixToLocal;
                for (int i = 1; i <= 结果1.Count; i++)
                {
                    // Each point is replaced in the same list, so point order is kept.
                    结果1[i - 1] = 转换矩阵.Transform(结果1[i - 1] as Point);
                }
            }
            return new UPointList(结果1);

        }
        /// <summary>
        /// 选择一个对象
        /// </summary>
        /// <param name="对象类型"></param>
        /// <param name="使用已选中的"></param>
        /// <param name="提示"></param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static ModelObject 选择一个对象(Type 对象类型, bool 使用已选中的 = true, string 提示 = null)
        {
            Picker 拾取 = new Picker();
            ModelObject 对象 = null;
            if (使用已选中的)
            {
                ModelObjectEnumerator 已选中对象 = new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects();
                // An existing selection is used only when exactly one object is selected and it is
                // of the requested type or a subclass of it. Otherwise the user is asked to pick.
                if (已选中对象.GetSize() == 1)
                {
                    已选中对象.MoveNext();
                    对象 = 已选中对象.Current;
                    if (对象.GetType().IsSubclassOf(对象类型) || 对象.GetType() == 对象类型)
                    {
                        return 对象;
                    }
                }
            }
            // Otherwise the pick mode follows the requested type. Part and its subclasses pick a
            // part, BaseWeld a weld and BoltGroup a bolt group, and any other type picks any
            // object. The int overload then prompts the user.
            if (对象类型.IsSubclassOf(typeof(Part)) || 对象类型 == typeof(Part))
            {
                对象 = 选择一个对象(1, 提示);
            }
            else if (对象类型.IsSubclassOf(typeof(BaseWeld)) || 对象类型 == typeof(BaseWeld))
            {
                对象 = 选择一个对象(2, 提示);
            }
            else if (对象类型.IsSubclassOf(typeof(BoltGroup)) || 对象类型 == typeof(BoltGroup))
            {
                对象 = 选择一个对象(3, 提示);
            }
            else
            {
                对象 = 选择一个对象(0, 提示);
            }
            // A picked object of another type is rejected with null. A matching one is made the
            // model selection before it is returned.
            if (对象 == null)
            {
                return null;
            }
            else if (对象.GetType().IsSubclassOf(对象类型) || 对象.GetType() == 对象类型)
            {
                选中对象(对象);
                return 对象;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 选择一个对象
        /// </summary>
        /// <param name="对象类型"></param>
        /// <param name="使用已选中的"></param>
        /// <param name="提示"></param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static ModelObject 选择一个对象(Type[] 对象类型数组, bool 使用已选中的 = true, string 提示 = null)
        {
            // Same flow as the single-type overload, but a preselected object passes when it
            // matches any type in the array.
            Picker 拾取 = new Picker();
            ModelObject 对象 = null;
            if (使用已选中的)
            {
                ModelObjectEnumerator 已选中对象 = new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects();
                if (已选中对象.GetSize() == 1)
                {
                    已选中对象.MoveNext();
                    对象 = 已选中对象.Current;
                    if (是否指定数据类型(对象类型数组, 对象))
                    {
                        return 对象;
                    }
                }
            }
            // The part pick mode is used only when every listed type is Part or derives from it,
            // and likewise for welds and bolt groups. A mixed list falls back to picking any
            // object. Example: {Beam, PolyBeam} picks parts, while {Beam, BoltGroup} picks any
            // object. An empty array counts as all parts.
            if (是否指定数据类型(typeof(Part), 对象类型数组))
            {
                对象 = 选择一个对象(1, 提示);
            }
            else if (是否指定数据类型(typeof(BaseWeld), 对象类型数组))
            {
                对象 = 选择一个对象(2, 提示);
            }
            else if (是否指定数据类型(typeof(BoltGroup), 对象类型数组))
            {
                对象 = 选择一个对象(3, 提示);
            }
            else
            {
                对象 = 选择一个对象(0, 提示);
            }
            if (对象 == null)
            {
                return null;
            }
            else if (是否指定数据类型(对象类型数组, 对象))
            {
                选中对象(对象);
                return 对象;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 选择一个对象
        /// </summary>
        /// <param name="对象类型">0：任一类型；1：零件；2：焊缝；3：螺栓组。</param>
        /// <param name="提示">为空时提示内容零件。</param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static ModelObject 选择一个对象(int 对象类型, string 提示 = null)
        {
            // Codes 0 to 4 are cast to Picker.PickObjectEnum, and code 4 is the reinforcement
            // mode. Other codes return null without prompting.
            if (对象类型 < 0 || 对象类型 > 4)
            {
                return null;
            }
            Picker.PickObjectEnum 操作 = (Picker.PickObjectEnum)对象类型;
            // A null prompt is replaced by a default matching the mode, and an empty string is
            // kept as given.
            if (提示 == null)
            {
                if (操作 == Picker.PickObjectEnum.PICK_ONE_OBJECT)
                {
                    提示 = "选择一个对象。";
                }
                else if (操作 == Picker.PickObjectEnum.PICK_ONE_PART)
                {
                    提示 = "选择一个零件。";
                }
                else if (操作 == Picker.PickObjectEnum.PICK_ONE_WELD)
                {
                    提示 = "选择一个焊缝。";
                }
                else if (操作 == Picker.PickObjectEnum.PICK_ONE_BOLTGROUP)
                {
                    提示 = "选择一个螺栓组。";
                }
                else if (操作 == Picker.PickObjectEnum.PICK_ONE_REINFORCEMENT)
                {
                    提示 = "选择一个钢筋。";
                }
            }
            // An exception from PickObject, such as an interrupted pick, becomes null.
            try
            {
                return new Picker().PickObject(操作, 提示);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 选择多个对象
        /// </summary>
        /// <param name="对象类型"></param>
        /// <param name="使用已选中的"></param>
        /// <param name="提示"></param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static ArrayList 选择多个对象(Type 对象类型, bool 使用已选中的 = true, string 提示 = null)
        {
            // Wraps the single type in an array and defers to the array overload, so the same
            // preselection and filtering rules apply.
            return 选择多个对象(new Type[] { 对象类型 }, 使用已选中的, 提示);
        }
        /// <summary>
        /// 选择多个对象
        /// </summary>
        /// <param name="对象类型"></param>
        /// <param name="使用已选中的"></param>
        /// <param name="提示"></param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static ArrayList 选择多个对象(Type[] 对象类型数组, bool 使用已选中的 = true, string 提示 = null)
        {
            // Preselected objects are filtered to the listed types. If any match, they are
            // returned at once without prompting. A selection with no match leads to an
            // interactive pick.
            Picker 拾取 = new Picker();
            ArrayList 对象集 = new ArrayList();
            if (使用已选中的)
            {
                ModelObjectEnumerator 对象集Enumerator = new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects();
                while (对象集Enumerator.MoveNext())
                {
                    if (是否指定数据类型(对象类型数组, 对象集Enumerator.Current))
                    {
                        对象集.Add(对象集Enumerator.Current);
                    }
                }
                if (对象集.Count != 0)
                {
                    return 对象集;
                }
            }
            // The pick mode is chosen by the all-types rule of 是否指定数据类型, as in the single-object
            // picker.
            if (是否指定数据类型(typeof(Part), 对象类型数组))
            {
                对象集 = 选择多个对象(1, 提示);
            }
            else if (是否指定数据类型(typeof(BaseWeld), 对象类型数组))
            {
                对象集 = 选择多个对象(2, 提示);
            }
            else if (是否指定数据类型(typeof(BoltGroup), 对象类型数组))
            {
                对象集 = 选择多个对象(3, 提示);
            }
            else
            {
                对象集 = 选择多个对象(0, 提示);
            }
            // Picked objects of other types are removed in place. The index steps back after each
            // removal so the element that slides into that slot is also checked. Matching objects
            // are passed to 选中对象 one by one.
            for (int i = 1; i <= 对象集.Count; i++)
            {
                if (是否指定数据类型(对象类型数组, 对象集[i - 1]))
                {
                    选中对象(对象集[i - 1] as ModelObject);
                }
                else
                {
                    对象集.RemoveAt(i - 1);
                    i--;
                }
            }
            return 对象集;
        }
        /// <summary>
        /// 选择多个对象
        /// </summary>
        /// <param name="对象类型">0：任一类型；1：零件；2：焊缝；3：螺栓组。</param>
        /// <param name="提示">为空时提示内容零件。</param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static ArrayList 选择多个对象(int 对象类型, string 提示 = null)
        {
            // Codes 0 to 4 map straight onto Picker.PickObjectsEnum. Any other code returns an
            // empty list without prompting.
            if (对象类型 < 0 || 对象类型 > 4)
            {
                return new ArrayList();
            }
            return 选择多个对象((Picker.PickObjectsEnum)对象类型, 提示);
        }
        /// <summary>
        /// 选择多个对象
        /// </summary>
        /// <param name="对象类型">0：任一类型；1：零件；2：焊缝；3：螺栓组。</param>
        /// <param name="提示">为空时提示内容零件。</param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static ArrayList 选择多个对象(Picker.PickObjectsEnum 对象类型, string 提示 = null)
        {
            // Default prompts tell the user to end the pick with the middle mouse button, and a
            // caller's own prompt gets the same hint appended.
            if (提示 == null)
            {
                if (对象类型 == Picker.PickObjectsEnum.PICK_N_OBJECTS)
                {
                    提示 = "选择多个对象。（按鼠标中键结束选择）";
                }
                else if (对象类型 == Picker.PickObjectsEnum.PICK_N_PARTS)
                {
                    提示 = "选择多个零件。（按鼠标中键结束选择）";
                }
                else if (对象类型 == Picker.PickObjectsEnum.PICK_N_WELDS)
                {
                    提示 = "选择多个焊缝。（按鼠标中键结束选择）";
                }
                else if (对象类型 == Picker.PickObjectsEnum.PICK_N_BOLTGROUPS)
                {
                    提示 = "选择多个螺栓组。（按鼠标中键结束选择）";
                }
                else if (对象类型 == Picker.PickObjectsEnum.PICK_N_REINFORCEMENTS)
                {
                    提示 = "选择多个钢筋。（按鼠标中键结束选择）";
                }
            }
            else
            {
                提示 += "  （按鼠标中键结束选择）";
            }
            ArrayList 对象集 = new ArrayList();
            ModelObjectEnumerator 选择对象集;
            // A failed or interrupted pick returns an empty list. Otherwise the enumerator's
            // objects are copied into an ArrayList in the order given.
            try
            {
                选择对象集 = new Picker().PickObjects(对象类型, 提示);
            }
            catch
            {
                return new ArrayList();
            }
            while (选择对象集.MoveNext())
            {
                对象集.Add(选择对象集.Current);
            }
            return 对象集;
        }
        /// <summary>
        /// 模型中选中对象
        /// </summary>
        /// <param name="ID">对象标识</param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static void 选中对象(int ID)
        {
            // Builds an Identifier from the integer ID and forwards it to the Identifier overload.
            选中对象(new Identifier(ID));
        }
        /// <summary>
        /// 模型中选中对象
        /// </summary>
        /// <param name="ID">对象标识</param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static void 选中对象(Identifier ID)
        {
            // Reads the object from the model by identifier and hands it to the object overload.
            选中对象(new Model().SelectModelObject(ID));
        }
        /// <summary>
        /// 模型中选中对象
        /// </summary>
        /// <param name="模型对象"></param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static void 选中对象(ModelObject 模型对象)
        {
            // The single object is wrapped in a list because ModelObjectSelector.Select takes an
            // ArrayList.
            ArrayList 对象集 = new ArrayList();
            Tekla.Structures.Model.UI.ModelObjectSelector 选择器 = new Tekla.Structures.Model.UI.ModelObjectSelector();
            对象集.Add(模型对象);
            选择器.Select(对象集);
        }
        /// <summary>
        /// 模型中选中对象
        /// </summary>
        /// <param name="模型对象集"></param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static void 选中对象(ArrayList 模型对象集)
        {
            // Passes the whole list to one Select call.
            Tekla.Structures.Model.UI.ModelObjectSelector 选择器 = new Tekla.Structures.Model.UI.ModelObjectSelector();
            选择器.Select(模型对象集);
        }
        #endregion
        #region 对象类型查询
        /// <summary>
        /// True when the object's runtime type equals, or derives from, any type in the array. An
        /// empty array gives false.
        /// </summary>
        public static bool 是否指定数据类型(Type[] 数据类型数组, object 对象)
        {
            for (int i = 1; i <= 数据类型数组.Length; i++)
            {
                if (对象.GetType().IsSubclassOf(数据类型数组[i - 1]) || 对象.GetType() == 数据类型数组[i - 1])
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same any-match test as the overload above, applied to a given Type instead of an
        /// object's runtime type.
        /// </summary>
        public static bool 是否指定数据类型(Type[] 指定数据类型数组, Type 数据类型)
        {
            for (int i = 1; i <= 指定数据类型数组.Length; i++)
            {
                if (数据类型.IsSubclassOf(指定数据类型数组[i - 1]) || 数据类型 == 指定数据类型数组[i - 1])
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Unlike the two overloads above, this is an all-match test. It returns false as soon as
        /// one array entry neither equals nor derives from 指定数据类型, and true for an empty array. The
        /// pickers use it to choose a pick mode.
        /// </summary>
        public static bool 是否指定数据类型(Type 指定数据类型, Type[] 数据类型数组)
        {
            for (int i = 1; i <= 数据类型数组.Length; i++)
            {
                if (!数据类型数组[i - 1].IsSubclassOf(指定数据类型) && 指定数据类型 != 数据类型数组[i - 1])
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
        #region 选择构件附件
        /// <summary>
        /// Returns a two-item list holding the plate and its 1-based edge number, or an empty list
        /// when no plate or no edge is picked.
        /// </summary>
        public static ArrayList 选择板边(bool 使用已选中的零件 = true, string 提示1 = "选择一个板。", string 提示2 = "选择板的一个边。")
        {
            ArrayList 结果1 = new ArrayList();
            // Preselection applies here: a single selected plate is used without a prompt.
            ContourPlate 板 = 选择一个对象(new Type[] { typeof(ContourPlate) }, 使用已选中的零件, 提示1) as ContourPlate;
            if (板 == null)
            {
                return new ArrayList();
            }
            int 边号 = 选择板边(板, 提示2);
            if (边号 == 0)
            {
                return 结果1;
            }
            else
            {
                结果1.Add(板);
                结果1.Add(边号);
                return 结果1;
            }
        }
        /// <summary>
        /// The plate is first made the model selection, and then one point is picked.
        /// </summary>
        public static int 选择板边(ContourPlate 板, string 提示 = "选择板的一个边。")
        {
            选中对象(板);
            // Pick code 0 asks for one point. An empty list, as after a cancelled pick, gives 0.
            ArrayList 点 = 选择点(0, 提示).ToTPointArrayList();
            if (点.Count == 0)
            {
                return 0;
            }
            Point 基准点 = 点[0] as Point;
            // The outline and the picked point are both moved into the plate's own coordinate
            // system before the position test, so the test works in the plate's plane.
            ArrayList 轮廓点集 = 轮廓点集坐标转换(板.Contour.ContourPoints, null, 板.GetCoordinateSystem());
            基准点 = 点坐标转换(基准点, null, 板.GetCoordinateSystem());
            // With tolerance 0, this code reads a negative result as the point lying on the edge
            // of that number. Zero or a positive result, which the vertex picker reads as a vertex
            // hit, gives 0 here. Example: a result of -3 returns edge 3.
            int 边号 = 平面图形.取点在多边形上位置(轮廓点集, 基准点, 0);
            if (边号 >= 0)
            {
                return 0;
            }
            else
            {
                边号 = -1 * 边号;
                return 边号;
            }
        }
        /// <summary>
        /// Like the edge picker, but returns the plate together with a 1-based vertex number.
        /// </summary>
        public static ArrayList 选择板顶点(bool 使用已选中的零件 = true, string 提示1 = "选择一个板。", string 提示2 = "选择板的一个顶点。")
        {
            ContourPlate 板 = 选择一个对象(new Type[] { typeof(ContourPlate) }, 使用已选中的零件, 提示1) as ContourPlate;
            if (板 == null)
            {
                return new ArrayList();
            }
            int 顶点号 = 选择板顶点(板, 提示2);
            if (顶点号 == 0)
            {
                return new ArrayList();
            }
            ArrayList 结果1 = new ArrayList();
            结果1.Add(板);
            结果1.Add(顶点号);
            return 结果1;
        }
        public static int 选择板顶点(ContourPlate 板, string 提示 = "选择板的一个顶点。")
        {
            选中对象(板);
            ArrayList 点 = 选择点(0, 提示).ToTPointArrayList();
            if (点.Count == 0)
            {
                return 0;
            }
            Point 基准点 = 点[0] as Point;
            ArrayList 轮廓点集 = 轮廓点集坐标转换(板.Contour.ContourPoints, null, 板.GetCoordinateSystem());
            基准点 = 点坐标转换(基准点, null, 板.GetCoordinateSystem());
            // Only a positive position, read here as the vertex number, is returned. An edge hit
            // or a miss gives 0.
            int 顶点号 = 平面图形.取点在多边形上位置(轮廓点集, 基准点, 0);
            if (顶点号 <= 0)
            {
                return 0;
            }
            return 顶点号;
        }
        /// <summary>
        /// Accepts a Beam or PolyBeam and returns it with its edge number, or an empty list.
        /// </summary>
        public static ArrayList 选择梁边(bool 使用已选中的零件 = true, string 提示1 = "选择一根梁。", string 提示2 = "选择梁的一个边。")
        {
            ArrayList 结果1 = new ArrayList();
            // Both straight beams and polybeams are accepted, and the preselection rule of 选择一个对象
            // applies.
            ModelObject 梁 = 选择一个对象(new Type[] { typeof(Beam), typeof(PolyBeam) }, 使用已选中的零件, 提示1);
            if (梁 == null)
            {
                return 结果1;
            }
            int 边号 = 选择梁边(梁 as Part, 提示2);
            if (边号 == 0)
            {
                return 结果1;
            }
            else
            {
                结果1.Add(梁);
                结果1.Add(边号);
                return 结果1;
            }
        }
        public static int 选择梁边(Part 零件, string 提示 = "选择梁的一个边。")
        {
            选中对象(零件);
            // For a polybeam, 取最近位置 on its contour polyline is read with the same sign rule as the
            // plate test: a negative value is an edge number, and anything else means no edge.
            if (零件 is PolyBeam)
            {
                ArrayList 点 = 选择点(0, 提示).ToTPointArrayList();
                if (点.Count == 0)
                {
                    return 0;
                }
                Point 基准点 = 点[0] as Point;
                PolyBeam 折梁 = 零件 as PolyBeam;
                int 边号 = new UPolyLine(new UPointList(折梁.Contour.ContourPoints)).Points.取最近位置(new UPoint(基准点));
                if (边号 >= 0)
                {
                    return 0;
                }
                else
                {
                    return -边号;
                }
            }
            else if (零件 is Beam)
            {
                // A straight beam has only one segment, so edge 1 is returned without picking a
                // point.
                return 1;
            }
            else
            {
                return 0;
            }
        }
        public static ArrayList 选择梁顶点(bool 使用已选中的零件 = true, string 提示1 = "选择一根梁。", string 提示2 = "选择梁的一个顶点。")
        {
            ArrayList 结果1 = new ArrayList();
            ModelObject 梁 = 选择一个对象(new Type[] { typeof(Beam), typeof(PolyBeam) }, 使用已选中的零件, 提示1);
            if (梁 == null)
            {
                return 结果1;
            }
            int 顶点号 = 选择梁顶点(梁 as Part, 提示2);
            if (顶点号 == 0)
            {
                return 结果1;
            }
            else
            {
                结果1.Add(梁);
                结果1.Add(顶点号);
                return 结果1;
            }
        }
        public static int 选择梁顶点(Part 零件, string 提示 = "选择梁的一个顶点。")
        {
            选中对象(零件);
            ArrayList 结果1 = new ArrayList();
            // The point is picked before the part type is checked, so a part that is neither beam
            // kind still prompts and then returns 0.
            ArrayList 点 = 选择点(0, 提示).ToTPointArrayList();
            if (点.Count == 0)
            {
                return 0;
            }
            Point 基准点 = 点[0] as Point;
            if (零件 is PolyBeam)
            {
                PolyBeam 梁1 = 零件 as PolyBeam;
                int 顶点号 = 0;
                // A polybeam vertex matches when the picked point's distance to it rounds to zero,
                // that is, when it lies within half a unit. The first match wins, and no match
                // returns 0.
                for (var i = 1; i <= 梁1.Contour.ContourPoints.Count; i++)
                {
                    if (Math.Round((new UPoint(梁1.Contour.ContourPoints[i - 1] as Point) - new UPoint(基准点)).Length) == 0)
                    {
                        顶点号 = i;
                        break;
                    }
                }
                return 顶点号;
            }
            else if (零件 is Beam)
            {
                Beam 梁1 = 零件 as Beam;
                // A straight beam returns 1 for the start or 2 for the end, whichever is nearer to
                // the picked point. A tie gives the end.
                double 距离1 = (new UPoint(梁1.StartPoint) - new UPoint(基准点)).Length;
                double 距离2 = (new UPoint(梁1.EndPoint) - new UPoint(基准点)).Length;
                if (距离1 < 距离2)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
            else
            {
                return 0;
            }
        }
        #endregion
        #region 构件轮廓修改
        /// <summary>
        /// 板、轮廓按线段拆分
        /// </summary>
        public static bool 板拆分(ContourPlate 板, ArrayList 拆分线)
        {
            // The part on the requested side of the split line goes to a copy of the plate, which
            // CopyObject places over it with a zero vector. A null result means no copy is made.
            ArrayList 切除部分 = 轮廓点集拆分(板.Contour.ContourPoints, 拆分线, true);
            if (切除部分 != null)
            {
                ContourPlate 新建板 = Operation.CopyObject(板, new Vector()) as ContourPlate;
                新建板.Contour.ContourPoints = 切除部分;
                新建板.Modify();
            }
            // The other side is computed from the original outline, which the copy did not change,
            // and stays on the original plate. If that side cannot be formed, the original plate
            // is deleted. The method returns true in every case.
            ArrayList 结果 = 轮廓点集拆分(板.Contour.ContourPoints, 拆分线, false);
            if (结果 != null)
            {
                板.Contour.ContourPoints = 结果;
                板.Modify();
            }
            else
            {
                板.Delete();
            }
            new Model().CommitChanges();
            return true;
        }
        /// <summary>
        /// 板、轮廓组合
        /// </summary>
        public static bool 板组合(ContourPlate 板1, ArrayList 拆分线1, ContourPlate 板2, ArrayList 拆分线2)
        {
            // Both outlines are joined along their split lines. A null result means the inputs
            // could not be combined, and the model is left untouched.
            ArrayList 新轮廓点 = 轮廓点集合并(板1.Contour.ContourPoints, 拆分线1, 板2.Contour.ContourPoints, 拆分线2);
            if (新轮廓点 == null)
            {
                return false;
            }
            // The merged outline is cleaned as a closed loop and then set on a copy of 板1.
            新轮廓点 = 轮廓点集清理点(新轮廓点, true);
            ContourPlate 新建板 = Operation.CopyObject(板1, new Vector()) as ContourPlate;
            新建板.Contour.ContourPoints = 新轮廓点;
            // Only when the copy accepts the new outline are 板2's attachments moved to it and both
            // originals deleted. On failure the copy is removed and the originals stay as they
            // were.
            if (新建板.Modify())
            {
                配件移动到零件(板2, 新建板);
                板1.Delete();
                板2.Delete();
                new Model().CommitChanges();
                return true;
            }
            else
            {
                新建板.Delete();
                return false;
            }
        }
        /// <summary>
        /// 零件投影到某个面
        /// </summary>
        /// <param name="平面"></param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static bool 零件投影到面(Part 零件, UPlane 平面)
        {
            // Each contour point is replaced in place by its projection onto the plane, and the
            // ContourPoint keeps its chamfer. A beam projects both end points. Other part types
            // return false with no change.
            if (零件 is ContourPlate)
            {
                ContourPlate 板1 = 零件 as ContourPlate;
                for (int i = 1; i <= 板1.Contour.ContourPoints.Count; i++)
                {
                    ContourPoint 轮廓点 = 板1.Contour.ContourPoints[i - 1] as ContourPoint;
                    UPoint 修改点 = 平面.取投影(new UPoint(轮廓点));
                    轮廓点.SetPoint(修改点.ToTPoint());
                }
                板1.Modify();
            }
            else if (零件 is PolyBeam)
            {
                PolyBeam 折梁1 = 零件 as PolyBeam;
                for (int i = 1; i <= 折梁1.Contour.ContourPoints.Count; i++)
                {
                    ContourPoint 轮廓点 = 折梁1.Contour.ContourPoints[i - 1] as ContourPoint;
                    UPoint 修改点 = 平面.取投影(new UPoint(轮廓点));
                    轮廓点.SetPoint(修改点.ToTPoint());
                }
                折梁1.Modify();
            }
            else if (零件 is Beam)
            {
                Beam 梁1 = 零件 as Beam;
                梁1.StartPoint = 平面.取投影(new UPoint(梁1.StartPoint)).ToTPoint();
                梁1.EndPoint = 平面.取投影(new UPoint(梁1.EndPoint)).ToTPoint();
                梁1.Modify();
            }
            else
            {
                return false;
            }
            new Model().CommitChanges();
            return true;
        }
        /// <summary>
        /// 清理轮廓点中冗余点
        /// </summary>
        public static void 零件顶点清理(Part 零件)
        {
            // A plate outline is cleaned as a closed loop. A polybeam is cleaned as an open line,
            // so its end points stay.
            if (零件 is ContourPlate)
            {
                ContourPlate 板1 = 零件 as ContourPlate;
                板1.Contour.ContourPoints = 轮廓点集清理点(板1.Contour.ContourPoints, true);
                板1.Modify();
            }
            else if (零件 is PolyBeam)
            {
                PolyBeam 折梁1 = 零件 as PolyBeam;
                ArrayList 新轮廓点 = 轮廓点集清理点(折梁1.Contour.ContourPoints, false);
                // A polybeam left with three or more points keeps its type. One reduced to two
                // points is replaced by a new Beam, which takes its attributes and copies of its
                // attachments before the polybeam is deleted. With fewer than two points nothing
                // changes and no commit is made.
                if (新轮廓点.Count > 2)
                {
                    折梁1.Contour.ContourPoints = 新轮廓点;
                    折梁1.Modify();
                }
                else if (新轮廓点.Count == 2)
                {
                    Beam 梁 = new Beam();
                    梁.StartPoint = 新轮廓点[0] as Point;
                    梁.EndPoint = 新轮廓点[1] as Point;
                    零件属性复制(零件, 梁);
                    梁.Insert();
                    配件复制到零件(零件, 梁);
                    折梁1.Delete();
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
            new Model().CommitChanges();
        }
        /// <summary>
        /// 移动板顶点
        /// </summary>
        /// <param name="板"></param>
        /// <param name="点序号"></param>
        /// <param name="点"></param>
        public static void 板顶点移动(ContourPlate 板, int 点序号, Point 点)
        {
            // 点序号 is 1-based, and the moved point keeps its chamfer.
            板.Contour.ContourPoints = 轮廓点集修改点(板.Contour.ContourPoints, 点序号, 点);
            板.Modify();
            new Model().CommitChanges();
        }
        /// <summary>
        /// 移动板边段到线
        /// </summary>
        public static void 板边移动到线段(ContourPlate 板, int 边序号, Point 线段起点, Point 线段终点)
        {
            // The edge's start vertex goes to the segment start, and its end vertex goes to the
            // segment end. The end vertex is vertex 1 for the last edge.
            板.Contour.ContourPoints = 轮廓点集修改点(板.Contour.ContourPoints, 边序号, 线段起点);
            板.Contour.ContourPoints = 轮廓点集修改点(板.Contour.ContourPoints, 轮廓点集取边终点序号(板.Contour.ContourPoints, 边序号), 线段终点);
            Tekla.Structures.Model.Polygon 多边形;
            // If the contour then fails to give a polygon, the assignment is swapped: the start
            // vertex goes to the segment end and the end vertex to the segment start.
            if (!板.Contour.CalculatePolygon(out 多边形))
            {
                板.Contour.ContourPoints = 轮廓点集修改点(板.Contour.ContourPoints, 边序号, 线段终点);
                板.Contour.ContourPoints = 轮廓点集修改点(板.Contour.ContourPoints, 轮廓点集取边终点序号(板.Contour.ContourPoints, 边序号), 线段起点);
            }
            板.Modify();
            new Model().CommitChanges();
        }
        /// <summary>
        /// 板边投影到线上
        /// </summary>
        public static void 板边投影到线上(ContourPlate 板, int 边序号, Point 线起点, Point 线终点)
        {
            // Both vertices of the edge are projected onto the line. The end vertex wraps around,
            // so the last edge ends at vertex 1.
            板.Contour.ContourPoints = 轮廓点集点投影到线上(板.Contour.ContourPoints, 边序号, 线起点, 线终点);
            板.Contour.ContourPoints = 轮廓点集点投影到线上(板.Contour.ContourPoints, 轮廓点集取边终点序号(板.Contour.ContourPoints, 边序号), 线起点, 线终点);
            板.Modify();
            new Model().CommitChanges();
        }
        /// <summary>
        /// 板顶点投影到线上
        /// </summary>
        public static void 板顶点投影到线上(ContourPlate 板, int 点序号, Point 线起点, Point 线终点)
        {
            板.Contour.ContourPoints = 轮廓点集点投影到线上(板.Contour.ContourPoints, 点序号, 线起点, 线终点);
            板.Modify();
            new Model().CommitChanges();
        }
        /// <summary>
        /// 板边定长偏移
        /// </summary>
        public static bool 板边定长偏移(ContourPlate 板, int 边序号, double 偏移距离)
        {
            // A zero offset is refused with false before anything is modified.
            if (偏移距离 == 0)
            {
                return false;
            }
            // Both edge vertices are replaced by the end points of the offset edge computed in
            // 轮廓点集边定长偏移.
            板.Contour.ContourPoints = 轮廓点集边定长偏移(板.Contour.ContourPoints, 边序号, 偏移距离);
            板.Modify();
            new Model().CommitChanges();
            return true;
        }
        /// <summary>
        /// 板边凹凸偏移
        /// </summary>
        public static bool 板边凹凸偏移(ContourPlate 板, int 边序号, double 偏移距离)
        {
            if (偏移距离 == 0)
            {
                return false;
            }
            // The offset edge's ends are inserted as two new vertices instead of replacing the old
            // ones. The original corners stay, and a step forms along the edge.
            板.Contour.ContourPoints = 轮廓点集边凹凸偏移(板.Contour.ContourPoints, 边序号, 偏移距离);
            板.Modify();
            new Model().CommitChanges();
            return true;
        }
        /// <summary>
        /// 板边变长偏移
        /// </summary>
        public static bool 板边变长偏移(ContourPlate 板, int 边序号, double 偏移距离)
        {
            if (偏移距离 == 0)
            {
                return false;
            }
            // The edge vertices move to where the offset edge line meets the lines of the
            // neighbouring edges, so those edges keep their directions.
            板.Contour.ContourPoints = 轮廓点集边变长偏移(板.Contour.ContourPoints, 边序号, 偏移距离);
            板.Modify();
            new Model().CommitChanges();
            return true;
        }
        /// <summary>
        /// 板边延长指定距离
        /// </summary>
        public static bool 板边延长指定距离(ContourPlate 板, int 边序号, double 延长长度, bool 延长起点 = true)
        {
            // 延长起点 chooses which end of the edge is moved; the default true moves the edge's start
            // vertex. The method always returns true.
            板.Contour.ContourPoints = 轮廓点集边延长指定距离(板.Contour.ContourPoints, 边序号, 延长长度, 延长起点);
            板.Modify();
            new Model().CommitChanges();
            return true;
        }
        /// <summary>
        /// 板边延长到线段
        /// </summary>
        public static bool 板边延长到线(ContourPlate 板, int 边序号, Point 线起点, Point 线终点)
        {
            // If the edge never meets the line, the outline comes back unchanged, but the plate is
            // still modified and committed.
            板.Contour.ContourPoints = 轮廓点集边延长到线(板.Contour.ContourPoints, 边序号, 线起点, 线终点);
            板.Modify();
            new Model().CommitChanges();
            return true;
        }
        /// <summary>
        /// 板边两侧倒角
        /// </summary>
        /// <param name="板"></param>
        /// <param name="边序号"></param>
        /// <param name="角度"></param>
        /// <returns>应打开Tekla后才能使用</returns>
        public static bool 板边倒边(ContourPlate 板, int 边序号, double 角度1, double 角度2)
        {
            // 角度1 and 角度2 turn the edge about its start and its end, and the apex where the turned
            // lines meet becomes a new vertex after the edge start. An edge number out of range
            // returns false.
            ArrayList 点集 = 轮廓点集倒边(板.Contour.ContourPoints, 边序号, 角度1, 角度2);
            if (点集 == null)
            {
                return false;
            }
            板.Contour.ContourPoints = 点集;
            板.Modify();
            new Model().CommitChanges();
            return true;
        }
        /// <summary>
        /// Validation and geometry are done in 轮廓点集倒边. A null result from it, for an out-of-range
        /// edge, non-positive m or n, or zero h, returns false and leaves the plate untouched.
        /// </summary>
        public static bool 板边倒边(ContourPlate 板, int 边序号, double m, double n, double h)
        {
            ArrayList 点集 = 轮廓点集倒边(板.Contour.ContourPoints, 边序号, m, n, h);
            if (点集 == null)
            {
                return false;
            }
            板.Contour.ContourPoints = 点集;
            板.Modify();
            new Model().CommitChanges();
            return true;
        }
        #endregion
        #region 梁的一些操作
        /// <summary>
        /// 梁组合
        /// </summary>
        public static bool 梁组合(Part 零件1, Point 组合点1, Part 零件2, Point 组合点2)
        {
            // Only parts with identical profile strings are joined.
            if (零件1.Profile.ProfileString != 零件2.Profile.ProfileString)
            {
                return false;
            }
            // The first part's points are ordered so that its end nearer 组合点1 comes last, on the
            // join side, and a tie keeps the start first. Example: a beam from (0,0,0) to
            // (1000,0,0) with 组合点1 at (990,0,0) gives start then end.
            ArrayList 点集1 = new ArrayList();
            if (零件1 is Beam)
            {
                Beam 梁1 = 零件1 as Beam;
                Point 点1 = new ContourPoint(梁1.StartPoint, new Chamfer());
                Point 点2 = new ContourPoint(梁1.EndPoint, new Chamfer());
                if ((new UPoint(梁1.StartPoint) - new UPoint(组合点1)).Length >= (new UPoint(梁1.EndPoint) - new UPoint(组合点1)).Length)
                {
                    点集1.Add(点1);
                    点集1.Add(点2);
                }
                else
                {
                    点集1.Add(点2);
                    点集1.Add(点1);
                }
            }
            else if (零件1 is PolyBeam)
            {
                PolyBeam 折梁1 = 零件1 as PolyBeam;
                // For a polybeam the contour list is copied, and the copy is reversed when its
                // first point is nearer the join point.
                点集1 = new ArrayList(折梁1.Contour.ContourPoints);
                Point 起点 = 折梁1.Contour.ContourPoints[0] as Point;
                Point 终点 = 折梁1.Contour.ContourPoints[折梁1.Contour.ContourPoints.Count - 1] as Point;
                if ((new UPoint(起点) - new UPoint(组合点1)).Length < (new UPoint(终点) - new UPoint(组合点1)).Length)
                {
                    点集1.Reverse();
                }
            }
            else
            {
                return false;
            }
            // The second part is ordered the other way, with its end nearer 组合点2 first, so the two
            // lists chain across the join. A tie keeps the start first.
            ArrayList 点集2 = new ArrayList();
            if (零件2 is Beam)
            {
                Beam 梁2 = 零件2 as Beam;
                Point 点1 = new ContourPoint(梁2.StartPoint, new Chamfer());
                Point 点2 = new ContourPoint(梁2.EndPoint, new Chamfer());
                if ((new UPoint(梁2.StartPoint) - new UPoint(组合点2)).Length <= (new UPoint(梁2.EndPoint) - new UPoint(组合点2)).Length)
                {
                    点集2.Add(点1);
                    点集2.Add(点2);
                }
                else
                {
                    点集2.Add(点2);
                    点集2.Add(点1);
                }
            }
            else if (零件2 is PolyBeam)
            {
                PolyBeam 折梁2 = 零件2 as PolyBeam;
                点集2 = new ArrayList(折梁2.Contour.ContourPoints);
                Point 起点 = 折梁2.Contour.ContourPoints[0] as Point;
                Point 终点 = 折梁2.Contour.ContourPoints[折梁2.Contour.ContourPoints.Count - 1] as Point;
                if ((new UPoint(起点) - new UPoint(组合点2)).Length > (new UPoint(终点) - new UPoint(组合点2)).Length)
                {
                    点集2.Reverse();
                }
            }
            else
            {
                return false;
            }
            // The lists are joined and cleaned as an open line. The number of points left decides
            // between a polybeam and a straight beam.
            点集1.AddRange(点集2);
            点集1 = 轮廓点集清理点(点集1, false);
            if (点集1.Count > 2)
            {
                // An existing polybeam is modified in place; the other part's attachments are
                // copied onto it, and that part is deleted. Only two straight beams lead to a new
                // polybeam, which takes the first part's profile, material, position, class and
                // numbering.
                if (零件1 is PolyBeam)
                {
                    PolyBeam 新折梁 = 零件1 as PolyBeam;
                    新折梁.Contour.ContourPoints = 点集1;
                    新折梁.Modify();
                    配件复制到零件(零件2, 新折梁);
                    零件2.Delete();
                }
                else if (零件2 is PolyBeam)
                {
                    PolyBeam 新折梁 = 零件2 as PolyBeam;
                    新折梁.Contour.ContourPoints = 点集1;
                    新折梁.Modify();
                    配件复制到零件(零件1, 新折梁);
                    零件1.Delete();
                }
                else
                {
                    PolyBeam 新折梁 = new PolyBeam();
                    新折梁.Contour.ContourPoints = 点集1;
                    新折梁.Profile.ProfileString = 零件1.Profile.ProfileString;
                    新折梁.Material = 零件1.Material;
                    新折梁.Position = 零件1.Position;
                    新折梁.Class = 零件1.Class;
                    新折梁.AssemblyNumber = 零件1.AssemblyNumber;
                    新折梁.PartNumber = 零件1.PartNumber;
                    新折梁.Insert();
                    配件复制到零件(零件1, 新折梁);
                    配件复制到零件(零件2, 新折梁);
                    零件1.Delete();
                    零件2.Delete();
                }
                new Model().CommitChanges();
                return true;
            }
            else if (点集1.Count == 2)
            {
                // With two points left, an existing straight beam is reused in the same way. If
                // both parts were polybeams, a new Beam is built from the first part's attributes.
                if (零件1 is Beam)
                {
                    Beam 新梁 = 零件1 as Beam;
                    新梁.StartPoint = 点集1[0] as Point;
                    新梁.EndPoint = 点集1[1] as Point;
                    新梁.Modify();
                    配件复制到零件(零件2, 新梁);
                    零件2.Delete();
                }
                else if (零件2 is Beam)
                {
                    Beam 新梁 = 零件2 as Beam;
                    新梁.StartPoint = 点集1[0] as Point;
                    新梁.EndPoint = 点集1[1] as Point;
                    新梁.Modify();
                    配件复制到零件(零件1, 新梁);
                    零件1.Delete();
                }
                else
                {
                    Beam 新梁 = new Beam();
                    新梁.StartPoint = 点集1[0] as Point;
                    新梁.EndPoint = 点集1[1] as Point;
                    新梁.Profile.ProfileString = 零件1.Profile.ProfileString;
                    新梁.Material = 零件1.Material;
                    新梁.Position = 零件1.Position;
                    新梁.Class = 零件1.Class;
                    新梁.AssemblyNumber = 零件1.AssemblyNumber;
                    新梁.PartNumber = 零件1.PartNumber;
                    新梁.Insert();
                    配件复制到零件(零件1, 新梁);
                    配件复制到零件(零件2, 新梁);
                    零件1.Delete();
                    零件2.Delete();
                }
                new Model().CommitChanges();
                return true;
            }
            else
            {
                // Fewer than two points after cleaning returns false, and the model is unchanged.
                return false;
            }
        }
        /// <summary>
        /// 批量梁组合
        /// </summary>
        /// <param name="零件集合"></param>
        public static void 梁批量组合(ArrayList 零件集合)
        {
            // Each part is compared with every later part. A first member that is neither Beam nor
            // PolyBeam is skipped, and a second member of another kind is removed from the list
            // when it is met.
            for (int i = 1; i < 零件集合.Count; i++)
            {
                Part 零件1;
                ArrayList 点集1;
                零件1 = 零件集合[i - 1] as Part;
                点集1 = new ArrayList();
                if (零件1 is Beam)
                {
                    Beam 梁1 = 零件1 as Beam;
                    点集1.Add(new ContourPoint(梁1.StartPoint, new Chamfer()));
                    点集1.Add(new ContourPoint(梁1.EndPoint, new Chamfer()));
                }
                else if (零件1 is PolyBeam)
                {
                    PolyBeam 折梁1 = 零件1 as PolyBeam;
                    点集1 = new ArrayList(折梁1.Contour.ContourPoints);
                }
                else
                {
                    continue;
                }
                for (int j = i + 1; j <= 零件集合.Count; j++)
                {
                    Part 零件2 = 零件集合[j - 1] as Part;
                    ArrayList 点集2 = new ArrayList();
                    // Parts with different profile strings are never joined.
                    if (零件1.Profile.ProfileString != 零件2.Profile.ProfileString)
                    {
                        continue;
                    }
                    if (零件2 is Beam)
                    {
                        Beam 梁2 = 零件集合[j - 1] as Beam;
                        点集2.Add(new ContourPoint(梁2.StartPoint, new Chamfer()));
                        点集2.Add(new ContourPoint(梁2.EndPoint, new Chamfer()));
                    }
                    else if (零件2 is PolyBeam)
                    {
                        PolyBeam 折梁2 = 零件集合[j - 1] as PolyBeam;
                        点集2 = new ArrayList(折梁2.Contour.ContourPoints);
                    }
                    else
                    {
                        零件集合.RemoveAt(j - 1);
                        j--;
                        continue;
                    }
                    Point 零件1起点 = 点集1[0] as Point;
                    Point 零件1终点 = 点集1[点集1.Count - 1] as Point;
                    Point 零件2起点 = 点集2[0] as Point;
                    Point 零件2终点 = 点集2[点集2.Count - 1] as Point;
                    // Ends count as touching when they are closer than 5. The four cases reorder
                    // the two point lists so the touching ends meet in the middle of the combined
                    // list. Example: if the first part's start meets the second part's start, the
                    // first list is reversed, so its old start comes last, next to the second
                    // list's first point.
                    if ((new UPoint(零件1起点) - new UPoint(零件2起点)).Length < 5)
                    {
                        点集1.Reverse();
                        点集1.AddRange(点集2);
                    }
                    else if ((new UPoint(零件1起点) - new UPoint(零件2终点)).Length < 5)
                    {
                        点集1.Reverse();
                        点集2.Reverse();
                        点集1.AddRange(点集2);
                    }
                    else if ((new UPoint(零件1终点) - new UPoint(零件2起点)).Length < 5)
                    {
                        点集1.AddRange(点集2);
                    }
                    else if ((new UPoint(零件1终点) - new UPoint(零件2终点)).Length < 5)
                    {
                        点集2.Reverse();
                        点集1.AddRange(点集2);
                    }
                    else
                    {
                        // No touching ends: the pair is left alone.
                        continue;
                    }
                    // Cleanup runs on the joined open line. More than two points make a polybeam
                    // and exactly two make a beam, with the same reuse rules as 梁组合.
                    点集1 = 轮廓点集清理点(点集1, false);
                    if (点集1.Count > 2)
                    {
                        if (零件1 is PolyBeam)
                        {
                            PolyBeam 新折梁1 = 零件1 as PolyBeam;
                            新折梁1.Contour.ContourPoints = 点集1;
                            新折梁1.Modify();
                            配件复制到零件(零件2, 新折梁1);
                            零件2.Delete();
                        }
                        else if (零件2 is PolyBeam)
                        {
                            PolyBeam 新折梁2 = 零件2 as PolyBeam;
                            新折梁2.Contour.ContourPoints = 点集1;
                            新折梁2.Modify();
                            配件复制到零件(零件1, 新折梁2);
                            零件1.Delete();
                        }
                        else
                        {
                            PolyBeam 新折梁 = new PolyBeam();
                            新折梁.Profile.ProfileString = 零件1.Profile.ProfileString;
                            新折梁.Material = 零件1.Material;
                            新折梁.Position = 零件1.Position;
                            新折梁.Class = 零件1.Class;
                            新折梁.AssemblyNumber = 零件1.AssemblyNumber;
                            新折梁.PartNumber = 零件1.PartNumber;
                            新折梁.Contour.ContourPoints = 点集1;
                            新折梁.Insert();
                            配件复制到零件(零件1, 新折梁);
                            配件复制到零件(零件2, 新折梁);
                            零件1.Delete();
                            零件2.Delete();
                        }
                        new Model().CommitChanges();
                        // After a merge both parts leave the list. Index i-1 goes first, then the
                        // partner, which has moved down one place to j-2. i steps back so the part
                        // that slid into slot i-1 is taken next. The merged part is not added
                        // back, so it is not joined again in this call.
                        零件集合.RemoveAt(i - 1);
                        i--;
                        零件集合.RemoveAt(j - 2);
                        break;
                    }
                    else if (点集1.Count == 2)
                    {
                        if (零件1 is Beam)
                        {
                            Beam 新梁 = 零件1 as Beam;
                            新梁.StartPoint = 点集1[0] as Point;
                            新梁.EndPoint = 点集1[1] as Point;
                            新梁.Modify();
                            配件复制到零件(零件2, 新梁);
                            零件2.Delete();
                        }
                        else if (零件2 is Beam)
                        {
                            Beam 新梁 = 零件2 as Beam;
                            新梁.StartPoint = 点集1[0] as Point;
                            新梁.EndPoint = 点集1[1] as Point;
                            新梁.Modify();
                            配件复制到零件(零件1, 新梁);
                            零件1.Delete();
                        }
                        else
                        {
                            Beam 新梁 = new Beam();
                            新梁.StartPoint = 点集1[0] as Point;
                            新梁.EndPoint = 点集1[1] as Point;
                            新梁.Profile.ProfileString = 零件1.Profile.ProfileString;
                            新梁.Material = 零件1.Material;
                            新梁.Position = 零件1.Position;
                            新梁.Class = 零件1.Class;
                            新梁.AssemblyNumber = 零件1.AssemblyNumber;
                            新梁.PartNumber = 零件1.PartNumber;
                            新梁.Insert();
                            配件复制到零件(零件1, 新梁);
                            配件复制到零件(零件2, 新梁);
                            零件1.Delete();
                            零件2.Delete();
                        }
                        new Model().CommitChanges();
                        零件集合.RemoveAt(i - 1);
                        i--;
                        零件集合.RemoveAt(j - 2);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 梁连续组合
        /// </summary>
        /// <param name="零件集合"></param>
        public static void 梁连续组合(ArrayList 零件集合)
        {
            // Works on a copy of the list. The seed is the first Beam or PolyBeam; entries before
            // it of other kinds are discarded. The seed's PART_POS value becomes the key that
            // every other member must share.
            ArrayList 待选集 = new ArrayList(零件集合);
            ArrayList 点集1 = new ArrayList();
            ArrayList 选中集 = new ArrayList();
            string 编号1 = "";
            // The search runs only while i is below the count, so a list whose only beam sits in
            // the last place gets no seed.
            for (int i = 1; i < 待选集.Count; i++)
            {
                if (待选集[i - 1] is Beam)
                {
                    Beam 梁1 = 待选集[i - 1] as Beam;
                    梁1.GetReportProperty("PART_POS", ref 编号1);
                    点集1.Add(new ContourPoint(梁1.StartPoint, new Chamfer()));
                    点集1.Add(new ContourPoint(梁1.EndPoint, new Chamfer()));
                    选中集.Add(待选集[i - 1]);
                    待选集.RemoveAt(i - 1);
                    break;
                }
                else if (待选集[i - 1] is PolyBeam)
                {
                    PolyBeam 折梁1 = 待选集[i - 1] as PolyBeam;
                    折梁1.GetReportProperty("PART_POS", ref 编号1);
                    点集1.AddRange(new ArrayList(折梁1.Contour.ContourPoints));
                    选中集.Add(待选集[i - 1]);
                    待选集.RemoveAt(i - 1);
                    break;
                }
                else
                {
                    待选集.RemoveAt(i - 1);
                    i--;
                }
            }
            // With no seed, or a seed whose position number is empty, the method returns without
            // changes.
            if (编号1 == "")
            {
                return;
            }
            // Each pass adds at most one touching member at either end of the chain. Ends count as
            // touching when their distance truncates to 0, that is under 1 mm. A pass that adds none ends the chain.
            int 已选数 = 0;
            while (待选集.Count != 0 && 已选数 != 选中集.Count)
            {
                已选数 = 选中集.Count;
                for (int i = 1; i <= 待选集.Count; i++)
                {
                    if (待选集[i - 1] is Beam)
                    {
                        Beam 梁1 = 待选集[i - 1] as Beam;
                        string 编号2 = "";
                        梁1.GetReportProperty("PART_POS", ref 编号2);
                        // A candidate with another position number is dropped from the candidates
                        // for good.
                        if (编号1 != 编号2)
                        {
                            待选集.RemoveAt(i - 1);
                            i--;
                            continue;
                        }
                        // A straight beam touching the chain's first point adds its far end at the
                        // front. One touching the chain's last point adds its far end at the back.
                        if ((int)(new UPoint(点集1[0] as Point) - new UPoint(梁1.StartPoint)).Length == 0)
                        {
                            点集1.Insert(0, new ContourPoint(梁1.EndPoint, new Chamfer()));
                            选中集.Add(待选集[i - 1]);
                            待选集.RemoveAt(i - 1);
                            break;
                        }
                        else if ((int)(new UPoint(点集1[0] as Point) - new UPoint(梁1.EndPoint)).Length == 0)
                        {
                            点集1.Insert(0, new ContourPoint(梁1.StartPoint, new Chamfer()));
                            选中集.Add(待选集[i - 1]);
                            待选集.RemoveAt(i - 1);
                            break;
                        }
                        else if ((int)(new UPoint(点集1[点集1.Count - 1] as Point) - new UPoint(梁1.StartPoint)).Length == 0)
                        {
                            点集1.Add(new ContourPoint(梁1.EndPoint, new Chamfer()));
                            选中集.Add(待选集[i - 1]);
                            待选集.RemoveAt(i - 1);
                            break;
                        }
                        else if ((int)(new UPoint(点集1[点集1.Count - 1] as Point) - new UPoint(梁1.EndPoint)).Length == 0)
                        {
                            点集1.Add(new ContourPoint(梁1.StartPoint, new Chamfer()));
                            选中集.Add(待选集[i - 1]);
                            待选集.RemoveAt(i - 1);
                            break;
                        }
                    }
                    else if (待选集[i - 1] is PolyBeam)
                    {
                        PolyBeam 梁1 = 待选集[i - 1] as PolyBeam;
                        string 编号2 = "";
                        梁1.GetReportProperty("PART_POS", ref 编号2);
                        if (编号1 != 编号2)
                        {
                            待选集.RemoveAt(i - 1);
                            i--;
                            continue;
                        }
                        // GetRange copies are taken before any Reverse, so the candidate's own
                        // contour list is never reordered.
                        ArrayList 折线集 = 梁1.Contour.ContourPoints;
                        // A polybeam is spliced in without its touching point, and reversed when
                        // needed so the chain keeps one direction. Example: chain A..B and a
                        // polybeam B,C,D at the back give A..B,C,D.
                        if ((int)(new UPoint(点集1[0] as Point) - new UPoint(折线集[0] as Point)).Length == 0)
                        {
                            折线集 = 折线集.GetRange(1, 折线集.Count - 1);
                            折线集.Reverse();
                            点集1.InsertRange(0, 折线集);
                            选中集.Add(待选集[i - 1]);
                            待选集.RemoveAt(i - 1);
                            break;
                        }
                        else if ((int)(new UPoint(点集1[0] as Point) - new UPoint(折线集[折线集.Count - 1] as Point)).Length == 0)
                        {
                            点集1.InsertRange(0, 折线集.GetRange(0, 折线集.Count - 1));
                            选中集.Add(待选集[i - 1]);
                            待选集.RemoveAt(i - 1);
                            break;
                        }
                        else if ((int)(new UPoint(点集1[点集1.Count - 1] as Point) - new UPoint(折线集[0] as Point)).Length == 0)
                        {
                            点集1.AddRange(折线集.GetRange(1, 折线集.Count - 1));
                            选中集.Add(待选集[i - 1]);
                            待选集.RemoveAt(i - 1);
                            break;
                        }
                        else if ((int)(new UPoint(点集1[点集1.Count - 1] as Point) - new UPoint(折线集[折线集.Count - 1] as Point)).Length == 0)
                        {
                            折线集 = 折线集.GetRange(0, 折线集.Count - 1);
                            折线集.Reverse();
                            点集1.AddRange(折线集);
                            选中集.Add(待选集[i - 1]);
                            待选集.RemoveAt(i - 1);
                            break;
                        }
                    }
                }
            }
            // The chain is cleaned as an open line. Two points give a Beam, more give a PolyBeam,
            // and fewer leave the model unchanged.
            点集1 = 轮廓点集清理点(点集1, false);
            if (点集1.Count < 2)
            {
                return;
            }
            Part 新零件;
            if (点集1.Count == 2)
            {
                Beam 新梁 = new Beam();
                新梁.StartPoint = 点集1[0] as Point;
                新梁.EndPoint = 点集1[1] as Point;
                // The new part takes profile, material name, position and class from the seed,
                // which is first in 选中集. Numbering is not copied on this path.
                新梁.Profile.ProfileString = (选中集[0] as Part).Profile.ProfileString;
                新梁.Material.MaterialString = (选中集[0] as Part).Material.MaterialString;
                新梁.Position = (选中集[0] as Part).Position;
                新梁.Class = (选中集[0] as Part).Class;
                新梁.Insert();
                新零件 = 新梁;
            }
            else
            {
                PolyBeam 新折梁 = new PolyBeam();
                新折梁.Contour.ContourPoints = 点集1;
                新折梁.Profile.ProfileString = (选中集[0] as Part).Profile.ProfileString;
                新折梁.Material.MaterialString = (选中集[0] as Part).Material.MaterialString;
                新折梁.Position = (选中集[0] as Part).Position;
                新折梁.Class = (选中集[0] as Part).Class;
                新折梁.Insert();
                新零件 = 新折梁;
            }
            // Each chain member's attachments move to the new part before that member is deleted,
            // and the new part is modified once more before the commit.
            for (int i = 1; i <= 选中集.Count; i++)
            {
                配件移动到零件(选中集[i - 1] as Part, 新零件);
                (选中集[i - 1] as Part).Delete();
            }
            新零件.Modify();
            new Model().CommitChanges();
        }
        /// <summary>
        /// 批量梁拆分
        /// </summary>
        public static void 梁批量拆分(ArrayList 零件集合, Point 拆分点)
        {
            // Only Beam entries are split at the point; other entries are ignored.
            for (int i = 1; i <= 零件集合.Count; i++)
            {
                if (零件集合[i - 1] is Beam)
                {
                    Operation.Split(零件集合[i - 1] as Beam, 拆分点);
                }
            }
            new Model().CommitChanges();
        }
        /// <summary>
        /// 梁置旋转角度
        /// </summary>
        public static void 梁置旋转角度(Part 零件, CoordinateSystem 坐标系, double 角度)
        {
            // The work plane is set to the given frame first, and the part is read from the model
            // again after the change. The previous plane is restored before the commit.
            TransformationPlane 当前面 = 置工作平面(坐标系);
            Part 零件2 = new Model().SelectModelObject(零件.Identifier) as Part;
            零件2.Position.RotationOffset = 角度;
            零件2.Modify();
            置工作平面(当前面);
            new Model().CommitChanges();
        }
        /// <summary>
        /// 梁插入点
        /// </summary>
        public static bool 梁顶点添加(Part 零件, int 边序号, Point 点)
        {
            // A straight beam becomes a new polybeam through its two end points plus the inserted
            // point. If the insertion leaves two points or fewer, false is returned and nothing is
            // inserted.
            if (零件 is Beam)
            {
                Beam 梁1 = 零件 as Beam;
                PolyBeam 折梁1 = new PolyBeam();
                折梁1.Contour.AddContourPoint(new ContourPoint(梁1.StartPoint, new Chamfer()));
                折梁1.Contour.AddContourPoint(new ContourPoint(梁1.EndPoint, new Chamfer()));
                // 轮廓点集插入点 projects the point onto the outline's plane or edge line and places it
                // after vertex 边序号. Edge 1 therefore gets the new point between start and end.
                折梁1.Contour.ContourPoints = 轮廓点集插入点(折梁1.Contour.ContourPoints, 边序号, 点);
                if (折梁1.Contour.ContourPoints.Count <= 2)
                {
                    return false;
                }
                折梁1.Profile.ProfileString = 梁1.Profile.ProfileString;
                折梁1.Material = 梁1.Material;
                折梁1.PartNumber = 梁1.PartNumber;
                折梁1.AssemblyNumber = 梁1.AssemblyNumber;
                折梁1.Class = 梁1.Class;
                折梁1.Position = 梁1.Position;
                折梁1.Insert();
                // The new polybeam gets the beam's attributes and copies of its attachments before
                // the beam is deleted.
                配件复制到零件(梁1, 折梁1);
                零件.Delete();
            }
            else if (零件 is PolyBeam)
            {
                PolyBeam 折梁1 = 零件 as PolyBeam;
                折梁1.Contour.ContourPoints = 轮廓点集插入点(折梁1.Contour.ContourPoints, 边序号, 点);
                折梁1.Modify();
            }
            else
            {
                return false;
            }
            new Model().CommitChanges();
            return true;
        }
        /// <summary>
        /// Copies profile, material, numbering, class, position, name and finish from 零件1 to 零件2.
        /// Neither part is inserted or modified here.
        /// </summary>
        public static void 零件属性复制(Part 零件1, Part 零件2)
        {
            零件2.Profile.ProfileString = 零件1.Profile.ProfileString;
            零件2.Material = 零件1.Material;
            零件2.PartNumber = 零件1.PartNumber;
            零件2.AssemblyNumber = 零件1.AssemblyNumber;
            零件2.Class = 零件1.Class;
            零件2.Position = 零件1.Position;
            零件2.Name = 零件1.Name;
            零件2.Finish= 零件1.Finish;
        }
        /// <summary>
        /// 梁顶点删除
        /// </summary>
        public static bool 梁顶点删除(PolyBeam 折梁, int 点序号)
        {
            // Vertex 0 is refused. Other out-of-range numbers leave the list unchanged, and the
            // polybeam is then modified as it is.
            if (点序号 == 0)
            {
                return false;
            }
            ArrayList 新轮廓点集 = 轮廓点集移除点(折梁.Contour.ContourPoints, 点序号, 1);
            // Three or more remaining points keep the polybeam. Exactly two replace it with a Beam
            // that carries its attributes and copied attachments. The method returns true even
            // when fewer than two points remain and nothing changes.
            if (新轮廓点集.Count > 2)
            {
                折梁.Contour.ContourPoints = 新轮廓点集;
                折梁.Modify();
            }
            else if (新轮廓点集.Count == 2)
            {
                Beam 梁 = new Beam();
                梁.StartPoint = 新轮廓点集[0] as Point;
                梁.EndPoint = 新轮廓点集[1] as Point;
                梁.Profile.ProfileString = 折梁.Profile.ProfileString;
                梁.Material = 折梁.Material;
                梁.PartNumber = 折梁.PartNumber;
                梁.AssemblyNumber = 折梁.AssemblyNumber;
                梁.Class = 折梁.Class;
                梁.Position = 折梁.Position;
                梁.Insert();
                配件复制到零件(折梁, 梁);
                折梁.Delete();
            }
            new Model().CommitChanges();
            return true;
        }
        /// <summary>
        /// 梁延伸到某个平面
        /// </summary>
        public static bool 梁延伸到面(Beam 梁, ArrayList 面点集)
        {
            // A plane is built from the given points, and if none can be built the method returns
            // false.
            UPlane 平面 = UPlane.Creat(new UPointList(面点集));
            if (平面 == null)
            {
                return false;
            }
            // 取交点 is given the beam's two end points, and a null result is taken as no crossing.
            UPoint 交点 = 平面.取交点(new UPoint(梁.StartPoint), new UPoint(梁.EndPoint));
            if (交点 == null)
            {
                return false;
            }
            // Only the end nearer the crossing moves, so the beam is extended or trimmed at that
            // end. Example: a beam from x = 0 to x = 1000 and a plane at x = 1200 move the end
            // point to 1200.
            if ((交点 - new UPoint(梁.StartPoint)).Length < (交点 - new UPoint(梁.EndPoint)).Length)
            {
                梁.StartPoint = 交点.ToTPoint();
            }
            else
            {
                梁.EndPoint = 交点.ToTPoint();
            }
            梁.Modify();
            new Model().CommitChanges();
            return true;
        }
        /// <summary>
        /// 梁批量延伸到某个平面
        /// </summary>
        public static void 梁批量延伸到面(ArrayList 梁集合, ArrayList 面点集)
        {
            // Null entries are skipped, and each beam's result is ignored.
            foreach (Beam 梁 in 梁集合)
            {
                if (梁 != null)
                {
                    梁延伸到面(梁, 面点集);
                }
            }
        }
        /// <summary>
        /// 梁批量延伸到某条线
        /// </summary>
        public static void 梁批量延伸到线(ArrayList 梁集合, Point 线起点, Point 线终点)
        {
            // The line becomes a plane through a third point 1000 higher in Z than the line's
            // start. The plane is therefore upright in the terms of the current work plane.
            ArrayList 面点集 = new ArrayList();
            面点集.Add(线起点);
            面点集.Add(线终点);
            面点集.Add(new Point(线起点.X, 线起点.Y, 线起点.Z + 1000));
            foreach (Beam 梁 in 梁集合)
            {
                if (梁 != null)
                {
                    梁延伸到面(梁, 面点集);
                }
            }
        }

        #endregion
        #region 对象转换
        /// <summary>
        /// 输出板的顺逆时针方向
        /// </summary>
        public static void 取板路径方向()
        {
            // Asks for a plate, with preselection allowed, and reports its outline direction
            // measured in the plate's own frame. A result of 1 is shown as clockwise and anything
            // else as counterclockwise.
            ModelObject 选择结果 = 选择一个对象(new Type[] { typeof(ContourPlate) });
            if (选择结果 == null)
            {
                return;
            }
            ContourPlate 板 = 选择结果 as ContourPlate;
            if (平面图形.取多边形路径方向(轮廓点集坐标转换(板.Contour.ContourPoints, null, 板.GetCoordinateSystem())) == 1)
            {
                MessageBox.Show("路径方向为顺时针！");
            }
            else
            {
                MessageBox.Show("路径方向为逆时针！");
            }
        }
        /// <summary>
        /// 将梁转换为板
        /// </summary>
        public static ContourPlate 对象转板(object 对象)
        {
            // Only a beam whose PROFILE_TYPE report value is B is converted; other beams return
            // null.
            ContourPlate 板1 = new ContourPlate();
            if (对象 is Beam)
            {
                Beam 梁1 = 对象 as Beam;
                string 类型 = "";
                梁1.GetReportProperty("PROFILE_TYPE", ref 类型);
                if (类型 != "B")
                {
                    return null;
                }
                string 截面 = 梁1.Profile.ProfileString;
                // The first two numbers read from the profile string must both be positive. The
                // smaller is the thickness and the larger the height. With 20 and 200 the plate is
                // PL20, and its outline is 200 high.
                double[] 尺寸 = 文本操作.ToDoubleArray正(截面, false);
                if (尺寸.Length < 2)
                {
                    return null;
                }
                if (尺寸[0] <= 0 || 尺寸[1] <= 0)
                {
                    return null;
                }
                // The length is the end-point distance minus the start offset Dx plus the end
                // offset Dx. Example: 1000 with offsets of -10 and 15 gives 1025.
                double 长度 = (new UPoint(梁1.StartPoint) - new UPoint(梁1.EndPoint)).Length - 梁1.StartPointOffset.Dx + 梁1.EndPointOffset.Dx;
                double 厚度;
                double 体高;
                ArrayList 点集 = new ArrayList();
                // The rectangle lies in the beam's local XY plane when the first number is the
                // thinner one, and otherwise in its local XZ plane. It is centred on the beam axis
                // and runs from 0 to the length along local X.
                if (尺寸[0] <= 尺寸[1])
                {
                    厚度 = 尺寸[0];
                    体高 = 尺寸[1];
                    点集.Add(new Point(0, 体高 / 2, 0));
                    点集.Add(new Point(0, -体高 / 2, 0));
                    点集.Add(new Point(长度, -体高 / 2, 0));
                    点集.Add(new Point(长度, 体高 / 2, 0));
                }
                else
                {
                    厚度 = 尺寸[1];
                    体高 = 尺寸[0];
                    点集.Add(new Point(0, 0, 体高 / 2));
                    点集.Add(new Point(0, 0, -体高 / 2));
                    点集.Add(new Point(长度, 0, -体高 / 2));
                    点集.Add(new Point(长度, 0, 体高 / 2));
                }
                // The points are moved from the beam's coordinate system into the current work
                // plane and given empty chamfers before the plate uses them. The beam's
                // attachments are copied to the plate, and the beam is deleted.
                点集 = 点集到轮廓点集(点集坐标转换(点集, 梁1.GetCoordinateSystem(), null));
                板1.Contour.ContourPoints = 点集;
                // The plate profile is PL followed by the thickness as the double formats, for
                // example PL20.
                板1.Profile.ProfileString = "PL" + 厚度.ToString();
                板1.Material = 梁1.Material;
                板1.Class = 梁1.Class;
                板1.PartNumber = 梁1.PartNumber;
                板1.AssemblyNumber = 梁1.AssemblyNumber;
                板1.Insert();
                配件复制到零件(梁1, 板1);
                梁1.Delete();
                new Model().CommitChanges();
                return 板1;
            }
            else if (对象 is PolyBeam)
            {
                PolyBeam 折梁 = 对象 as PolyBeam;
                // A polybeam's contour is reused as the plate outline with profile PL1. The
                // polybeam itself is not deleted, and its attachments are not copied.
                板1.Contour = 折梁.Contour;
                板1.Profile.ProfileString = "PL1";
                板1.Material = 折梁.Material;
                板1.Class = 折梁.Class;
                板1.PartNumber = 折梁.PartNumber;
                板1.AssemblyNumber = 折梁.AssemblyNumber;
                板1.Insert();
                new Model().CommitChanges();
                return 板1;
            }
            else if (对象 is ArrayList)
            {
                // A list of more than two entries whose first entry is a Point becomes a PL1
                // plate. Shorter lists return null.
                ArrayList 点集 = 对象 as ArrayList;
                if (点集.Count > 2)
                {
                    if (!(点集[0] is Point))
                    {
                        return null;
                    }
                    板1.Contour.ContourPoints = 点集到轮廓点集(点集);
                    板1.Profile.ProfileString = "PL1";
                    板1.Insert();
                    new Model().CommitChanges();
                    return 板1;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 将板转换为梁
        /// </summary>
        public static Part 对象转梁(object 对象)
        {
            if (对象 is ContourPlate)
            {
                ContourPlate 板1 = 对象 as ContourPlate;
                // Only four-point plates can become a straight beam.
                if (板1.Contour.ContourPoints.Count == 4)
                {
                    Point 顶点1 = 板1.Contour.ContourPoints[0] as Point;
                    Point 顶点2 = 板1.Contour.ContourPoints[1] as Point;
                    Point 顶点3 = 板1.Contour.ContourPoints[2] as Point;
                    Point 顶点4 = 板1.Contour.ContourPoints[3] as Point;
                    // A four-point plate is treated as a rectangle only when its diagonals and its
                    // opposite sides match to the nearest millimetre. Other shapes fall through to a
                    // thin polybeam.
                    if (Math.Round((new UPoint(顶点1) - new UPoint(顶点3)).Length - (new UPoint(顶点2) - new UPoint(顶点4)).Length) == 0
                        && Math.Round((new UPoint(顶点1) - new UPoint(顶点2)).Length - (new UPoint(顶点3) - new UPoint(顶点4)).Length) == 0
                        && Math.Round((new UPoint(顶点2) - new UPoint(顶点3)).Length - (new UPoint(顶点4) - new UPoint(顶点1)).Length) == 0)
                    {
                        // For a rectangle, the corners are moved into the plate's coordinate
                        // system and the work plane is switched to it, so the beam's points can be
                        // given in that frame.
                        CoordinateSystem 板坐标系 = 板1.GetCoordinateSystem();
                        顶点1 = 点坐标转换(顶点1, null, 板坐标系);
                        顶点2 = 点坐标转换(顶点2, null, 板坐标系);
                        顶点3 = 点坐标转换(顶点3, null, 板坐标系);
                        顶点4 = 点坐标转换(顶点4, null, 板坐标系);
                        TransformationPlane 当前面 = 置工作平面(板坐标系);
                        Beam 梁 = new Beam();
                        double 顶点距离1 = (new UPoint(顶点1) - new UPoint(顶点2)).Length;
                        double 顶点距离2 = (new UPoint(顶点1) - new UPoint(顶点4)).Length;
                        double 高度;
                        // The beam runs along the longer side at the middle of the shorter one,
                        // using the X of vertex 2 and the Y of vertex 4 in the plate frame. Its
                        // profile height is the shorter side. Example: sides of 600 (vertex 1 to
                        // 2) and 200 (vertex 1 to 4) give a beam along X at half of vertex 4's Y,
                        // with height 200.
                        if (顶点距离1 > 顶点距离2)
                        {
                            梁.StartPoint = new Point(0, 顶点4.Y / 2, 0);
                            梁.EndPoint = new Point(顶点2.X, 顶点4.Y / 2, 0);
                            高度 = 顶点距离2;
                        }
                        else
                        {
                            梁.StartPoint = new Point(顶点2.X / 2, 0, 0);
                            梁.EndPoint = new Point(顶点2.X / 2, 顶点4.Y, 0);
                            高度 = 顶点距离1;
                        }
                        // The thickness is the first number read from the plate's profile string.
                        // A PL12 plate with a 200 shorter side becomes PL12*200.
                        double[] 尺寸 = 文本操作.ToDoubleArray正(板1.Profile.ProfileString, false);
                        double 板厚 = 尺寸[0];
                        梁.Profile.ProfileString = "PL" + 板厚.ToString() + "*" + 高度.ToString();
                        梁.Material = 板1.Material;
                        梁.Class = 板1.Class;
                        梁.PartNumber = 板1.PartNumber;
                        梁.AssemblyNumber = 板1.AssemblyNumber;
                        // Middle depth and front rotation are set before Insert. The plate's
                        // attachments are copied, the plate is deleted, and the earlier work plane
                        // is restored.
                        梁.Position.Depth = Position.DepthEnum.MIDDLE;
                        梁.Position.Rotation = Position.RotationEnum.FRONT;
                        梁.Insert();
                        配件复制到零件(板1, 梁);
                        板1.Delete();
                        置工作平面(当前面);
                        new Model().CommitChanges();
                        return 梁;
                    }
                }
                // Any other plate becomes a PL1*100 polybeam through its outline, with the first
                // point added again at the end to close it. The plate is not deleted, and nothing
                // else is copied from it.
                PolyBeam 折梁 = new PolyBeam();
                折梁.Profile.ProfileString = "PL1*100";
                ArrayList 点集 = 板1.Contour.ContourPoints;
                点集.Add(点集[0]);
                折梁.Contour.ContourPoints = 点集;
                折梁.Position.Depth = Position.DepthEnum.MIDDLE;
                折梁.Insert();
                new Model().CommitChanges();
                return 折梁;
            }
            else if (对象 is ArrayList)
            {
                // A point list with more than two entries becomes a closed polybeam, and one with
                // exactly two becomes a straight beam, both PL1*100 in Q235B. Anything else
                // returns null.
                ArrayList 点集 = 对象 as ArrayList;
                if (点集.Count > 2)
                {
                    if (!(点集[0] is Point))
                    {
                        return null;
                    }
                    PolyBeam 折梁 = new PolyBeam();
                    折梁.Profile.ProfileString = "PL1*100";
                    折梁.Material.MaterialString = "Q235B";
                    点集 = 点集到轮廓点集(点集);
                    点集.Add(点集[0]);
                    折梁.Contour.ContourPoints = 点集;
                    折梁.Position.Depth = Position.DepthEnum.MIDDLE;
                    折梁.Insert();
                    new Model().CommitChanges();
                    return 折梁;
                }
                else if (点集.Count == 2)
                {
                    if (!(点集[0] is Point))
                    {
                        return null;
                    }
                    Beam 梁 = new Beam();
                    梁.Profile.ProfileString = "PL1*100";
                    梁.Material.MaterialString = "Q235B";
                    梁.StartPoint = new Point(点集[0] as Point);
                    梁.EndPoint = new Point(点集[1] as Point);
                    梁.Position.Depth = Position.DepthEnum.MIDDLE;
                    梁.Insert();
                    new Model().CommitChanges();
                    return 梁;
                }
            }
            return null;
        }
        #endregion
        #region 配件移动或复制到另一个构件
        /// <summary>
        /// 附件移动到零件
        /// </summary>
        public static void 配件移动到零件(Part 零件1, Part 零件2, bool 移动螺栓 = true, bool 移动焊缝 = true, bool 移动切割 = true, bool 移动组件 = true)
        {
            // Only attachments with no father component are handled; objects belonging to a
            // component are left alone. Each reference to 零件1 is replaced by 零件2, and the object
            // is modified, so it is moved rather than duplicated.
            if (移动组件)
            {
                ModelObjectEnumerator 组件集 = 零件1.GetComponents();
                foreach (BaseComponent Component in 组件集)
                {
                    if (Component.GetFatherComponent() == null)
                    {
                        // Types are checked in this order: Detail, Connection, Component, Seam. A
                        // detail's primary object is set to 零件2 directly.
                        if (Component is Detail)
                        {
                            Detail 细部 = Component as Detail;
                            细部.SetPrimaryObject(零件2);
                            细部.Modify();
                        }
                        else if (Component is Connection)
                        {
                            Connection 节点 = Component as Connection;
                            // Primary and secondary parts are swapped only where they equal 零件1.
                            // Other parts keep their places in the secondary list.
                            if (节点.GetPrimaryObject().Equals(零件1))
                            {
                                节点.SetPrimaryObject(零件2);
                            }
                            ArrayList secondary = 节点.GetSecondaryObjects();
                            ArrayList secondaryobjects = new ArrayList();
                            foreach (ModelObject modelobject in secondary)
                            {
                                if (modelobject.Equals(零件1))
                                {
                                    secondaryobjects.Add(零件2);
                                }
                                else
                                {
                                    secondaryobjects.Add(modelobject);
                                }
                            }
                            节点.SetSecondaryObjects(secondaryobjects);
                            节点.Modify();
                        }
                        else if (Component is Tekla.Structures.Model.Component)
                        {
                            Tekla.Structures.Model.Component 组件 = Component as Tekla.Structures.Model.Component;
                            // The component's input is rebuilt item by item, with 零件1 replaced
                            // wherever it appears.
                            ComponentInput 原输入 = 组件.GetComponentInput();
                            ComponentInput 新输入 = new ComponentInput();
                            IEnumerator 输入枚举 = 原输入.GetEnumerator();
                            while (输入枚举.MoveNext())
                            {
                                Tekla.Structures.Model.ModelObject 输入对象 = 输入枚举.Current as Tekla.Structures.Model.ModelObject;
                                if (输入对象.Equals(零件1))
                                {
                                    新输入.AddInputObject(零件2);
                                }
                                else
                                {
                                    新输入.AddInputObject(输入对象);
                                }
                            }
                            组件.SetComponentInput(新输入);
                            组件.Modify();
                        }
                        else if (Component is Seam)
                        {
                            Seam 接缝 = Component as Seam;
                            if (接缝.GetPrimaryObject().Equals(零件1))
                            {
                                接缝.SetPrimaryObject(零件2);
                            }
                            ArrayList secondary = 接缝.GetSecondaryObjects();
                            ArrayList secondaryobjects = new ArrayList();
                            foreach (ModelObject modelobject in secondary)
                            {
                                if (modelobject.Equals(零件1))
                                {
                                    secondaryobjects.Add(零件2);
                                }
                                else
                                {
                                    secondaryobjects.Add(modelobject);
                                }
                            }
                            接缝.SetSecondaryObjects(secondaryobjects);
                            接缝.Modify();
                        }
                    }
                }
            }
            if (移动螺栓)
            {
                ModelObjectEnumerator 螺栓组集 = 零件1.GetBolts();
                foreach (BoltGroup boltgroup in 螺栓组集)
                {
                    if (boltgroup.GetFatherComponent() == null)
                    {
                        // When 零件1 is neither the part bolted to nor the part to be bolted, it is
                        // treated as one of the other bolted parts and exchanged in that list.
                        // Otherwise each main role held by 零件1 is pointed at 零件2.
                        if (!boltgroup.PartToBoltTo.Equals(零件1) && !boltgroup.PartToBeBolted.Equals(零件1))
                        {
                            boltgroup.RemoveOtherPartToBolt(零件1);
                            boltgroup.AddOtherPartToBolt(零件2);
                        }
                        else
                        {
                            if (boltgroup.PartToBoltTo.Equals(零件1))
                            {
                                boltgroup.PartToBoltTo = 零件2;
                            }
                            if (boltgroup.PartToBeBolted.Equals(零件1))
                            {
                                boltgroup.PartToBeBolted = 零件2;
                            }
                        }
                        boltgroup.Modify();
                    }
                }
            }
            if (移动焊缝)
            {
                ModelObjectEnumerator 焊缝集 = 零件1.GetWelds();
                foreach (Weld weld in 焊缝集)
                {
                    if (weld.GetFatherComponent() == null)
                    {
                        // Welds are matched by ID, main object first. When the main side matches,
                        // the secondary side is not examined.
                        if (weld.MainObject.Identifier.ID == 零件1.Identifier.ID)
                        {
                            weld.MainObject = 零件2;
                        }
                        else if (weld.SecondaryObject.Identifier.ID == 零件1.Identifier.ID)
                        {
                            weld.SecondaryObject = 零件2;
                        }
                        weld.Modify();
                    }
                }
            }
            if (移动切割)
            {
                ModelObjectEnumerator 切割集 = 零件1.GetBooleans();
                foreach (Tekla.Structures.Model.Boolean 切割 in 切割集)
                {
                    // Cuts and fittings keep their geometry and only change father.
                    if (切割.GetFatherComponent() == null)
                    {
                        切割.Father = 零件2;
                        切割.Modify();
                    }
                }
            }
        }
        /// <summary>
        /// 附件复制到零件
        /// </summary>
        public static void 配件复制到零件(Part 零件1, Part 零件2, bool 复制螺栓 = true, bool 复制焊缝 = true, bool 复制切割 = true, bool 复制组件 = true)
        {
            // Same rules as 配件移动到零件, but each attachment is inserted again with the new part
            // instead of modified. The original stays with 零件1, and a duplicate is created for
            // 零件2.
            if (复制组件)
            {
                ModelObjectEnumerator 组件集 = 零件1.GetComponents();
                foreach (BaseComponent component in 组件集)
                {
                    if (component.GetFatherComponent() == null)
                    {
                        if (component is Detail)
                        {
                            Detail 细部 = component as Detail;
                            细部.SetPrimaryObject(零件2);
                            细部.Insert();
                        }
                        else if (component is Connection)
                        {
                            Connection 节点 = component as Connection;
                            if (节点.GetPrimaryObject().Equals(零件1))
                            {
                                节点.SetPrimaryObject(零件2);
                            }
                            ArrayList secondary = 节点.GetSecondaryObjects();
                            ArrayList secondaryobjects = new ArrayList();
                            foreach (ModelObject modelobject in secondary)
                            {
                                if (modelobject.Equals(零件1))
                                {
                                    secondaryobjects.Add(零件2);
                                }
                                else
                                {
                                    secondaryobjects.Add(modelobject);
                                }
                            }
                            节点.SetSecondaryObjects(secondaryobjects);
                            节点.Insert();
                        }
                        else if (component is Tekla.Structures.Model.Component)
                        {
                            Tekla.Structures.Model.Component 组件 = component as Tekla.Structures.Model.Component;
                            ComponentInput 原输入 = 组件.GetComponentInput();
                            ComponentInput 新输入 = new ComponentInput();
                            IEnumerator 输入枚举 = 原输入.GetEnumerator();
                            while (输入枚举.MoveNext())
                            {
                                Tekla.Structures.Model.ModelObject 输入对象 = 输入枚举.Current as Tekla.Structures.Model.ModelObject;
                                if (输入对象.Equals(零件1))
                                {
                                    新输入.AddInputObject(零件2);
                                }
                                else
                                {
                                    新输入.AddInputObject(输入对象);
                                }
                            }
                            组件.SetComponentInput(新输入);
                            组件.Insert();
                        }
                        else if (component is Seam)
                        {
                            Seam 接缝 = component as Seam;
                            if (接缝.GetPrimaryObject().Equals(零件1))
                            {
                                接缝.SetPrimaryObject(零件2);
                            }
                            ArrayList secondary = 接缝.GetSecondaryObjects();
                            ArrayList secondaryobjects = new ArrayList();
                            foreach (ModelObject modelobject in secondary)
                            {
                                if (modelobject.Equals(零件1))
                                {
                                    secondaryobjects.Add(零件2);
                                }
                                else
                                {
                                    secondaryobjects.Add(modelobject);
                                }
                            }
                            接缝.SetSecondaryObjects(secondaryobjects);
                            接缝.Insert();
                        }
                    }
                }
            }
            if (复制螺栓)
            {
                ModelObjectEnumerator 螺栓组集 = 零件1.GetBolts();
                foreach (BoltGroup boltgroup in 螺栓组集)
                {
                    if (boltgroup.GetFatherComponent() == null)
                    {
                        if (!boltgroup.PartToBoltTo.Equals(零件1) && !boltgroup.PartToBeBolted.Equals(零件1))
                        {
                            boltgroup.RemoveOtherPartToBolt(零件1);
                            boltgroup.AddOtherPartToBolt(零件2);
                        }
                        else
                        {
                            if (boltgroup.PartToBoltTo.Equals(零件1))
                            {
                                boltgroup.PartToBoltTo = 零件2;
                            }
                            if (boltgroup.PartToBeBolted.Equals(零件1))
                            {
                                boltgroup.PartToBeBolted = 零件2;
                            }
                        }
                        boltgroup.Insert();
                    }
                }
            }
            if (复制焊缝)
            {
                ModelObjectEnumerator 焊缝集 = 零件1.GetWelds();
                foreach (Weld weld in 焊缝集)
                {
                    if (weld.GetFatherComponent() == null)
                    {
                        if (weld.MainObject.Identifier.ID == 零件1.Identifier.ID)
                        {
                            weld.MainObject = 零件2;
                        }
                        else if (weld.SecondaryObject.Identifier.ID == 零件1.Identifier.ID)
                        {
                            weld.SecondaryObject = 零件2;
                        }
                        weld.Insert();
                    }
                }
            }
            if (复制切割)
            {
                ModelObjectEnumerator 切割集 = 零件1.GetBooleans();
                foreach (Tekla.Structures.Model.Boolean 切割 in 切割集)
                {
                    if (切割.GetFatherComponent() == null)
                    {
                        切割.Father = 零件2;
                        切割.Insert();
                    }
                }
            }
        }
        #endregion
        #region 螺栓
        /// <summary>
        /// 螺栓孔转换为切割孔
        /// </summary>
        public static bool 螺栓孔转切割孔(BoltGroup 螺栓组)
        {
            // Only hole-only groups whose part to be bolted and part bolted to are the same part
            // are converted. Otherwise a prompt explains why, and false is returned.
            if (螺栓组.Bolt)
            {
                Operation.DisplayPrompt("请选择孔，不要选择螺杆。");
                return false;
            }
            else if (螺栓组.PartToBeBolted.Identifier.ID != 螺栓组.PartToBoltTo.Identifier.ID)
            {
                Operation.DisplayPrompt("孔的主部件只能有一个。");
                return false;
            }
            // The work plane is set to the bolt group's own frame, and the group is read again.
            // Bolt positions and hole rectangles are then worked out in that local XY plane.
            TransformationPlane 当前面 = 置工作平面(螺栓组.GetCoordinateSystem());
            螺栓组.Select();
            double 孔径x = 0;
            double 孔径y = 0;
            double 倒角 = 0;
            // The hole size is bolt size plus tolerance, plus the slotted values when Hole1 is
            // set. An oversized hole is a square of the X size rounded with half that size, so it
            // forms a circle. Slotted holes use the X and Y sizes with a radius of half the round
            // hole. Example: size 20, tolerance 2, slot X 10 and Y 0 give 32 by 22 with radius 11.
            if (螺栓组.Hole1)
            {
                if (螺栓组.HoleType == BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_OVERSIZED)
                {
                    孔径x = 螺栓组.BoltSize + 螺栓组.Tolerance + 螺栓组.SlottedHoleX;
                    孔径y = 孔径x;
                    倒角 = 孔径x / 2;
                }
                else
                {
                    孔径x = 螺栓组.BoltSize + 螺栓组.Tolerance + 螺栓组.SlottedHoleX;
                    孔径y = 螺栓组.BoltSize + 螺栓组.Tolerance + 螺栓组.SlottedHoleY;
                    倒角 = (螺栓组.BoltSize + 螺栓组.Tolerance) / 2;
                }
            }
            else
            {
                孔径x = 螺栓组.BoltSize + 螺栓组.Tolerance;
                孔径y = 孔径x;
                倒角 = 孔径x / 2;
            }
            double 板厚 = 0;
            // The cutting plate's thickness is the group's LENGTH report value.
            螺栓组.GetReportProperty("LENGTH", ref 板厚);
            // The same rounding chamfer is applied at all four corners of each hole rectangle.
            Chamfer 倒角1 = new Chamfer(倒角, 0, Chamfer.ChamferTypeEnum.CHAMFER_ROUNDING);
            ContourPlate 板 = new ContourPlate();
            板.Profile.ProfileString = "PL" + 板厚.ToString();
            板.Material.MaterialString = "Q235B";
            板.Class = "BlOpCl";
            BooleanPart 板切割 = new BooleanPart();
            板切割.Type = BooleanPart.BooleanTypeEnum.BOOLEAN_CUT;
            板切割.Father = 螺栓组.PartToBoltTo;
            ArrayList 坐标点集 = 螺栓组.BoltPositions;
            // For each bolt position a plate is inserted, used as the operative part of a cut on
            // the part bolted to, and then deleted. The same plate and cut objects are reused for
            // every position.
            foreach (Point 点 in 坐标点集)
            {
                板.Contour.ContourPoints.Clear();
                板.Contour.AddContourPoint(new ContourPoint(new Point(点.X - 孔径x / 2, 点.Y - 孔径y / 2, 0), 倒角1));
                板.Contour.AddContourPoint(new ContourPoint(new Point(点.X + 孔径x / 2, 点.Y - 孔径y / 2, 0), 倒角1));
                板.Contour.AddContourPoint(new ContourPoint(new Point(点.X + 孔径x / 2, 点.Y + 孔径y / 2, 0), 倒角1));
                板.Contour.AddContourPoint(new ContourPoint(new Point(点.X - 孔径x / 2, 点.Y + 孔径y / 2, 0), 倒角1));
                板.Insert();
                板切割.SetOperativePart(板);
                板切割.Insert();
                板.Delete();
            }
            // After all cuts the bolt group is deleted and the earlier work plane is restored.
            螺栓组.Delete();
            置工作平面(当前面);
            new Model().CommitChanges();
            return true;
        }
        /// <summary>
        /// 螺栓组分解
        /// </summary>
        /// <param name="螺栓组"></param>
        public static void 螺栓分解(BoltGroup 螺栓组)
        {
            // A helper vector 100 long along the group's direction sets each single bolt's second
            // point. Example: first and second positions 500 apart give the same direction scaled
            // to 100.
            Vector 辅助向量 = new Vector(螺栓组.SecondPosition - 螺栓组.FirstPosition);
            辅助向量 = 辅助向量 * (100 / 辅助向量.GetLength());
            if (螺栓组 is BoltArray)
            {
                // For an array, each bolt position gets a copy of the group cut down to one bolt:
                // all X and Y spacings are removed and a single zero spacing is added. The copy
                // then starts at that position with a zero start offset.
                for (int i = 1; i <= 螺栓组.BoltPositions.Count; i++)
                {
                    // CopyObject with a zero vector leaves the copy at the group's place until its
                    // positions are set below.
                    BoltArray 螺栓 = (BoltArray)Operation.CopyObject(螺栓组, new Vector());
                    while (螺栓.GetBoltDistXCount() != 0)
                    {
                        螺栓.RemoveBoltDistX(0);
                    }
                    螺栓.AddBoltDistX(0);
                    while (螺栓.GetBoltDistYCount() != 0)
                    {
                        螺栓.RemoveBoltDistY(0);
                    }
                    螺栓.AddBoltDistY(0);
                    Point 点1 = 螺栓组.BoltPositions[i - 1] as Point;
                    Point 点2 = 点1 + 辅助向量;
                    螺栓.FirstPosition = 点1;
                    螺栓.SecondPosition = 点2;
                    螺栓.StartPointOffset = new Offset();
                    螺栓.Modify();
                }
                螺栓组.Delete();
                new Model().CommitChanges();
            }
            else if (螺栓组 is BoltCircle)
            {
                // A circle group is copied once per bolt, as a one-bolt circle of diameter 0 at
                // that bolt's position.
                for (int i = 1; i <= 螺栓组.BoltPositions.Count; i++)
                {
                    BoltCircle 螺栓 = (BoltCircle)Operation.CopyObject(螺栓组, new Vector());
                    螺栓.NumberOfBolts = 1;
                    螺栓.Diameter = 0;
                    Point 点1 = 螺栓组.BoltPositions[i - 1] as Point;
                    Point 点2 = 点1 + 辅助向量;
                    螺栓.FirstPosition = 点1;
                    螺栓.SecondPosition = 点2;
                    螺栓.StartPointOffset = new Offset();
                    螺栓.Modify();
                }
                // The original group is deleted only after every copy is placed. Groups of other
                // kinds are left unchanged.
                螺栓组.Delete();
                new Model().CommitChanges();
            }
        }
        #endregion
        #region 坐标系转换
        /// <summary>
        /// 点集坐标转换，矩阵必须完整。
        /// </summary>
        public static ArrayList 点集坐标转换(Matrix 矩阵, ArrayList 欲转换的点集)
        {
            // Applies one matrix to every point and returns the results in the same order; entries
            // must be Points.
            ArrayList 结果 = new ArrayList();
            foreach (Point 点 in 欲转换的点集)
            {
                结果.Add(矩阵.Transform(点));
            }
            return 结果;
        }
        #endregion
        #region 操作环境
        /// <summary>
        /// 模型与Tekla是否连上
        /// </summary>
        public static bool 连接模型(out Model 模型)
        {
            // A new Model handle is returned through the out parameter even when no connection
            // exists.
            模型 = new Model();
            return 模型.GetConnectionStatus();
        }
        /// <summary>
        /// 轮廓点集清理冗余点
        /// </summary>
        public static ArrayList 轮廓点集清理点(ArrayList 轮廓点集, bool 闭合)
        {
            // A closed outline is cleared as a loop; an open beam line keeps its two ends.
            UPolyLine 折线 = new UPolyLine(new UPointList(轮廓点集));
            折线.Points.ForceOpen = !闭合;
            折线.Points.Closed = 闭合;
            // 清理 returns the indexes of dropped points. Survivors are matched to 折线.Points by the
            // running counter p, which only advances on kept points; an input already closed (a
            // merged outline) drops its repeated last point.
            List<int> 清理列表 = 折线.Points.清理();
            // Closed is cleared after cleanup so the kept points are read as a plain list.
            折线.Points.Closed = false;
            ArrayList 结果轮廓 = new ArrayList();
            int p = 0;
            for (int i = 1; i <= 轮廓点集.Count && p < 折线.Points.Count; i++)
            {
                if (!清理列表.Contains(i - 1))
                {
                    // The kept ContourPoints are the caller's own objects, updated in place with
                    // the cleaned coordinates, so their chamfers survive.
                    ContourPoint 点 = 轮廓点集[i - 1] as ContourPoint;
                    点.SetPoint(折线.Points[p].ToTPoint());
                    结果轮廓.Add(点);
                    p++;
                }
            }
            return 结果轮廓;
        }
        /// <summary>
        /// 替换轮廓点集中指定点
        /// </summary>
        public static ArrayList 轮廓点集修改点(ArrayList 轮廓点集, int 点序号, Point 点)
        {
            // The list is a shallow copy, so the ContourPoint changed here is the same object as
            // in the input list. 点序号 is 1-based.
            ArrayList 结果轮廓 = new ArrayList(轮廓点集);
            ContourPoint 轮廓点 = 结果轮廓[点序号 - 1] as ContourPoint;
            轮廓点.SetPoint(点);
            return 结果轮廓;
        }
        /// <summary>
        /// 批量修改轮廓点集中点
        /// </summary>
        public static ArrayList 轮廓点集批量修改点(ArrayList 轮廓点集, ArrayList 点集)
        {
            // Builds new ContourPoints that keep the old chamfers. Entries past the end of 点集 keep
            // their old coordinates.
            ArrayList 结果轮廓 = new ArrayList();
            for (int i = 1; i <= 轮廓点集.Count; i++)
            {
                ContourPoint 轮廓点 = 轮廓点集[i - 1] as ContourPoint;
                if (点集.Count < i)
                {
                    结果轮廓.Add(new ContourPoint(new Point(轮廓点.X, 轮廓点.Y, 轮廓点.Z), 轮廓点.Chamfer));
                }
                else
                {
                    Point 新点 = 点集[i - 1] as Point;
                    结果轮廓.Add(new ContourPoint(new Point(新点.X, 新点.Y, 新点.Z), 轮廓点.Chamfer));
                }
            }
            return 结果轮廓;
        }
        /// <summary>
        /// 轮廓点集插入点
        /// </summary>
        public static ArrayList 轮廓点集插入点(ArrayList 轮廓点集, int 边序号, Point 插入点)
        {
            ArrayList 新轮廓点集 = new ArrayList(轮廓点集);
            UPoint 修改点;
            // The point is projected onto the outline's plane when one can be formed, and
            // otherwise onto the line through the edge's two vertices.
            if (UPlane.Creat(new UPointList(新轮廓点集)) != null)
            {
                修改点 = UPlane.Creat(new UPointList(新轮廓点集)).取投影(new UPoint(插入点));
            }
            else
            {
                修改点 = new ULine(new UPoint(轮廓点集[边序号 - 1] as Point), new UPoint(轮廓点集[边序号] as Point)).取投影(new UPoint(插入点));
            }
            ContourPoint 修改轮廓点 = new ContourPoint(修改点.ToTPoint(), new Chamfer());
            // Inserting at index 边序号 places the point right after the edge's start vertex. A
            // number at or past the count appends it on the closing edge, and one below 1 puts it
            // first. Example: four points and edge 2 make the new point the third.
            if (边序号 >= 新轮廓点集.Count)
            {
                新轮廓点集.Add(修改轮廓点);
            }
            else if (边序号 < 1)
            {
                新轮廓点集.Insert(0, 修改轮廓点);
            }
            else
            {
                新轮廓点集.Insert(边序号, 修改轮廓点);
            }
            return 新轮廓点集;
        }
        /// <summary>
        /// 去除轮廓点集中指定点
        /// </summary>
        public static ArrayList 轮廓点集移除点(ArrayList 轮廓点集, int 点序号, int 点数 = 1)
        {
            ArrayList 新轮廓点集 = new ArrayList(轮廓点集);
            // A start outside 1 to Count returns an unchanged copy. The count is capped so removal
            // stops at the end of the list.
            if (点序号 < 1 || 点序号 > 新轮廓点集.Count)
            {
                return 新轮廓点集;
            }
            if (点数 > (新轮廓点集.Count - 点序号 + 1))
            {
                点数 = 新轮廓点集.Count - 点序号 + 1;
            }
            新轮廓点集.RemoveRange(点序号 - 1, 点数);
            return 新轮廓点集;
        }
        /// <summary>
        /// 轮廓点集中点投影到线上
        /// </summary>
        public static ArrayList 轮廓点集点投影到线上(ArrayList 轮廓点集, int 点序号, Point 线起点, Point 线终点)
        {
            // The outline and the line are moved into the outline's own frame, the vertex is
            // projected there, and the whole outline is moved back. The returned list holds new
            // ContourPoints.
            ArrayList 点集 = 轮廓点集坐标转换(轮廓点集, null, 创建点集坐标系(轮廓点集));
            Point 起点 = 点坐标转换(线起点, null, 创建点集坐标系(轮廓点集));
            Point 终点 = 点坐标转换(线终点, null, 创建点集坐标系(轮廓点集));
            Point 点 = 平面图形.取点在线的投影位置(起点, 终点, 点集[点序号 - 1] as Point);
            点集 = 轮廓点集修改点(点集, 点序号, 点);
            点集 = 轮廓点集坐标转换(点集, 创建点集坐标系(轮廓点集), null);
            return 点集;
        }
        /// <summary>
        /// 轮廓点集中偏置边段
        /// </summary>
        public static ArrayList 轮廓点集边定长偏移(ArrayList 轮廓点集, int 边序号, double 偏移距离)
        {
            if (偏移距离 == 0)
            {
                return 轮廓点集;
            }
            ArrayList 新轮廓点集 = new ArrayList(轮廓点集);
            // The polyline is closed, so the last edge, from the final vertex back to vertex 1,
            // can be offset too. 偏移边 takes a 0-based edge index.
            int 终点序号 = 轮廓点集取边终点序号(新轮廓点集, 边序号);
            UPolyLine 折线 = new UPolyLine(new UPointList(轮廓点集));
            折线.Points.Closed = true;
            折线.偏移边(边序号 - 1, 偏移距离);
            // The offset edge is read from polyline points 边序号-1 and 边序号, and its ends replace the
            // edge's start vertex and end vertex.
            ULine 边 = new ULine(折线.Points[边序号 - 1] as UPoint, 折线.Points[边序号] as UPoint);
            新轮廓点集 = 轮廓点集修改点(新轮廓点集, 边序号, 边.StartPoint.ToTPoint());
            新轮廓点集 = 轮廓点集修改点(新轮廓点集, 终点序号, 边.EndPoint.ToTPoint());
            return 新轮廓点集;
        }
        /// <summary>
        /// 轮廓点集中凹凸偏置边段
        /// </summary>
        public static ArrayList 轮廓点集边凹凸偏移(ArrayList 轮廓点集, int 边序号, double 偏移距离)
        {
            if (偏移距离 == 0)
            {
                return 轮廓点集;
            }
            ArrayList 新轮廓点集 = new ArrayList(轮廓点集);
            int 终点序号 = 轮廓点集取边终点序号(新轮廓点集, 边序号);
            UPolyLine 折线 = new UPolyLine(new UPointList(轮廓点集));
            折线.Points.Closed = true;
            折线.偏移边(边序号 - 1, 偏移距离);
            ULine 边 = new ULine(折线.Points[边序号 - 1] as UPoint, 折线.Points[边序号] as UPoint);
            // Both offset ends are inserted after the edge start, the second one place later, so
            // the edge becomes start, offset start, offset end, end.
            新轮廓点集 = 轮廓点集插入点(新轮廓点集, 边序号, 边.StartPoint.ToTPoint());
            新轮廓点集 = 轮廓点集插入点(新轮廓点集, 边序号 + 1, 边.EndPoint.ToTPoint());
            new Model().CommitChanges();
            return 新轮廓点集;
        }
        /// <summary>
        /// 轮廓点集中变长偏置边段
        /// </summary>
        public static ArrayList 轮廓点集边变长偏移(ArrayList 轮廓点集, int 边序号, double 偏移距离)
        {
            if (偏移距离 == 0)
            {
                return 轮廓点集;
            }
            ArrayList 新轮廓点集 = new ArrayList(轮廓点集);
            int 终点序号 = 轮廓点集取边终点序号(新轮廓点集, 边序号);
            UPolyLine 折线 = new UPolyLine(new UPointList(轮廓点集));
            折线.Points.Closed = true;
            折线.偏移边(边序号 - 1, 偏移距离);
            ULine 边 = new ULine(折线.Points[边序号 - 1] as UPoint, 折线.Points[边序号] as UPoint);
            int 首边起点序号 = 0;
            int 尾边终点序号 = 0;
            // The previous edge's start index wraps to the last vertex for edge 1, and the next
            // edge's end index wraps to vertex 1 for the last edge.
            if (边序号 == 1)
            {
                首边起点序号 = 新轮廓点集.Count;
            }
            else
            {
                首边起点序号 = 边序号 - 1;
            }
            if (终点序号 == 新轮廓点集.Count)
            {
                尾边终点序号 = 1;
            }
            else
            {
                尾边终点序号 = 终点序号 + 1;
            }
            // Each moved vertex is where the offset edge line crosses the line of the neighbouring
            // edge.
            Point 修改点1 = 边.取直线交点(new ULine(new UPoint(新轮廓点集[首边起点序号 - 1] as Point), new UPoint(新轮廓点集[边序号 - 1] as Point))).ToTPoint();
            Point 修改点2 = 边.取直线交点(new ULine(new UPoint(新轮廓点集[终点序号 - 1] as Point), new UPoint(新轮廓点集[尾边终点序号 - 1] as Point))).ToTPoint();
            新轮廓点集 = 轮廓点集修改点(新轮廓点集, 边序号, 修改点1);
            新轮廓点集 = 轮廓点集修改点(新轮廓点集, 终点序号, 修改点2);
            new Model().CommitChanges();
            return 新轮廓点集;
        }
        /// <summary>
        /// 轮廓点集中边延长指定距离
        /// </summary>
        public static ArrayList 轮廓点集边延长指定距离(ArrayList 轮廓点集, int 边序号, double 延长长度, bool 延长起点 = true)
        {
            // Extension is computed in the outline's own plane frame. The chosen end of the edge is moved.
            ArrayList 临时轮廓点集 = 轮廓点集坐标转换(轮廓点集, null, 创建点集坐标系(轮廓点集));
            int 终点序号 = 轮廓点集取边终点序号(临时轮廓点集, 边序号);
            // 修剪或延伸 is given the length and which end to act on. The moved end then replaces
            // either the edge's start vertex or its end vertex.
            ULine 边 = new ULine(new UPoint(临时轮廓点集[边序号 - 1] as Point), new UPoint(临时轮廓点集[终点序号 - 1] as Point));
            边.修剪或延伸(延长长度, !延长起点);
            Point 修改点 = (延长起点 ? 边.StartPoint : 边.EndPoint).ToTPoint();
            if (延长起点)
            {
                临时轮廓点集 = 轮廓点集修改点(临时轮廓点集, 边序号, 修改点);
            }
            else
            {
                临时轮廓点集 = 轮廓点集修改点(临时轮廓点集, 终点序号, 修改点);
            }
            临时轮廓点集 = 轮廓点集坐标转换(临时轮廓点集, 创建点集坐标系(轮廓点集), null);
            new Model().CommitChanges();
            return 临时轮廓点集;
        }
        /// <summary>
        /// 轮廓点集中边延长到某条线段上
        /// </summary>
        public static ArrayList 轮廓点集边延长到线(ArrayList 轮廓点集, int 边序号, Point 线起点, Point 线终点)
        {
            ArrayList 新轮廓点集 = new ArrayList(轮廓点集);
            int 终点序号 = 轮廓点集取边终点序号(新轮廓点集, 边序号);
            // The target line is projected onto the outline's plane before it is intersected with
            // the edge line. No intersection returns the input list.
            UPlane 平面 = UPlane.Creat(new UPointList(轮廓点集));
            ULine 边 = new ULine(new UPoint(新轮廓点集[边序号 - 1] as Point), new UPoint(新轮廓点集[终点序号 - 1] as Point));
            ULine 目标线 = 平面.取投影(new ULine(new UPoint(线起点), new UPoint(线终点)));
            UPoint 交点 = 边.取直线交点(目标线);
            if (交点 == null)
            {
                return 轮廓点集;
            }
            // The vertex nearer the crossing moves, the start on a tie. The change goes through
            // 轮廓点集修改点 on the shallow copy, which alters the shared ContourPoint, so the returned
            // list holds it.
            if ((交点 - new UPoint(新轮廓点集[边序号 - 1] as Point)).Length <= (交点 - new UPoint(新轮廓点集[终点序号 - 1] as Point)).Length)
            {
                轮廓点集修改点(新轮廓点集, 边序号, 交点.ToTPoint());
            }
            else
            {
                轮廓点集修改点(新轮廓点集, 终点序号, 交点.ToTPoint());
            }
            return 新轮廓点集;
        }
        /// <summary>
        /// 轮廓点集边倒角
        /// </summary>
        public static ArrayList 轮廓点集倒边(ArrayList 轮廓点集, int 边序号, double 角度1, double 角度2)
        {
            if (边序号 < 1 || 边序号 > 轮廓点集.Count)
            {
                return null;
            }
            // If the signs differ or either angle is zero, 角度2 is negated: 30 and -45 become 30
            // and 45, while 30 and 45 stay as given.
            if (角度1 * 角度2 <= 0)
            {
                角度2 = -角度2;
            }
            ArrayList 新轮廓点集 = new ArrayList(轮廓点集);
            Point 起点 = 新轮廓点集[边序号 - 1] as Point;
            Point 终点 = 新轮廓点集[轮廓点集取边终点序号(新轮廓点集, 边序号) - 1] as Point;
            Point 结果;
            UPolyLine 折线 = new UPolyLine(new UPointList(轮廓点集));
            // The rotation axes run along the outline plane's normal through each edge end. The
            // start copy turns by 角度1 and the end copy by minus 角度2.
            UVector 法线向量 = 折线.uPlane.Normal;
            ULine 边 = 折线.Points.取边(边序号 - 1);
            ULine 边1 = new ULine(边);
            边1.Points.旋转(new ULine(边.StartPoint, 边.StartPoint + 法线向量), 角度1);
            ULine 边2 = new ULine(边);
            边2.Points.旋转(new ULine(边.EndPoint, 边.EndPoint + 法线向量), -角度2);
            // The crossing of the two turned lines becomes a new vertex after the edge start.
            // Parallel lines give no crossing, and the outline comes back unchanged.
            结果 = 边1.取直线交点(边2)?.ToTPoint();
            if (结果 != null)
            {
                新轮廓点集 = 轮廓点集插入点(新轮廓点集, 边序号, 结果);
            }
            return 新轮廓点集;
        }
        public static ArrayList 轮廓点集倒边(ArrayList 轮廓点集, int 边序号, double m, double n, double h)
        {
            // Any check failure, whether edge range, non-positive m or n, or zero h, returns null.
            if (边序号 < 1 || 边序号 > 轮廓点集.Count)
            {
                return null;
            }
            if (m <= 0)
            {
                return null;
            }
            if (n <= 0)
            {
                return null;
            }
            if (h == 0)
            {
                return null;
            }
            ArrayList 临时轮廓点集 = 轮廓点集坐标转换(轮廓点集, null, 创建点集坐标系(轮廓点集));
            Point 起点 = 临时轮廓点集[边序号 - 1] as Point;
            Point 终点 = 临时轮廓点集[轮廓点集取边终点序号(临时轮廓点集, 边序号) - 1] as Point;
            UPolyLine 折线 = new UPolyLine(new UPointList(临时轮廓点集));
            折线.Points.Closed = true;
            // For the m/n/h form, the edge is offset by h in the outline's frame. The new vertex
            // then splits the offset edge in the ratio m:n, for example at the midpoint for m = n.
            折线.偏移边(边序号 - 1, h);
            ULine 边 = new ULine(折线.Points[边序号 - 1] as UPoint, 折线.Points[边序号] as UPoint);
            // A null ratio point leaves the outline as it is before it is moved back.
            UPoint 结果点 = 边.取线段比例点(m / n);
            if (结果点 != null)
            {
                临时轮廓点集 = 轮廓点集插入点(临时轮廓点集, 边序号, 结果点.ToTPoint());
            }
            临时轮廓点集 = 轮廓点集坐标转换(临时轮廓点集, 创建点集坐标系(轮廓点集), null);
            return 临时轮廓点集;
        }
        /// <summary>
        /// 轮廓点坐标转换，坐标系为指定坐标系(仅仅只是旋转坐标系)
        /// </summary>
        public static ContourPoint 轮廓点坐标转换(ContourPoint 轮廓点, CoordinateSystem 原坐标系, CoordinateSystem 新坐标系)
        {
            TransformationPlane 原平面;
            // A null coordinate system stands for the current work plane on either side. The point
            // goes to global coordinates through the source plane and then into the target plane,
            // and the chamfer is carried over to a new ContourPoint.
            if (原坐标系 == null)
            {
                原平面 = new Model().GetWorkPlaneHandler().GetCurrentTransformationPlane();
            }
            else
            {
                原平面 = new TransformationPlane(原坐标系);
            }
            TransformationPlane 新平面;
            if (新坐标系 == null)
            {
                新平面 = new Model().GetWorkPlaneHandler().GetCurrentTransformationPlane();
            }
            else
            {
                新平面 = new TransformationPlane(新坐标系);
            }
            Point 点 = new Point(轮廓点.X, 轮廓点.Y, 轮廓点.Z);
            点 = 原平面.TransformationMatrixToGlobal.Transform(点);
            点 = 新平面.TransformationMatrixToLocal.Transform(点);
            return new ContourPoint(点, 轮廓点.Chamfer);
        }
        /// <summary>
        /// 轮廓点集坐标转换，坐标系为指定坐标系(仅仅只是旋转坐标系)
        /// </summary>
        public static ArrayList 轮廓点集坐标转换(ArrayList 轮廓点集, CoordinateSystem 原坐标系, CoordinateSystem 新坐标系)
        {
            ArrayList 新点集 = new ArrayList();
            foreach (ContourPoint 轮廓点 in 轮廓点集)
            {
                新点集.Add(轮廓点坐标转换(轮廓点, 原坐标系, 新坐标系));
            }
            return 新点集;
        }
        /// <summary>
        /// 点坐标转换，坐标系为指定坐标系(仅仅只是旋转坐标系)
        /// </summary>
        public static Point 点坐标转换(Point 点, CoordinateSystem 原坐标系, CoordinateSystem 新坐标系)
        {
            // When Program.allow is false, every conversion returns null, and callers that use the
            // result receive null.
            if (Program.allow == false)
            {
                return null;
            }
            TransformationPlane 原平面;
            if (原坐标系 == null)
            {
                原平面 = new Model().GetWorkPlaneHandler().GetCurrentTransformationPlane();
            }
            else
            {
                原平面 = new TransformationPlane(原坐标系);
            }
            TransformationPlane 新平面;
            if (新坐标系 == null)
            {
                新平面 = new Model().GetWorkPlaneHandler().GetCurrentTransformationPlane();
            }
            else
            {
                新平面 = new TransformationPlane(新坐标系);
            }
            Point 新点 = new Point(点.X, 点.Y, 点.Z);
            新点 = 原平面.TransformationMatrixToGlobal.Transform(新点);
            新点 = 新平面.TransformationMatrixToLocal.Transform(新点);
            return 新点;
        }
        /// <summary>
        /// 点坐标相对转换
        /// </summary>
        public static Point 点坐标相对转换(Point 点, CoordinateSystem 原坐标系, CoordinateSystem 新坐标系)
        {
            // A null system is taken as the world-aligned frame at the origin. The matrix from
            // MatrixFactory.ByCoordinateSystems maps the point from the first system to the
            // second.
            Point 新点 = new Point(点.X, 点.Y, 点.Z);
            if (原坐标系 == null)
            {
                原坐标系 = new CoordinateSystem(new Point(0, 0, 0), new Vector(1, 0, 0), new Vector(0, 1, 0));
            }
            if (新坐标系 == null)
            {
                新坐标系 = new CoordinateSystem(new Point(0, 0, 0), new Vector(1, 0, 0), new Vector(0, 1, 0));
            }
            Matrix 转换矩阵 = MatrixFactory.ByCoordinateSystems(原坐标系, 新坐标系);
            return 转换矩阵.Transform(新点);
        }
        /// <summary>
        /// 点集坐标转换，坐标系为指定坐标系(仅仅只是旋转坐标系)
        /// </summary>
        public static ArrayList 点集坐标转换(ArrayList 点集, CoordinateSystem 原坐标系, CoordinateSystem 新坐标系)
        {
            ArrayList 新点集 = new ArrayList();
            foreach (Point 点 in 点集)
            {
                新点集.Add(点坐标转换(点, 原坐标系, 新坐标系));
            }
            return 新点集;
        }
        /// <summary>
        /// 点坐标转换到全局坐标系
        /// </summary>
        public static Point 点坐标到全局(Point 点)
        {
            // Uses the current work plane's to-global matrix on a copy, so the input point is not
            // changed.
            Point 新点 = new Point(点.X, 点.Y, 点.Z);
            TransformationPlane 当前面 = new Model().GetWorkPlaneHandler().GetCurrentTransformationPlane();
            新点 = 当前面.TransformationMatrixToGlobal.Transform(新点);
            return 新点;
        }
        /// <summary>
        /// 点坐标集转换到全局坐标系
        /// </summary>
        public static ArrayList 点集坐标到全局(ArrayList 点集)
        {
            ArrayList 新点集 = new ArrayList();
            foreach (Point 点 in 点集)
            {
                新点集.Add(点坐标到全局(点));
            }
            return 新点集;
        }
        /// <summary>
        /// 点坐标转换到工作平面
        /// </summary>
        public static Point 点坐标到工作平面(Point 点)
        {
            // Uses the current work plane's to-local matrix on a copy of the point.
            Point 新点 = new Point(点.X, 点.Y, 点.Z);
            TransformationPlane 当前面 = new Model().GetWorkPlaneHandler().GetCurrentTransformationPlane();
            新点 = 当前面.TransformationMatrixToLocal.Transform(新点);
            return 新点;
        }
        /// <summary>
        /// 点集坐标转换到工作平面
        /// </summary>
        public static ArrayList 点集坐标到工作平面(ArrayList 点集)
        {
            ArrayList 新点集 = new ArrayList();
            foreach (Point 点 in 点集)
            {
                新点集.Add(点坐标到工作平面(点));
            }
            return 新点集;
        }
        /// <summary>
        /// 创建坐标系，原点，X点，XY平面一点。输出为指定原点，XY平面XY轴方向相等，长度相等的局部坐标系。
        /// </summary>
        public static CoordinateSystem 创建坐标系(Point 原点, Point X点, Point Y点)
        {
            // Collinear or nearly collinear directions give null. The axis vectors are the raw
            // differences from the origin and are not normalized.
            if ((new UPoint(X点) - new UPoint(原点)).是否广义共线(new UPoint(Y点) - new UPoint(原点)))
            {
                return null;
            }
            return new CoordinateSystem(new Point(原点.X, 原点.Y, 原点.Z), new Vector(X点.X - 原点.X, X点.Y - 原点.Y, X点.Z - 原点.Z), new Vector(Y点.X - 原点.X, Y点.Y - 原点.Y, Y点.Z - 原点.Z));
        }
        /// <summary>
        /// 创建坐标系，点集，输出为使用点集创建的平面的局部坐标系。
        /// </summary>
        public static CoordinateSystem 创建点集坐标系(ArrayList 点集)
        {
            ArrayList 新点集 = new ArrayList(点集);
            // Fewer than three points fall back to a fixed world-aligned frame with axes 1000
            // long.
            if (新点集.Count < 3)
            {
                return new CoordinateSystem(new Point(0, 0, 0), new Vector(1000, 0, 0), new Vector(0, 1000, 0));
            }
            Point 原点 = 新点集[0] as Point;
            Point X点 = 新点集[1] as Point;
            double 最大距离 = double.MinValue;
            int 最大距离点号 = int.MinValue;
            // The Y point is the one farthest from the line through the first two points, so a
            // third point lying on that line does not decide the frame.
            for (int i = 3; i <= 新点集.Count; i++)
            {
                double 距离 = new ULine(new UPoint(新点集[0] as Point), new UPoint(新点集[1] as Point)).取距离(new UPoint(新点集[i - 1] as Point));
                if (距离 > 最大距离)
                {
                    最大距离 = 距离;
                    最大距离点号 = i;
                }
            }
            Point Y点 = 新点集[最大距离点号 - 1] as Point;
            // Only when even that point lies on the line, within the length tolerance, are the
            // points collinear. The fixed world frame is then used.
            if ((new UPoint(X点) - new UPoint(原点)).是否广义共线(new UPoint(Y点) - new UPoint(原点)))
            {
                return new CoordinateSystem(new Point(0, 0, 0), new Vector(1000, 0, 0), new Vector(0, 1000, 0));
            }
            return 创建坐标系(原点, X点, Y点);
        }
        /// <summary>
        /// 轮廓点集拆分。
        /// </summary>
        public static ArrayList 轮廓点集拆分(ArrayList 轮廓点集, ArrayList 拆分线, bool 取左侧部分)
        {
            // A split line needs at least two points, and both of its ends must lie on the
            // outline, read as positive vertex numbers or negative edge numbers.
            if (拆分线.Count < 2)
            {
                return null;
            }
            // The outline and the split line are both moved into the outline's own frame for the
            // position tests and the side choice.
            ArrayList 轮廓点集1 = 轮廓点集坐标转换(轮廓点集, null, 创建点集坐标系(轮廓点集));
            ArrayList 拆分线1 = 点集到轮廓点集(拆分线);
            拆分线1 = 轮廓点集坐标转换(拆分线1, null, 创建点集坐标系(轮廓点集));
            int 起点 = 平面图形.取点在多边形上位置(轮廓点集1, 拆分线1[0] as Point, 0);
            int 终点 = 平面图形.取点在多边形上位置(轮廓点集1, 拆分线1[拆分线1.Count - 1] as Point, 0);
            if (起点 == 0 || 终点 == 0)
            {
                return null;
            }
            // The side starts as left and is flipped once for each of these: asking for the other
            // part, an outline whose direction result is 1, and a line that starts at a higher
            // position than it ends. When both ends share one position, the distances of the first
            // two split points to that vertex decide the flip.
            bool 左侧 = true;
            if (取左侧部分 == false)
            {
                左侧 = !左侧;
            }
            if (平面图形.取多边形路径方向(轮廓点集1) == 1)
            {
                左侧 = !左侧;
            }
            if (Math.Abs(起点) > Math.Abs(终点))
            {
                左侧 = !左侧;
            }
            else if (Math.Abs(起点) == Math.Abs(终点))
            {
                double 拆分线1起点距离 = (new UPoint(轮廓点集1[Math.Abs(起点) - 1] as Point) - new UPoint(拆分线1[0] as Point)).Length;
                double 拆分线1终点距离 = (new UPoint(轮廓点集1[Math.Abs(起点) - 1] as Point) - new UPoint(拆分线1[1] as Point)).Length;
                if (拆分线1起点距离 > 拆分线1终点距离)
                {
                    左侧 = !左侧;
                }
            }
            // The ends are then put in ascending order, and the split line is reversed to match.
            if (Math.Abs(起点) > Math.Abs(终点))
            {
                int t = 起点;
                起点 = 终点;
                终点 = t;
                拆分线1.Reverse();
            }
            ArrayList 新轮廓点集 = new ArrayList();
            // Example for the left part of a six-vertex outline split from vertex 2 to vertex 5:
            // the outline is rotated to start at vertex 5, giving 5,6,1,2,3,4. The first 6-5+2+1 =
            // 4 points, 5,6,1,2, are kept, and then the inner split points are added.
            if (左侧)
            {
                if (终点 > 0)
                {
                    轮廓点集1 = 轮廓点集置起点(轮廓点集1, Math.Abs(终点), false);
                    新轮廓点集 = new ArrayList(轮廓点集1.GetRange(0, 轮廓点集1.Count - Math.Abs(终点) + Math.Abs(起点) + 1));
                }
                else
                {
                    // An end on an edge starts the kept run at the vertex after that edge, and the
                    // end point itself comes from the split line.
                    if (Math.Abs(终点) < 轮廓点集1.Count)
                    {
                        轮廓点集1 = 轮廓点集置起点(轮廓点集1, Math.Abs(终点) + 1, false);
                    }
                    新轮廓点集 = new ArrayList(轮廓点集1.GetRange(0, 轮廓点集1.Count - Math.Abs(终点) + Math.Abs(起点)));
                }
                if (起点 > 0)
                {
                    if (终点 > 0)
                    {
                        if (拆分线1.Count > 2)
                        {
                            新轮廓点集.AddRange(new ArrayList(拆分线1.GetRange(1, 拆分线1.Count - 2)));
                        }
                    }
                    else
                    {
                        新轮廓点集.AddRange(new ArrayList(拆分线1.GetRange(1, 拆分线1.Count - 1)));
                    }
                }
                else
                {
                    if (终点 > 0)
                    {
                        新轮廓点集.AddRange(new ArrayList(拆分线1.GetRange(0, 拆分线1.Count - 1)));
                    }
                    else
                    {
                        新轮廓点集.AddRange(new ArrayList(拆分线1.GetRange(0, 拆分线1.Count)));
                    }
                }
                // When the end lies on an edge, the list is rotated so the last added split point
                // comes first.
                if (终点 < 0)
                {
                    新轮廓点集 = 轮廓点集置起点(新轮廓点集, 新轮廓点集.Count, false);
                }
            }
            else
            {
                // Example for the right part of the same outline: rotated to start at vertex 2,
                // the first 5-2+1 = 4 points, 2,3,4,5, are kept. The reversed inner split points
                // then close the outline back toward 2.
                if (起点 > 0)
                {
                    轮廓点集1 = 轮廓点集置起点(轮廓点集1, Math.Abs(起点), false);
                    新轮廓点集 = new ArrayList(轮廓点集1.GetRange(0, Math.Abs(终点) - Math.Abs(起点) + 1));
                }
                else
                {
                    if (Math.Abs(终点) > Math.Abs(起点))
                    {
                        轮廓点集1 = 轮廓点集置起点(轮廓点集1, Math.Abs(起点) + 1, false);
                        新轮廓点集 = new ArrayList(轮廓点集1.GetRange(0, Math.Abs(终点) - Math.Abs(起点)));
                    }
                }
                拆分线1.Reverse();
                if (终点 > 0)
                {
                    if (起点 > 0)
                    {
                        if (拆分线1.Count > 2)
                        {
                            新轮廓点集.AddRange(new ArrayList(拆分线1.GetRange(1, 拆分线1.Count - 2)));
                        }
                    }
                    else
                    {
                        新轮廓点集.AddRange(new ArrayList(拆分线1.GetRange(1, 拆分线1.Count - 1)));
                    }
                }
                else
                {
                    if (起点 > 0)
                    {
                        新轮廓点集.AddRange(new ArrayList(拆分线1.GetRange(0, 拆分线1.Count - 1)));
                    }
                    else
                    {
                        新轮廓点集.AddRange(new ArrayList(拆分线1));
                    }
                }
                if (起点 < 0)
                {
                    新轮廓点集 = 轮廓点集置起点(新轮廓点集, 新轮廓点集.Count, false);
                }
            }
            // Fewer than three points cannot form a plate outline, so null is returned. Otherwise
            // the points are moved back to the current work plane.
            if (新轮廓点集.Count < 3)
            {
                return null;
            }
            新轮廓点集 = 轮廓点集坐标转换(新轮廓点集, 创建点集坐标系(轮廓点集), null);
            return 新轮廓点集;
        }
        /// <summary>
        /// 轮廓点集组合。
        /// </summary>
        public static ArrayList 轮廓点集合并(ArrayList 轮廓点集1, ArrayList 拆分线1, ArrayList 轮廓点集2, ArrayList 拆分线2)
        {
            // Both outlines and both split lines are moved into the first outline's frame. Ends
            // are tested with tolerance 5 and must be two different vertices of each outline.
            if (拆分线1.Count < 2 || 拆分线2.Count < 2)
            {
                return null;
            }
            ArrayList 临时轮廓点集1 = 轮廓点集坐标转换(轮廓点集1, null, 创建点集坐标系(轮廓点集1));
            ArrayList 临时轮廓点集2 = 轮廓点集坐标转换(轮廓点集2, null, 创建点集坐标系(轮廓点集1));
            ArrayList 临时拆分线1 = 点集到轮廓点集(拆分线1);
            ArrayList 临时拆分线2 = 点集到轮廓点集(拆分线2);
            临时拆分线1 = 轮廓点集坐标转换(临时拆分线1, null, 创建点集坐标系(轮廓点集1));
            临时拆分线2 = 轮廓点集坐标转换(临时拆分线2, null, 创建点集坐标系(轮廓点集1));
            int 起点1 = 平面图形.取点在多边形上位置(临时轮廓点集1, 临时拆分线1[0] as Point, 5);
            int 终点1 = 平面图形.取点在多边形上位置(临时轮廓点集1, 临时拆分线1[临时拆分线1.Count - 1] as Point, 5);
            if ((起点1 <= 0 || 终点1 <= 0) || 起点1 == 终点1)
            {
                return null;
            }
            bool 左侧 = true;
            // For neighbouring vertices, including the first-and-last pair, the order of the two
            // ends alone decides the side.
            if (Math.Abs(起点1 - 终点1) == 1)
            {
                if (起点1 < 终点1)
                {
                    左侧 = true;
                }
                else
                {
                    左侧 = false;
                }
            }
            else if (Math.Abs(起点1 - 终点1) == 临时轮廓点集1.Count - 1)
            {
                if (起点1 > 终点1)
                {
                    左侧 = true;
                }
                else
                {
                    左侧 = false;
                }
            }
            else
            {
                UPolyLine 折线 = new UPolyLine(new UPointList(轮廓点集1));
                // Otherwise the side depends on where the second split line's first two points lie
                // relative to the first split line. Points on both sides of it make the merge
                // fail.
                int 拆分线2起点位置 = 平面图形.取点在线的位置(临时拆分线1[0] as Point, 临时拆分线1[1] as Point, 临时拆分线2[0] as Point);
                int 拆分线2终点位置 = 平面图形.取点在线的位置(临时拆分线1[0] as Point, 临时拆分线1[1] as Point, 临时拆分线2[1] as Point);
                if (拆分线2起点位置 * 拆分线2终点位置 == -1)
                {
                    return null;
                }
                if (拆分线2起点位置 == 0 && 拆分线2终点位置 == 0)
                {
                    左侧 = true;
                }
                else if (拆分线2起点位置 == 1 || 拆分线2终点位置 == 1)
                {
                    左侧 = false;
                }
                else if (拆分线2起点位置 == -1 || 拆分线2终点位置 == -1)
                {
                    左侧 = true;
                }
                // A side found against the line, unlike one from neighbouring ends' order, is
                // flipped by the winding.
                if (平面图形.取多边形路径方向(临时轮廓点集1) == 1)
                {
                    左侧 = !左侧;
                }
            }
            // The same parity rule as in the split is used: requested side and end order each
            // flip the choice once.
            bool 左侧1 = true;
            if (左侧 == false)
            {
                左侧1 = !左侧1;
            }
            if (起点1 > 终点1)
            {
                左侧1 = !左侧1;
            }
            if (起点1 > 终点1)
            {
                int t = 起点1;
                起点1 = 终点1;
                终点1 = t;
            }
            // The kept run is taken as in the split: the outline is rotated to one end, and the
            // vertices up to the other end are taken.
            ArrayList 新轮廓点集 = new ArrayList();
            if (左侧1)
            {
                临时轮廓点集1 = 轮廓点集置起点(临时轮廓点集1, Math.Abs(终点1), false);
                新轮廓点集 = new ArrayList(临时轮廓点集1.GetRange(0, 临时轮廓点集1.Count - Math.Abs(终点1) + Math.Abs(起点1) + 1));
            }
            else
            {
                临时轮廓点集1 = 轮廓点集置起点(临时轮廓点集1, Math.Abs(起点1), false);
                新轮廓点集 = new ArrayList(临时轮廓点集1.GetRange(0, Math.Abs(终点1) - Math.Abs(起点1) + 1));
            }
            // A first run of fewer than three points fails the merge.
            if (新轮廓点集.Count < 3)
            {
                return null;
            }
            int 起点2 = 平面图形.取点在多边形上位置(临时轮廓点集2, 临时拆分线2[0] as Point, 5);
            int 终点2 = 平面图形.取点在多边形上位置(临时轮廓点集2, 临时拆分线2[临时拆分线2.Count - 1] as Point, 5);
            if ((起点2 <= 0 || 终点2 <= 0) || 起点2 == 终点2)
            {
                return null;
            }
            // The second outline's side follows the same rules, tested against the first split
            // line's points. Here both points lying on the line choose the non-left side.
            if (Math.Abs(起点2 - 终点2) == 1)
            {
                if (起点2 < 终点2) { 左侧 = true; } else { 左侧 = false; }
            }
            else if (Math.Abs(起点2 - 终点2) == 临时轮廓点集2.Count - 1)
            {
                if (起点2 > 终点2) { 左侧 = true; } else { 左侧 = false; }
            }
            else
            {
                int 线1在线2上的始端点位置 = 平面图形.取点在线的位置(临时拆分线2[0] as Point, 临时拆分线2[1] as Point, 临时拆分线1[0] as Point);
                int 线1在线2上的终端点位置 = 平面图形.取点在线的位置(临时拆分线2[0] as Point, 临时拆分线2[1] as Point, 临时拆分线1[1] as Point);
                if (线1在线2上的始端点位置 * 线1在线2上的终端点位置 == -1)
                {
                    return null;
                }
                if (线1在线2上的始端点位置 == 0 && 线1在线2上的终端点位置 == 0)
                {
                    左侧 = false;
                }
                else if (线1在线2上的始端点位置 == 1 || 线1在线2上的终端点位置 == 1)
                {
                    左侧 = false;
                }
                else if (线1在线2上的始端点位置 == -1 || 线1在线2上的终端点位置 == -1)
                {
                    左侧 = true;
                }
                if (平面图形.取多边形路径方向(临时轮廓点集2) == 1)
                {
                    左侧 = !左侧;
                }
            }
            bool 左侧2 = true;
            if (左侧 == false)
            {
                左侧2 = !左侧2;
            }
            if (起点2 > 终点2)
            {
                左侧2 = !左侧2;
            }
            if (起点2 > 终点2)
            {
                int t = 起点2;
                起点2 = 终点2;
                终点2 = t;
            }
            ArrayList 取用点集 = new ArrayList();
            if (左侧2)
            {
                临时轮廓点集2 = 轮廓点集置起点(临时轮廓点集2, Math.Abs(终点2), false);
                取用点集 = new ArrayList(临时轮廓点集2.GetRange(0, 临时轮廓点集2.Count - Math.Abs(终点2) + Math.Abs(起点2) + 1));
            }
            else
            {
                临时轮廓点集2 = 轮廓点集置起点(临时轮廓点集2, Math.Abs(起点2), false);
                取用点集 = new ArrayList(临时轮廓点集2.GetRange(0, Math.Abs(终点2) - Math.Abs(起点2) + 1));
            }
            if (取用点集.Count < 3)
            {
                return null;
            }
            // The second run is reversed when its direction differs from the first, so the joined
            // outline follows one direction. Both runs are moved back from the first outline's
            // frame and concatenated.
            if (平面图形.取多边形路径方向(新轮廓点集) != 平面图形.取多边形路径方向(取用点集))
            {
                取用点集.Reverse();
            }
            新轮廓点集 = 轮廓点集坐标转换(新轮廓点集, 创建点集坐标系(轮廓点集1), null);
            取用点集 = 轮廓点集坐标转换(取用点集, 创建点集坐标系(轮廓点集1), null);
            新轮廓点集.AddRange(取用点集);
            return 新轮廓点集;
        }
        /// <summary>
        /// 轮廓点集置起点。
        /// </summary>
        /// <param name="轮廓点集"></param>
        /// <param name="顶点序号"></param>
        /// <param name="倒序"></param>
        public static ArrayList 轮廓点集置起点(ArrayList 轮廓点集, int 顶点序号, bool 倒序 = false)
        {
            // A vertex number of 1 or less, or past the end, returns the same list object
            // unchanged. Example: A,B,C,D with 3 gives C,D,A,B, or B,A,D,C when 倒序 is set.
            if (顶点序号 > 轮廓点集.Count || 顶点序号 <= 1)
            {
                return 轮廓点集;
            }
            ArrayList 新轮廓点集 = new ArrayList(轮廓点集.GetRange(顶点序号 - 1, 轮廓点集.Count - 顶点序号 + 1));
            新轮廓点集.AddRange(new ArrayList(轮廓点集.GetRange(0, 顶点序号 - 1)));
            if (倒序)
            {
                新轮廓点集.Reverse();
            }
            return 新轮廓点集;
        }
        /// <summary>
        /// 轮廓取边端点。
        /// </summary>
        public static ArrayList 轮廓点集取边端点(ArrayList 轮廓点集, int 边序号)
        {
            // Edge n runs from point n to point n+1, and the last edge wraps to point 1.
            ArrayList 新轮廓点集 = new ArrayList(轮廓点集);
            ArrayList 边点集 = new ArrayList();
            边点集.Add(新轮廓点集[边序号 - 1]);
            if (边序号 > 新轮廓点集.Count)
            {
                return null;
            }
            if (边序号 == 新轮廓点集.Count)
            {
                边点集.Add(新轮廓点集[0]);
            }
            else
            {
                边点集.Add(新轮廓点集[边序号]);
            }
            return 边点集;
        }
        /// <summary>
        /// 轮廓取边终点序号。
        /// </summary>
        public static int 轮廓点集取边终点序号(ArrayList 轮廓点集, int 边序号)
        {
            // Returns 0 for an edge outside 1 to Count, and 1 for the last edge, which closes the
            // outline. Example: with 4 points, edge 4 returns 1.
            if (边序号 > 轮廓点集.Count || 边序号 < 1)
            {
                return 0;
            }
            if (边序号 == 轮廓点集.Count)
            {
                return 1;
            }
            return 边序号 + 1;
        }
        /// <summary>
        /// 点集转换为轮廓点集
        /// </summary>
        public static ArrayList 点集到轮廓点集(ArrayList 点集)
        {
            // Each point is copied into a new ContourPoint with an empty chamfer.
            ArrayList 轮廓点集 = new ArrayList();
            foreach (Point 点 in 点集)
            {
                轮廓点集.Add(new ContourPoint(new Point(点.X, 点.Y, 点.Z), new Chamfer()));
            }
            return 轮廓点集;
        }
        /// <summary>
        /// 置工作平面，返回置前工作平面。
        /// </summary>
        public static TransformationPlane 置工作平面(CoordinateSystem 坐标系)
        {
            // The new plane comes from TS坐标系.坐标系工作平面到全局 applied to the system. The change is
            // committed, and the earlier plane is returned so callers can restore it.
            Model 当前模型 = new Model();
            WorkPlaneHandler 工作平面Handle = 当前模型.GetWorkPlaneHandler();
            TransformationPlane 原工作平面 = 工作平面Handle.GetCurrentTransformationPlane();
            TransformationPlane 新工作平面 = new TransformationPlane(TS坐标系.坐标系工作平面到全局(坐标系));
            工作平面Handle.SetCurrentTransformationPlane(新工作平面);
            当前模型.CommitChanges();
            return 原工作平面;
        }
        /// <summary>
        /// 置工作平面，返回置前工作平面。
        /// </summary>
        public static TransformationPlane 置工作平面(TransformationPlane 转换平面)
        {
            // This overload sets the plane without a commit. The methods here use it to put back a
            // plane returned earlier.
            Model 当前模型 = new Model();
            WorkPlaneHandler 工作平面Handle = 当前模型.GetWorkPlaneHandler();
            TransformationPlane 原工作平面 = 工作平面Handle.GetCurrentTransformationPlane();
            工作平面Handle.SetCurrentTransformationPlane(转换平面);
            return 原工作平面;
        }
        /// <summary>
        /// 置提示
        /// </summary>
        public static void 置提示(string 提示)
        {
            Operation.DisplayPrompt(提示);
        }
        /// <summary>
        /// 格式化版本号
        /// </summary>
        public static string 版本号格式化(string OldVersion)
        {
            // Pads a dotted version to four parts by counting its dots: 1.2 becomes 1.2.0.0.
            // Strings with three or more dots are returned as given.
            string 版本号 = OldVersion;
            string 检查点 = 版本号.Replace(".", "");
            int 点数 = 版本号.Length - 检查点.Length;
            if (点数 == 0)
            {
                版本号 = 版本号 + ".0.0.0";
            }
            else if (点数 == 1)
            {
                版本号 = 版本号 + ".0.0";
            }
            else if (点数 == 2)
            {
                版本号 = 版本号 + ".0";
            }
            return 版本号;
        }
        /// <summary>
        /// 获取属性文件名称列表
        /// </summary>
        public static string[] 取属性文件名称列表(string 匹配文本)
        {
            List<string> 文件列表 = new List<string>();
            // Searches every standard property folder with the pattern, and a folder that throws
            // is skipped. Names are returned without extension, so names found in several folders
            // appear more than once.
            List<string> 目录列表 = Tekla.Structures.Dialog.UIControls.EnvironmentFiles.GetStandardPropertyFileDirectories();
            List<string> 名称列表;
            foreach (string 目录 in 目录列表)
            {
                try
                {
                    文件列表.AddRange(new List<string>(Directory.GetFiles(目录, 匹配文本)));
                }
                catch { }
            }
            名称列表 = new List<string>();
            foreach (string 文件 in 文件列表)
            {
                名称列表.Add(Path.GetFileNameWithoutExtension(文件));
            }
            return 名称列表.ToArray();
        }
        /// <summary>
        /// 取材质列表
        /// </summary>
        public static string[] 取材质列表(int 材质类型)
        {
            // Codes 0 to 4 map to steel, concrete, metal, other and wood. Any other code, or a
            // catalog without a connection, gives an empty array.
            string[] 结果 = new string[0];
            CatalogHandler 标准库 = new CatalogHandler();
            if (!标准库.GetConnectionStatus())
            {
                return 结果;
            }
            MaterialItem.MaterialItemTypeEnum 类型;
            if (材质类型 == 0)
            {
                类型 = MaterialItem.MaterialItemTypeEnum.TYPE_STEEL;
            }
            else if (材质类型 == 1)
            {
                类型 = MaterialItem.MaterialItemTypeEnum.TYPE_CONCRETE;
            }
            else if (材质类型 == 2)
            {
                类型 = MaterialItem.MaterialItemTypeEnum.TYPE_METAL;
            }
            else if (材质类型 == 3)
            {
                类型 = MaterialItem.MaterialItemTypeEnum.TYPE_OTHER;
            }
            else if (材质类型 == 4)
            {
                类型 = MaterialItem.MaterialItemTypeEnum.TYPE_WOOD;
            }
            else
            {
                return 结果;
            }
            ArrayList 类型列 = new ArrayList();
            MaterialItemEnumerator 材质 = 标准库.GetMaterialItems();
            while (材质.MoveNext())
            {
                MaterialItem 材质1 = 材质.Current;
                if (材质1.Type == 类型)
                {
                    类型列.Add(材质1.MaterialName);
                }
            }
            // The collected names are returned as a string array in catalog order.
            结果 = 类型列.ToArray(typeof(string)) as string[];
            return 结果;
        }
        /// <summary>
        /// 获取报表属性
        /// </summary>
        public static string GetReportProperty(ModelObject 模型对象, string 属性名称)
        {
            // A failed lookup returns an empty string, so an empty value and a missing property
            // look the same.
            string 结果 = "";
            if (模型对象.GetReportProperty(属性名称, ref 结果) == false)
            {
                return "";
            }
            return 结果;
        }
        /// <summary>
        /// 获取选中的构件集，图纸上需选择整图方便获取零件顺序。
        /// </summary>
        public static List<Identifier> 取选中的构件(bool 构件编号唯一 = false)
        {
            // Assembly positions of all assembly drawings are gathered first. With 构件编号唯一 set, a
            // selected assembly is kept only if its position is not yet in that set, so positions
            // with a drawing and repeated positions are skipped. Without the flag, assemblies are
            // deduplicated by ID.
            List<string> 编号集 = new List<string>();
            Tekla.Structures.Drawing.DrawingHandler drawingHandler = new Tekla.Structures.Drawing.DrawingHandler();
            Tekla.Structures.Drawing.DrawingEnumerator drawingSet = drawingHandler.GetDrawings();
            while (drawingSet.MoveNext())
            {
                if (drawingSet.Current is Tekla.Structures.Drawing.AssemblyDrawing)
                {
                    string 构件编号 = "";
                    (new Model().SelectModelObject((drawingSet.Current as Tekla.Structures.Drawing.AssemblyDrawing).AssemblyIdentifier) as Assembly).GetReportProperty("ASSEMBLY_POS", ref 构件编号);
                    编号集.Add(构件编号);
                }
            }
            ModelObjectEnumerator 选中对象 = new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects();
            List<Identifier> 构件集 = new List<Identifier>();
            List<int> 唯一编号集 = new List<int>();
            while (选中对象.MoveNext())
            {
                ModelObject 当前对象 = 选中对象.Current;
                Identifier identifier = null;
                if (选中对象.Current is Assembly)
                {
                    identifier = 当前对象.Identifier;
                }
                else if (选中对象.Current is Part)
                {
                    // A selected part stands for its assembly. Objects that are neither parts nor
                    // assemblies are ignored.
                    identifier = (选中对象.Current as Part).GetAssembly().Identifier;
                }
                if (identifier != null)
                {
                    if (构件编号唯一)
                    {
                        string 构件编号 = "";
                        (new Model().SelectModelObject(identifier) as Assembly).GetReportProperty("ASSEMBLY_POS", ref 构件编号);
                        if (编号集.Contains(构件编号) == false)
                        {
                            构件集.Add(identifier);
                            编号集.Add(构件编号);
                        }
                    }
                    else
                    {
                        if (唯一编号集.Contains(identifier.ID) == false)
                        {
                            构件集.Add(identifier);
                            唯一编号集.Add(identifier.ID);
                        }
                    }
                }
            }
            return 构件集;
        }
        /// <summary>
        /// 获取除构件实线外的边界框
        /// </summary>
        public static AABB 取边界框(Identifier ID)
        {
            // A part contributes its own solid and its bolt groups. An assembly contributes its
            // main part, its secondaries and their bolt groups. Any other object gives a zero box
            // at the origin.
            ArrayList 所有Part = new ArrayList();
            ModelObject 模型对象 = new Model().SelectModelObject(ID);
            if (模型对象 is Part)
            {
                Part 零件 = 模型对象 as Part;
                所有Part.Add(零件);
                foreach (BoltGroup boltgroup in 零件.GetBolts())
                {
                    所有Part.Add(boltgroup);
                }
            }
            else if (模型对象 is Assembly)
            {
                Assembly 构件 = 模型对象 as Assembly;
                ArrayList 零件集 = new ArrayList();
                零件集.Add(构件.GetMainPart());
                零件集.AddRange(构件.GetSecondaries());
                foreach (Part 零件 in 零件集)
                {
                    所有Part.Add(零件);
                    foreach (BoltGroup boltgroup in 零件.GetBolts())
                    {
                        所有Part.Add(boltgroup);
                    }
                }
            }
            else
            {
                return new AABB(new Point(0, 0, 0), new Point(0, 0, 0));
            }
            // The box starts from the first part's solid extremes and is widened axis by axis by
            // each solid's minimum and maximum points.
            AABB AABB1 = new AABB((所有Part[0] as Part).GetSolid().MinimumPoint, (所有Part[0] as Part).GetSolid().MaximumPoint);
            foreach (ModelObject modelobject in 所有Part)
            {
                Point 最小点 = null;
                Point 最大点 = null;
                if (modelobject is Part)
                {
                    最小点 = (modelobject as Part).GetSolid().MinimumPoint;
                    最大点 = (modelobject as Part).GetSolid().MaximumPoint;
                }
                else if (modelobject is BoltGroup)
                {
                    最小点 = (modelobject as BoltGroup).GetSolid().MinimumPoint;
                    最大点 = (modelobject as BoltGroup).GetSolid().MaximumPoint;
                }
                if (最小点 != null)
                {
                    if (AABB1.MinPoint.X > 最小点.X)
                    {
                        AABB1.MinPoint.X = 最小点.X;
                    }
                    if (AABB1.MinPoint.Y > 最小点.Y)
                    {
                        AABB1.MinPoint.Y = 最小点.Y;
                    }
                    if (AABB1.MinPoint.Z > 最小点.Z)
                    {
                        AABB1.MinPoint.Z = 最小点.Z;
                    }
                    if (AABB1.MaxPoint.X < 最大点.X)
                    {
                        AABB1.MaxPoint.X = 最大点.X;
                    }
                    if (AABB1.MaxPoint.Y < 最大点.Y)
                    {
                        AABB1.MaxPoint.Y = 最大点.Y;
                    }
                    if (AABB1.MaxPoint.Z < 最大点.Z)
                    {
                        AABB1.MaxPoint.Z = 最大点.Z;
                    }
                }
            }
            return AABB1;
        }
        /// <summary>
        /// 获取构件所有零件
        /// </summary>
        public static ArrayList 取构件所有零件(Assembly 构件)
        {
            ArrayList 所有零件 = new ArrayList();
            // Returns identifiers only: the main part first, then the secondaries in the order
            // given.
            所有零件.Add(构件.GetMainPart().Identifier);
            ArrayList 次零件 = 构件.GetSecondaries();
            for (int i = 1; i <= 次零件.Count; i++)
            {
                所有零件.Add((次零件[i - 1] as ModelObject).Identifier);
            }
            return 所有零件;
        }
        /// <summary>
        /// 获取构件所有零件
        /// </summary>
        public static ArrayList 取构件所有零件(Identifier 构件ID)
        {
            ArrayList 所有零件 = new ArrayList();
            // An identifier that is not an assembly yields an empty list.
            Assembly 构件 = new Model().SelectModelObject(构件ID) as Assembly;
            if (构件 == null)
            {
                return 所有零件;
            }
            return 取构件所有零件(构件);
        }
        /// <summary>
        /// 查询焊缝
        /// </summary>
        public static ArrayList 查询焊缝(Weld 焊缝)
        {
            ArrayList 焊接零件 = new ArrayList();
            // A null weld gives an empty list. Otherwise the list holds the main object and then
            // the secondary object.
            if (焊缝 == null)
            {
                return 焊接零件;
            }
            焊接零件.Add(焊缝.MainObject);
            焊接零件.Add(焊缝.SecondaryObject);
            return 焊接零件;
        }
        /// <summary>
        /// 获取与零件被焊的零件。
        /// </summary>
        public static ArrayList 取被焊零件(Part 零件)
        {
            ArrayList 所有零件 = new ArrayList();
            if (零件 == null) { return 所有零件; }
            // For each weld on the part, the side that is not the part itself is added. A part
            // welded several times to the same partner lists that partner once per weld.
            ModelObjectEnumerator welds = 零件.GetWelds();
            while (welds.MoveNext()) {
                Weld weld = welds.Current as Weld;
                if (weld.MainObject.Identifier.ID != 零件.Identifier.ID) {
                    所有零件.Add(weld.MainObject);
                }
                if (weld.SecondaryObject.Identifier.ID != 零件.Identifier.ID) {
                    所有零件.Add(weld.SecondaryObject);
                }
            }
            return 所有零件;
        }
        /// <summary>
        /// 获取与零件集中被焊的零件。
        /// </summary>
        public static ArrayList 取被焊零件(ArrayList 零件集合)
        {
            ArrayList 所有零件 = new ArrayList();
            if (零件集合 == null) { return 所有零件; }
            // Each part's results are appended, so duplicates across parts are kept. Items that
            // are not Parts become null arguments and add nothing.
            for (int i = 1; i <= 零件集合.Count; i++) {
                ArrayList 零件集 = 取被焊零件(零件集合[i - 1] as Part);
                if (零件集.Count != 0) {
                    所有零件.AddRange(零件集);
                }
            }
            return 所有零件;
        }
  #endregion
    }
}
