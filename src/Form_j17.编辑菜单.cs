/*
 * Click handlers of Form_j17 that drive interactive edits in the Tekla Structures model: creating
 * control lines and planes, mirroring, trimming, breaking, offsetting, rotating and editing
 * vertices. Most handlers follow one path: read options from toolstrip text and combo boxes, ask
 * the user to pick objects and points through TS模型, build a UPlane, ULine or point list from the
 * picks, and pass each object to a per-object helper that returns success. The batch handlers
 * count successes, report selected, succeeded and failed counts through TS模型.置提示, and call
 * Model.CommitChanges only when at least one object changed. The trim and offset commands loop
 * until a pick is cancelled or, for trim, a step fails, committing after each success, while
 * add-vertex commits after every point.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Tekla.Structures.Model;

namespace ZENRERIX
{
    public partial class Form_j17 : Form
    {
        #region 事件

        #endregion

        #region 变量

        #endregion

        #region 方法
        #region   辅助线与直线
        //直线_圆切点
        void toolStripMenuItem_直线圆切点_Click(object sender, EventArgs e)
        {
            // The length is validated before any picking, so a zero, negative or unparsable entry
            // stops the command before the user is asked for anything.
            double length = 文本操作.ToDouble(toolStripTextBox_直线圆切断长度.Text);
            if (length <= 0.0000) { TS模型.置提示("输入的切线长度无效"); return; }

            ModelObject model圆 = TS模型.选择一个对象(typeof(ControlCircle), false, "选择一个辅助圆。");
            if (model圆 == null) { TS模型.置提示("未选择一个辅助圆"); return; }

            UPoint p圆上点 = TS模型.选择一个点("选择圆上一个点(切点)。");
            if (p圆上点 == null) { TS模型.置提示("未选择圆上一个点(切点)"); return; }


            // The cross product of the circle's normal with the radius vector (picked point minus
            // centre) is perpendicular to both, so it lies in the circle's plane and is tangent to
            // the circle at the picked point.
            UArc arc = new UArc(model圆 as ControlCircle);
            UVector 切线 = arc.Normal.Cross(p圆上点 - arc.圆心);
            // Half the length goes on each side of the tangent point. For example, an entry of
            // 1000 gives a vector of 500, so the line runs from point+500 to point−500 and is 1000
            // long, centred on the point.
            切线.Length = length * 0.5;


            // Copies of the picked point are made before adding and subtracting, so the picked
            // UPoint itself is not used as either endpoint object.
            ULine line = new ULine(new UPoint(p圆上点) + 切线, new UPoint(p圆上点) - 切线);

            // A non-zero count from creating the points in Tekla counts as success, and only then
            // is the model committed.
            if (line.Points.CreatInTs().Count != 0) { new Model().CommitChanges(); TS模型.置提示("成功创建直线"); }
            else { TS模型.置提示("创建直线失败"); }

        }
        /// <summary>
        /// Forwards the toolbar click to 创建自CAD对象 and does no work of its own.
        /// </summary>
        void toolStripButton_从CAD拾取_Click(object sender, EventArgs e)
        {
            this.创建自CAD对象();
        }
        /// <summary>
        /// Forwards the toolbar click to 输出到CAD对象 and does no work of its own.
        /// </summary>
        void toolStripButton_输出到CAD_Click(object sender, EventArgs e)
        {
            this.输出到CAD对象();
        }
        #endregion
        #region  辅助面
        //辅助面_三点
        void toolStripMenuItem_辅助面三点_Click(object sender, EventArgs e)
        {
            UPointList ps = TS模型.选择点(2, "");
            // Whatever 选择点 was asked for, the command goes on only when at least three points came
            // back. Points beyond the third are still passed to UPlane.Creat.
            if (ps.Count < 3) { TS模型.置提示("未选择三个点"); return; }


            UPointList loop = new UPointList(ps);
            UPlane plane = UPlane.Creat(loop);
            // A null plane means the points gave no plane. The message names collinear points as
            // one possible cause.
            if (plane == null) { TS模型.置提示("创建辅助平面失败。可能的原因：1.选择的三个点共线。"); return; }
            if (plane.CreatInTs() != null) { TS模型.置提示("成功创建辅助平面"); }

        }
        //直线_辅助面_点
        void toolStripMenuItem_直线辅助面点_Click(object sender, EventArgs e)
        {
            ModelObject m面 = TS模型.选择一个对象(typeof(ControlPlane), false, "选择一个辅助平面。");
            if (m面 == null) { TS模型.置提示("未选择一个辅助平面"); return; }
            // The picked ControlPlane is wrapped as a UPlane, so projection can be done on it.
            UPlane plane = new UPlane(m面 as ControlPlane);


            UPoint p = TS模型.选择一个点("");
            if (p == null) { TS模型.置提示("未选择一个点"); return; }


            // Projecting the picked point onto the plane gives the foot of the perpendicular, so
            // the created line joins the point to the plane along the plane's normal.
            UPoint pr垂 = plane.取投影(p);
            UPointList lpr = new UPointList(new[] { p, pr垂 });
            if (lpr.CreatInTs() != null) { new Model().CommitChanges(); TS模型.置提示("成功创建直线"); }
            else { TS模型.置提示("创建直线失败"); }

        }
        #endregion

        #region   镜像
        void toolStripMenuItem_镜像一点2D_Click(object sender, EventArgs e)
        {
            // These six model types may be mirrored. The same list is repeated in each mirror and
            // rotate handler, so a change here has to be made in all of them.
            Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam), typeof(Beam), typeof(ControlLine), typeof(ControlCircle), typeof(ControlPlane) };

            ArrayList al = TS模型.选择多个对象(types, false, "【镜像\\一点2D】 选择多个对象 对象类型可为：板、梁、辅助直线、辅助圆、辅助面。");
            if (al.Count == 0) { TS模型.置提示("未选择对象。"); return; }


            UPoint p = TS模型.选择一个点("指定镜像点。");
            if (p == null) { TS模型.置提示("未指定镜像点！"); return; }


            // The source is deleted only when the combo text, with spaces removed, is exactly "是".
            // Any other text, including empty, keeps the original.
            bool b删除源 = toolStripComboBox_镜像一点2D删除.Text.Replace(" ", "") == "是";
            int 成功数 = 0;
            // The loop is 1-based but reads al[i - 1], so it visits every selected element once,
            // from index 0 to Count−1.
            for (int i = 1; i <= al.Count; i++)
            {
                object temp = al[i - 1];
                // A failure on one object does not stop the loop. It only lowers the success
                // count.
                if (镜像一点2D(temp, p, b删除源)) { 成功数 += 1; }
            }
            // Failures are derived as selected minus succeeded. For example, 5 selected and 3
            // mirrored reports 2 failures.
            TS模型.置提示(string.Format("共选择{0}个对象。成功镜像{1}个对象。{2}个对象镜像失败。", al.Count, 成功数, al.Count - 成功数));
            // The commit is skipped when nothing succeeded, so a fully failed batch leaves nothing
            // to commit.
            if (成功数 != 0) { new Model().CommitChanges(); }

        }

        void toolStripMenuItem_镜像一点3D_Click(object sender, EventArgs e)
        {
            Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam), typeof(Beam), typeof(ControlLine), typeof(ControlCircle), typeof(ControlPlane) };

            ArrayList al = TS模型.选择多个对象(types, false, "【镜像\\一点3D】 选择多个对象 对象类型可为：板、梁、辅助直线、辅助圆、辅助面。");
            if (al.Count == 0) { TS模型.置提示("未选择对象。"); return; }


            UPoint p = TS模型.选择一个点("指定镜像点。");
            if (p == null) { TS模型.置提示("未指定镜像点！"); return; }


            bool b删除源 = toolStripComboBox_镜像一点3D删除.Text.Replace(" ", "") == "是";
            int 成功数 = 0;
            for (int i = 1; i <= al.Count; i++)
            {
                object temp = al[i - 1];
                if (镜像一点3D(temp, p, b删除源)) { 成功数 += 1; }
            }
            TS模型.置提示(string.Format("共选择{0}个对象。成功镜像{1}个对象。{2}个对象镜像失败。", al.Count, 成功数, al.Count - 成功数));
            if (成功数 != 0) { new Model().CommitChanges(); }

        }

        void toolStripMenuItem_镜像两点2D_Click(object sender, EventArgs e)
        {
            Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam), typeof(Beam), typeof(ControlLine), typeof(ControlCircle), typeof(ControlPlane) };

            ArrayList al = TS模型.选择多个对象(types, false, "【镜像\\两点2D】 选择多个对象 对象类型可为：板、梁、辅助直线、辅助圆、辅助面。");
            if (al.Count == 0) { TS模型.置提示("未选择对象。"); return; }

            UPointList ps = TS模型.选择点(1, "");
            // Exactly two points are required here: the start and end of the mirror line.
            if (ps.Count != 2) { TS模型.置提示("未指定镜像线的起终点。"); return; }

            UPointList lp = new UPointList(ps);
            // The mirror plane passes through the first point and is built from the picked
            // direction and a vertical (0,0,1000) vector, so it contains the vertical through the
            // picked line. This is how the 2D variant reuses the plane-based helper 镜像三点.
            UPlane plane = UPlane.Creat(lp[0], lp[1] - lp[0], new UVector(0, 0, 1000));

            // Creat can return null. Here that covers start and end points that give no plane, for
            // example when the direction is parallel to the vertical vector.
            if (plane == null) { TS模型.置提示("指定的镜像线的起终点无效。"); return; }

            bool b删除源 = toolStripComboBox_镜像两点2D删除.Text.Replace(" ", "") == "是";
            int 成功数 = 0;
            for (int i = 1; i <= al.Count; i++)
            {
                object temp = al[i - 1];
                if (镜像三点(temp, plane, b删除源)) { 成功数 += 1; }
            }
            TS模型.置提示(string.Format("共选择{0}个对象。成功镜像{1}个对象。{2}个对象镜像失败。", al.Count, 成功数, al.Count - 成功数));
            if (成功数 != 0) { new Model().CommitChanges(); }

        }
        void toolStripMenuItem_镜像直线2D_Click(object sender, EventArgs e)
        {
            Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam), typeof(Beam), typeof(ControlLine), typeof(ControlCircle), typeof(ControlPlane) };

            // The prompt says 两点2D although this is the control-line variant. Only the text shown
            // to the user differs.
            ArrayList al = TS模型.选择多个对象(types, false, "【镜像\\两点2D】 选择多个对象 对象类型可为：板、梁、辅助直线、辅助圆、辅助面。");
            if (al.Count == 0) { TS模型.置提示("未选择对象。"); return; }

            ModelObject model直线 = TS模型.选择一个对象(new[] { typeof(ControlLine) }, false, "指定镜像线。");
            if (model直线 == null) { TS模型.置提示("未指定镜像线。"); return; }

            // The plane is built from the first two points of the picked control line, in the same
            // way as the two-point 2D handler.
            UPointList lp = new UPointList(model直线 as ControlLine);
            UPlane plane = UPlane.Creat(lp[0], lp[1] - lp[0], new UVector(0, 0, 1000));

            if (plane == null) { TS模型.置提示("指定的镜像线无效。"); return; }

            bool b删除源 = toolStripComboBox_镜像辅助线2D删除.Text.Replace(" ", "") == "是";
            int 成功数 = 0;
            for (int i = 1; i <= al.Count; i++)
            {
                object temp = al[i - 1];
                if (镜像三点(temp, plane, b删除源)) { 成功数 += 1; }
            }
            TS模型.置提示(string.Format("共选择{0}个对象。成功镜像{1}个对象。{2}个对象镜像失败。", al.Count, 成功数, al.Count - 成功数));
            if (成功数 != 0) { new Model().CommitChanges(); }

        }

        void toolStripMenuItem_镜像两点3D_Click(object sender, EventArgs e)
        {
            Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam), typeof(Beam), typeof(ControlLine), typeof(ControlCircle), typeof(ControlPlane) };

            ArrayList al = TS模型.选择多个对象(types, false, "【镜像\\两点3D】 选择多个对象 对象类型可为：板、梁、辅助直线、辅助圆、辅助面。");
            if (al.Count == 0) { TS模型.置提示("未选择对象。"); return; }

            UPointList ps = TS模型.选择点(1, "");
            if (ps.Count != 2) { TS模型.置提示("未指定镜像线的起终点。"); return; }

            UPointList lp = new UPointList(ps);
            // The 3D two-point mirror uses a line, not a plane, and passes it to 镜像两点3D.
            ULine line = new UPointList(new[] { lp[0], lp[1] }).ToULine();

            if (line == null) { TS模型.置提示("指定的镜像线的起终点无效。"); return; }

            bool b删除源 = toolStripComboBox_镜像两点3D删除.Text.Replace(" ", "") == "是";
            int 成功数 = 0;
            for (int i = 1; i <= al.Count; i++)
            {
                object temp = al[i - 1];
                if (镜像两点3D(temp, line, b删除源)) { 成功数 += 1; }
            }
            TS模型.置提示(string.Format("共选择{0}个对象。成功镜像{1}个对象。{2}个对象镜像失败。", al.Count, 成功数, al.Count - 成功数));
            if (成功数 != 0) { new Model().CommitChanges(); }

        }

        void toolStripMenuItem_镜像三点3D_Click(object sender, EventArgs e)
        {
            Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam), typeof(Beam), typeof(ControlLine), typeof(ControlCircle), typeof(ControlPlane) };

            ArrayList al = TS模型.选择多个对象(types, false, "【镜像\\三点】 选择多个对象 对象类型可为：板、梁、辅助直线、辅助圆、辅助面。");
            if (al.Count == 0) { TS模型.置提示("未选择对象。"); return; }

            UPointList ps = TS模型.选择点(2, "");
            // At least three points are needed to define the mirror plane through UPlane.Creat.
            if (ps.Count < 3) { TS模型.置提示("未指定镜像面上的三个点。"); return; }

            UPointList lp = new UPointList(ps);
            UPlane plane = UPlane.Creat(lp);

            if (plane == null) { TS模型.置提示("指定的镜像面上的三个点无效。"); return; }

            bool b删除源 = toolStripComboBox_镜像三点3D删除.Text.Replace(" ", "") == "是";
            int 成功数 = 0;
            for (int i = 1; i <= al.Count; i++)
            {
                object temp = al[i - 1];
                if (镜像三点(temp, plane, b删除源)) { 成功数 += 1; }
            }
            TS模型.置提示(string.Format("共选择{0}个对象。成功镜像{1}个对象。{2}个对象镜像失败。", al.Count, 成功数, al.Count - 成功数));
            if (成功数 != 0) { new Model().CommitChanges(); }

        }

        void toolStripMenuItem_镜像辅助面3D_Click(object sender, EventArgs e)
        {
            Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam), typeof(Beam), typeof(ControlLine), typeof(ControlCircle), typeof(ControlPlane) };

            ArrayList al = TS模型.选择多个对象(types, false, "【镜像\\三点】 选择多个对象 对象类型可为：板、梁、辅助直线、辅助圆、辅助面。");
            if (al.Count == 0) { TS模型.置提示("未选择对象。"); return; }

            ModelObject modelf = TS模型.选择一个对象(new[] { typeof(ControlPlane) }, false, "指定镜像辅助面。");
            if (modelf == null) { TS模型.置提示("未指定镜像辅助面。"); return; }
            // The picked control plane is used directly as the mirror plane, so there is no null
            // check on a derived plane.
            UPlane plane = new UPlane(modelf as ControlPlane);


            bool b删除源 = toolStripComboBox_镜像辅助面3D删除.Text.Replace(" ", "") == "是";
            int 成功数 = 0;
            for (int i = 1; i <= al.Count; i++)
            {
                object temp = al[i - 1];
                if (镜像三点(temp, plane, b删除源)) { 成功数 += 1; }
            }
            TS模型.置提示(string.Format("共选择{0}个对象。成功镜像{1}个对象。{2}个对象镜像失败。", al.Count, 成功数, al.Count - 成功数));
            if (成功数 != 0) { new Model().CommitChanges(); }


        }

        void toolStripMenuItem_镜像直线3D_Click(object sender, EventArgs e)
        {
            Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam), typeof(Beam), typeof(ControlLine), typeof(ControlCircle), typeof(ControlPlane) };

            ArrayList al = TS模型.选择多个对象(types, false, "【镜像\\两点3D】 选择多个对象 对象类型可为：板、梁、辅助直线、辅助圆、辅助面。");
            if (al.Count == 0) { TS模型.置提示("未选择对象。"); return; }

            ModelObject model直线 = TS模型.选择一个对象(new[] { typeof(ControlLine) }, false, "指定镜像线。");
            if (model直线 == null) { TS模型.置提示("未指定镜像线。"); return; }

            // The line is taken from the picked control line's points and passed to the line-based
            // helper 镜像两点3D, as the two-point 3D handler does.
            ULine line = new ULine(new UPointList(model直线 as ControlLine));
            if (line == null) { TS模型.置提示("指定的镜像线无效。"); return; }

            bool b删除源 = toolStripComboBox_镜像辅助线3D删除.Text.Replace(" ", "") == "是";
            int 成功数 = 0;
            for (int i = 1; i <= al.Count; i++)
            {
                object temp = al[i - 1];
                if (镜像两点3D(temp, line, b删除源)) { 成功数 += 1; }
            }
            TS模型.置提示(string.Format("共选择{0}个对象。成功镜像{1}个对象。{2}个对象镜像失败。", al.Count, 成功数, al.Count - 成功数));
            if (成功数 != 0) { new Model().CommitChanges(); }

        }
        #endregion
        #region   修剪
        void toolStripMenuItem_修剪三点3D_Click(object sender, EventArgs e)
        {
            UPointList ps = TS模型.选择点(2, "");
            if (ps.Count < 3) { TS模型.置提示("未指定修剪面上的三个点。"); return; }

            UPointList lp = new UPointList(ps);
            // The trim plane is built once, before the loop, and is reused for every object
            // trimmed in this command.
            UPlane plane = UPlane.Creat(lp);
            if (plane == null) { TS模型.置提示("指定的修剪面上的三个点无效。"); return; }

            // The loop has no exit condition. It ends only when an object or end pick returns null
            // or a trim fails, and each successful trim is committed at once.
            while (true)
            {
                ModelObject model = TS模型.选择一个对象(new[] { typeof(PolyBeam), typeof(Beam), typeof(ControlLine) }, false, "选择一个对象 对象类型可为：梁、辅助直线。");
                if (model == null) { TS模型.置提示("未选择对象。"); return; }

                // The picked point is passed to 修剪三点3D together with the object and plane.
                UPoint p端 = TS模型.选择一个点("指定修剪端");
                if (p端 == null) { TS模型.置提示("未指定修剪端。"); return; }

                if (修剪三点3D(model, plane, p端)) { new Model().CommitChanges(); TS模型.置提示("修剪成功。"); }
                else { TS模型.置提示("修剪失败。"); return; }

            }
        }

        void toolStripMenuItem_修剪两点2D_Click(object sender, EventArgs e)
        {
            UPointList ps = TS模型.选择点(1, "");
            if (ps.Count != 2) { TS模型.置提示("未指定修剪线的起终点。"); return; }

            UPointList lp = new UPointList(ps);
            // The trim plane is vertical through the two picked points, so the 2D trim reuses
            // 修剪三点3D.
            UPlane plane = UPlane.Creat(lp[0], lp[1] - lp[0], new UVector(0, 0, 1000));
            if (plane == null) { TS模型.置提示("指定的修剪面上的三个点无效。"); return; }

            while (true)
            {
                ModelObject model = TS模型.选择一个对象(new[] { typeof(PolyBeam), typeof(Beam), typeof(ControlLine) }, false, "选择一个对象 对象类型可为：梁、辅助直线。");
                if (model == null) { TS模型.置提示("未选择对象。"); return; }

                UPoint p端 = TS模型.选择一个点("指定修剪端");
                if (p端 == null) { TS模型.置提示("未指定修剪端。"); return; }

                if (修剪三点3D(model, plane, p端)) { new Model().CommitChanges(); TS模型.置提示("修剪成功。"); }
                else { TS模型.置提示("修剪失败。"); return; }

            }
        }

        void toolStripMenuItem_修剪辅助线2D_Click(object sender, EventArgs e)
        {
            ModelObject model直线 = TS模型.选择一个对象(new[] { typeof(ControlLine) }, false, "【修剪\\辅助线2D】指定修剪辅助线。");
            if (model直线 == null) { TS模型.置提示("未指定修剪辅助线。"); return; }

            UPointList ps = new UPointList(model直线 as ControlLine);
            // The vertical trim plane comes from the first two points of the picked control line.
            UPlane plane = UPlane.Creat(ps[0], ps[1] - ps[0], new UVector(0, 0, 1000));
            if (plane == null) { TS模型.置提示("指定的修剪面上的三个点无效。"); return; }

            while (true)
            {
                ModelObject model = TS模型.选择一个对象(new[] { typeof(PolyBeam), typeof(Beam), typeof(ControlLine) }, false, "选择一个对象 对象类型可为：梁、辅助直线。");
                if (model == null) { TS模型.置提示("未选择对象。"); return; }

                UPoint p端 = TS模型.选择一个点("指定修剪端");
                if (p端 == null) { TS模型.置提示("未指定修剪端。"); return; }

                if (修剪三点3D(model, plane, p端)) { new Model().CommitChanges(); TS模型.置提示("修剪成功。"); }
                else { TS模型.置提示("修剪失败。"); return; }

            }
        }

        void toolStripMenuItem_修剪辅助面3D_Click(object sender, EventArgs e)
        {
            ModelObject modelf = TS模型.选择一个对象(new[] { typeof(ControlPlane) }, false, "【修剪\\辅助面3D】指定修剪辅助面。");
            if (modelf == null) { TS模型.置提示("未指定修剪辅助面。"); return; }
            // The picked control plane is used as the trim plane for every pass of the loop.
            UPlane plane = new UPlane(modelf as ControlPlane);

            while (true)
            {
                ModelObject model = TS模型.选择一个对象(new[] { typeof(PolyBeam), typeof(Beam), typeof(ControlLine) }, false, "选择一个对象 对象类型可为：梁、辅助直线。");
                if (model == null) { TS模型.置提示("未选择对象。"); return; }

                UPoint p端 = TS模型.选择一个点("指定修剪端");
                if (p端 == null) { TS模型.置提示("未指定修剪端。"); return; }

                if (修剪三点3D(model, plane, p端)) { new Model().CommitChanges(); TS模型.置提示("修剪成功。"); }
                else { TS模型.置提示("修剪失败。"); return; }

            }
        }
        void toolStripMenuItem_打断一点_Click(object sender, EventArgs e)
        {
            TS模型.置提示("\n【打断】 选择对象 对象类型可为：梁、辅助直线。");
            ModelObject model = TS模型.选择一个对象(new[] { typeof(PolyBeam), typeof(Beam), typeof(ControlLine) }, false, "选择对象");
            // This message is shown before the null check, so it appears even when the pick is
            // cancelled.
            TS模型.置提示("选择了1个对象");

            if (model == null) { return; }

            TS模型.置提示("指定打断点");
            UPoint p打断 = TS模型.选择一个点("指定打断点");
            if (p打断 == null) { TS模型.置提示("未指定打断点"); return; }

            int 成功数 = 0;
            if (打断一点(model, p打断)) { 成功数 += 1; }

            // Only one object is broken per command, so the selected count is fixed at 1 and the
            // failures are 1 minus the successes.
            TS模型.置提示(string.Format("共选择{0}个对象。成功打断{1}个对象。{2}个对象打断失败。", 1, 成功数, 1 - 成功数));
            if (成功数 != 0) { new Model().CommitChanges(); }
        }
        #endregion

        #region   偏移
        void toolStripMenuItem_偏移_Click(object sender, EventArgs e)
        {
            // Only an exact zero is rejected. A negative distance passes the check and goes to 偏移
            // unchanged.
            double 偏移距离 = 文本操作.ToDouble(toolStripTextBox_偏移距离.Text);
            if (偏移距离 == 0) { TS模型.置提示("偏移距离输入错误，请重新输入！"); return; }
            // The delete flag is read once, before the loop, so changing the combo box while the
            // loop runs has no effect on this command.
            bool b删除原对象 = toolStripComboBox_偏移删除.Text.Replace(" ", "") == "是";
            while (true)
            {
                // Control planes are not in this list, unlike in the mirror and rotate handlers.
                Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam), typeof(Beam), typeof(ControlLine), typeof(ControlCircle), };

                ModelObject model = TS模型.选择一个对象(types, false, "【偏移】 选择一个对象 对象类型可为：板、梁、辅助直线、辅助圆。");
                if (model == null) { return; }

                // Each successful offset is committed before the next pick. A failed offset is not
                // reported and the loop goes on.
                if (偏移(model, 偏移距离, b删除原对象)) { new Model().CommitChanges(); }
            }
        }
        #endregion

        #region   旋转
        void toolStripMenuItem_旋转一点2D_Click(object sender, EventArgs e)
        {
            Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam), typeof(Beam), typeof(ControlLine), typeof(ControlCircle), typeof(ControlPlane) };

            ArrayList al = TS模型.选择多个对象(types, false, "【旋转\\一点2D】 选择多个对象 对象类型可为：板、梁、辅助直线、辅助圆、辅助面。");
            if (al.Count == 0) { TS模型.置提示("未选择对象。"); return; }

            UPoint p = TS模型.选择一个点("指定旋转点。");
            if (p == null) { TS模型.置提示("未指定旋转点！"); return; }

            // The angle is checked only after the objects and the point are picked, so a zero
            // angle throws away those picks.
            double d角度 = 文本操作.ToDouble(toolStripTextBox_旋转一点2D角度.Text);
            if (d角度 == 0) { TS模型.置提示("旋转角度输入错误，请重新输入！"); return; }
            bool b删除源 = toolStripComboBox_旋转一点2D删除.Text.Replace(" ", "") == "是";
            int 成功数 = 0;
            for (int i = 1; i <= al.Count; i++)
            {
                object temp = al[i - 1];
                if (旋转一点2D(temp, p, d角度, b删除源)) { 成功数 += 1; }
            }
            TS模型.置提示(string.Format("共选择{0}个对象。成功旋转{1}个对象。{2}个对象旋转失败。", al.Count, 成功数, al.Count - 成功数));
            if (成功数 != 0) { new Model().CommitChanges(); }
        }

        void toolStripMenuItem_旋转两点3D_Click(object sender, EventArgs e)
        {
            Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam), typeof(Beam), typeof(ControlLine), typeof(ControlCircle), typeof(ControlPlane) };

            ArrayList al = TS模型.选择多个对象(types, false, "【旋转\\两点3D】 选择多个对象 对象类型可为：板、梁、辅助直线、辅助圆、辅助面。");
            if (al.Count == 0) { TS模型.置提示("未选择对象。"); return; }

            UPointList ps = TS模型.选择点(1, "");
            if (ps.Count != 2) { TS模型.置提示("未指定旋转线！"); return; }
            // The axis is a ULine through the two picked points, and it is passed to the same
            // helper the control-line variant uses.
            ULine line = new ULine(new UPointList(ps));
            double d角度 = 文本操作.ToDouble(toolStripTextBox_旋转两点3D角度.Text);
            if (d角度 == 0) { TS模型.置提示("旋转角度输入错误，请重新输入！"); return; }
            bool b删除源 = toolStripComboBox_旋转两点3D删除.Text.Replace(" ", "") == "是";
            int 成功数 = 0;
            for (int i = 1; i <= al.Count; i++)
            {
                object temp = al[i - 1];
                if (旋转辅助线3D(temp, line, d角度, b删除源)) { 成功数 += 1; }
            }
            TS模型.置提示(string.Format("共选择{0}个对象。成功旋转{1}个对象。{2}个对象旋转失败。", al.Count, 成功数, al.Count - 成功数));
            if (成功数 != 0) { new Model().CommitChanges(); }

        }

        void toolStripMenuItem_旋转辅助线3D_Click(object sender, EventArgs e)
        {
            Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam), typeof(Beam), typeof(ControlLine), typeof(ControlCircle), typeof(ControlPlane) };

            ArrayList al = TS模型.选择多个对象(types, false, "【旋转\\两点3D】 选择多个对象 对象类型可为：板、梁、辅助直线、辅助圆、辅助面。");
            if (al.Count == 0) { TS模型.置提示("未选择对象。"); return; }

            ModelObject model辅助线 = TS模型.选择一个对象(new[] { typeof(ControlLine) }, false, "指定旋转线。");
            if (model辅助线 == null) { TS模型.置提示("未指定旋转线！"); return; }
            // The axis is built straight from the picked control line.
            ULine line = new ULine(model辅助线 as ControlLine);
            double d角度 = 文本操作.ToDouble(toolStripTextBox_旋转直线3D角度.Text);
            if (d角度 == 0) { TS模型.置提示("旋转角度输入错误，请重新输入！"); return; }
            bool b删除源 = toolStripComboBox_旋转直线3D删除.Text.Replace(" ", "") == "是";
            int 成功数 = 0;
            for (int i = 1; i <= al.Count; i++)
            {
                object temp = al[i - 1];
                if (旋转辅助线3D(temp, line, d角度, b删除源)) { 成功数 += 1; }
            }
            TS模型.置提示(string.Format("共选择{0}个对象。成功旋转{1}个对象。{2}个对象旋转失败。", al.Count, 成功数, al.Count - 成功数));
            if (成功数 != 0) { new Model().CommitChanges(); }

        }
        #endregion
        #region   编辑
        void toolStripMenuItem_清理顶点_Click(object sender, EventArgs e)
        {
            // Only plates and polybeams can have their vertices cleaned.
            Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam) };


            ArrayList al = TS模型.选择多个对象(types, false, "【顶点清理】 选择多个对象 对象类型可为：板、折梁。");
            if (al.Count == 0) { TS模型.置提示("未选择对象。"); return; }

            int 成功数 = 0;
            for (int i = 1; i <= al.Count; i++)
            {
                object temp = al[i - 1];
                if (清理顶点(temp)) { 成功数 += 1; }
            }
            TS模型.置提示(string.Format("共选择{0}个对象。成功清理{1}个对象。{2}个对象清理失败。", al.Count, 成功数, al.Count - 成功数));
            if (成功数 != 0) { new Model().CommitChanges(); }

        }


        void toolStripMenuItem_辅助面面_Click(object sender, EventArgs e)
        {
            UPointList ps = TS模型.选择点(4, "");
            // Only an empty pick is rejected here. Whether the points form a plane is left to
            // UPlane.Creat.
            if (ps.Count == 0) { TS模型.置提示("未选择一个面！"); return; }
            UPointList lp = new UPointList(ps);
            UPlane plane = UPlane.Creat(lp);
            if (plane == null) { TS模型.置提示("创建辅助平面失败。"); return; }
            // The result of creating the plane is not checked, and no commit or message follows.
            plane.CreatInTs();
        }
        void toolStripMenuItem_添加顶点_Click(object sender, EventArgs e)
        {
            Type[] types = new Type[] { typeof(ContourPlate), typeof(PolyBeam), typeof(Beam) };


            ModelObject model = TS模型.选择一个对象(types, false, "【顶点添加】 选择一个对象 对象类型可为：板、梁。");
            if (model == null) { TS模型.置提示("未选择一个对象。"); return; }
            while (true)
            {
                UPoint p = TS模型.选择一个点("指定点添加位置。");
                if (p == null) { TS模型.置提示("未指定点添加位置！"); return; }
                // The object returned by 添加顶点 replaces model, so the next point is added to the
                // updated object rather than to the first selection.
                model = 添加顶点(model, p) as ModelObject;
                // The model is committed after every added point, before the object is selected
                // again for the next pick.
                new Model().CommitChanges();
                TS模型.选中对象(model);
            }
        }
        #endregion
        #endregion
    }
}
