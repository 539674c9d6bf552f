/*
 * Converts Tekla coordinate systems between the current work plane and global coordinates, and
 * derives view frames from them. Each view method first maps its input to global, so its result
 * depends on the work plane that is active when it is called. The model view methods branch on
 * whether the global X axis points straight up, straight down, or has all three components
 * nonzero, and build their axes from the global vertical. The local view methods instead turn the
 * frame by -90 degrees about its own X or Y axis through the integer rotation overload.
 */
using System;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
namespace ZENRERIX
{
    public sealed class TS坐标系
    {

        /// <summary>
        /// Returns 1 for the same direction, -1 for opposite directions and 0 otherwise. It
        /// compares the length of the sum with the sum and the difference of the two lengths, after
        /// scaling by 1000 so that rounding tolerates gaps of about 0.5 scaled units. Example:
        /// (1,0,0) and (2,0,0) give 3000-1000-2000=0, so 1. Example: (1,0,0) and (-2,0,0) give
        /// 1000-|1000-2000|=0, so -1. A zero vector makes the first test hold, so it returns 1.
        /// </summary>
        public static int 比较方向(Vector 向量1, Vector 向量2)
        {
            Vector 向量11 = new Vector(向量1.X * 1000, 向量1.Y * 1000, 向量1.Z * 1000);
            Vector 向量22 = new Vector(向量2.X * 1000, 向量2.Y * 1000, 向量2.Z * 1000);
            Vector 向量3 = new Vector(向量11.X + 向量22.X, 向量11.Y + 向量22.Y, 向量11.Z + 向量22.Z);
            double N向量11 = Math.Sqrt(向量11.X * 向量11.X + 向量11.Y * 向量11.Y + 向量11.Z * 向量11.Z);
            double N向量22 = Math.Sqrt(向量22.X * 向量22.X + 向量22.Y * 向量22.Y + 向量22.Z * 向量22.Z);
            double N向量3 = Math.Sqrt(向量3.X * 向量3.X + 向量3.Y * 向量3.Y + 向量3.Z * 向量3.Z);
            if (Math.Round(N向量3 - N向量11 - N向量22) == 0)
            {
                return 1;
            }
            else if (Math.Round(N向量3 - Math.Abs(N向量11 - N向量22)) == 0)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        public static CoordinateSystem 取模型前视图坐标系(CoordinateSystem 坐标系)
        {
            CoordinateSystem 新坐标系 = 坐标系工作平面到全局(坐标系);
            Vector 垂直向量 = new Vector(0, 0, 1000);
            CoordinateSystem 前视图坐标系 = new CoordinateSystem();
            // These are exact equality tests on the global X axis. An axis with only one or two
            // zero components, such as a horizontal one, falls through to the else branch.
            if (新坐标系.AxisX.X == 0 && 新坐标系.AxisX.Y == 0 && 新坐标系.AxisX.Z > 0)//左视
            {
                // Y always ends up pointing up here, because X is vertical and is kept or negated
                // according to its sign.
                前视图坐标系.AxisX = 新坐标系.AxisY * -1;
                前视图坐标系.AxisY = 新坐标系.AxisX;
            }
            else if (新坐标系.AxisX.X == 0 && 新坐标系.AxisX.Y == 0 && 新坐标系.AxisX.Z < 0)//右视
            {
                前视图坐标系.AxisX = 新坐标系.AxisY * -1;
                前视图坐标系.AxisY = 新坐标系.AxisX * -1;
            }
            else if (新坐标系.AxisX.X != 0 && 新坐标系.AxisX.Y != 0 && 新坐标系.AxisX.Z != 0)//自定义视图方向
            {
                // Crossing twice with the vertical and negating leaves the horizontal projection
                // of X scaled by 1000 squared. For X (1,1,1) this gives (1000,-1000,0), then
                // (-1e6,-1e6,0), and after negation (1e6,1e6,0).
                前视图坐标系.AxisX = 新坐标系.AxisX.Cross(垂直向量).Cross(垂直向量) * -1;
                前视图坐标系.AxisY = 垂直向量;
            }
            else
            {
                // Returns the argument as passed, not its global conversion. The origin of the
                // frames built above is never assigned.
                return 坐标系;
            }
            return 前视图坐标系;
        }



        public static CoordinateSystem 取模型顶视图坐标系(CoordinateSystem 坐标系)
        {
            CoordinateSystem 新坐标系 = 坐标系工作平面到全局(坐标系);
            Vector 垂直向量 = new Vector(0, 0, 1000);
            CoordinateSystem 顶视图坐标系 = new CoordinateSystem();
            if (新坐标系.AxisX.X == 0 && 新坐标系.AxisX.Y == 0 && 新坐标系.AxisX.Z > 0)//后视
            {
                // The cross product of X and Y is the frame's normal, negated here and taken
                // unchanged in the downward case below.
                顶视图坐标系.AxisX = 新坐标系.AxisX.Cross(新坐标系.AxisY) * -1;
                顶视图坐标系.AxisY = 新坐标系.AxisX;
            }
            else if (新坐标系.AxisX.X == 0 && 新坐标系.AxisX.Y == 0 && 新坐标系.AxisX.Z < 0)//前视
            {
                顶视图坐标系.AxisX = 新坐标系.AxisX.Cross(新坐标系.AxisY);
                顶视图坐标系.AxisY = 新坐标系.AxisX * -1;
            }
            else if (新坐标系.AxisX.X != 0 && 新坐标系.AxisX.Y != 0 && 新坐标系.AxisX.Z != 0)//自定义视图方向
            {
                // Uses the same horizontal projection as the model front view. Y is X crossed with
                // the vertical, which is horizontal and perpendicular to it, for example
                // (1000,-1000,0) for X (1,1,1).
                顶视图坐标系.AxisX = 新坐标系.AxisX.Cross(垂直向量).Cross(垂直向量) * -1;
                顶视图坐标系.AxisY = 新坐标系.AxisX.Cross(垂直向量);
            }
            else
            {
                return 坐标系;
            }
            return 顶视图坐标系;
        }
        /// <summary>
        /// 右视图须在前视图以外的所有情况
        /// </summary>
        public static CoordinateSystem 取模型右视图坐标系(CoordinateSystem 坐标系)
        {
            CoordinateSystem 新坐标系 = 坐标系工作平面到全局(坐标系);
            Vector 垂直向量 = new Vector(0, 0, 1000);
            CoordinateSystem 右视图坐标系 = new CoordinateSystem();
            if (新坐标系.AxisX.X == 0 && 新坐标系.AxisX.Y == 0 && 新坐标系.AxisX.Z > 0)//左视
            {
                右视图坐标系.AxisX = 新坐标系.AxisY * -1;
                右视图坐标系.AxisY = 新坐标系.AxisX.Cross(新坐标系.AxisY) * -1;
            }
            else if (新坐标系.AxisX.X == 0 && 新坐标系.AxisX.Y == 0 && 新坐标系.AxisX.Z < 0)//右视
            {
                右视图坐标系.AxisX = 新坐标系.AxisY * -1;
                右视图坐标系.AxisY = 新坐标系.AxisX.Cross(新坐标系.AxisY);
            }
            else if (新坐标系.AxisX.X != 0 && 新坐标系.AxisX.Y != 0 && 新坐标系.AxisX.Z != 0)//自定义视图方向
            {
                // X crossed with the vertical gives a horizontal axis at right angles to X's
                // projection, for example (1000,-1000,0) for X (1,1,1), while Y stays vertical.
                右视图坐标系.AxisX = 新坐标系.AxisX.Cross(垂直向量);
                右视图坐标系.AxisY = 垂直向量;
            }
            else
            {
                return 坐标系;
            }
            return 右视图坐标系;
        }
        public static CoordinateSystem 取局部前视图坐标系(CoordinateSystem 坐标系)
        {
            return 坐标系工作平面到全局(坐标系);
        }

        public static CoordinateSystem 取局部顶视图坐标系(CoordinateSystem 坐标系)
        {
            CoordinateSystem 新坐标系 = 坐标系工作平面到全局(坐标系);
            // Turns the global frame by -90 degrees about its own X axis (code 1).
            新坐标系 = 旋转坐标系(新坐标系, -90, 1);
            return 新坐标系;
        }

        public static CoordinateSystem 取局部右视图坐标系(CoordinateSystem 坐标系)
        {
            CoordinateSystem 新坐标系 = 坐标系工作平面到全局(坐标系);
            // Turns the global frame by -90 degrees about its own Y axis (code 2).
            新坐标系 = 旋转坐标系(新坐标系, -90, 2);
            return 新坐标系;
        }

        /// <summary>
        /// 绕任意轴旋转坐标系
        /// </summary>
        public static CoordinateSystem 旋转坐标系(CoordinateSystem 坐标系, double 角度, Vector 向量)
        {
            // The matrix maps points given in the local coordinates of 坐标系 to the standard frame
            // at the global origin, so 向量 is read as a local direction.
            Matrix 转换矩阵 = MatrixFactory.ByCoordinateSystems(坐标系, new CoordinateSystem(new Point(0, 0, 0), new Vector(1000, 0, 0), new Vector(0, 1000, 0)));
            // The angle in degrees is negated and then converted to radians, so 90 becomes -π/2.
            Matrix 旋转矩阵 = MatrixFactory.Rotate(-角度 * Math.PI / 180, 向量);
            CoordinateSystem 新坐标系 = new CoordinateSystem();
            // Rotating the local origin and the points 1000 along local X and Y, mapping them to
            // global, and subtracting the new origin yields the turned axes.
            新坐标系.Origin = 转换矩阵.Transform(旋转矩阵.Transform(new Point(0, 0, 0)));
            新坐标系.AxisX = new Vector(转换矩阵.Transform(旋转矩阵.Transform(new Point(1000, 0, 0))) - 新坐标系.Origin);
            新坐标系.AxisY = new Vector(转换矩阵.Transform(旋转矩阵.Transform(new Point(0, 1000, 0))) - 新坐标系.Origin);
            return 新坐标系;
        }

        /// <summary>
        /// 绕输入轴旋转坐标系
        /// </summary>
        public static CoordinateSystem 旋转坐标系(CoordinateSystem 坐标系, double 角度, int 旋转轴)
        {
            // Codes 1, 2 and 3 mean the local X, Y and Z axes.
            Vector 向量 = new Vector(1000, 0, 0);
            if (旋转轴 == 1)
            {
                向量 = new Vector(1000, 0, 0);
            }
            else if (旋转轴 == 2)
            {
                向量 = new Vector(0, 1000, 0);
            }
            else if (旋转轴 == 3)
            {
                向量 = new Vector(0, 0, 1000);
            }
            else
            {
                // Any code other than 1, 2 or 3 returns a frame rebuilt from the input's origin
                // and axes, with no rotation.
                return new CoordinateSystem(坐标系.Origin, 坐标系.AxisX, 坐标系.AxisY);
            }
            Matrix 转换矩阵 = MatrixFactory.ByCoordinateSystems(坐标系, new CoordinateSystem(new Point(0, 0, 0), new Vector(1000, 0, 0), new Vector(0, 1000, 0)));
            Matrix 旋转矩阵 = MatrixFactory.Rotate(-角度 * Math.PI / 180, 向量);
            CoordinateSystem 新坐标系 = new CoordinateSystem();
            新坐标系.Origin = 转换矩阵.Transform(旋转矩阵.Transform(new Point(0, 0, 0)));
            新坐标系.AxisX = new Vector(转换矩阵.Transform(旋转矩阵.Transform(new Point(1000, 0, 0))) - 新坐标系.Origin);
            新坐标系.AxisY = new Vector(转换矩阵.Transform(旋转矩阵.Transform(new Point(0, 1000, 0))) - 新坐标系.Origin);
            return 新坐标系;
        }
        public static CoordinateSystem 坐标系全局到工作平面(CoordinateSystem 坐标系)
        {
            Point 原点 = new Point(0, 0, 0);
            Point X轴 = new Point(1000, 0, 0);
            Point Y轴 = new Point(0, 1000, 0);
            // A null input stands for the global frame at the origin with axes 1000 long.
            if (坐标系 != null)
            {
                原点 = new Point(坐标系.Origin);
                // The axes become tip points so that the plane's translation applies to them and
                // then cancels when the origin is subtracted at the end.
                X轴 = new Point(坐标系.Origin + 坐标系.AxisX);
                Y轴 = new Point(坐标系.Origin + 坐标系.AxisY);
            }
            // The current work plane is read on every call, so the result follows whichever plane
            // the model has active.
            Tekla.Structures.Model.Model 模型 = new Tekla.Structures.Model.Model();
            Tekla.Structures.Model.WorkPlaneHandler 平面处理 = 模型.GetWorkPlaneHandler();
            TransformationPlane 平面 = 平面处理.GetCurrentTransformationPlane();
            原点 = 平面.TransformationMatrixToLocal.Transform(原点);
            X轴 = 平面.TransformationMatrixToLocal.Transform(X轴);
            Y轴 = 平面.TransformationMatrixToLocal.Transform(Y轴);
            return new CoordinateSystem(原点, new Vector(X轴.X - 原点.X, X轴.Y - 原点.Y, X轴.Z - 原点.Z), new Vector(Y轴.X - 原点.X, Y轴.Y - 原点.Y, Y轴.Z - 原点.Z));
        }
        public static CoordinateSystem 坐标系工作平面到全局(CoordinateSystem 坐标系)
        {
            Point 原点 = new Point(0, 0, 0);
            Point X轴 = new Point(1000, 0, 0);
            Point Y轴 = new Point(0, 1000, 0);
            if (坐标系 != null)
            {
                原点 = new Point(坐标系.Origin);
                X轴 = new Point(坐标系.Origin + 坐标系.AxisX);
                Y轴 = new Point(坐标系.Origin + 坐标系.AxisY);
            }
            Tekla.Structures.Model.Model 模型 = new Tekla.Structures.Model.Model();
            Tekla.Structures.Model.WorkPlaneHandler 平面处理 = 模型.GetWorkPlaneHandler();
            TransformationPlane 平面 = 平面处理.GetCurrentTransformationPlane();
            // This mirrors the global-to-work-plane converter but uses the to-global matrix.
            // Applying both converters in turn under an unchanged work plane maps a frame back to
            // itself.
            原点 = 平面.TransformationMatrixToGlobal.Transform(原点);
            X轴 = 平面.TransformationMatrixToGlobal.Transform(X轴);
            Y轴 = 平面.TransformationMatrixToGlobal.Transform(Y轴);
            return new CoordinateSystem(原点, new Vector(X轴.X - 原点.X, X轴.Y - 原点.Y, X轴.Z - 原点.Z), new Vector(Y轴.X - 原点.X, Y轴.Y - 原点.Y, Y轴.Z - 原点.Z));
        }
    }
}
