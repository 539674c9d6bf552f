/*
 * Models a straight segment as a two-point list. Direction is EndPoint minus StartPoint, not
 * normalised and recomputed from the current points, so moving an end changes it. Projection,
 * distance, plane crossing and the closest-approach calculation behind line intersection treat the
 * segment as an infinite line. Splitting, division, 是否重合 and 组合 keep to the segment's ends.
 * Offsets, trimming and extension rewrite the stored points in place, while splitting, division
 * and combining return new ULine objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Model;

namespace ZENRERIX
{
    public class ULine
    {
        /// <summary>
        /// Holds StartPoint and EndPoint; the two-point constructor wraps the given points in new
        /// UPoint objects.
        /// </summary>
        private UPointList _Points = null;
        public UPointList Points
        {
            get { return _Points; }
            set
            {
                _Points = value;
            }
        }
        public UPoint StartPoint
        {
            get { return Points.StartPoint; }
            set { Points.StartPoint = value; }
        }
        public UPoint EndPoint
        {
            get { return Points.EndPoint; }
            set { Points.EndPoint = value; }
        }
        public UVector Direction
        {
            get { return EndPoint - StartPoint; }
        }
        public ULine()
        {
            _Points = new UPointList();
        }
        public ULine(UPoint Point1, UPoint Point2)
        {
            _Points = new UPointList();
            Points.Add(new UPoint(Point1));
            Points.Add(new UPoint(Point2));
        }
        public ULine(ULine uLine) : this(uLine.Points) { }
        public ULine(UPointList Points)
        {
            _Points = new UPointList(Points);
        }
        public ULine(ControlLine 线对象)
        {
            _Points = new UPointList(线对象);
        }
        public List<ULine> 打断(UPoint point)
        {
            // UPointList.打断 yields two two-point lists, which become the two new lines; a null
            // from it is passed on.
            List<UPointList> 新线段 = Points.打断(point);
            if (新线段 == null) return null;
            return new ULine[] { new ULine(新线段[0][0], 新线段[0][1]), new ULine(新线段[1][0], 新线段[1][1]) }.ToList();
        }
        public List<ULine> 打断(UPlane plane)
        {
            // Null when the line is parallel to the plane.
            UPoint uPoint = 取交点(plane);
            if (uPoint == null) return null;
            return 打断(uPoint);
        }
        public bool 偏移(UPoint point)
        {
            // Uses the point's distance from the line as the offset, so the moved line runs
            // through the point.
            return 偏移(point - StartPoint, 取距离(point));
        }
        public bool 偏移(UPoint point, double 距离)
        {
            return 偏移(point - StartPoint, 距离);
        }
        public bool 偏移(UVector vector, double 距离)
        {
            if (距离 == 0) return false;
            else if (vector.是否广义共线(Direction)) return false;
            // Direction × vector × Direction is the part of vector at right angles to the line, in
            // the plane of both and on vector's side. Example: Direction (1,0,0) and vector
            // (1,1,0) give (0,1,0), so the line moves along +Y. A zero distance or a vector along
            // the line returns false before this step.
            UVector v = Direction.Cross(vector).Cross(Direction);
            v.Length = 距离;
            Points.移动(v);
            return true;
        }
        public void 修剪或延伸(double 长度, bool 移动终点)
        {
            // The chosen end moves along the line by 長度: forward past EndPoint, or backward past
            // StartPoint using the reversed direction, so a positive length lengthens the segment
            // at that end.
            UVector v = Direction;
            if (移动终点)
            {
                v.Length = 长度;
                EndPoint += v;
            }
            else
            {
                v = -v;
                v.Length = 长度;
                StartPoint += v;
            }
        }
        /// <summary>
        /// A crossing point off the segment (position 0) replaces the nearer endpoint, extending the
        /// line. A crossing inside it (position -1) replaces the endpoint named by 移动终点; one at
        /// an end (position 1 or 2) leaves the line unchanged yet still returns true.
        /// </summary>
        public bool 修剪或延伸(UPlane plane, bool 移动终点)
        {
            UPoint cross = 取交点(plane);
            if (cross == null) return false;
            int position = _Points.取位置(cross);
            if (position == 0)
            {
                if (StartPoint.取距离(cross) < EndPoint.取距离(cross)) StartPoint = cross;
                else EndPoint = cross;
            }
            else if (position == -1)
            {
                if (移动终点) EndPoint = cross;
                else StartPoint = cross;
            }
            return true;
        }
        public UPoint 取直线交点(ULine line)
        {
            // The closest-approach link runs from line to this line. When it has zero length the
            // lines meet and its start, the point on line, is returned; skew lines give null.
            ULine 公垂线 = 取最短路径(line);
            if (公垂线 == null) return null;
            if (公垂线.Direction.IsZero) return 公垂线.StartPoint;
            else return null;
        }
        public ULine 取最短路径(ULine line)
        {
            // 直线
            //求最短距离与公垂线，输出公垂线长度(线线距离)，记录直线A的公垂线段坐标点PA0和PA1，以及直线B的公垂线段坐标点PB0和PB1.
            UVector PA0 = new UVector(StartPoint);
            // Each direction is normalised and scaled by 10; the scale cancels out, so only the
            // lines' positions and directions matter.
            UVector PA1 = new UVector(PA0 + Direction.Normal * 10);
            UVector PB0 = new UVector(line.StartPoint);
            UVector PB1 = new UVector(PB0 + line.Direction.Normal * 10);

            UVector PA0_PB0 = PA0 - PB0;
            UVector PB1_PB0 = PB1 - PB0;
            UVector PA1_PA0 = PA1 - PA0;
            double temp1 = PA0_PB0.X * PB1_PB0.X + PA0_PB0.Y * PB1_PB0.Y + PA0_PB0.Z * PB1_PB0.Z;
            double temp2 = PB1_PB0.X * PA1_PA0.X + PB1_PB0.Y * PA1_PA0.Y + PB1_PB0.Z * PA1_PA0.Z;
            double temp3 = PA0_PB0.X * PA1_PA0.X + PA0_PB0.Y * PA1_PA0.Y + PA0_PB0.Z * PA1_PA0.Z;
            double temp4 = PB1_PB0.X * PB1_PB0.X + PB1_PB0.Y * PB1_PB0.Y + PB1_PB0.Z * PB1_PB0.Z;
            // temp5 is |dA|²|dB|² − (dA·dB)², the closest-approach denominator; it is zero for
            // parallel lines, which have no single closest pair. R1 is the parameter of the
            // closest point on this line along its scaled direction.
            double temp5 = (PA1_PA0.X * PA1_PA0.X + PA1_PA0.Y * PA1_PA0.Y + PA1_PA0.Z * PA1_PA0.Z) * temp4 - temp2 * temp2;
            //direction1乘法因子
            double R1 = (temp1 * temp2 - temp3 * temp4) / temp5;
            // R2 places the closest point on line by projecting this line's closest point onto it.
            double R2 = (temp1 + temp2 * R1) / temp4;

            UPoint point1 = new UPoint(0, 0, 0) + (PA0 + R1 * PA1_PA0);//直线m上的公垂线段坐标点
            UPoint point2 = new UPoint(0, 0, 0) + (PB0 + R2 * PB1_PB0);//直线n上的公垂线段坐标点
            // Runs from the point on line to the point on this line.
            return new ULine(point2, point1);
        }
        public UPoint 取交点(UPlane plane)
        {
            if (Direction.是否广义垂直(plane.Normal)) return null;
            else
            {
                // HS and HE are the signed distances of the ends from the plane. LH =
                // HE/(HS−HE)·length is the travel from EndPoint along Direction to the crossing,
                // found by similar triangles, and may fall outside the segment. Example: HS 10, HE
                // −5 and length 15 give LH −5, a crossing 5 units back from EndPoint.
                double HS = (StartPoint - plane.Origin).Dot(plane.Normal) / plane.Normal.Length;
                double HE = (EndPoint - plane.Origin).Dot(plane.Normal) / plane.Normal.Length;
                double LH = HE / (HS - HE) * Direction.Length;
                UVector v = Direction;
                v.Length = LH;
                return EndPoint + v;
            }
        }
        public UPoint 取投影(UPoint uPoint)
        {
            // Returns null unless Program.allow is set.
            if (!Program.allow) return null;
            // Parameter t = (P−S)·D/|D|² along the infinite line, with the segment length as |D|;
            // t 0 is StartPoint and t 1 is EndPoint.
            double 系数 = (uPoint - StartPoint).Dot(Direction) / Points.Length / Points.Length;
            return StartPoint + 系数 * Direction;
        }
        public UPoint 取线段比例点(double 比例)
        {
            if (比例 <= 0) return null;
            // Divides the segment in the ratio 比例:1 from StartPoint; 比例 3 gives the point three
            // quarters along. Non-positive ratios return null.
            return StartPoint + Direction * (比例 / (比例 + 1));
        }
        public List<UPoint> 取等分点(int 分段数)
        {
            List<UPoint> result = new List<UPoint>();
            UVector step = new UVector(Direction);
            // Returns the 分段数 − 1 inner division points, excluding both ends; length 100 in 4
            // parts gives points at 25, 50 and 75.
            step.Length /= 分段数;
            for (int i = 1; i <= 分段数 - 1; ++i)
            {
                UPoint uPoint = StartPoint + step * i;
                result.Add(uPoint);
            }
            return result;
        }
        public double 取距离(UPoint uPoint)
        {
            UPoint 投影点 = 取投影(uPoint);
            return (投影点 - uPoint).Length;
        }
        public UPoint 取中点()
        {
            return StartPoint + Direction * 0.5;
        }
        public List<ULine> 等分(int 段数)
        {
            // Returns 段数 consecutive segments of equal length; a non-positive count returns null.
            if (段数 <= 0) return null;
            List<ULine> result = new List<ULine>();
            UVector v = Direction;
            v.Length = Points.Length / 段数;
            for (int i = 1; i <= 段数; ++i)
            {
                ULine ul = new ULine(StartPoint + v * (i - 1), StartPoint + v * i);
                result.Add(ul);
            }
            return result;
        }
        public bool 是否共线(ULine uLine)
        {
            // A degenerate line is never collinear; otherwise the directions must be parallel
            // within tolerance and the other line's start must lie on this line.
            if (Direction.IsZero || uLine.Direction.IsZero) return false;
            if (Direction.是否广义共线(uLine.Direction))
            {
                return 是否共线(uLine.StartPoint);
            }
            return false;
        }
        public bool 是否共线(UPoint uPoint)
        {
            return (StartPoint - uPoint).是否广义共线(EndPoint - uPoint);
        }
        public bool 是否重合(UPoint uPoint)
        {
            // The point lies on the segment, ends included, when its distances to both ends add up
            // to the length within UVector.長度差; off the segment the sum is longer.
            return Math.Abs((StartPoint - uPoint).Length + (EndPoint - uPoint).Length - Points.Length) <= UVector.长度差;
        }
        public bool 是否平行(ULine uLine)
        {
            if (Direction.IsZero || uLine.Direction.IsZero) return false;
            if (Direction.是否广义共线(uLine.Direction))
            {
                // Parallel here excludes lines on the same infinite line, so collinear segments
                // return false.
                return !是否共线(uLine.StartPoint);
            }
            return false;
        }
        public bool 是否垂直(ULine uLine)
        {
            return Direction.是否垂直(uLine.Direction);
        }
        public static ULine[] CreatList(params UPointList[] list)
        {
            List<ULine> result = new List<ULine>();
            for (int i = 1; i <= list.Length; ++i)
            {
                ULine uLine = list[i - 1].ToULine();
                // Entries that ToULine cannot turn into a line are skipped.
                if (uLine != null) result.Add(uLine);
            }
            return result.ToArray();
        }
        public static ULine 组合(params ULine[] 线段组)
        {
            // Starts from a new ULine built from the first segment's points; at least one segment
            // is required.
            ULine result = new ULine(线段组[0]);
            for (int i = 2; i <= 线段组.Length; ++i)
            {
                ULine uLine = 线段组[i - 1];
                if (result.是否共线(uLine))
                {
                    // Each collinear segment widens the result to the two points that 取极点 picks
                    // from all four ends along the current direction; any segment that is not
                    // collinear makes the whole call return null.
                    UPoint[] points = result.Direction.取极点(new UPoint[] { result.StartPoint, result.EndPoint, uLine.StartPoint, uLine.EndPoint });
                    result.StartPoint = points[0];
                    result.EndPoint = points[1];
                }
                else return null;
            }
            return result;
        }

    }

}
