using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Xunit;

namespace ZENRERIX.Tests
{
    /// <summary>The rules of UPoint, UPointList and UPart that the Form_j17 jobs rest on.</summary>
    public class GeometryTests : 模型测试
    {
        /// <summary>A point list from x,y,z triples.</summary>
        static UPointList L(params double[] c) =>
            new UPointList(Enumerable.Range(0, c.Length / 3).Select(i => new UPoint(c[3 * i], c[3 * i + 1], c[3 * i + 2])).ToArray());

        static void Eq(UPointList expected, UPointList actual)
        {
            Assert.Equal(expected.Count, actual.Count);
            Assert.All(expected.To3dDouble().Zip(actual.To3dDouble(), (e, a) => e - a), d => Assert.Equal(0, d, 6));
        }

        static Beam 梁(double x1, double y1, double x2, double y2, string 截面) =>
            new Beam { StartPoint = new Point(x1, y1, 0), EndPoint = new Point(x2, y2, 0), Profile = { ProfileString = 截面 }, Material = { MaterialString = "Q345B" }, Name = "梁", Class = "3" };

        [Fact]
        public void 取位置并在最近边上打断()
        {
            UPointList 折线 = L(0, 0, 0, 1000, 0, 0, 1000, 1000, 0);
            // Vertex k gives k, inside edge k gives -k, off the line 0 (删除顶点 and 选择梁边 read these).
            Assert.Equal(2, 折线.取位置(new UPoint(1000, 0, 0)));
            Assert.Equal(-1, 折线.取位置(new UPoint(500, 0, 0)));
            Assert.Equal(0, 折线.取位置(new UPoint(500, 5, 0)));
            Assert.Equal(-2, 折线.取最近位置(new UPoint(1010, 400, 0)));
            Assert.Equal(2, 折线.取最近位置(new UPoint(1200, -100, 0)));

            List<UPointList> 段 = 折线.最近位置打断(new UPoint(1010, 400, 0));
            Eq(L(0, 0, 0, 1000, 0, 0, 1000, 400, 0), 段[0]);
            Eq(L(1000, 400, 0, 1000, 1000, 0), 段[1]);
            段 = 折线.打断(new UPoint(1000, 0, 0));
            Eq(L(0, 0, 0, 1000, 0, 0), 段[0]);
            Eq(L(1000, 0, 0, 1000, 1000, 0), 段[1]);
            // At an end one half is a single point, which 打断一点 refuses; off the line there is no split.
            Assert.Single(折线.最近位置打断(new UPoint(-50, -50, 0))[0]);
            Assert.Null(折线.打断(new UPoint(500, 5, 0)));
        }

        [Fact]
        public void 清理去掉重复和共线的顶点()
        {
            UPointList 开 = L(0, 0, 0, 500, 0, 0, 500, 0, 0, 1000, 0, 0, 1000, 1000, 0);
            Assert.Equal(new[] { 1, 2 }, 开.清理());
            Eq(L(0, 0, 0, 1000, 0, 0, 1000, 1000, 0), 开);

            // Closed, the first vertex is tested against the closing edge and the list stays closed.
            UPointList 闭 = L(500, 0, 0, 1000, 0, 0, 1000, 1000, 0, 0, 1000, 0, 0, 0, 0);
            闭.Closed = true;
            Assert.Equal(new[] { 0 }, 闭.清理());
            Eq(L(1000, 0, 0, 1000, 1000, 0, 0, 1000, 0, 0, 0, 0, 1000, 0, 0), 闭);
            Assert.Empty(闭.清理());
        }

        [Fact]
        public void 取极点留下各方向的最小和最大点()
        {
            UPointList 点 = L(0, 0, 0, 1000, 200, 0, 300, -500, 100, 200, 800, -50, 500, 100, 20);
            Eq(L(0, 0, 0, 1000, 200, 0, 300, -500, 100, 200, 800, -50, 200, 800, -50, 300, -500, 100), 点.取极点());
        }

        [Fact]
        public void 组合在选定端相接_连续组合拒绝接不上的()
        {
            UPointList a = L(0, 0, 0, 1000, 0, 0), 相离 = L(1000, 500, 0, 1000, 2000, 0);
            Eq(L(0, 0, 0, 1000, 0, 0, 1000, 500, 0, 1000, 2000, 0), UPointList.组合(a, 相离, false, true));
            Eq(L(1000, 0, 0, 0, 0, 0, 1000, 2000, 0, 1000, 500, 0), UPointList.组合(a, 相离, true, false));
            Eq(L(0, 0, 0, 1000, 0, 0, 1000, 1000, 0), UPointList.组合(a, L(1000, 0, 0, 1000, 1000, 0), false, true));

            // Each list joins whichever end of the result it meets, turned as needed.
            Eq(L(2000, 1000, 0, 2000, 0, 0, 1000, 0, 0, 0, 0, 0, -500, 0, 0),
               UPointList.连续组合(a, L(2000, 0, 0, 1000, 0, 0), L(2000, 0, 0, 2000, 1000, 0), L(0, 0, 0, -500, 0, 0)));
            Assert.Null(UPointList.连续组合(a, 相离));
        }

        [Fact]
        public void 旋转和镜像的坐标()
        {
            // Positive turns counter-clockwise seen from the axis' end (right hand about start to end).
            UPointList p = L(1000, 0, 0, 1000, 500, 200);
            p.旋转(new ULine(new UPoint(0, 0, 0), new UPoint(0, 0, 10)), 90);
            Eq(L(0, 1000, 0, -500, 1000, 200), p);
            p = L(2000, 0, 5);
            p.旋转(new UPlane(), new UPoint(1000, 0, 0), 90);
            Eq(L(1000, 1000, 5), p);

            p = L(1000, 0, 0, 200, 300, 400);
            p.镜像(new UPlane(new UPoint(500, 0, 0), new UVector(1, 0, 0)));
            Eq(L(0, 0, 0, 800, 300, 400), p);
            p = L(2000, 0, 5);
            p.镜像(new UPlane(), new UPoint(1000, 0, 0));
            Eq(L(0, 0, 5), p);
            p.镜像(new UPoint(100, 0, 0));
            Eq(L(200, 0, -5), p);
            p.镜像(new ULine(new UPoint(0, 0, 0), new UPoint(1, 0, 0)));
            Eq(L(200, 0, 5), p);

            // A plane off the axis turns its origin and keeps its axes turned with it.
            UPlane 面 = new UPlane(new UPoint(1000, 0, 0), new UVector(1000, 0, 0), new UVector(0, 1000, 0));
            面.旋转(new ULine(new UPoint(0, 0, 0), new UPoint(0, 0, 10)), 90);
            Eq(L(0, 1000, 0, 0, 1000, 0, -1000, 0, 0), new UPointList(面.Origin, new UPoint(面.AxisX), new UPoint(面.AxisY)));
        }

        [Fact]
        public void 平行向量的夹角()
        {
            UVector v = new UVector(1, 1, 1);
            Assert.Equal(0, v.取夹角(new UVector(v)), 6);
            Assert.Equal(0, UVector.GetAngleBetween(v, new UVector(v)), 6);
        }

        [Fact]
        public void 折线偏移成功时返回真()
        {
            UPolyLine 折线 = new UPolyLine(L(0, 0, 0, 1000, 0, 0, 1000, 1000, 0, 0, 1000, 0));
            折线.Points.Closed = true;
            Assert.True(折线.偏移(10));
        }

        [Fact]
        public void 弧与平行面上的圆相交()
        {
            // The other circle lies 100 above this one's plane; its projection meets this circle.
            UArc 圆 = new UArc(new UPoint(0, 0, 0), 5, new UVector(0, 0, 1));
            List<UPoint> 交点 = 圆.取交点(new UArc(new UPoint(8, 0, 100), 5, new UVector(0, 0, 1)));
            Eq(L(4, 3, 0, 4, -3, 0), new UPointList(交点.OrderByDescending(q => q.Y).ToArray()));
        }

        [Fact]
        public void 批量组合端点相接的零件并按模板创建梁()
        {
            Beam b1 = 梁(0, 0, 1000, 0, "HN300x150"), b2 = 梁(1000, 0, 2000, 0, "HN300x150"),
                 b3 = 梁(2000, 0, 2000, 1000, "H200x200"), b4 = 梁(5000, 0, 6000, 0, "H100x100");
            // b2 first: after it takes b3, the grown part still meets b1 further on.
            UPart[] 结果 = UPart.批量组合(UPart.CreatList(new ArrayList { b2, b4, b3, b1, "不是零件" }));
            Assert.Equal(2, 结果.Length);
            Assert.Equal(new Part[] { b2, b3, b1 }, 结果[0].Connector);
            var 新 = 结果.Select(u => u.CreatAutoBeamInTs()).ToList();
            PolyBeam 折梁 = Assert.IsType<PolyBeam>(新[0]);
            Eq(L(2000, 1000, 0, 2000, 0, 0, 0, 0, 0), new UPointList(折梁));
            Assert.Equal(("HN300x150", "Q345B", "梁", "3"), (折梁.Profile.ProfileString, 折梁.Material.MaterialString, 折梁.Name, 折梁.Class));
            Beam 直梁 = Assert.IsType<Beam>(新[1]);
            Eq(L(5000, 0, 0, 6000, 0, 0), new UPointList(直梁));
            Assert.Equal("H100x100", 直梁.Profile.ProfileString);
            Assert.Null(new UPart(b1, L(0, 0, 0)).CreatAutoBeamInTs());
        }

        [Fact]
        public void 相离组合按两个组合端相接()
        {
            Beam b1 = 梁(0, 0, 1000, 0, "HN300x150"), b2 = 梁(0, 300, 1000, 300, "HN300x150");
            Assert.True(b1.Insert() && b2.Insert());
            var 前 = 全部().Select(o => o.Identifier.ID).ToList();
            // b1's end at (1000,0) to b2's start at (0,300): a Z, though b2's end is nearer the first pick.
            选(b1, P(990, 0), b2, P(10, 300));
            using (var f = new Form_j17())
                Ui.Get<ToolStripMenuItem>(f, "toolStripMenuItem_组合相离组合").PerformClick();
            List<ModelObject> 新 = 全部().Where(o => !前.Contains(o.Identifier.ID)).ToList();
            PolyBeam 折梁 = 新.OfType<PolyBeam>().Single();
            Eq(L(0, 0, 0, 1000, 0, 0, 0, 300, 0, 1000, 300, 0), new UPointList(折梁));
            Assert.DoesNotContain(全部(), o => o.Identifier.ID == b1.Identifier.ID || o.Identifier.ID == b2.Identifier.ID);
        }
    }
}
