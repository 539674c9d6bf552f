/*
 * Models a local coordinate frame as an origin plus X and Y axis vectors, which need be neither
 * unit length nor perpendicular; Z is computed on demand as X×Y. TransformToGlobal and
 * TransformToLocal both rebuild an orthogonal basis from X, Z×X and Z, and they scale or divide by
 * component lengths, so axis lengths never change converted coordinates. Frames can be built from
 * or turned into Tekla coordinate systems and UPlane, and 移动 and 旋转 change the instance in place.
 */
using System.Collections.Generic;

namespace ZENRERIX
{
    public class UCSystem
    {
        /// <summary>
        /// The Origin, AxisX and AxisY setters store the given object itself, whereas the
        /// constructors and CopyFrom store new instances.
        /// </summary>
        private UPoint _Origin; //坐标系原点
        private UVector _AxisX;  //X轴方向
        private UVector _AxisY; //Y轴方向
        #region 属性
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
        /// Z轴方向
        /// </summary>
        public UVector AxisZ
        {
            get
            {
                // Its length is |X|·|Y|·sin θ, e.g. 1000·1000 = 1,000,000 for the default axes;
                // within this class only its direction is used.
                return _AxisX.Cross(_AxisY);
            }
        }
        /// <summary>
        /// 是否是一个坐标系
        /// </summary>
        public bool IsUCSystem
        {
            get
            {
                // 是否广义共线 also counts a zero vector as collinear with anything, so a zero axis
                // makes this false too.
                return !_AxisX.是否广义共线(_AxisY);
            }
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// Default frame: world origin, with X and Y axes 1000 units long along the global X and Y
        /// directions.
        /// </summary>
        public UCSystem() : this(new UPoint(0, 0, 0), new UVector(1000, 0, 0), new UVector(0, 1000, 0))
        { }

        /// <summary>
        /// Wraps each input in a new instance, so later changes to the caller's objects do not
        /// reach this frame.
        /// </summary>
        public UCSystem(UPoint origin,UVector vectorX,UVector vectorY)
        {
            _Origin = new UPoint(origin);
            _AxisX = new UVector(vectorX);
            _AxisY = new UVector(vectorY);
        }
        /// <summary>
        /// 泰勒坐标系，转换为该对象
        /// </summary>
        /// <param name="tcs"></param>
        public UCSystem(Tekla.Structures.Geometry3d.CoordinateSystem tcs) : this(new UPoint(tcs.Origin), new UVector(tcs.AxisX), new UVector(tcs.AxisY))
        { }
        /// <summary>
        /// 复制一个坐标系
        /// </summary>
        /// <param name="plane"></param>
        public UCSystem(UPlane plane) : this(plane.Origin, plane.AxisX, plane.AxisY)
        { }
        /// <summary>
        /// 创建一个坐标系
        /// </summary>
        /// <param name="origin">原点</param>
        /// <param name="vectorZ">坐标系的Z轴与该方向平行</param>
        public UCSystem(UPoint origin, UVector vectorZ) : this(new UPlane(origin, vectorZ))
        { }
        /// <summary>
        /// 复制一个坐标系
        /// </summary>
        /// <param name="cs"></param>
        public UCSystem(UCSystem cs) : this(cs.Origin, cs.AxisX, cs.AxisY)
        { }
        #endregion
        /// <summary>
        /// 是否相同坐标系
        /// </summary>
        public bool 是否相等(UCSystem uCoordinateSystem)
        {
            // Compares the origin, then only the directions of X and Z, which fix the
            // orthogonalised Y direction; axis lengths are ignored.
            return _Origin.是否相等(uCoordinateSystem.Origin) && _AxisX.是否同向(uCoordinateSystem.AxisX) && AxisZ.是否同向(uCoordinateSystem.AxisZ);
        }
        /// <summary>
        /// 复制一个当前坐标系
        /// </summary>
        public void CopyFrom(UCSystem uCoordinateSystem)
        {
            _Origin = new UPoint(uCoordinateSystem._Origin);
            _AxisX = new UVector(uCoordinateSystem._AxisX);
            _AxisY = new UVector(uCoordinateSystem._AxisY);
        }
        /// <summary>
        /// 转换为泰勒坐标系
        /// </summary>
        public Tekla.Structures.Geometry3d.CoordinateSystem ToTCoordinateSystem()
        {
            return new Tekla.Structures.Geometry3d.CoordinateSystem(Origin.ToTPoint(), AxisX.ToTVector(), AxisY.ToTVector());
        }
        /// <summary>
        /// 在原本坐标系中的坐标值转到全局坐标系中的坐标值
        /// </summary>
        public UPoint TransformToGlobal(UPoint uPoint)
        {
            // Orthogonal basis: X itself, Z×X (the part of Y perpendicular to X) and Z. Example:
            // X=(1,0,0) and Y=(1,1,0) give Z=(0,0,1) and a second axis of (0,1,0).
            UVector x分量 = new UVector(_AxisX);
            UVector y分量 = _AxisX.Cross(_AxisY).Cross(_AxisX);
            UVector z分量 = _AxisX.Cross(_AxisY);
            // Setting each Length to a coordinate scales that axis to that many units, because the
            // setter multiplies by value/L; a negative coordinate reverses the axis and a zero
            // coordinate collapses it.
            x分量.Length = uPoint.X; 
            y分量.Length = uPoint.Y; 
            z分量.Length = uPoint.Z;
            UPoint resultPoint = _Origin + x分量 + y分量 + z分量;
            // The + operator keeps _Origin's 轮廓, so the input point's value is copied back here.
            resultPoint.轮廓 = uPoint.轮廓;//线有这个
            return resultPoint;
        }
        /// <summary>
        /// 在原本坐标系中的坐标值转到全局坐标系中的坐标值
        /// </summary>
        public List<UPoint> TransformToGlobal(List<UPoint> uPoints)
        {
            List<UPoint> points = new List<UPoint>();
            for (int i = 1; i <= uPoints.Count; i++)
            {
                points.Add(TransformToGlobal(uPoints[i - 1]));
            }
            return points;
        }
        /// <summary>
        /// 将全局坐标系中的坐标值转到在当前坐标系中的坐标值
        /// </summary>
        public UPoint TransformToLocal(UPoint uPoint)
        {            
            UVector x分量 = _AxisX;//decompose按照坐标系的X轴方向的分量
            UVector y分量 = _AxisX.Cross(_AxisY).Cross(_AxisX);
            UVector z分量 = _AxisX.Cross(_AxisY);
            UVector vector = uPoint - _Origin;
            // Each coordinate is the dot product divided by the axis length, i.e. a projection
            // onto the unit axis, which undoes TransformToGlobal. Example: origin (0,0,0),
            // X=(1000,0,0), Y=(1000,1000,0) and point (3,4,5) give Z=(0,0,1e6), Z×X=(0,1e9,0) and
            // result (3,4,5).
            double x = vector.Dot(x分量) / x分量.Length;
            double y = vector.Dot(y分量) / y分量.Length;
            double z = vector.Dot(z分量) / z分量.Length;
            return new UPoint(x, y, z, uPoint.轮廓);
        }
        /// <summary>
        /// 将全局坐标系中的坐标值转到在当前坐标系中的坐标值
        /// </summary>
        public List<UPoint> TransformToLocal(List<UPoint> uPoints)
        {
            List<UPoint> points = new List<UPoint>();
            for (int i = 1; i <= uPoints.Count; i++)
            {
                points.Add(TransformToLocal(uPoints[i - 1]));
            }
            return points;
        }
        /// <summary>
        /// 根据uVector方向移动当前坐标系
        /// </summary>
        public void 移动(UVector uVector)
        {
            // Only the origin moves; the axes keep their direction and length.
            _Origin += uVector;
        }
        /// <summary>
        /// 平移距离
        /// </summary>
        public void 移动(UVector uVector, double 距离)
        {
            // Copies the direction so the caller's vector is not rescaled; a zero vector stays
            // zero, and the frame then does not move.
            UVector d = new UVector(uVector);
            d.Length = 距离;
            移动(d);
        }
        /// <summary>
        /// 将坐标系绕着某条线旋转
        /// </summary>
        /// <remarks>
        /// 没有测试过这样会不会坐标系轴方向会变长或者变短从而导致不在原来的平面上，从而导致问题。
        /// </remarks>
        public void 旋转(ULine uLine, double 角度)
        {
            // Rotates the origin and the two axis tips as points, then rebuilds each axis as tip
            // minus rotated origin, so the axes turn together with the frame.
            UPoint pO = new UPoint(this._Origin);
            UPoint pX = this._Origin + this._AxisX;
            UPoint pY = this._Origin + this._AxisY;
            pO.旋转(uLine, 角度);
            pX.旋转(uLine, 角度);
            pY.旋转(uLine, 角度);
            this._Origin = pO;
            this._AxisX = pX - pO;
            this._AxisY = pY - pO;
        }
        /// <summary>
        /// 将坐标系绕着坐标点旋转 【仅限界面，不支持创建后】
        /// </summary>
        /// <param name="viewplane">旋转所在平面</param>
        /// <param name="point">旋转点，确定旋转中心线上的一个点</param>
        /// <param name="角度">顺时针为正 值,范围在 -180~180度直接</param>
        /// <remarks>
        /// 基于上面旋转代码编写。
        /// </remarks>
        public void 旋转(UPlane viewplane, UPoint point, double 角度)
        {
            // The rotation line passes through point along the view plane's normal.
            ULine line = new ULine(point, point + viewplane.Normal);
            旋转(line, 角度);
        }
        /// <summary>
        /// 应用于确定平面方向的数据生成建立坐标系
        /// </summary>
        public static UCSystem Creat(UPointList list)
        {
            // Null when UPlane.Creat finds no three usable non-collinear points.
            UPlane uPlane = UPlane.Creat(list);
            if (uPlane == null) return null; //点数量不够或者点都在同一直线上
            return new UCSystem(uPlane.Origin, uPlane.AxisX, uPlane.AxisY);
        }
        public static UCSystem Creat(UPoint origin, UVector VectorX, UVector VectorY)
        {
            // Null instead of a frame whose axes are collinear or zero.
            if (VectorX.是否广义共线(VectorY))
            {
                return null;
            }
            return new UCSystem(origin, VectorX, VectorY);
        }
    }
}
