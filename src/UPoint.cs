using System;
using Tekla.Structures.Model;

namespace ZENRERIX
{
    /// <summary>
    /// 坐标点。轮廓 keeps the chamfer of the ContourPoint it came from, so a point list read from a
    /// contour gives the same chamfers back.
    /// </summary>
    public class UPoint
    {
        public double X;
        public double Y;
        public double Z;
        /// <summary>
        /// 轮廓点的倒角
        /// </summary>
        public Chamfer 轮廓;

        public UPoint()
        {
        }
        public UPoint(double X, double Y, double Z)
        {
            this.X = X;
            this.Y = Y;
            this.Z = Z;
        }
        public UPoint(double X, double Y, double Z, Chamfer 轮廓) : this(X, Y, Z)
        {
            this.轮廓 = 轮廓;
        }
        /// <summary>
        /// 复制一个点
        /// </summary>
        public UPoint(UPoint uPoint) : this(uPoint.X, uPoint.Y, uPoint.Z, uPoint.轮廓)
        {
        }
        /// <summary>
        /// 由向量创建点
        /// </summary>
        public UPoint(UVector uVector) : this(uVector.X, uVector.Y, uVector.Z)
        {
        }
        /// <summary>
        /// 泰勒点，轮廓点带上倒角
        /// </summary>
        public UPoint(Tekla.Structures.Geometry3d.Point TPoint) : this(TPoint.X, TPoint.Y, TPoint.Z, (TPoint as ContourPoint)?.Chamfer)
        {
        }
        /// <summary>
        /// 由数组创建点
        /// </summary>
        /// <param name="D">二维或三维坐标数组</param>
        public UPoint(double[] D)
        {
            // As in UVector: any other length leaves the point at zero.
            if (D.Length == 2)
            {
                X = D[0];
                Y = D[1];
            }
            else if (D.Length == 3)
            {
                X = D[0];
                Y = D[1];
                Z = D[2];
            }
        }

        public Tekla.Structures.Geometry3d.Point ToTPoint()
        {
            return new Tekla.Structures.Geometry3d.Point(X, Y, Z);
        }
        public double[] To3dDouble()
        {
            return new double[] { X, Y, Z };
        }
        public double 取距离(UPoint uPoint)
        {
            return (this - uPoint).Length;
        }
        public UPoint 取中点(UPoint uPoint)
        {
            return new UPoint((X + uPoint.X) / 2, (Y + uPoint.Y) / 2, (Z + uPoint.Z) / 2);
        }
        /// <summary>
        /// 距离在长度差以内
        /// </summary>
        public bool 是否相等(UPoint uPoint)
        {
            return (this - uPoint).IsZero;
        }
        /// <summary>
        /// 绕线旋转，角度为度，按右手法则绕线的方向(起点到终点)：从终点看逆时针为正。
        /// UCSystem.旋转说的顺时针为正是视图内容看上去的转向(视图坐标系本身绕朝向观者的法线逆时针转)。
        /// </summary>
        public void 旋转(ULine uLine, double 角度)
        {
            UVector k = uLine.Direction.Normal;
            if (k.IsZero) return;
            // Rodrigues: v' = v cos + (k × v) sin + k (k·v)(1 - cos).
            double a = 角度 * Math.PI / 180;
            UVector v = this - uLine.StartPoint;
            UVector r = Math.Cos(a) * v + Math.Sin(a) * k.Cross(v) + k.Dot(v) * (1 - Math.Cos(a)) * k;
            X = uLine.StartPoint.X + r.X;
            Y = uLine.StartPoint.Y + r.Y;
            Z = uLine.StartPoint.Z + r.Z;
        }
        /// <summary>
        /// 关于平面镜像
        /// </summary>
        public void 镜像(UPlane uPlane)
        {
            UPoint 投影 = uPlane.取投影(this);
            X = 2 * 投影.X - X;
            Y = 2 * 投影.Y - Y;
            Z = 2 * 投影.Z - Z;
        }

        public static UVector operator -(UPoint uPoint1, UPoint uPoint2)
        {
            return new UVector(uPoint1.X - uPoint2.X, uPoint1.Y - uPoint2.Y, uPoint1.Z - uPoint2.Z);
        }
    }
}
