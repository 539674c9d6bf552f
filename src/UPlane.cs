/*
 * Models a plane as an origin plus two in-plane axis vectors, with the normal derived as X×Y. It
 * offers containment tests, projection of points, lines, arcs and point lists, intersection with
 * lines and with other planes, and parallel, coincident and perpendicular checks, all built on
 * UVector's tolerance-based direction tests. ToTPlane, CreatInTs and the Tekla constructors
 * convert to and from Tekla model planes, and the static Creat methods return null for degenerate
 * input instead of a plane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Drawing;

namespace ZENRERIX
{
    public class UPlane
    {
        private UPoint _Origin; //坐标系原点
        private UVector _AxisX;  //X轴方向
        private UVector _AxisY; //Y轴方向
        #region get\set
        /// <summary>
        /// 坐标原点
        /// </summary>
        public UPoint Origin
        {
            get { return _Origin; }
            set { _Origin = value; }
        }
        /// <summary>
        /// X轴方向
        /// </summary>
        public UVector AxisX
        {
            get { return _AxisX; }
            set { _AxisX = value; }
        }
        /// <summary>
        /// Y轴方向
        /// </summary>
        public UVector AxisY
        {
            get { return _AxisY; }
            set { _AxisY = value; }
        }
        /// <summary>
        /// 法线方向
        /// </summary>
        public UVector Normal
        {
            get
            {
                // The normal is not unit length: its length is |X|·|Y|·sin θ. 取投影 and 取交点 divide
                // its magnitude back out.
                return _AxisX.Cross(_AxisY);
            }
        }
        /// <summary>
        /// 转变为坐标系
        /// </summary>
        public UCSystem uCoordinateSystem
        {
            get
            {
                return UCSystem.Creat(_Origin, _AxisX, _AxisY);
            }
        }
        /// <summary>
        /// 是否是一个平面
        /// </summary>
        public bool IsUPlane
        {
            get
            {
                return !_AxisX.是否广义共线(_AxisY);
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 实例化一个平面
        /// </summary>
        public UPlane()
        {
            _Origin = new UPoint(0, 0, 0);
            _AxisX = new UVector(1000, 0, 0);
            _AxisY = new UVector(0, 1000, 0);
        }
        /// <summary>
        /// 创建一个平面
        /// </summary>
        public UPlane(UPoint Origin, UVector Normal)
        {
            // Builds in-plane axes from a helper point A. A is the world origin, else (1000,0,0),
            // else (0,1000,0), using the first one for which A−Origin is not collinear with
            // Normal. A zero difference also counts as collinear, so an Origin equal to A moves on
            // to the next choice.
            UPoint uPointA = new UPoint(0, 0, 0); //过世界坐标系原点，创建平面
            if (Normal.是否广义共线(uPointA - Origin))
            {  //如果方向向量与A连线并行，那么就选择X点x
                uPointA = new UPoint(1000, 0, 0);
                if (Normal.是否广义共线(uPointA - Origin)) uPointA = new UPoint(0, 1000, 0); //如果还是不过关则改变A的方向
            }
            _Origin = new UPoint(Origin);
            // X = (A−O)×N is perpendicular to N and Y = N×X, so X×Y = |X|²·N and Normal keeps the
            // given direction. Example: O=(0,0,5) and N=(0,0,1) reject the world origin and use
            // A=(1000,0,0), giving X=(0,−1000,0), Y=(1000,0,0) and Normal (0,0,1000000).
            _AxisX = (uPointA - Origin).Cross(Normal); //求X轴
            _AxisY = (-1) * AxisX.Cross(Normal); //求Y轴
        }
        public UPlane(UPoint Origin, UVector uVectorX,UVector uVectorY)
        {
            _Origin = new UPoint(Origin);
            _AxisX = new UVector(uVectorX);
            _AxisY = new UVector(uVectorY);
        }
        public UPlane(UPlane plane):this(plane.Origin, plane.AxisX, plane.AxisY)
        { }
        /// <summary>
        /// 复制一个坐标系
        /// </summary>
        /// <param name="cs"></param>
        public UPlane(UCSystem cs) : this(cs.Origin, cs.AxisX, cs.AxisY) { }
        /// <summary>
        /// 实例化一个平面
        /// </summary>
        /// <param name="uPoint">原点</param>
        /// <param name="uPointX">X轴</param>
        /// <param name="uPointY">Y轴</param>
        public UPlane(UPoint uPoint, UPoint uPointX, UPoint uPointY) : this(uPoint, uPointX - uPoint, uPointY - uPoint)
        {

        }
        /// <summary>
        /// 泰勒平面构建对象
        /// </summary>
        public UPlane(Tekla.Structures.Model.Plane plane) : this(new UPoint(plane.Origin), new UVector(plane.AxisX), new UVector(plane.AxisY))
        {

        }

        /// <summary>
        /// 泰勒平面构建对象
        /// </summary>
        public UPlane(Tekla.Structures.Model.ControlPlane plane) : this(plane.Plane)
        {

        }
        /// <summary>
        /// 泰勒平面几何对象
        /// </summary>
        public UPlane(Tekla.Structures.Geometry3d.GeometricPlane plane) : this(new UPoint(plane.Origin), new UVector(plane.Normal))
        { }
        #endregion
        /// <summary>
        ///  复制平面
        /// </summary>
        public void CopyFrom(UPlane uPlane)
        {
            _Origin = new UPoint(uPlane._Origin);
            _AxisX = new UVector(uPlane._AxisX);
            _AxisY = new UVector(uPlane._AxisY);
        }
        /// <summary>
        /// 是否包含uPoint 
        /// </summary>
        public bool Contain(UPoint uPoint)
        {
            UVector V1 = uPoint - _Origin;
            // A point exactly at the origin is contained; any other point is tested by whether its
            // offset is perpendicular to the normal.
            if (V1.Length == 0)
            {
                return true;
            }
            else
                return V1.是否垂直(Normal);
        }

        /// <summary>
        /// 是否包含点uPoints
        /// </summary>
        public bool Contain(List<UPoint> uPoints)
        {
            // Returns false at the first point outside the plane; an empty list counts as
            // contained.
            for (int i = 1; i <= uPoints.Count; i++)
            {
                if (!Contain(uPoints[i - 1]))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 是否包含点uPoints
        /// </summary>
        public bool Contain(params UPoint[] uPoints)
        {
            return Contain(uPoints.ToList());
        }

        /// <summary>
        /// 绕着某条线旋转
        /// </summary>
        public void 旋转(ULine uLine, double 角度)
        {
            // The axis tips are built from the origin before it is rotated; each axis is then
            // rebuilt as rotated tip minus rotated origin.
            UPoint pX = _Origin + _AxisX;
            pX.旋转(uLine, 角度);
            UPoint pY = _Origin + _AxisY;
            pY.旋转(uLine, 角度);
            _Origin.旋转(uLine, 角度);
            _AxisX = pX - _Origin;
            _AxisY = pY - _Origin;
        }

        /// <summary>
        /// 获得一个坐标点的投影坐标
        /// </summary>
        /// <param name="uPoint">坐标点</param>
        /// <returns>投影坐标点</returns>
        public UPoint 取投影(UPoint uPoint)
        {
            // Moves the point along the normal by its signed distance, K = −N·(p−O)/|N|². Example:
            // the default plane has N=(0,0,1000000), and p=(5,5,3) gives K=−0.000003 and the
            // result (5,5,0).
            UVector 法线 = Normal;
            double D = -1 * 法线.Dot(uPoint - _Origin);
            double K = D / 法线.Length / 法线.Length;
            return uPoint + K * 法线;
        }

        /// <summary>
        /// 获得一个线段的投影线段
        /// </summary>
        /// <param name="uLine">线段</param>
        /// <returns>投影线段</returns>
        public ULine 取投影(ULine uLine)
        {
            return new ULine(取投影(uLine.StartPoint), 取投影(uLine.EndPoint));
        }
        /// <summary>
        /// 获得一个弧的投影弧
        /// </summary>
        /// <param name="弧">弧</param>
        /// <returns>投影弧</returns>
        public UArc 取投影(UArc 弧)
        {
            // An arc lying in this plane is copied, and an arc in a parallel plane has its three
            // points projected. Any other arc gives null, since projecting a circle onto a tilted
            // plane does not keep it circular.
            if (是否重合(弧.uPlane))
            {
                return new UArc(弧);
            }
            if (!是否平行(弧.uPlane))
            {
                return null;
            }
            UPoint 点1 = 取投影(弧.Point1);
            UPoint 点2 = 取投影(弧.Point2);
            UPoint 点3 = 取投影(弧.Point3);
            return new UArc(点1, 点2, 点3);
        }
        /// <summary>
        /// 获得多个点的投影点列
        /// </summary>
        /// <param name="uPoints">点列</param>
        /// <returns>投影点列</returns>
        public UPointList 取投影(List<UPoint> uPoints)
        {
            UPointList newPoints = new UPointList();
            for (int i = 1; i <= uPoints.Count; i++)
            {
                newPoints.Add(取投影(uPoints[i-1]));
            }
            return newPoints;
        }
        /// <summary>
        /// 获得一个多线段的的投影线段
        /// </summary>
        /// <param name="uPolyLine">多线段</param>
        /// <returns>投影多线段</returns>
        public UPolyLine 取投影(UPolyLine uPolyLine)
        {
            return new UPolyLine(取投影(uPolyLine.Points));
        }
        /// <summary>
        /// 获得平面与(无限长)直线的交点
        /// </summary>
        /// <param name="线起点">直线第一个坐标点</param>
        /// <param name="线终点">直线第二个坐标点</param>
        /// <returns>交点</returns>
        public UPoint 取交点(UPoint 线起点, UPoint 线终点)
        {
            // A direction perpendicular to the normal means the line runs parallel to the plane or
            // lies in it, so there is no single point and null is returned.
            if (Normal.是否垂直(线起点 - 线终点))
            {
                return null;
            }
            else
            {
                // K is the line parameter at which the line meets the plane; the normal's length
                // cancels out. Example: on the default plane, start (0,0,2) and end (0,0,−2) give
                // K=0.5 and the point (0,0,0).
                double K = Normal.Dot(Origin - 线起点) / Normal.Dot(线终点 - 线起点);
                return 线起点 + (线终点 - 线起点) * K;
            }
        }
        /// <summary>
        /// 获取两个平面的相交线段
        /// </summary>
        public ULine 取交线(UPlane plane)
        {
            ULine Line_New; //最终交线

            // Parallel or coincident planes have no single intersection line, so they give null.
            if (this.是否平行或重合(plane))
            {
                return null;
            }
            //求出交线的方向
            UVector lineUVector = this.Normal.Cross(plane.Normal);
            //求出两个面上，过原点且垂直于交线方向的两条直线
            ULine Line1 = new ULine(this.Origin, this.Origin + lineUVector.Cross(this.Normal));
            // Each helper line lies in its own plane and is perpendicular to the intersection
            // direction. Their shortest connection therefore runs along that direction, and its
            // ends lie on the intersection line.
            ULine Line2 = new ULine(plane.Origin, plane.Origin + lineUVector.Cross(plane.Normal));
            //求出两条直线最短连线的起点
            UPoint 起点 = Line1.取最短路径(Line2).StartPoint;
            //生成结果
            lineUVector.Length = 10000;
            Line_New = new ULine(起点, 起点 + lineUVector);
            return Line_New;
        }
        /// <summary>
        /// 是否垂直
        /// </summary>
        public bool 是否垂直(UPlane plane)
        {
            return this.Normal.是否垂直(plane.Normal);
        }
        /// <summary>
        /// 是否重合
        /// </summary>
        public bool 是否重合(UPlane 平面)
        {
            // Requires both normals to be non-zero and collinear, in either sense, and the other
            // plane's origin to lie in this plane.
            return Normal.是否广义共线(平面.Normal) && Contain(平面.Origin) && !Normal.IsZero && !平面.Normal.IsZero;
        }
        /// <summary>
        /// 是否平行
        /// </summary>
        public bool 是否平行(UPlane 平面)
        {
            // Same test as 是否重合 except that the other origin must lie outside this plane, so
            // coincident planes are not parallel here; 是否平行或重合 drops the origin test.
            return Normal.是否广义共线(平面.Normal) && !Contain(平面.Origin) && !Normal.IsZero && !平面.Normal.IsZero;
        }
        /// <summary>
        /// 是否平行或重合
        /// </summary>
        public bool 是否平行或重合(UPlane 平面)
        {
            return Normal.是否广义共线(平面.Normal) && !Normal.IsZero && !平面.Normal.IsZero;
        }


        public Tekla.Structures.Model.ControlPlane ToTPlane()
        {
            Tekla.Structures.Model.Plane plane = new Tekla.Structures.Model.Plane();
            plane.Origin = _Origin.ToTPoint();
            plane.AxisX = _AxisX.ToTVector();
            // AxisY is sent as N×X, which is perpendicular to X within the plane, scaled to the
            // original AxisY length; a skewed AxisY is therefore squared up.
            UVector v = ((-1) * (_AxisX.Cross(Normal)));
            v.Length = (this._AxisY.Length);
            plane.AxisY = v.ToTVector();
            return new Tekla.Structures.Model.ControlPlane(plane, false);
        }
        /// <summary>
        /// 在指定的长宽中创建
        /// </summary>
        public Tekla.Structures.Model.ControlPlane CreatInTs(double 长度, double 宽度)
        {
            // Works on a copy whose axis lengths set the size, leaving this plane unchanged. The
            // getters return the copy's own vectors, so setting their Length resizes the copy.
            UPlane uPlane = new UPlane(this);
            uPlane.AxisX.Length = 长度;
            uPlane.AxisY.Length = 宽度;
            return uPlane.CreatInTs();
        }

        /// <summary>
        /// 创建到模型里
        /// </summary>
        public Tekla.Structures.Model.ControlPlane CreatInTs()
        {
            Tekla.Structures.Model.ControlPlane CPlane = ToTPlane();
            // The plane is only adjusted and committed after a successful Insert; otherwise the
            // method returns null.
            if (CPlane.Insert())
            {
                CPlane.Select(); //将辅助视图选中
                Tekla.Structures.Model.Plane plane = CPlane.Plane;
                UPoint p = new UPoint(plane.Origin);
                UVector v1 = new UVector(plane.AxisX);
                UVector v2 = new UVector(plane.AxisY);

                // Insets the plane by 20 units on every side: the origin moves 20 along each axis
                // and each axis shortens by 40. Example: 1000 by 500 axes become 960 by 460, and
                // the origin shifts by (20,20) in plane coordinates.
                plane.Origin = (p + 20 / v1.Length * v1 + 20 / v2.Length * v2).ToTPoint();
                plane.AxisX = ((1 - 40 / v1.Length) * v1).ToTVector();
                plane.AxisY = ((1 - 40 / v2.Length) * v2).ToTVector();
                CPlane.Modify();
                new Tekla.Structures.Model.Model().CommitChanges();
                return CPlane;
            }
            else
                return null;
        }
        /// <summary>
        /// 移动
        /// </summary>
        public void 移动(UVector uVector)
        {
            _Origin += uVector;
        }
        /// <summary>
        ///沿着uVector方向移动距离
        /// </summary>        
        public void 移动(UVector uVector, double 距离)
        {
            // Copies the direction so the caller's vector is left untouched; a zero vector leaves
            // the plane where it is.
            UVector d = new UVector(uVector);
            d.Length = 距离;
            移动(d);
        }

        /// <summary>
        /// 创建一个类
        /// </summary>
        public static UPlane Creat(UPoint uPoint, UPoint uPointX,UPoint uPointY)
        {
            // Null when the three points do not span a plane, which includes a point equal to
            // uPoint.
            if ((uPointX - uPoint).是否广义共线(uPointY - uPoint))
            {
                return null;
            }
            return new UPlane(uPoint, uPointX - uPoint, uPointY - uPoint); //构建一个我们自己能用的点坐标系
        }
        /// <summary>
        /// 创建一个类
        /// </summary>
        public static UPlane Creat(UPoint point, UVector vectorX, UVector vectorY)
        {
            if (vectorX.是否广义共线(vectorY))
            {
                return null;
            }
            return new UPlane(point, vectorX, vectorY); //构建一个我们自己能用的点坐标系
        }
        /// <summary>
        /// 创建一个类
        /// </summary>
        public static UPlane Creat(UPointList UPoints)
        {
            // Takes the first point, then the first later point that differs from it as point2,
            // then the first point after point2 that forms a non-collinear triple. Example: A, A,
            // B, C gives point2 = B and the plane through A, B and C.
            if (UPoints.Count < 3) return null; //点数量不够
            UPoint point1 = UPoints[0];
            UPoint point2 = null;
            int 第二点序号 = 0;
            // The search for point2 checks indexes 1 to Count−2. 第二点序号 holds point2's index plus
            // one, so the next loop starts right after point2.
            for (int i = 2; i < UPoints.Count; i++)
            {
                if (!(UPoints[i - 1].是否相等(point1)))
                {
                    point2 = UPoints[i - 1];
                    第二点序号 = i;
                    break;
                }
            }
            if (point2 == null) return null; //只有一个点
            for (int i = 第二点序号 + 1; i <= UPoints.Count; i++)
            {
                UPlane 平面 = Creat(point1, point2, UPoints[i - 1]);
                if (!(平面 is null)) return 平面;
            }

            return null;
            }

        }
}
