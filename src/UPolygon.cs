/*
 * Adds a signed area to the planar polyline, plus a bulk factory that builds polygons from point
 * lists.
 */
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Model;

namespace ZENRERIX
{
    public class UPolygon : UPolyLine
    {
        public UPolygon(UPolygon uPolygon) : base(uPolygon) { }
        public UPolygon(UPointList Points) : base(Points) { }
        public UPolygon(params UPoint[] Points) : base(Points) { }
        public UPolygon() { }
        public double 取面积()
        {
            // Shoelace sum in the polygon's plane coordinates. The loop has no term from the last
            // point back to the first, so the list must end with a copy of its first point; the
            // sign follows the winding in the local axes. Example: (0,0),(10,0),(10,5),(0,5),(0,0)
            // sums to 100, giving area 50.
            UCSystem uCoordinateSystem = new UCSystem(uPlane);
            List<UPoint> Points_Local = uCoordinateSystem.TransformToLocal(Points);
            double dSumArea = 0d;
            for (int i = 1; i <= Points_Local.Count - 1; ++i)
            {
                UPoint P1 = Points_Local[i - 1];
                UPoint P2 = Points_Local[i];
                dSumArea += P1.X * P2.Y - P1.Y * P2.X;
            }
            return dSumArea / 2d;
        }
        public static UPolygon[] CreatList(params UPointList[] list)
        {
            List<UPolygon> result = new List<UPolygon>();
            for (int i = 1; i <= list.Length; ++i)
            {
                UPolygon uPolygon = list[i - 1].ToUPolygon();
                // Lists that ToUPolygon cannot convert are skipped.
                if (uPolygon != null) result.Add(uPolygon);
            }
            return result.ToArray();
        }
    }

}
