/*
 * A mutable 3D vector with arithmetic operators, conversions to Tekla vectors and UPoint, and
 * direction tests. Most tests compare lengths against the absolute tolerance 长度差, so their results
 * depend on vector magnitude. Because 长度差 is a public static field, changing it changes every test
 * at once. Operators that mix UPoint and UVector return new UPoint values carrying the point's 轮廓.
 */
using System;

namespace ZENRERIX
{
    public class UVector
    {
        /// <summary>
        /// 长度认为零的值
        /// </summary>
        public static double 长度差 = 0.001;

        public double X;
        public double Y;
        public double Z;

        /// <summary>
        /// 长度
        /// </summary>
        public double Length
        {
            get
            {
                return Math.Sqrt(X * X + Y * Y + Z * Z);
            }
            // Scales the vector by value/L, so a negative value also reverses it and 0 collapses
            // it; a zero-length vector stays zero whatever is assigned. Example: (3,4,0) with
            // Length = 10 becomes (6,8,0).
            set
            {
                double L = Math.Sqrt(X * X + Y * Y + Z * Z);
                if (L == 0) { }
                else
                {
                    double k = value / L;
                    X = X * k;
                    Y = Y * k;
                    Z = Z * k;
                }
            }
        }

        /// <summary>
        /// 长度是否在长度差以内
        /// </summary>
        public bool IsZero
        {
            get
            {
                return Length <= 长度差;
            }
        }

        /// <summary>
        /// 单位化
        /// </summary>
        public UVector Normal
        {
            get
            {
                // Works on a copy, so this vector is unchanged; a zero vector yields a zero
                // vector, not a unit one.
                UVector nVector = new UVector(this);
                nVector.Length = 1;
                return nVector;
            }
        }

        /// <summary>
        /// 由坐标点创建向量
        /// </summary>
        public UVector(UPoint uPoint) : this(uPoint.X, uPoint.Y, uPoint.Z)
        {
        }
        /// <summary>
        /// 复制一个向量
        /// </summary>
        public UVector(UVector uVector) : this(uVector.X, uVector.Y, uVector.Z)
        {
        }

        /// <summary>
        /// 创建一个向量
        /// </summary>
        public UVector(double X, double Y, double Z)
        {
            this.X = X;
            this.Y = Y;
            this.Z = Z;
        }

        /// <summary>
        /// 转换为向量
        /// </summary>
        /// <param name="TVector">泰勒向量</param>
        public UVector(Tekla.Structures.Geometry3d.Vector TVector) : this(TVector.X, TVector.Y, TVector.Z)
        { }

        /// <summary>
        /// 由数组创建向量
        /// </summary>
        /// <param name="D">二维或三维坐标数组</param>
        public UVector(double[] D)
        {
            // Arrays of any other length leave X, Y and Z at 0.
            if (D.Length == 2)
            {
                X = D[0];
                Y = D[1];
                Z = 0;
            }
            else if (D.Length == 3)
            {
                X = D[0];
                Y = D[1];
                Z = D[2];
            }
        }


        /// <summary>
        /// 是否相同
        /// </summary>
        public bool 是否相等(UVector uVector)
        {
            // Equal when the difference is within 长度差; for example, (0,0,0) and (0.0005,0,0) count
            // as equal.
            return (this - uVector).IsZero;
        }
        /// <summary>
        /// 输出文本
        /// </summary>
        public override string ToString()
        {
            return "(" + X.ToString() + "," + Y.ToString() + "," + Z.ToString() + ")";
        }
        /// <summary>
        /// 复制一个向量
        /// </summary>
        public void CopyFrom(UVector uVector)
        {
            X = uVector.X;
            Y = uVector.Y;
            Z = uVector.Z;
        }

        /// <summary>
        /// 数组形式
        /// </summary>
        public double[] To3dDouble()
        {
            return new double[] { X, Y, Z };
        }


        /// <summary>
        /// 转变为其他类型向量
        /// </summary>
        public UPoint ToUPoint()
        {
            return new UPoint(this);
        }

        /// <summary>
        /// 点乘
        /// </summary>
        public double Dot(UVector uVector)
        {
            return X * uVector.X + Y * uVector.Y + Z * uVector.Z;
        }

        /// <summary>
        /// 叉乘
        /// </summary>
        public UVector Cross(UVector uVector)
        {
            return new UVector(Y * uVector.Z - Z * uVector.Y, Z * uVector.X - X * uVector.Z, X * uVector.Y - Y * uVector.X);
        }

        /// <summary>
        /// 转换为泰勒向量
        /// </summary>
        public Tekla.Structures.Geometry3d.Vector ToTVector()
        {
            return new Tekla.Structures.Geometry3d.Vector(X, Y, Z);
        }


        /// <summary>
        /// 是否同向
        /// </summary>
        public bool 是否同向(UVector uVector)
        {
            // Same sense when |this|+|u| = |this+u| within 长度差, the triangle equality; for
            // example, (1,0,0) and (2,0,0) give 1+2=3. With an absolute tolerance, longer vectors
            // need a smaller angle between them to pass.
            if (this.IsZero || uVector.IsZero) return false;
            double L1 = this.Length;
            double L2 = uVector.Length;
            double L3 = (uVector + this).Length;
            return Math.Abs(L1 + L2 - L3) <= 长度差;
        }
        /// <summary>
        /// 是否反向
        /// </summary>
        public bool 是否反向(UVector uVector)
        {
            if (this.IsZero || uVector.IsZero) return false;
            double L1 = this.Length;
            double L2 = uVector.Length;
            double L3 = (uVector + this).Length;
            // Opposite sense when ||this|−|u|| = |this+u|; for example, (1,0,0) and (−2,0,0) give
            // |1−2| = 1 = |(−1,0,0)|.
            return Math.Abs(Math.Abs(L1 - L2) - L3) <= 长度差;
        }
        /// <summary>
        /// 是否广义共线
        /// </summary>
        public bool 是否广义共线(UVector uVector)
        {
            // Accepts either sense and has no zero check. A zero vector makes L3 equal the other
            // length, so it counts as collinear with everything; 是否共线 runs the same test but
            // rejects zero vectors.
            double L1 = this.Length;
            double L2 = uVector.Length;
            double L3 = (uVector + this).Length;
            return Math.Abs(L1 + L2 - L3) <= 长度差 || Math.Abs(Math.Abs(L1 - L2) - L3) <= 长度差;
        }
        /// <summary>
        /// 是否共线
        /// </summary>
        public bool 是否共线(UVector uVector)
        {
            if (this.IsZero || uVector.IsZero) return false;
            double L1 = this.Length;
            double L2 = uVector.Length;
            double L3 = (uVector + this).Length;
            return Math.Abs(L1 + L2 - L3) <= 长度差 || Math.Abs(Math.Abs(L1 - L2) - L3) <= 长度差;
        }
        /// <summary>
        /// 是否垂直
        /// </summary>
        public bool 是否垂直(UVector uVector)
        {
            if (this.IsZero || uVector.IsZero) return false;
            UVector V1 = new UVector(this);
            UVector V2 = new UVector(uVector);
            V1.Length = 1;
            V2.Length = 1;
            // For unit vectors |V1+V2| = √(2+2cosθ), which is √2 ≈ 1.414213562 exactly when they
            // are perpendicular. The default 0.001 tolerance allows |cosθ| up to about 0.0014,
            // roughly 0.08°.
            return Math.Abs((V1 + V2).Length - 1.414213562) <= 长度差;
        }
        /// <summary>
        /// 广义垂直     零向量认为是垂直于任何向量的
        /// </summary>
        public bool 是否广义垂直(UVector uVector)
        {
            // Differs from 是否垂直 only in treating a zero vector as perpendicular to everything.
            if (this.IsZero || uVector.IsZero) return true;
            UVector V1 = new UVector(this);
            UVector V2 = new UVector(uVector);
            V1.Length = 1;
            V2.Length = 1;
            return Math.Abs((V1 + V2).Length - 1.414213562) <= 长度差;
        }
        /// <summary>
        /// 获取夹角的等分线方向向量
        /// </summary>
        public UVector 取夹角等分向量(UVector vector)
        {
            UVector v1 = new UVector(this);
            UVector v2 = new UVector(vector);
            double L1 = v1.Length;
            double L2 = v2.Length;
            // Scales the shorter vector up to the longer one's length, so the two form a rhombus
            // whose diagonal bisects the angle. The result is taken from UPoint.取中点 of the two
            // tips. Example: (2,0,0) and (0,1,0) become (2,0,0) and (0,2,0).
            if (L1 > L2)
            {
                v2.Length = L1;
            }
            else
            {
                v1.Length = L2;
            }
            return new UVector(new UPoint(v1).取中点(new UPoint(v2)));
        }
        /// <summary>
        /// 取夹角
        /// </summary>
        public double 取夹角(UVector vector)
        {
            // The cosine is clamped to [−1, 1] so that rounding just outside that range cannot
            // make Math.Acos return NaN. The result is in degrees, from 0 to 180; GetAngleBetween
            // computes the same value.
            return Math.Acos(Math.Max(-1, Math.Min(1, Dot(vector) / Length / vector.Length))) * 180 / Math.PI;
        }
        public static double GetAngleBetween(UVector UVector1, UVector UVector2)
        {
            return Math.Acos(Math.Max(-1, Math.Min(1, UVector1.Dot(UVector2) / UVector1.Length / UVector2.Length))) / Math.PI * 180;
        }


        /// <summary>
        /// 取本向量方向上的最小和最大点
        /// </summary>
        public UPoint[] 取极点(params UPoint[] points)
        {
            // Walks the points once, replacing the max when a point lies further along this vector
            // and the min when it lies further against it. Ties keep the earlier point, an empty
            // array throws at points[0], and copies are returned as {min, max}.
            UPoint PointMin = points[0];
            UPoint PointMax = points[0];
            for (int i = 2; i <= points.Length; i++)
            {
                UPoint pt = points[i - 1];
                if ((pt - PointMax).Dot(this) > 0) PointMax = pt;
                if ((pt - PointMin).Dot(this) < 0) PointMin = pt;
            }
            return new UPoint[] {
                new UPoint(PointMin),
        new UPoint(PointMax)
    };
        }

        /// <summary>
        /// 取负值
        /// </summary>
        public static UVector operator -(UVector uVector)
        {
            return -1 * new UVector(uVector);
        }

        /// <summary>
        /// 乘一个数字
        /// </summary>
        public static UVector operator *(double Multiplier, UVector uVector)
        {
            return new UVector(uVector.X * Multiplier, uVector.Y * Multiplier, uVector.Z * Multiplier);
        }/// <summary>
         /// 乘一个数字
         /// </summary>
        public static UVector operator *(UVector uVector, double Multiplier)
        {
            return new UVector(uVector.X * Multiplier, uVector.Y * Multiplier, uVector.Z * Multiplier);
        }
        /// <summary>
        ///坐标加上向量
        /// </summary>
        public static UPoint operator +(UPoint uPoint, UVector uVector)
        {
            return new UPoint(uPoint.X + uVector.X, uPoint.Y + uVector.Y, uPoint.Z + uVector.Z, uPoint.轮廓);
        }
        /// <summary>
        /// 向量加上坐标
        /// </summary>
        public static UPoint operator +(UVector uVector, UPoint uPoint)
        {
            return new UPoint(uPoint.X + uVector.X, uPoint.Y + uVector.Y, uPoint.Z + uVector.Z, uPoint.轮廓);
        }
        public static UPoint operator -(UPoint uPoint1, UVector uVector)
        {
            return new UPoint(uPoint1.X - uVector.X, uPoint1.Y - uVector.Y, uPoint1.Z - uVector.Z, uPoint1.轮廓);
        }
        /// <summary>
        /// 向量相加
        /// </summary>
        public static UVector operator +(UVector UVector1, UVector UVector2)
        {
            return new UVector(UVector1.X + UVector2.X, UVector1.Y + UVector2.Y, UVector1.Z + UVector2.Z);
        }
        /// <summary>
        /// 相减
        /// </summary>
        public static UVector operator -(UVector uVector1, UVector uVector2)
        {
            return new UVector(uVector1.X - uVector2.X, uVector1.Y - uVector2.Y, uVector1.Z - uVector2.Z);
        }
        /// <summary>
        /// 求放倍数,v1/v2
        /// </summary>
        public static double operator /(UVector uVector1, UVector uVector2)
        {
            // Ratio of lengths only, ignoring direction; for example, (0,4,0)/(2,0,0) gives 2.
            return uVector1.Length / uVector2.Length;
        }
    }
}
