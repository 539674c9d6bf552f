using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Model.UI;
using Xunit;
using Point = Tekla.Structures.Geometry3d.Point;
using View = Tekla.Structures.Model.UI.View;

namespace ZENRERIX.Tests
{
    /// <summary>The main window's commands (Form_节点列表.执行命令) on the stand-in model.</summary>
    public class CommandTests : IDisposable
    {
        readonly HashSet<int> 原有;

        public CommandTests()
        {
            Program.allow = true;
            Picker.Queue.Clear();
            TS模型.选中对象(new ArrayList());
            原有 = new HashSet<int>(全部().Select(o => o.Identifier.ID));
        }

        /// <summary>Deletes what the test inserted; global work plane, no selection, no picks left.</summary>
        public void Dispose()
        {
            Picker.Queue.Clear();
            TS模型.选中对象(new ArrayList());
            new Model().GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
            foreach (var o in 全部().Where(o => !原有.Contains(o.Identifier.ID) && !(o is Assembly))) o.Delete();
        }

        static List<ModelObject> 全部() => new Model().GetModelObjectSelector().GetEnumerator().Cast<ModelObject>().ToList();
        List<T> 新建<T>() => 全部().OfType<T>().Where(o => !原有.Contains((o as ModelObject).Identifier.ID)).ToList();
        static string 坐标(Point p) => (Math.Round(p.X, 1) + 0.0) + "," + (Math.Round(p.Y, 1) + 0.0);
        static string 轮廓(ModelObject o) => string.Join(" ", ((o as ContourPlate)?.Contour ?? ((PolyBeam)o).Contour).ContourPoints.Cast<Point>().Select(坐标));
        static string 快照() => string.Join("|", 全部().Select(o => o.Identifier.ID + (o is ContourPlate ? ":" + 轮廓(o) : "")));
        static string 选中() => string.Join(" ", new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects().Cast<ModelObject>().Select(o => o.Identifier.ID));
        static void 选(params object[] 拾取) { foreach (var o in 拾取) Picker.Queue.Enqueue(o); }
        static Point P(double x, double y) => new Point(x, y, 0);
        static ArrayList 点(params double[] xy) => new ArrayList(Enumerable.Range(0, xy.Length / 2).Select(i => P(xy[2 * i], xy[2 * i + 1])).ToList());

        static ContourPlate 板(params double[] xy)
        {
            var p = new ContourPlate();
            p.Profile.ProfileString = "PL20";
            foreach (Point q in 点(xy)) p.Contour.AddContourPoint(new ContourPoint(q, new Chamfer()));
            Assert.True(p.Insert());
            return p;
        }
        static ContourPlate 矩形板() => 板(0, 0, 1000, 0, 1000, 500, 0, 500);
        static Beam 梁(double x)
        {
            var b = new Beam { StartPoint = P(x, 0), EndPoint = P(x + 1000, 0) };
            b.Profile.ProfileString = "H300*150*6*9";
            Assert.True(b.Insert());
            return b;
        }

        /// <summary>Answers the next dialog the command opens (InputBox or MessageBox) from a timer, as the user would.</summary>
        static void 应答(Func<Form, bool> 处理)
        {
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (处理(f)) { t.Stop(); t.Dispose(); return; }
            };
            t.Start();
        }
        /// <summary>Mono's InputBox is a Form with one TextBox and OK as its AcceptButton.</summary>
        static void 输入(string 文本) => 应答(f =>
        {
            var box = f.Controls.OfType<TextBox>().FirstOrDefault();
            if (box == null || f.AcceptButton == null) return false;
            box.Text = 文本;
            ((Button)f.AcceptButton).PerformClick();
            return true;
        });

        [Fact]
        public void 测试输出所选视图名()
        {
            var 输出 = new StringWriter();
            var 监听 = new TextWriterTraceListener(输出);
            Trace.Listeners.Add(监听);
            ViewHandler.SelectedViews.Add(new View { Name = "视图A" });
            ViewHandler.SelectedViews.Add(new View { Name = "视图B" });
            try { Form_节点列表.执行命令("测试"); }
            finally { Trace.Listeners.Remove(监听); ViewHandler.SelectedViews.Clear(); }
            Assert.Equal(new[] { "视图A", "视图B" }, 输出.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void 板拆分与板组合()
        {
            var a = 矩形板();
            选(a, 点(400, 0, 400, 500));
            Assert.True(Form_节点列表.执行命令("板拆分"));
            var 两块 = 新建<ContourPlate>();
            Assert.Equal(new[] { "400,0 1000,0 1000,500 400,500", "400,500 0,500 0,0 400,0" }, 两块.Select(轮廓).OrderBy(s => s).ToArray());

            选(两块[0], 点(400, 0, 400, 500), 两块[1], 点(400, 0, 400, 500));
            Assert.True(Form_节点列表.执行命令("板组合"));
            var 合 = Assert.Single(新建<ContourPlate>());
            Assert.Equal("0,0 1000,0 1000,500 0,500", 轮廓(合));
            Assert.Equal("400,0", 坐标(new Model().GetWorkPlaneHandler().GetCurrentTransformationPlane().TransformationMatrixToLocal.Transform(P(400, 0))));
        }

        [Fact]
        public void 查询局部坐标置工作平面()
        {
            var a = 板(100, 200, 100, 1200, -400, 1200, -400, 200);
            选(a);
            Assert.True(Form_节点列表.执行命令("查询局部坐标"));
            var 面 = new Model().GetWorkPlaneHandler().GetCurrentTransformationPlane();
            Assert.Equal("100,200", 坐标(面.TransformationMatrixToGlobal.Transform(P(0, 0))));
            Assert.Equal("100,1200", 坐标(面.TransformationMatrixToGlobal.Transform(P(1000, 0))));
            Assert.Equal("0,0", 坐标(面.TransformationMatrixToLocal.Transform(P(100, 200))));
        }
    }
}
