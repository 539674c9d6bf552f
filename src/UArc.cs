/*
 * Represents a circle or circular arc by three points on it; the centre, radius, normal and plane
 * are recomputed from those points on every read rather than stored. Constructors build the three
 * points from given points, from a centre, radius and plane, from AutoCAD arcs and circles
 * converted from world to UCS coordinates, or from a Tekla ControlCircle. Radius changes, offsets,
 * moves, mirrors and rotations all work by rewriting the three points, so the derived values
 * follow. The intersection methods project the other line or circle into this circle's plane and
 * then solve against the full circle, not only the arc's span.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Model;

namespace ZENRERIX
{
    public class UArc
    {
        /// <summary>
        /// Set to true only by the AcadArc constructor, marking points taken from a real arc
        /// (start, middle, end) rather than three points spread over a full circle.
        /// </summary>
        public bool 是否弧 = false;
        /// <summary>
        /// The constructors that take points, a centre or a CAD/Tekla object fill this list with
        /// three points, which Point1 to Point3 read at indexes 0 to 2.
        /// </summary>
        private UPointList _Points = null;
        /// <summary>
        /// 弧上的点1
        /// </summary>
        public UPoint Point1
        {
            get { return _Points[0]; }
            set { _Points[0] = value; }
        }
        /// <summary>
        /// 弧上的点2
        /// </summary>
        public UPoint Point2
        {
            get { return _Points[1]; }
            set { _Points[1] = value; }
        }
        /// <summary>
        /// 弧上的点3
        /// </summary>
        public UPoint Point3
        {
            get { return _Points[2]; }
            set { _Points[2] = value; }
        }
        public UPointList Points
        {
            get { return _Points; }
            set
            {
                _Points = value;
            }
        }
        /// <summary>
        /// Read as the distance from the computed centre to Point1.
        /// </summary>
        public double 半径
        {
            get { return 圆心.取距离(Point1); }
            set
            {
                if (半径 <= 0) return;
                // The centre is taken once, before any point moves, and each point is then pushed
                // along its own radial direction to the new length, which keeps the centre and
                // each point's angle. Example: centre (0,0,0), Point1 (3,4,0) and value 10 give
                // Point1 (6,8,0).
                UPoint 圆心 = this.圆心;
                UVector v = Point1 - 圆心;
                v.Length = value;
                Point1 = 圆心 + v;
                v = Point2 - 圆心;
                v.Length = value;
                Point2 = 圆心 + v;
                v = Point3 - 圆心;
                v.Length = value;
                Point3 = 圆心 + v;
            }
        }
        /// <summary>
        /// The centre is where the perpendicular bisectors of chords P1P2 and P3P2 meet. Each
        /// bisector starts at its chord's midpoint and runs along chord × Normal, which lies in the
        /// arc plane at right angles to the chord. The length 1000 only fixes a second point on
        /// each bisector. The result comes from ULine.取直线交点, so it is null when the bisectors do
        /// not meet.
        /// </summary>
        public UPoint 圆心
        {
            get
            {
                //弧面法线
                UVector n = Normal;
                UVector v1 = (Point1 - Point2).Cross(n); v1.Length = 1000;
                ULine 垂线1 = new ULine(Point1.取中点(Point2), Point1.取中点(Point2) + v1);
                UVector v2 = (Point3 - Point2).Cross(n); v2.Length = 1000;
                ULine 垂线2 = new ULine(Point3.取中点(Point2), Point3.取中点(Point2) + v2);
                return 垂线1.取直线交点(垂线2);
            }
        }
        /// <summary>
        /// Not normalised: its length is twice the area of triangle P1 P2 P3, and its sense follows
        /// the right-hand rule from P2→P1 to P2→P3, so reversing the point order flips it.
        /// </summary>
        public UVector Normal
        {
            get
            {
                return (Point1 - Point2).Cross(Point3 - Point2);
            }
        }
        /// <summary>
        /// Plane through the centre with Normal; lines, circles and points are projected onto it
        /// before the intersection and inside/outside tests.
        /// </summary>
        public UPlane uPlane
        {
            get
            {
                return new UPlane(圆心, Normal);
            }
        }
        /// <summary>
        /// True when the three points are not collinear within the tolerance of 是否广义共线, so they
        /// define a circle.
        /// </summary>
        public bool IsUArc
        {
            get { return !(Point2 - Point1).是否广义共线(Point3 - Point1); }
        }
        private UArc()
        {
            _Points = new UPointList();
        }
        public UArc(UArc 弧)
        {
            _Points = new UPointList(弧.Points);
        }
        public UArc(UPoint 弧上点1, UPoint 弧上点2, UPoint 弧上点3)
        {
            _Points = new UPointList(new UPoint[] { 弧上点1, 弧上点2, 弧上点3 });
        }
        public UArc(UPoint 圆心, double 半径, UVector 法线) : this(圆心, 半径, new UPlane(圆心, 法线)) { }

        /// <summary>
        /// Places three points a quarter turn apart, at local (r,0,0), (0,r,0) and (-r,0,0). Adding
        /// the offset from the plane's global origin to 圆心 centres the circle on 圆心 whatever the
        /// plane origin is. Example: with local axes matching the global ones, centre (100,0,0) and
        /// r 50 give (150,0,0), (100,50,0) and (50,0,0).
        /// </summary>
        public UArc(UPoint 圆心, double 半径, UPlane 视图平面)
        {
            UCSystem 局部坐标系 = new UCSystem(视图平面);
            UPoint G0Point = 局部坐标系.TransformToGlobal(new UPoint(0, 0, 0));

            UVector 圆心错动 = 圆心 - G0Point;
            UPoint 弧上点1 = 局部坐标系.TransformToGlobal(new UPoint(半径, 0, 0)) + 圆心错动;
            UPoint 弧上点2 = 局部坐标系.TransformToGlobal(new UPoint(0, 半径, 0)) + 圆心错动;
            UPoint 弧上点3 = 局部坐标系.TransformToGlobal(new UPoint(-半径, 0, 0)) + 圆心错动;
            _Points = new UPointList(new UPoint[] { 弧上点1, 弧上点2, 弧上点3 });
        }
        /// <summary>
        /// <para>使用AcadEntity对象创建CAD弧</para>
        /// </summary>
        /// <param name="弧对象">CAD弧对象</param>
        public UArc(Autodesk.AutoCAD.Interop.Common.AcadArc 弧对象)
        {
            // The centre, start and end go from world to UCS coordinates; the normal below goes
            // through the same conversion with the flag set to true.
            UPoint 中点坐标_Local = CAD操作.点坐标转换(new UPoint((double[])弧对象.Center), Autodesk.AutoCAD.Interop.Common.AcCoordinateSystem.acWorld, Autodesk.AutoCAD.Interop.Common.AcCoordinateSystem.acUCS, false, null);
            UPoint 端点1坐标_Local = CAD操作.点坐标转换(new UPoint((double[])弧对象.StartPoint), Autodesk.AutoCAD.Interop.Common.AcCoordinateSystem.acWorld, Autodesk.AutoCAD.Interop.Common.AcCoordinateSystem.acUCS, false, null);
            UPoint 端点2坐标_Local = CAD操作.点坐标转换(new UPoint((double[])弧对象.EndPoint), Autodesk.AutoCAD.Interop.Common.AcCoordinateSystem.acWorld, Autodesk.AutoCAD.Interop.Common.AcCoordinateSystem.acUCS, false, null);
            // The arc's midpoint is the start point turned about the arc's normal by half the
            // anticlockwise sweep from StartAngle to EndAngle, so it lies on the arc for any sweep.
            UVector n = new UVector(CAD操作.点坐标转换(new UPoint((double[])弧对象.Normal), Autodesk.AutoCAD.Interop.Common.AcCoordinateSystem.acWorld, Autodesk.AutoCAD.Interop.Common.AcCoordinateSystem.acUCS, true, null));
            // The sweep is taken anticlockwise and wrapped into 0..2π before halving. Example:
            // StartAngle 350° and EndAngle 10° give (10−350+360) % 360 = 20°, so the half angle is
            // 10°.
            double 半角 = (弧对象.EndAngle - 弧对象.StartAngle + 2 * Math.PI) % (2 * Math.PI) / 2;
            UVector v = 端点1坐标_Local - 中点坐标_Local;
            // v·cos + (n×v)·sin turns v about n because v lies in the arc plane at right angles to
            // n; the formula assumes n has unit length.
            UPoint 弧中点坐标_Local = 中点坐标_Local + v * Math.Cos(半角) + n.Cross(v) * Math.Sin(半角);
            是否弧 = true;
            // Stored as start, midpoint, end, so Point1 and Point3 are the arc's ends.
            _Points = new UPointList(new UPoint[] { 端点1坐标_Local, 弧中点坐标_Local, 端点2坐标_Local });
        }
        public UArc(Autodesk.AutoCAD.Interop.Common.AcadCircle 弧对象)
        {
            UPoint 中点坐标_Local = CAD操作.点坐标转换(new UPoint((double[])弧对象.Center), Autodesk.AutoCAD.Interop.Common.AcCoordinateSystem.acWorld, Autodesk.AutoCAD.Interop.Common.AcCoordinateSystem.acUCS, false, null);
            UPoint 法线坐标_Local = CAD操作.点坐标转换(new UPoint((double[])弧对象.Normal), Autodesk.AutoCAD.Interop.Common.AcCoordinateSystem.acWorld, Autodesk.AutoCAD.Interop.Common.AcCoordinateSystem.acUCS, true, null);
            // Three points are placed a quarter turn apart in a local system centred on the
            // circle, with the converted normal as its axis.
            double 半径 = 弧对象.Diameter / 2;
            UCSystem 新局部坐标系 = new UCSystem(中点坐标_Local, new UVector(法线坐标_Local));
            UPoint 弧上点1 = 新局部坐标系.TransformToGlobal(new UPoint(半径, 0, 0));
            UPoint 弧上点2 = 新局部坐标系.TransformToGlobal(new UPoint(0, 半径, 0));
            UPoint 弧上点3 = 新局部坐标系.TransformToGlobal(new UPoint(-半径, 0, 0));
            _Points = new UPointList(new UPoint[] { 弧上点1, 弧上点2, 弧上点3 });
        }
        public UArc(Tekla.Structures.Model.ControlCircle 弧对象) : this(new UPoint(弧对象.Point1), new UPoint(弧对象.Point2), new UPoint(弧对象.Point3)) { }
        public bool 是否相等(UArc uArc)
        {
            // Compares the points pairwise in order, so the same circle with its points listed in
            // another order is not equal.
            return Point1.是否相等(uArc.Point1) && Point2.是否相等(uArc.Point2) && Point3.是否相等(uArc.Point3);
        }
        public void CopyFrom(UArc uArc)
        {
            // Writes into this arc's three existing slots rather than replacing the list.
            Point1 = new UPoint(uArc.Point1);
            Point2 = new UPoint(uArc.Point2);
            Point3 = new UPoint(uArc.Point3);
        }
        public ControlCircle CreatInTs()
        {
            // Inserts a Tekla ControlCircle through the three points; returns null when Point1 is
            // missing or the insert fails.
            if (Point1 == null) return null;
            ControlCircle cc = new ControlCircle(Point1.ToTPoint(), Point2.ToTPoint(), Point3.ToTPoint());
            if (cc.Insert()) return cc;
            else return null;
        }
        public Autodesk.AutoCAD.Interop.Common.AcadCircle CreatInCAD()
        {
            if (Point1 == null) return null;
            return CAD操作.创建圆(this);
        }
        public bool 偏移(double 距离)
        {
            // A positive 距离 enlarges the radius and a negative one shrinks it; a shrink that
            // reaches the centre is refused. Example: radius 100 with −100 returns false, and with
            // −40 leaves radius 60.
            if (距离 == 0) return true;
            double 原半径 = 半径;
            if (距离 < 0 && -距离 >= 原半径) return false;
            半径 = 原半径 + 距离;
            return true;
        }
        public List<UPoint> 取交点(ULine 线)
        {
            UPoint 圆心 = this.圆心;
            double r = 半径;
            // The foot of the perpendicular from the centre to the projected line gives the
            // distance d, and the half chord is √(r²−d²). Example: r 5 and d 3 give two points 4
            // units either side of the foot.
            ULine 投影线 = uPlane.取投影(线);
            UPoint 线上距离最近的点 = 投影线.取投影(圆心);
            double 最短距离 = (线上距离最近的点 - 圆心).Length;
            if (最短距离 > r) return new List<UPoint>();
            double 半边交点间距 = Math.Sqrt(r * r - 最短距离 * 最短距离);
            UVector v = 投影线.Direction; v.Length = 半边交点间距;
            List<UPoint> 交点 = new List<UPoint>();
            // Truncating to int makes any half chord below 1 unit count as a single tangent point.
            if ((int)半边交点间距 == 0)
            {
                交点.Add(线上距离最近的点);
            }
            else
            {
                交点.Add(线上距离最近的点 + v);
                交点.Add(线上距离最近的点 - v);
            }
            return 交点;
        }
        public List<UPoint> 取交点(UArc 圆)
        {
            // The other circle is first projected into this circle's plane; a null projection
            // gives no points.
            UArc 投影圆 = uPlane.取投影(圆);
            if (投影圆 == null) return new List<UPoint>();
            UPoint 圆心O1 = 圆心;
            double R1 = 半径;
            UPoint 圆心O2 = 投影圆.圆心;
            double R2 = 投影圆.半径;
            double O1O2 = 圆心O1.取距离(圆心O2);
            // No points when the circles are too far apart or when one lies inside the other.
            if (O1O2 > R1 + R2 || O1O2 < Math.Abs(R1 - R2)) return new List<UPoint>();
            // a = (R1²−R2²+d²)/2d is the distance from O1 along O1O2 to the chord through the
            // crossings, and the crossings lie √(R1²−a²) either side of it along Normal × v.
            // Example: R1 = R2 = 5 and d = 6 give a = 3 and a half chord of 4.
            double 半边交点连线 = (R1 * R1 - R2 * R2 + O1O2 * O1O2) / 2 / O1O2;
            UVector v = 圆心O2 - 圆心O1;
            v.Length = 半边交点连线;
            UPoint 交点连线中心 = 圆心O1 + v;
            double 半边交点距离 = Math.Sqrt(R1 * R1 - 半边交点连线 * 半边交点连线);
            UVector v2 = Normal.Cross(v);
            v2.Length = 半边交点距离;
            List<UPoint> 交点 = new List<UPoint>();
            // As with lines, a half chord below 1 unit gives one touching point.
            if ((int)半边交点距离 == 0)
            {
                交点.Add(交点连线中心);
            }
            else
            {
                交点.Add(交点连线中心 + v2);
                交点.Add(交点连线中心 - v2);
            }
            return 交点;
        }
        public void 移动(UVector uVector)
        {
            Point1 += uVector;
            Point2 += uVector;
            Point3 += uVector;
        }
        /// <summary>
        /// Only the direction of uVector is used; the move length is 距离.
        /// </summary>
        public void 移动(UVector uVector, double 距离)
        {
            UVector v = new UVector(uVector);
            v.Length = 距离;
            移动(v);
        }
        public void 镜像(UPlane uPlane)
        {
            Point1.镜像(uPlane);
            Point2.镜像(uPlane);
            Point3.镜像(uPlane);
        }
        public void 旋转(ULine uLine, double 角度)
        {
            Point1.旋转(uLine, 角度);
            Point2.旋转(uLine, 角度);
            Point3.旋转(uLine, 角度);
        }
        /// <summary>
        /// Projects the point into the circle's plane and compares its distance from the centre
        /// with the radius, using UVector.長度差 as the tolerance: −1 when more than that inside,
        /// otherwise 1.
        /// </summary>
        public int 取投影内外位置(UPoint uPoint)
        {
            UPlane plane = uPlane;
            if (plane == null) return 0;
            UPoint 投影点 = plane.取投影(uPoint);
            double 距离 = (投影点 - 圆心).Length;
            double 半径 = this.半径;
            double 差值 = 距离 - 半径;
            if (差值 > UVector.长度差) return 1;
            else if (差值 < -UVector.长度差) return -1;
            else return 1;
        }
        /// <summary>
        /// Converts AutoCAD arcs, AutoCAD circles and Tekla ControlCircles; any other entry is
        /// skipped.
        /// </summary>
        public static UArc[] CreatList(System.Collections.ArrayList 对象集合)
        {
            List<UArc> result = new List<UArc>();
            for (int i = 1; i <= 对象集合.Count; ++i)
            {
                object obj = 对象集合[i - 1];
                UArc 弧 = null;
                if (obj is Autodesk.AutoCAD.Interop.Common.AcadArc || obj.GetType().IsSubclassOf(typeof(Autodesk.AutoCAD.Interop.Common.AcadArc))) 弧 = new UArc(obj as Autodesk.AutoCAD.Interop.Common.AcadArc);
                else if (obj is Autodesk.AutoCAD.Interop.Common.AcadCircle || obj.GetType().IsSubclassOf(typeof(Autodesk.AutoCAD.Interop.Common.AcadCircle))) 弧 = new UArc(obj as Autodesk.AutoCAD.Interop.Common.AcadCircle);
                else if (obj is Tekla.Structures.Model.ControlCircle || obj.GetType().IsSubclassOf(typeof(Tekla.Structures.Model.ControlCircle))) 弧 = new UArc(obj as Tekla.Structures.Model.ControlCircle);
                if (弧 != null) result.Add(弧);
            }
            return result.ToArray();
        }
        public static UArc Creat(UPoint point1, UPoint point2, UPoint point3)
        {
            // Returns null for collinear points, which cannot define a circle.
            if (!(point2 - point1).是否广义共线(point3 - point1)) return new UArc(point1, point2, point3);
            else return null;
        }
    }
}
