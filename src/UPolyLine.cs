/*
 * Represents a planar polyline over a UPointList, open or closed, whose plane and local coordinate
 * system are rebuilt from the points on every access. Add and Insert project new points onto that
 * plane once it exists, which keeps the points coplanar. 方向 finds the winding relative to the
 * plane normal, and both offset methods use it so that a positive distance moves edges outward for
 * either winding. A closed list is handled as repeating its first point as its last, and the
 * offsets write both copies. The inside/outside test, edge lookup and edge crossing test read the
 * points without changing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Model;

namespace ZENRERIX
{
    public class UPolyLine
    {
        private UPointList _Points = null;
        public UPointList Points
        {
            get { return _Points; }
            set
            {
                _Points = value;
            }
        }
        public int 方向
        {
            get
            {
                // Returns 0 when no plane can be built from the points.
                UPlane uPlane = UPlane.Creat(_Points);
                if (uPlane == null) return 0;

                // The vertex farthest from the plane origin lies on the convex hull, so its turn
                // shows the overall winding; its neighbours wrap around the ends of the list.
                double MaxLength = 0;
                UPoint MaxPoint = uPlane.Origin;
                int index = 0;

                for (int i = 1; i <= _Points.Count; ++i)
                {
                    UPoint point = _Points[i - 1];
                    double 距离 = (point - uPlane.Origin).Length;
                    if (距离 > MaxLength)
                    {
                        MaxLength = 距离;
                        MaxPoint = point;
                        index = i;
                    }
                }

                UPoint SPoint;
                if (index == 1) SPoint = _Points[_Points.Count - 1];
                else SPoint = _Points[index - 2];
                UPoint EPoint;
                if (index == _Points.Count) EPoint = _Points[0];
                else EPoint = _Points[index];

                // Example with normal +Z: the square (0,0),(1,0),(1,1),(0,1) at vertex (1,1) gives
                // (0,−1,0)×(−1,0,0) = (0,0,−1), so this anticlockwise order returns −1 and the
                // clockwise order returns 1.
                if ((SPoint - MaxPoint).Cross((EPoint - MaxPoint)).是否同向(uPlane.Normal))
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
        }
        public UPlane uPlane
        {
            get
            {
                return UPlane.Creat(_Points);
            }
        }
        public UCSystem uCoordinateSystem
        {
            get
            {
                return UCSystem.Creat(_Points);
            }
        }
        public UPolyLine(UPolyLine uPolyLine) : this(uPolyLine.Points) { }
        public UPolyLine(UPointList Points)
        {
            _Points = new UPointList(Points); ;
        }
        public UPolyLine(params UPoint[] Points)
        {
            _Points = new UPointList(Points);
        }
        public UPolyLine()
        {
            _Points = new UPointList();
        }
        public void Add(UPoint uPoint)
        {
            UPoint toAdd = new UPoint(uPoint);
            // Until a plane can be built the point is stored as given; after that, a point off the
            // plane is replaced by its projection.
            UPlane uPlane = UPlane.Creat(_Points);
            if (uPlane == null) _Points.Add(toAdd);
            else
            {
                if (uPlane.Contain(toAdd)) _Points.Add(toAdd);
                else _Points.Add(uPlane.取投影(toAdd));
            }
        }
        public void Insert(int index, UPoint uPoint)
        {
            UPoint toAdd = new UPoint(uPoint);

            UPlane uPlane = UPlane.Creat(_Points);
            if (uPlane == null) _Points.Insert(index, toAdd);
            else
            {
                if (uPlane.Contain(toAdd)) _Points.Insert(index, toAdd);
                else _Points.Insert(index, uPlane.取投影(toAdd));
            }
        }
        public bool 偏移(double 距离)
        {
            UPlane uPlane = this.uPlane;
            if (uPlane == null) return false;
            UVector Normal = uPlane.Normal;
            int 方向 = this.方向;
            List<ULine> temp = new List<ULine>();
            for (int i = 1; i <= _Points.Count - 1; ++i)
            {
                ULine ul = Points.取边(i - 1);
                // edge × Normal points to the edge's right when seen from the normal's tip. With
                // 方向 1 (clockwise) the interior lies on that side, so a positive distance moves by
                // −v, outward; anticlockwise uses +v, also outward. Example: a square of side 10
                // offset by 1 becomes a square of side 12.
                UVector v = (ul.EndPoint - ul.StartPoint).Cross(Normal);
                v.Length = Math.Abs(距离);
                if (方向 == 1)
                {
                    if (距离 > 0) ul.Points.移动(-1 * v);
                    else ul.Points.移动(v);
                }
                else
                {
                    if (距离 > 0) ul.Points.移动(v);
                    else ul.Points.移动(-1 * v);
                }
                temp.Add(ul);
            }
            // Every edge is offset before any vertex is rewritten. Each inner vertex becomes the
            // crossing of its two neighbouring offset edges, or the midpoint of the gap between
            // them when they do not meet, and takes the 輪廓 of the following edge's start.
            for (int i = 1; i <= temp.Count - 1; ++i)
            {
                UPoint SPoint1 = temp[i - 1].StartPoint;
                UPoint EPoint1 = temp[i - 1].EndPoint;
                UPoint SPoint2 = temp[i].StartPoint;
                UPoint EPoint2 = temp[i].EndPoint;
                UPoint uPoint = new ULine(SPoint1, EPoint1).取直线交点(new ULine(SPoint2, EPoint2));
                if (uPoint == null) uPoint = EPoint1.取中点(SPoint2);
                uPoint.轮廓 = SPoint2.轮廓;
                Points[i] = uPoint;
            }
            //首尾连接
            if (_Points.Closed)
            {
                // For a closed list, the shared first/last vertex comes from the crossing of the
                // first and last offset edges and is written to both slots.
                UPoint SPoint1 = temp[0].StartPoint;
                UPoint EPoint1 = temp[0].EndPoint;
                UPoint SPoint2 = temp[temp.Count - 1].StartPoint;
                UPoint EPoint2 = temp[temp.Count - 1].EndPoint;

                UPoint uPoint = new ULine(SPoint1, EPoint1).取直线交点(new ULine(SPoint2, EPoint2));
                if (uPoint == null) uPoint = EPoint2.取中点(SPoint1);
                uPoint.轮廓 = SPoint1.轮廓;
                Points[0] = uPoint; Points[Points.Count - 1] = uPoint;
            }
            else
            {
                // For an open list, the ends take the shifted end points of the first and last
                // edges.
                Points[0] = temp[0].StartPoint;
                Points[Points.Count - 1] = temp[temp.Count - 1].EndPoint;
            }
            return true;
        }
        public bool 偏移边(int 边序号, double 距离)
        {
            UPlane uPlane = this.uPlane;
            if (uPlane == null) return false;
            UVector Normal = uPlane.Normal;
            int 方向 = this.方向;
            // Edge 边序号 runs from point 边序号 to 边序号+1, so valid indices are 0 to Count−2; the side
            // rule is the same as in 偏移.
            ULine ul = new ULine(Points[边序号], Points[边序号 + 1]);
            UVector v = (ul.EndPoint - ul.StartPoint).Cross(Normal);
            v.Length = Math.Abs(距离);
            if (方向 == 1)
            {
                if (距离 > 0) ul.Points.移动(-1 * v);
                else ul.Points.移动(v);
            }
            else
            {
                if (距离 > 0) ul.Points.移动(v);
                else ul.Points.移动(-1 * v);
            }
            Points[边序号] = ul.StartPoint;
            Points[边序号 + 1] = ul.EndPoint;
            if (_Points.Closed)
            {
                // For a closed list, moving edge 0 or the last edge also updates the duplicate
                // first point so both copies stay equal.
                if (边序号 == 0) Points[Points.Count - 1] = ul.StartPoint;
                else if (边序号 == Points.Count - 2) Points[0] = ul.EndPoint;

            }
            return true;
        }
        public int 取投影内外位置(UPoint uPoint)
        {
            UCSystem uCS_2d = uCoordinateSystem;
            if (uCS_2d == null) return 0;
            // Ray casting in the polyline's own plane: the points are mapped to local coordinates
            // and a ray from the point toward +X counts edge crossings. An odd count means inside
            // (−1), an even count outside (1), and a point exactly on a counted edge returns 0, as
            // does a missing coordinate system.
            List<UPoint> Points_Local = uCS_2d.TransformToLocal(_Points);
            UPoint uPoint_Local = uCS_2d.TransformToLocal(uPoint);
            UPoint SPoint, EPoint;
            int 交点数量 = 0;
            double k;
            double b;
            for (int i = 1; i <= Points_Local.Count; ++i)
            {
                // Edges wrap from the last point back to the first.
                if (i == 1)
                {
                    SPoint = Points_Local[0];
                    EPoint = Points_Local[1];
                }
                else if (i == Points_Local.Count)
                {
                    SPoint = Points_Local[Points_Local.Count - 1];
                    EPoint = Points_Local[0];
                }
                else
                {
                    SPoint = Points_Local[i - 1];
                    EPoint = Points_Local[i];
                }
                // Half-open: an edge counts only when one end lies above the ray height and the
                // other at or below it, so horizontal edges are skipped and a vertex at the
                // point's Y is counted once.
                if ((SPoint.Y > uPoint_Local.Y) != (EPoint.Y > uPoint_Local.Y))
                {
                    if (SPoint.X == EPoint.X)
                    {
                        if (SPoint.X == uPoint_Local.X)
                        {
                            return 0;
                        }
                        else if (SPoint.X > uPoint_Local.X)
                        {
                            ++交点数量;
                        }
                    }
                    else
                    {
                        // Edges that reach here have ends on opposite sides of the ray's Y, so k
                        // is never zero, and (Y−b)/k is the edge's X at that height.
                        k = (EPoint.Y - SPoint.Y) / (EPoint.X - SPoint.X);
                        b = SPoint.Y - k * SPoint.X;
                        if ((uPoint_Local.Y - b) / k == uPoint_Local.X)
                        {
                            return 0;
                        }
                        else if ((uPoint_Local.Y - b) / k > uPoint_Local.X)
                        {
                            ++交点数量;
                        }
                    }
                }
            }
            if (交点数量 == 0) return 1;
            else if (交点数量 % 2 == 1) return -1;
            else return 1;
        }
        public int 取边序号(ULine 线段, bool 完全重合 = true)
        {
            // Returns the index of the first edge equal to 线段 point for point, or, with 完全重合
            // false, the first edge collinear with it; −1 when none matches.
            for (int i = 1; i <= Points.Count - 1; ++i)
            {
                ULine uLine = _Points.取边(i - 1);
                if (完全重合)
                {
                    if (uLine.Points.是否相等(线段.Points)) return i - 1;
                }
                else
                {
                    if (uLine.是否共线(线段)) return i - 1;
                }
            }
            return -1;
        }
        public bool 边是否相交(int 边索引1, int 边索引2)
        {
            ULine uLine1 = Points.取边(边索引1);
            ULine uLine2 = Points.取边(边索引2);
            // An end of one edge lying on the other counts as intersecting, so touching and
            // adjoining edges return true.
            if (uLine1.是否重合(uLine2.StartPoint)) return true;
            else if (uLine1.是否重合(uLine2.EndPoint)) return true;
            else if (uLine2.是否重合(uLine1.StartPoint)) return true;
            else if (uLine2.是否重合(uLine1.EndPoint)) return true;
            // Otherwise the edges cross only when each edge's ends lie on opposite sides of the
            // other, shown by cross products of opposite sense.
            UVector v1 = (uLine2.StartPoint - uLine1.StartPoint).Cross(uLine1.Direction);
            UVector v2 = (uLine2.EndPoint - uLine1.StartPoint).Cross(uLine1.Direction);
            UVector v3 = (uLine1.StartPoint - uLine2.StartPoint).Cross(uLine2.Direction);
            UVector v4 = (uLine1.EndPoint - uLine2.StartPoint).Cross(uLine2.Direction);
            if (v1.是否反向(v2) && v3.是否反向(v4)) return true;
            else return false;
        }
        public static List<UPolyLine> CreatList(List<UPointList> list)
        {
            List<UPolyLine> result = new List<UPolyLine>();
            for (int i = 1; i <= list.Count; ++i)
            {
                UPolyLine uPolyLine = list[i - 1].ToUPolyLine();
                // Unlike the other CreatList methods, a single failed conversion makes the whole
                // result null.
                if (uPolyLine == null) return null;
                else result.Add(uPolyLine);
            }
            return result;

        }
    }
}
