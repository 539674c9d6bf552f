/*
 * Menu handlers for a Windows Forms window that edits a Tekla Structures model or drawing. Each
 * handler first asks the user, through the TS模型 helpers, to pick objects or points, and stops with
 * a prompt message when a pick returns nothing. It then passes the picks to a routine of the same
 * class (projection, vertex deletion, beam or line combining, vertex reversal). Most handlers call
 * CommitChanges only when that routine reports at least one success; the batch-combine handler
 * always commits, and the control-circle handler never calls it. One handler works on an open
 * drawing instead, rotating a view's display coordinate system.
 */
using System;

using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using System.Collections;
using Tekla.Structures.Model.Operations;

namespace ZENRERIX
{
    public partial class Form_j17
    {
        /// <summary>
        /// Gathers points from every object the model's selector enumerates and reduces them with
        /// 取极点 after each object. When exactly six points remain, it creates a line from a
        /// default-constructed UPoint to each of them.
        /// </summary>
        private void toolStripMenuItem_查找边界_Click(object sender, EventArgs e)
        {
            UPointList 点表 = new UPointList();
            Model 模型 = new Model();

            ModelObjectEnumerator 枚举器 = 模型.GetModelObjectSelector().GetEnumerator();
            foreach (ModelObject 局部对象 in 枚举器)
            {
                // The branch order matters. ContourPlate, PolyBeam and Beam are also Part, so
                // testing them first makes them give their own point lists. If they fell into the
                // Part branch, they would give only their solid's two bounding corners.
                if (局部对象 is ContourPlate || 局部对象 is PolyBeam || 局部对象 is Beam)
                {
                    点表.AddRange(new UPointList(局部对象 as Part));
                    // Reducing after every object keeps the list short no matter how many objects
                    // are enumerated.
                    点表 = 点表.取极点();
                }
                else if (局部对象 is Part || 局部对象 is BaseWeld || 局部对象 is BoltGroup)
                {
                    Solid 局部对象实体 = null;
                    if (局部对象 is Part)
                    {
                        局部对象实体 = (局部对象 as Part).GetSolid();
                    }
                    else if (局部对象 is BaseWeld)
                    {
                        局部对象实体 = (局部对象 as BaseWeld).GetSolid();
                    }
                    else
                    {
                        局部对象实体 = (局部对象 as BoltGroup).GetSolid();
                    }

                    // Parts of other kinds, welds and bolt groups give only the two corners of
                    // their solid's bounding box.
                    点表.Add(new UPoint(局部对象实体.MaximumPoint));
                    点表.Add(new UPoint(局部对象实体.MinimumPoint));
                    点表 = 点表.取极点();
                }
                else if (局部对象 is ControlLine)
                {
                    ControlLine 控制线 = 局部对象 as ControlLine;
                    点表.Add(new UPoint(控制线.Line.Point1));
                    点表.Add(new UPoint(控制线.Line.Point2));
                    点表 = 点表.取极点();
                }
            }

            // Any other count, including zero when nothing matched, exits silently with nothing
            // created and no commit.
            if (点表.Count != 6)
            {
                return;
            }

            new ULine(new UPoint(), 点表[0]).Points.CreatInTs();
            new ULine(new UPoint(), 点表[1]).Points.CreatInTs();
            new ULine(new UPoint(), 点表[2]).Points.CreatInTs();
            new ULine(new UPoint(), 点表[3]).Points.CreatInTs();
            new ULine(new UPoint(), 点表[4]).Points.CreatInTs();
            new ULine(new UPoint(), 点表[5]).Points.CreatInTs();

            // The six lines exist in the model only after this commit.
            模型.CommitChanges();
        }

        /// <summary>
        /// Projects the chosen objects onto a control plane the user picks after choosing the
        /// objects. The objects are picked first, so an empty selection ends the command before the
        /// plane is asked for.
        /// </summary>
        private void toolStripMenuItem_投影辅助面_Click(object sender, EventArgs e)
        {
            ArrayList 局部对象数组 = TS模型.选择多个对象(new System.Type[]{ typeof(ContourPlate),
                                                                            typeof(PolyBeam),
                                                                            typeof(Beam),
                                                                            typeof(ControlLine),
                                                                            typeof(ControlPlane) },
                                                       false,
                                                       "【投影】 选择多个对象 对象类型可为：板、梁、辅助直线、辅助面。");
            if (局部对象数组.Count == 0)
            {
                TS模型.置提示("未选择对象。");
                return;
            }

            ModelObject 辅助面 = TS模型.选择一个对象(typeof(ControlPlane), false, "指定欲投影到的辅助面。");
            if (辅助面 == null)
            {
                TS模型.置提示("未指定欲投影到的辅助面！");
                return;
            }

            UPlane 平面 = new UPlane(辅助面 as ControlPlane);
            // Spaces are stripped before the comparison, so " 是 " means delete. Any other text,
            // including an empty box, keeps the originals.
            bool 是否删除 = this.toolStripComboBox_投影辅助面删除.Text.Replace(" ", "") == "是";

            int 通过 = 0;
            // The loop counter is 1-based and the index is shifted by one. Every element is tried,
            // and a failure only lowers the success count.
            for (int 计数 = 1; 计数 <= 局部对象数组.Count; 计数++)
            {
                object 局部对象 = 局部对象数组[计数 - 1];
                if (投影辅助面(局部对象, 平面, 是否删除))
                {
                    通过++;
                }
            }

            // For example, 5 chosen and 3 projected reports 3 successes and 2 failures.
            TS模型.置提示(string.Format("共选择{0}个对象。成功投影{1}个对象。{2}个对象投影失败。", 局部对象数组.Count, 通过, 局部对象数组.Count - 通过));
            // Commits only when something changed, so an all-failed run leaves the model
            // untouched.
            if (通过 != 0)
            {
                new Model().CommitChanges();
            }
        }

        /// <summary>
        /// Works like the control-plane projection, but it passes a default-constructed UPlane in
        /// place of a picked plane. The delete choice is read from this command's own combo box.
        /// </summary>
        private void toolStripMenuItem_投影工作平面_Click(object sender, EventArgs e)
        {
            ArrayList 局部对象数组 = TS模型.选择多个对象(new System.Type[]{ typeof(ContourPlate),
                                                                            typeof(PolyBeam),
                                                                            typeof(Beam),
                                                                            typeof(ControlLine),
                                                                            typeof(ControlPlane) },
                                                       false,
                                                       "【投影】 选择多个对象 对象类型可为：板、梁、辅助直线、辅助面。");
            if (局部对象数组.Count == 0)
            {
                TS模型.置提示("未选择对象。");
                return;
            }

            bool 是否删除 = this.toolStripComboBox_投影工作平面删除.Text.Replace(" ", "") == "是";

            int 通过 = 0;
            for (int 计数 = 1; 计数 <= 局部对象数组.Count; 计数++)
            {
                object 局部对象 = 局部对象数组[计数 - 1];
                if (投影辅助面(局部对象, new UPlane(), 是否删除))
                {
                    通过++;
                }
            }

            TS模型.置提示(string.Format("共选择{0}个对象。成功投影{1}个对象。{2}个对象投影失败。", 局部对象数组.Count, 通过, 局部对象数组.Count - 通过));
            if (通过 != 0)
            {
                new Model().CommitChanges();
            }
        }

        /// <summary>
        /// Builds a UPlane from the picked control circle's arc and creates it in the model. No
        /// CommitChanges call follows the creation.
        /// </summary>
        private void toolStripMenuItem_辅助面辅助圆_Click(object sender, EventArgs e)
        {
            ModelObject 辅助圆 = TS模型.选择一个对象(typeof(ControlCircle), false, "【创建辅助面】 选择一个对象 对象类型可为：辅助圆。");
            if (辅助圆 == null)
            {
                TS模型.置提示("未选择一个辅助圆。");
                return;
            }

            UArc 局部弧 = new UArc(辅助圆 as ControlCircle);
            UPlane 件弧平面 = 局部弧.uPlane;
            // Both axes are set to the radius, so a circle of radius 500 gives a plane with X and
            // Y axis lengths of 500.
            件弧平面.AxisX.Length = 局部弧.半径;
            件弧平面.AxisY.Length = 件弧平面.AxisX.Length;
            件弧平面.CreatInTs();
        }

        /// <summary>
        /// Repeatedly removes vertices from one plate or polybeam. The loop exits only when the
        /// user cancels the point pick.
        /// </summary>
        private void toolStripMenuItem_顶点删除_Click(object sender, EventArgs e)
        {
            ModelObject 局部板折梁 = TS模型.选择一个对象(new System.Type[]{ typeof(ContourPlate), typeof(PolyBeam) }, false, "【顶点删除】 选择一个对象 对象类型可为：板、折梁。");
            if (局部板折梁 == null)
            {
                TS模型.置提示("未选择一个对象。");
                return;
            }

            while (true)
            {
                UPoint 顶点 = TS模型.选择一个点("指定欲删除的顶点。");
                if (顶点 == null)
                {
                    TS模型.置提示("未指定欲删除的顶点！");
                    return;
                }

                // The object returned by 删除顶点 replaces the reference, so the next pick works on
                // the updated object. Each deletion is committed and the object is selected again
                // before the next prompt.
                局部板折梁 = 删除顶点(局部板折梁, 顶点) as ModelObject;
                new Model().CommitChanges();
                TS模型.选中对象(局部板折梁);
            }
        }

        /// <summary>
        /// Combines pairs of beams at user-chosen ends, one pair per loop pass. Cancelling any of
        /// the four picks ends the command. Pairs already combined stay committed.
        /// </summary>
        private void toolStripMenuItem_组合相离组合_Click(object sender, EventArgs e)
        {
            while (true)
            {
                ModelObject 局部对象1 = TS模型.选择一个对象(new System.Type[]{typeof(PolyBeam),
                                                                            typeof(Beam) },
                                                             false,
                                                             "【梁组合】 选择第一个对象 对象类型可为：梁。");
                if (局部对象1 == null)
                {
                    TS模型.置提示("未选择第一个对象。");
                    return;
                }

                UPoint 局部顶点1 = TS模型.选择一个点("指定第一个对象组合端。");
                if (局部顶点1 == null)
                {
                    TS模型.置提示("未指定第一个对象组合端！");
                    return;
                }

                ModelObject 局部对象2 = TS模型.选择一个对象(new System.Type[]{typeof(PolyBeam),
                                                                            typeof(Beam) },
                                                             false,
                                                             "【梁组合】 选择第二个对象 对象类型可为：梁。");
                if (局部对象2 == null)
                {
                    TS模型.置提示("未选择第二个对象。");
                    return;
                }

                UPoint 局部顶点2 = TS模型.选择一个点("指定第二个对象组合端。");
                if (局部顶点2 == null)
                {
                    TS模型.置提示("未指定第二个对象组合端！");
                    return;
                }

                // Commits only when 梁组合 returns an object. A null result skips the commit and the
                // loop asks for the next pair.
                if (梁组合(局部对象1, 局部顶点1, 局部对象2, 局部顶点2) != null)
                {
                    new Model().CommitChanges();
                }
            }
        }

        private void toolStripMenuItem_组合连续组合_Click(object sender, EventArgs e)
        {
            ArrayList 局部对象数组 = TS模型.选择多个对象(new System.Type[]{typeof(PolyBeam),
                                                                            typeof(Beam) },
                                                         false,
                                                         "【梁连续组合】 选择多个对象 对象类型可为：梁。");
            if (局部对象数组.Count == 0)
            {
                TS模型.置提示("未选择多个对象。");
                return;
            }

            // A null result from 梁连续组合 means nothing is committed.
            if (梁连续组合(局部对象数组) != null)
            {
                new Model().CommitChanges();
            }
        }

        private void toolStripMenuItem_组合批量组合_Click(object sender, EventArgs e)
        {
            ArrayList 局部对象数组 = TS模型.选择多个对象(new System.Type[]{typeof(PolyBeam),
                                                                            typeof(Beam) },
                                                         false,
                                                         "【梁批量组合】 选择多个对象 对象类型可为：梁。");
            if (局部对象数组.Count == 0)
            {
                TS模型.置提示("未选择多个对象。");
                return;
            }

            // The commit below follows unconditionally, because 梁批量组合 reports no result here.
            梁批量组合(局部对象数组);
            new Model().CommitChanges();
        }

        private void toolStripMenuItem_组合辅助线组合_Click(object sender, EventArgs e)
        {
            ArrayList 局部对象数组 = TS模型.选择多个对象(typeof(ControlLine),
                                                         false,
                                                         "【辅助线组合】 选择多个对象 对象类型可为：辅助线。");
            if (局部对象数组.Count == 0)
            {
                TS模型.置提示("未选择多个对象。");
                return;
            }

            // The boolean result decides both the commit and which message the user sees.
            if (辅助线组合(局部对象数组))
            {
                new Model().CommitChanges();
                TS模型.置提示("成功组合。");
                return;
            }
            else
            {
                TS模型.置提示("组合失败。");
            }
        }

        /// <summary>
        /// Reverses the vertex order of each chosen plate, beam or control line and counts the
        /// successes, as the projection handlers do.
        /// </summary>
        private void toolStripMenuItem_顶点逆序_Click(object sender, EventArgs e)
        {
            ArrayList 局部对象数组 = TS模型.选择多个对象(new System.Type[]{ typeof(ContourPlate),
                                                                            typeof(PolyBeam),
                                                                            typeof(Beam),
                                                                            typeof(ControlLine)},
                                                       false,
                                                       "【旋转\\两点3D】 选择多个对象 对象类型可为：板、梁、辅助直线。");
            if (局部对象数组.Count == 0)
            {
                TS模型.置提示("未选择对象。");
                return;
            }

            int 通过 = 0;
            for (int 计数 = 1; 计数 <= 局部对象数组.Count; 计数++)
            {
                object 局部对象 = 局部对象数组[计数 - 1];
                if (顶点逆序(局部对象))
                {
                    通过++;
                }
            }

            TS模型.置提示(string.Format("共选择{0}个对象。成功逆序{1}个对象。{2}个对象逆序失败。", 局部对象数组.Count, 通过, 局部对象数组.Count - 通过));
            if (通过 != 0)
            {
                new Model().CommitChanges();
            }
        }

        /// <summary>
        /// Rotates a drawing view about a picked centre. The angle comes from three picked points,
        /// and the view's display coordinate system is rotated in its own plane. Every pick is
        /// wrapped in try/catch, so an exception from a pick ends the command quietly without
        /// changing anything.
        /// </summary>
        private void toolStripMenuItem_图纸视图旋转_Click(object sender, EventArgs e)
        {
            Tekla.Structures.Drawing.DrawingHandler 图纸处理器 = new Tekla.Structures.Drawing.DrawingHandler();

            Tekla.Structures.Drawing.UI.Picker 拾取器;
            try
            {
                // When this call throws, the user is told to open a drawing and the command
                // returns.
                拾取器 = 图纸处理器.GetPicker();
            }
            catch
            {
                Operation.DisplayPrompt("请打开一个图纸！");
                return;
            }

            Tekla.Structures.Drawing.ViewBase 视图;
            Tekla.Structures.Drawing.DrawingObject 图纸对象;
            Point 某三维识点;
            try
            {
                拾取器.PickObject("选择一个视图。", new System.Type[] { typeof(Tekla.Structures.Drawing.View) }, out 图纸对象, out 视图, out 某三维识点);
            }
            catch
            {
                return;
            }

            // The picker is limited to View, so the picked drawing object is expected to cast to a
            // View.
            Tekla.Structures.Drawing.View 被拾取视图 = 图纸对象 as Tekla.Structures.Drawing.View;

            Point 点1;
            Point 点2;
            Tekla.Structures.Drawing.ViewBase 当前视图;
            Tuple<Point, Tekla.Structures.Drawing.ViewBase> 位点 = null;
            try
            {
                位点 = 拾取器.PickPoint("选择旋转中心。");
            }
            catch
            {
                return;
            }

            // Only the picked point is kept. The view that came with it is ignored.
            UPoint 拾取点 = new UPoint(位点.Item1);

            try
            {
                // The out variable from the view pick is reused here to receive the angle's base
                // point.
                拾取器.PickThreePoints("选择参照角度基点", "选择参照角度第一个点", "选择参照角度第二个点", out 某三维识点, out 点1, out 点2, out 当前视图);
            }
            catch
            {
                return;
            }

            UPoint 基点 = new UPoint(某三维识点);
            UPoint 端点1 = new UPoint(点1);
            UPoint 端点2 = new UPoint(点2);

            UCSystem 视图坐标系 = new UCSystem(被拾取视图.DisplayCoordinateSystem);

            // The centre is picked in view coordinates, so it is moved to global coordinates
            // before the rotation uses it.
            拾取点 = 视图坐标系.TransformToGlobal(拾取点);
            // The angle is the one 取夹角 gives between the vectors from the base point to the second
            // point and to the first point.
            视图坐标系.旋转(new UPlane(视图坐标系), 拾取点, (端点2 - 基点).取夹角(端点1 - 基点));

            // The rotated system must be written back and Modify called, then the active drawing
            // committed, before the change takes effect.
            被拾取视图.DisplayCoordinateSystem = 视图坐标系.ToTCoordinateSystem();
            被拾取视图.Modify();

            图纸处理器.GetActiveDrawing().CommitChanges();
        }

        private void toolStripMenuItem_辅助面相交线_Click(object sender, EventArgs e)
        {
            ControlPlane 辅助面1 = TS模型.选择一个对象(typeof(ControlPlane), false, "选择第一个辅助面") as ControlPlane;
            if (辅助面1 == null)
            {
                TS模型.置提示("未选择第一个辅助面。");
                return;
            }

            ControlPlane 辅助面2 = TS模型.选择一个对象(typeof(ControlPlane), false, "选择第二个辅助面") as ControlPlane;
            if (辅助面2 == null)
            {
                TS模型.置提示("未选择第二个辅助面。");
                return;
            }

            // Intersects the two picked control planes through UPlane and creates the resulting
            // line's points in the model.
            ULine 交线 = new UPlane(辅助面1).取交线(new UPlane(辅助面2));
            // An empty collection from CreatInTs counts as failure, and no commit happens.
            if (交线.Points.CreatInTs().Count != 0)
            {
                new Model().CommitChanges();
                TS模型.置提示("成功创建辅助面相交线。");
            }
            else
            {
                TS模型.置提示("创建辅助面相交线失败。");
            }
        }

        /// <summary>
        /// Follows the Windows Forms dispose pattern: the components container is released only
        /// during an explicit dispose, and base disposal always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
