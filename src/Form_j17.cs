/*
 * Static helpers that edit Tekla model objects from this form: mirroring, rotating, offsetting,
 * splitting and trimming parts and construction geometry, plus building tangent circles and
 * regular polygons as construction objects. Most transform helpers test the runtime type of the
 * object, copy its defining points into a UPointList or a line/arc wrapper, apply the transform
 * there, write the points back into the object and then either Modify it or Insert it. Unsupported
 * object types make each transform helper return false without touching the model. The transform
 * helpers don't call CommitChanges; only the circle and polygon creators commit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Dialog.UIControls;
using Point = Tekla.Structures.Geometry3d.Point;

namespace ZENRERIX
{
    public partial class Form_j17:Form
    {
        public Form_j17()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Mirrors one object across 镜像面. For each supported type the defining points are copied,
        /// passed to 镜像 with the plane, and written back in the same order, so start stays start
        /// and Point1 stays Point1. With 删除源对象 true, Modify updates the fetched object itself, so
        /// it moves. With false, Insert adds the mirrored data as a new model object and leaves the
        /// stored original where it was. The return value is the Tekla Modify/Insert result.
        /// </summary>
        private static bool 镜像三点(object 当前对象, UPlane 镜像面, bool 删除源对象)
        {
            if (当前对象 is ContourPlate)
            {
                ContourPlate 对象 = 当前对象 as ContourPlate;
                // Plate and poly beam contours can hold any number of points; the whole list is
                // mirrored and converted back to contour points before the model call.
                UPointList contourpoints = new UPointList(对象.Contour.ContourPoints);
                contourpoints.镜像(镜像面);
                对象.Contour.ContourPoints = contourpoints.ToContourPointArrayList();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is PolyBeam)
            {
                PolyBeam 对象 = 当前对象 as PolyBeam;
                UPointList contourpoints = new UPointList(对象.Contour.ContourPoints);
                contourpoints.镜像(镜像面);
                对象.Contour.ContourPoints = contourpoints.ToContourPointArrayList();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is Beam)
            {
                Beam 对象 = 当前对象 as Beam;
                // A beam is defined only by two points, so a two-element list is built and read
                // back by index 0 and 1.
                UPointList contourpoints = new UPointList(new Point[] { 对象.StartPoint, 对象.EndPoint });
                contourpoints.镜像(镜像面);
                对象.StartPoint = contourpoints[0].ToTPoint();
                对象.EndPoint = contourpoints[1].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlLine)
            {
                ControlLine 对象 = 当前对象 as ControlLine;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Line.Point1, 对象.Line.Point2 });
                contourpoints.镜像(镜像面);
                对象.Line.Point1 = contourpoints[0].ToTPoint();
                对象.Line.Point2 = contourpoints[1].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlCircle)
            {
                ControlCircle 对象 = 当前对象 as ControlCircle;
                // A control circle is stored as three points on it, so mirroring those three
                // points mirrors the circle.
                UPointList contourpoints = new UPointList(new Point[] { 对象.Point1, 对象.Point2, 对象.Point3 });
                contourpoints.镜像(镜像面);
                对象.Point1 = contourpoints[0].ToTPoint();
                对象.Point2 = contourpoints[1].ToTPoint();
                对象.Point3 = contourpoints[2].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlPlane)
            {
                ControlPlane 对象 = 当前对象 as ControlPlane;
                // Plane axes are vectors, so they are turned into points at origin + axis,
                // transformed with the origin, and recovered by subtracting the new origin. For
                // example, origin (5,0,0) and AxisX (1,0,0) give the point (6,0,0); a mirror
                // across the plane x = 0 maps these to (-5,0,0) and (-6,0,0), so the new AxisX is
                // (-1,0,0).
                UPointList contourpoints = new UPointList(new Point[] { 对象.Plane.Origin, 对象.Plane.Origin + 对象.Plane.AxisX, 对象.Plane.Origin + 对象.Plane.AxisY });
                contourpoints.镜像(镜像面);
                对象.Plane.Origin = contourpoints[0].ToTPoint();
                对象.Plane.AxisX = (contourpoints[1] - contourpoints[0]).ToTVector();
                对象.Plane.AxisY = (contourpoints[2] - contourpoints[0]).ToTVector();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else return false;
        }
        /// <summary>
        /// Same type dispatch and Modify/Insert choice as 镜像三点, but each point list is passed to
        /// the two-argument 镜像 overload with a default-constructed UPlane and 镜像点.
        /// </summary>
        private static bool 镜像一点2D(object 当前对象, UPoint 镜像点, bool 删除源对象)
        {
            if (当前对象 is ContourPlate)
            {
                ContourPlate 对象 = 当前对象 as ContourPlate;
                UPointList contourpoints = new UPointList(对象.Contour.ContourPoints);
                contourpoints.镜像(new UPlane(), 镜像点);
                对象.Contour.ContourPoints = contourpoints.ToContourPointArrayList();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is PolyBeam)
            {
                PolyBeam 对象 = 当前对象 as PolyBeam;
                UPointList contourpoints = new UPointList(对象.Contour.ContourPoints);
                contourpoints.镜像(new UPlane(), 镜像点);
                对象.Contour.ContourPoints = contourpoints.ToContourPointArrayList();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is Beam)
            {
                Beam 对象 = 当前对象 as Beam;
                UPointList contourpoints = new UPointList(new Point[] { 对象.StartPoint, 对象.EndPoint });
                contourpoints.镜像(new UPlane(), 镜像点);
                对象.StartPoint = contourpoints[0].ToTPoint();
                对象.EndPoint = contourpoints[1].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlLine)
            {
                ControlLine 对象 = 当前对象 as ControlLine;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Line.Point1, 对象.Line.Point2 });
                contourpoints.镜像(new UPlane(), 镜像点);
                对象.Line.Point1 = contourpoints[0].ToTPoint();
                对象.Line.Point2 = contourpoints[1].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlCircle)
            {
                ControlCircle 对象 = 当前对象 as ControlCircle;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Point1, 对象.Point2, 对象.Point3 });
                contourpoints.镜像(new UPlane(), 镜像点);
                对象.Point1 = contourpoints[0].ToTPoint();
                对象.Point2 = contourpoints[1].ToTPoint();
                对象.Point3 = contourpoints[2].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlPlane)
            {
                ControlPlane 对象 = 当前对象 as ControlPlane;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Plane.Origin, 对象.Plane.Origin + 对象.Plane.AxisX, 对象.Plane.Origin + 对象.Plane.AxisY });
                contourpoints.镜像(new UPlane(), 镜像点);
                对象.Plane.Origin = contourpoints[0].ToTPoint();
                对象.Plane.AxisX = (contourpoints[1] - contourpoints[0]).ToTVector();
                对象.Plane.AxisY = (contourpoints[2] - contourpoints[0]).ToTVector();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else return false;
        }
        /// <summary>
        /// Same dispatch as 镜像一点2D, but calls the one-argument 镜像 overload with only 镜像点, without a
        /// plane.
        /// </summary>
        private static bool 镜像一点3D(object 当前对象, UPoint 镜像点, bool 删除源对象)
        {
            if (当前对象 is ContourPlate)
            {
                ContourPlate 对象 = 当前对象 as ContourPlate;
                UPointList contourpoints = new UPointList(对象.Contour.ContourPoints);
                contourpoints.镜像(镜像点);
                对象.Contour.ContourPoints = contourpoints.ToContourPointArrayList();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is PolyBeam)
            {
                PolyBeam 对象 = 当前对象 as PolyBeam;
                UPointList contourpoints = new UPointList(对象.Contour.ContourPoints);
                contourpoints.镜像(镜像点);
                对象.Contour.ContourPoints = contourpoints.ToContourPointArrayList();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is Beam)
            {
                Beam 对象 = 当前对象 as Beam;
                UPointList contourpoints = new UPointList(new Point[] { 对象.StartPoint, 对象.EndPoint });
                contourpoints.镜像(镜像点);
                对象.StartPoint = contourpoints[0].ToTPoint();
                对象.EndPoint = contourpoints[1].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlLine)
            {
                ControlLine 对象 = 当前对象 as ControlLine;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Line.Point1, 对象.Line.Point2 });
                contourpoints.镜像(镜像点);
                对象.Line.Point1 = contourpoints[0].ToTPoint();
                对象.Line.Point2 = contourpoints[1].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlCircle)
            {
                ControlCircle 对象 = 当前对象 as ControlCircle;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Point1, 对象.Point2, 对象.Point3 });
                contourpoints.镜像(镜像点);
                对象.Point1 = contourpoints[0].ToTPoint();
                对象.Point2 = contourpoints[1].ToTPoint();
                对象.Point3 = contourpoints[2].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlPlane)
            {
                ControlPlane 对象 = 当前对象 as ControlPlane;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Plane.Origin, 对象.Plane.Origin + 对象.Plane.AxisX, 对象.Plane.Origin + 对象.Plane.AxisY });
                contourpoints.镜像(镜像点);
                对象.Plane.Origin = contourpoints[0].ToTPoint();
                对象.Plane.AxisX = (contourpoints[1] - contourpoints[0]).ToTVector();
                对象.Plane.AxisY = (contourpoints[2] - contourpoints[0]).ToTVector();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else return false;
        }
        /// <summary>
        /// Same dispatch as the other mirror helpers, with the ULine overload of 镜像 using 镜像线.
        /// </summary>
        private static bool 镜像两点3D(object 当前对象, ULine 镜像线, bool 删除源对象)
        {
            if (当前对象 is ContourPlate)
            {
                ContourPlate 对象 = 当前对象 as ContourPlate;
                UPointList contourpoints = new UPointList(对象.Contour.ContourPoints);
                contourpoints.镜像(镜像线);
                对象.Contour.ContourPoints = contourpoints.ToContourPointArrayList();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is PolyBeam)
            {
                PolyBeam 对象 = 当前对象 as PolyBeam;
                UPointList contourpoints = new UPointList(对象.Contour.ContourPoints);
                contourpoints.镜像(镜像线);
                对象.Contour.ContourPoints = contourpoints.ToContourPointArrayList();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is Beam)
            {
                Beam 对象 = 当前对象 as Beam;
                UPointList contourpoints = new UPointList(new Point[] { 对象.StartPoint, 对象.EndPoint });
                contourpoints.镜像(镜像线);
                对象.StartPoint = contourpoints[0].ToTPoint();
                对象.EndPoint = contourpoints[1].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlLine)
            {
                ControlLine 对象 = 当前对象 as ControlLine;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Line.Point1, 对象.Line.Point2 });
                contourpoints.镜像(镜像线);
                对象.Line.Point1 = contourpoints[0].ToTPoint();
                对象.Line.Point2 = contourpoints[1].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlCircle)
            {
                ControlCircle 对象 = 当前对象 as ControlCircle;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Point1, 对象.Point2, 对象.Point3 });
                contourpoints.镜像(镜像线);
                对象.Point1 = contourpoints[0].ToTPoint();
                对象.Point2 = contourpoints[1].ToTPoint();
                对象.Point3 = contourpoints[2].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlPlane)
            {
                ControlPlane 对象 = 当前对象 as ControlPlane;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Plane.Origin, 对象.Plane.Origin + 对象.Plane.AxisX, 对象.Plane.Origin + 对象.Plane.AxisY });
                contourpoints.镜像(镜像线);
                对象.Plane.Origin = contourpoints[0].ToTPoint();
                对象.Plane.AxisX = (contourpoints[1] - contourpoints[0]).ToTVector();
                对象.Plane.AxisY = (contourpoints[2] - contourpoints[0]).ToTVector();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else return false;
        }
        /// <summary>
        /// Offsets one object by 偏移距离, asking the user for a direction inside each branch. Plates
        /// and circles take a single picked point; beams, control lines and straight poly beams
        /// take a picked pair of points. A cancelled pick sets a prompt message and returns false
        /// before the object is changed. The Modify/Insert choice works as in the mirror helpers.
        /// </summary>
        private static bool 偏移(object 当前对象, double 偏移距离, bool 删除源对象)
        {
            if (当前对象 is ContourPlate)
            {
                TS模型.置提示("指定偏移方向");
                UPoint 偏移方向 = TS模型.选择一个点("指定偏移方向");
                // A null point means no point was picked, so the offset is abandoned.
                if (偏移方向 == null)
                {
                    TS模型.置提示("未指定偏移方向");
                    return false;
                }
                ContourPlate 对象 = 当前对象 as ContourPlate;
                UPolyLine 折线 = new UPolyLine(new UPointList(对象.Contour.ContourPoints));
                // The int from 取投影内外位置 scales the distance; for example a result of -1 turns an
                // offset of 50 into -50, so the picked point chooses the side.
                int 位置 = 折线.取投影内外位置(偏移方向);
                // Closed is set only around the 偏移 call and reset before the points are converted,
                // so the contour written back has the flag unset.
                折线.Points.Closed = true;
                折线.偏移(偏移距离 * 位置);
                折线.Points.Closed = false;
                对象.Contour.ContourPoints = 折线.Points.ToContourPointArrayList();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is PolyBeam)
            {
                PolyBeam 对象 = 当前对象 as PolyBeam;
                UPolyLine 折线 = new UPolyLine(new UPointList(对象.Contour.ContourPoints));
                // Poly beams that pass IsUPolyLine are offset as a polyline with a side point; any
                // other poly beam is handled as a straight ULine built from its contour points.
                if (折线.Points.IsUPolyLine)
                {
                    TS模型.置提示("指定偏移方向");
                    UPoint 偏移方向 = TS模型.选择一个点("指定偏移方向");
                    if (偏移方向 == null)
                    {
                        TS模型.置提示("未指定偏移方向");
                        return false;
                    }
                    int 位置 = 折线.取投影内外位置(偏移方向);
                    折线.偏移(偏移距离 * 位置);
                    对象.Contour.ContourPoints = 折线.Points.ToContourPointArrayList();
                } else
                {
                    TS模型.置提示("指定偏移方向");
                    UPointList 偏移方向 = TS模型.选择点(1,"");
                    ULine 偏移线 = null;
                    // The pick must give exactly two points to define a direction line; any other
                    // count cancels the offset.
                    if (偏移方向.Count == 2)
                    {
                        偏移线 = new ULine(new UPointList(偏移方向));
                    } else
                    {
                        TS模型.置提示("未指定偏移方向");
                        return false;
                    }
                    ULine 直线 = new ULine(new UPointList(对象.Contour.ContourPoints));
                    // (d × o) × d is the part of the picked direction o that is perpendicular to
                    // the beam direction d. Example: d = (1,0,0), o = (1,1,0) gives d × o =
                    // (0,0,1), and (0,0,1) × (1,0,0) = (0,1,0). If o is parallel to d the result
                    // is the zero vector.
                    UVector 法向量 = 直线.Direction.Cross(偏移线.Direction).Cross(直线.Direction);
                    // The points of 直线 are moved along 法向量 by 偏移距离, and those moved points are
                    // written back as the new contour.
                    直线.Points.移动(法向量,偏移距离);
                    对象.Contour.ContourPoints = 直线.Points.ToContourPointArrayList();
                }
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is Beam)
            {
                // Beams and control lines pass the picked line's direction straight to ULine.偏移
                // instead of computing a perpendicular first.
                TS模型.置提示("指定偏移方向");
                UPointList 偏移方向 = TS模型.选择点(1, "");
                ULine 偏移线 = null;
                if (偏移方向.Count == 2)
                {
                    偏移线 = new ULine(new UPointList(偏移方向));
                }
                else
                {
                    TS模型.置提示("未指定偏移方向");
                    return false;
                }
                Beam 对象 = 当前对象 as Beam;
                ULine 折线 = new ULine(new UPointList(new Point[] { 对象.StartPoint, 对象.EndPoint }));
                折线.偏移(偏移线.Direction,偏移距离);
                // After the offset the two points are read back by index into StartPoint and
                // EndPoint.
                对象.StartPoint = 折线.Points[0].ToTPoint();
                对象.EndPoint = 折线.Points[1].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlLine)
            {
                TS模型.置提示("指定偏移方向");
                UPointList 偏移方向 = TS模型.选择点(1,"");
                ULine 偏移线 = null;
                if (偏移方向.Count == 2)
                {
                    偏移线 = new ULine(new UPointList(偏移方向));
                }
                else
                {
                    TS模型.置提示("未指定偏移方向");
                    return false;
                }
                ControlLine 对象 = 当前对象 as ControlLine;
                ULine 折线 = new ULine(new UPointList(new Point[] { 对象.Line.Point1, 对象.Line.Point2 }));
                折线.偏移(偏移线.Direction, 偏移距离);
                对象.Line.Point1 = 折线.Points[0].ToTPoint();
                对象.Line.Point2 = 折线.Points[1].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlCircle)
            {
                TS模型.置提示("指定偏移方向");
                UPoint 偏移方向 = TS模型.选择一个点("指定偏移方向");
                if (偏移方向 == null)
                {
                    TS模型.置提示("未指定偏移方向");
                    return false;
                }
                ControlCircle 对象 = 当前对象 as ControlCircle;
                // The circle is wrapped in a UArc so its side test and offset can be used; its
                // three defining points are then copied back.
                UArc 圆弧 = new UArc(对象);
                int 位置 = 圆弧.取投影内外位置(偏移方向);
                圆弧.偏移(偏移距离 * 位置);
                对象.Point1 = 圆弧.Point1.ToTPoint();
                对象.Point2 = 圆弧.Point2.ToTPoint();
                对象.Point3 = 圆弧.Point3.ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else return false;
        }
        /// <summary>
        /// Splits a poly beam, beam or control line at 打断点. Poly beams and control lines are cut by
        /// 最近位置打断 into two point lists, two new objects are created from them and the original is
        /// deleted; beams use the Tekla split operation. Contour plates, circles and planes fall
        /// through to false.
        /// </summary>
        private static bool 打断一点(object 当前对象, UPoint 打断点)
        {
            if (当前对象 is PolyBeam)
            {
                PolyBeam 对象 = 当前对象 as PolyBeam;
                UPointList contourpoints = new UPointList(对象.Contour.ContourPoints);
                List<UPointList> 打断线 = contourpoints.最近位置打断(打断点);
                // A null result from 最近位置打断 means no cut was produced, so nothing is changed.
                if (打断线 == null)
                {
                    return false;
                }
                // Either piece having a single point would describe no segment, so the split is
                // refused.
                if (打断线[0].Count == 1 || 打断线[1].Count == 1)
                {
                    return false;
                }
                UPart 前段 = new UPart(对象, 打断线[0]);
                // 前段 is given a connector to the original part before either new part is created.
                前段.AddConnector(new Part[] { 对象 });
                UPart 后段 = new UPart(对象, 打断线[1]);
                // Because && short-circuits, 前段 is only created after 后段 was created successfully.
                bool 成功 = 后段.CreatAutoBeamInTs() != null && 前段.CreatAutoBeamInTs() != null;
                if (成功)
                {
                    // The original is deleted only when both new parts exist.
                    对象.Delete();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (当前对象 is Beam)
            {
                // Operation.Split works on the beam in place and returns null when the split
                // fails.
                return Tekla.Structures.Model.Operations.Operation.Split(当前对象 as Beam,打断点.ToTPoint()) != null;
            }
            else if (当前对象 is ControlLine)
            {
                ControlLine 对象 = 当前对象 as ControlLine;
                UPointList contourpoints = new UPointList(对象);
                List<UPointList> 打断线 = contourpoints.最近位置打断(打断点);
                if (打断线 == null)
                {
                    return false;
                }
                if (打断线[0].Count == 1 || 打断线[1].Count == 1)
                {
                    return false;
                }
                // These create two control lines from the two pieces; the method returns true once
                // both pieces passed the count check and the original is deleted.
                打断线[0].CreatInTs();
                打断线[1].CreatInTs();
                对象.Delete();
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Trims or extends a poly beam, beam or control line to 修剪面 by calling 修剪或延伸 on its
        /// points. There is no copy option: a successful call always ends in Modify on the existing
        /// object, and a false result from 修剪或延伸 leaves the object as it was.
        /// </summary>
        private static bool 修剪三点3D(object 当前对象, UPlane 修剪面, UPoint 修剪端)
        {
            if (当前对象 is PolyBeam)
            {
                PolyBeam 对象 = 当前对象 as PolyBeam;
                UPointList contourpoints = new UPointList(对象.Contour.ContourPoints);
                // The flag is true when the last point is at least as close to 修剪端 as the first.
                // Example: start at 0, end at 10, 修剪端 at 8 gives 8 ≥ 2, so true; a tie also gives
                // true.
                if (!contourpoints.修剪或延伸(修剪面, contourpoints[0].取距离(修剪端) >= contourpoints[contourpoints.Count - 1].取距离(修剪端)))
                {
                    return false;
                }
                else
                {
                    对象.Contour.ContourPoints = contourpoints.ToContourPointArrayList();
                    return 对象.Modify();
                }
            }
            else if (当前对象 is Beam)
            {
                Beam 对象 = 当前对象 as Beam;
                UPointList contourpoints = new UPointList(new Point[] {对象.StartPoint,对象.EndPoint });
                if (!contourpoints.修剪或延伸(修剪面, contourpoints[0].取距离(修剪端) >= contourpoints[contourpoints.Count - 1].取距离(修剪端)))
                {
                    return false;
                }
                else
                {
                    // Beams and control lines read back exactly indices 0 and 1 after the call.
                    对象.StartPoint = contourpoints[0].ToTPoint();
                    对象.EndPoint = contourpoints[1].ToTPoint();
                    return 对象.Modify();
                }
            }
            else if (当前对象 is ControlLine)
            {
                ControlLine 对象 = 当前对象 as ControlLine;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Line.Point1, 对象.Line.Point2 });
                if (!contourpoints.修剪或延伸(修剪面, contourpoints[0].取距离(修剪端) >= contourpoints[contourpoints.Count - 1].取距离(修剪端)))
                {
                    return false;
                }
                else
                {
                    对象.Line.Point1 = contourpoints[0].ToTPoint();
                    对象.Line.Point2 = contourpoints[1].ToTPoint();
                    return 对象.Modify();
                }
            }
            else return false;
        }
        /// <summary>
        /// Rotates an object by 角度 about 旋转点, passing a default-constructed UPlane to 旋转 for every
        /// type. The per-type point handling and the Modify/Insert choice follow the mirror
        /// helpers, including rebuilding ControlPlane axes from transformed points.
        /// </summary>
        private static bool 旋转一点2D(object 当前对象, UPoint 旋转点, double 角度, bool 删除源对象)
        {
            if (当前对象 is ContourPlate)
            {
                ContourPlate 对象 = 当前对象 as ContourPlate;
                UPointList contourpoints = new UPointList(对象.Contour.ContourPoints);
                contourpoints.旋转(new UPlane(), 旋转点, 角度);
                对象.Contour.ContourPoints = contourpoints.ToContourPointArrayList();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is PolyBeam)
            {
                PolyBeam 对象 = 当前对象 as PolyBeam;
                UPointList contourpoints = new UPointList(对象.Contour.ContourPoints);
                contourpoints.旋转(new UPlane(), 旋转点, 角度);
                对象.Contour.ContourPoints = contourpoints.ToContourPointArrayList();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is Beam)
            {
                Beam 对象 = 当前对象 as Beam;
                UPointList contourpoints = new UPointList(new Point[] {对象.StartPoint,对象.EndPoint});
                contourpoints.旋转(new UPlane(), 旋转点, 角度);
                对象.StartPoint = contourpoints[0].ToTPoint();
                对象.EndPoint = contourpoints[1].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlLine)
            {
                ControlLine 对象 = 当前对象 as ControlLine;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Line.Point1, 对象.Line.Point2 });
                contourpoints.旋转(new UPlane(), 旋转点, 角度);
                对象.Line.Point1 = contourpoints[0].ToTPoint();
                对象.Line.Point2 = contourpoints[1].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlCircle)
            {
                ControlCircle 对象 = 当前对象 as ControlCircle;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Point1, 对象.Point2, 对象.Point3 });
                contourpoints.旋转(new UPlane(), 旋转点, 角度);
                对象.Point1 = contourpoints[0].ToTPoint();
                对象.Point2 = contourpoints[1].ToTPoint();
                对象.Point3 = contourpoints[2].ToTPoint();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else if (当前对象 is ControlPlane)
            {
                ControlPlane 对象 = 当前对象 as ControlPlane;
                UPointList contourpoints = new UPointList(new Point[] { 对象.Plane.Origin, 对象.Plane.Origin + 对象.Plane.AxisX, 对象.Plane.Origin + 对象.Plane.AxisY });
                contourpoints.旋转(new UPlane(), 旋转点, 角度);
                对象.Plane.Origin = contourpoints[0].ToTPoint();
                对象.Plane.AxisX = (contourpoints[1] - contourpoints[0]).ToTVector();
                对象.Plane.AxisY = (contourpoints[2] - contourpoints[0]).ToTVector();
                if (删除源对象)
                {
                    return 对象.Modify();
                }
                else
                {
                    return 对象.Insert();
                }
            }
            else return false;
        }
        /// <summary>
        /// 创建与两条辅助线都相切、半径为指定值的圆（两线所夹的四个角内各一个）。
        /// </summary>
        private static bool 创建圆相切相切半径(ControlLine 直线1, ControlLine 直线2, double 半径)
        {
            ULine l1 = new ULine(直线1);
            ULine l2 = new ULine(直线2);
            // Parallel lines have no tangent circle touching both, and their cross product would
            // be zero, so this case is rejected first.
            if (l1.Direction.是否广义共线(l2.Direction)) return false;
            // n is normal to both directions; it fixes the plane of the circles and the side
            // vectors below.
            UVector n = l1.Direction.Cross(l2.Direction);
            // n × direction lies in that plane and is perpendicular to the line; setting its
            // length to the radius makes a shift by it put a parallel line exactly one radius
            // away.
            UVector v1 = n.Cross(l1.Direction); v1.Length = 半径;
            UVector v2 = n.Cross(l2.Direction); v2.Length = 半径;
            List<UPoint> 圆心s = new List<UPoint>();
            foreach (int s1 in new[] { 1, -1 })
            {
                foreach (int s2 in new[] { 1, -1 })
                {
                    // Every centre lies one radius from both lines, so it is where an offset copy
                    // of l1 meets an offset copy of l2. The four sign pairs give one centre per
                    // corner. Example: l1 along x, l2 along y, n = (0,0,1) gives v1 = (0,r,0), v2
                    // = (-r,0,0), and centres at (±r, ±r).
                    ULine 偏移线1 = new ULine(l1.StartPoint + s1 * v1, l1.EndPoint + s1 * v1);
                    ULine 偏移线2 = new ULine(l2.StartPoint + s2 * v2, l2.EndPoint + s2 * v2);
                    UPoint 圆心 = 偏移线1.取直线交点(偏移线2);
                    // A pair of offset lines with no intersection point adds no centre.
                    if (圆心 != null) 圆心s.Add(圆心);
                }
            }
            // Each collected centre becomes a circle of the given radius in the plane normal to n.
            return 创建圆(圆心s, 半径, n);
        }
        /// <summary>
        /// 创建与两个辅助圆都外切、半径为指定值的圆。
        /// </summary>
        private static bool 创建圆相切相切半径(ControlCircle 圆1, ControlCircle 圆2, double 半径)
        {
            UArc a1 = new UArc(圆1);
            UArc a2 = new UArc(圆2);
            // The two circles must lie in one plane and must not share a centre; otherwise the
            // method returns false before creating anything.
            if (!a1.uPlane.是否重合(a2.uPlane) || a1.圆心.是否相等(a2.圆心)) return false;
            UVector n = a1.Normal;
            // A circle of radius r externally tangent to a circle of radius R has its centre at
            // distance R + r, so the centres are where the two enlarged circles meet. Example:
            // centres 10 apart, radii 3 and 2, r = 1 gives tracks of radii 4 and 3, which can't
            // meet because 4 + 3 < 10.
            List<UPoint> 圆心s = new UArc(a1.圆心, a1.半径 + 半径, n).取交点(new UArc(a2.圆心, a2.半径 + 半径, n));
            return 创建圆(圆心s, 半径, n);
        }
        /// <summary>
        /// 创建与辅助圆外切、与辅助线相切、半径为指定值的圆（线的两侧）。
        /// </summary>
        private static bool 创建圆相切相切半径(ControlCircle 圆, ControlLine 直线, double 半径)
        {
            UArc a = new UArc(圆);
            ULine l = new ULine(直线);
            // The line must lie in the circle's plane for a circle in that plane to touch both.
            if (!a.uPlane.Contain(l.StartPoint, l.EndPoint)) return false;
            UVector n = a.Normal;
            // v is perpendicular to the line within the circle's plane and one radius long.
            UVector v = n.Cross(l.Direction); v.Length = 半径;
            // Centres of circles externally tangent to the given circle lie on this enlarged
            // circle.
            UArc 圆心轨迹 = new UArc(a.圆心, a.半径 + 半径, n);
            List<UPoint> 圆心s = new List<UPoint>();
            // The enlarged circle is cut with the line shifted by +v and then by -v, so centres on
            // both sides of the line are collected.
            圆心s.AddRange(圆心轨迹.取交点(new ULine(l.StartPoint + v, l.EndPoint + v)));
            圆心s.AddRange(圆心轨迹.取交点(new ULine(l.StartPoint - v, l.EndPoint - v)));
            return 创建圆(圆心s, 半径, n);
        }
        /// <summary>
        /// 创建与三条辅助线都相切的圆（三线所围三角形的内切圆）。
        /// </summary>
        private static bool 创建圆相切相切相切(ControlLine 直线1, ControlLine 直线2, ControlLine 直线3)
        {
            ULine l1 = new ULine(直线1);
            ULine l2 = new ULine(直线2);
            ULine l3 = new ULine(直线3);
            // Each vertex of the triangle is the crossing of the two lines not named after it, so
            // side a = BC lies on l1, b = AC on l2 and c = AB on l3.
            UPoint A = l2.取直线交点(l3);
            UPoint B = l1.取直线交点(l3);
            UPoint C = l1.取直线交点(l2);
            // A missing crossing, or vertices for which UArc.Creat returns null, ends the method
            // with false.
            if (A == null || B == null || C == null || UArc.Creat(A, B, C) == null) return false;
            double a = B.取距离(C), b = A.取距离(C), c = A.取距离(B);
            // This equals (a·A + b·B + c·C) / (a + b + c), the incentre. Example: A = (0,0), B =
            // (3,0), C = (0,4) gives a = 5, b = 4, c = 3, and A + (3,0)·4/12 + (0,4)·3/12 = (1,1).
            UPoint 圆心 = A + (B - A) * (b / (a + b + c)) + (C - A) * (c / (a + b + c));
            // The radius is the centre's distance to l1, which is 1 in the example, and the normal
            // comes from the triangle's two edges.
            return 创建圆(new List<UPoint> { 圆心 }, l1.取距离(圆心), (B - A).Cross(C - A));
        }
        /// <summary>
        /// Creates one circle per centre in 圆心s with a shared radius and normal, and returns
        /// whether at least one was created.
        /// </summary>
        private static bool 创建圆(List<UPoint> 圆心s, double 半径, UVector 法线)
        {
            int n = 0;
            foreach (UPoint 圆心 in 圆心s)
            {
                // Only circles whose CreatInTs returns non-null are counted; failures are skipped,
                // not reported.
                if (new UArc(圆心, 半径, 法线).CreatInTs() != null) n++;
            }
            // Changes are committed only when something was created; an empty centre list gives
            // false with no commit.
            if (n != 0) new Model().CommitChanges();
            return n != 0;
        }
        /// <summary>
        /// Builds a polygon whose vertices lie on the picked circle.
        /// </summary>
        private static void 创建多边形内接()
        {
            创建正多边形(false);
        }
        /// <summary>
        /// Builds a polygon whose sides touch the picked circle.
        /// </summary>
        private static void 创建多边形外切()
        {
            创建正多边形(true);
        }
        /// <summary>
        /// 创建辅助圆的内接或外切正多边形（辅助线）。
        /// </summary>
        private static void 创建正多边形(bool 外切)
        {
            // The side count is read from a Visual Basic input box and converted with 文本操作.ToInt.
            int 边数 = 文本操作.ToInt(Microsoft.VisualBasic.Interaction.InputBox("输入一个大于2的整数。", "输入边数", "", -1, -1));
            // Fewer than three sides can't form a polygon, so the method stops with a message.
            if (边数 < 3)
            {
                TS模型.置提示("输入的边数无效");
                return;
            }
            // The user must pick one ControlCircle; a null result ends the method.
            ModelObject 圆 = TS模型.选择一个对象(typeof(ControlCircle), false, "选择一个辅助圆。");
            if (圆 == null)
            {
                TS模型.置提示("未选择一个辅助圆");
                return;
            }
            UArc 弧 = new UArc(圆 as ControlCircle);
            UPoint 圆心 = 弧.圆心;
            // For a circumscribed polygon the vertex radius is r / cos(π/n) so that each side's
            // midpoint touches the circle. Example: r = 10, n = 6 gives 10 / cos 30° ≈ 11.547.
            double 半径 = 外切 ? 弧.半径 / Math.Cos(Math.PI / 边数) : 弧.半径;
            // x points from the centre toward the circle's first defining point, so the first
            // vertex lies in that direction.
            UVector x = 弧.Point1 - 圆心; x.Length = 半径;
            // y is perpendicular to x within the circle's plane, so x and y span that plane.
            UVector y = 弧.Normal.Cross(x); y.Length = 半径;
            UPointList pointList = new UPointList();
            for (int i = 0; i < 边数; i++)
            {
                // Vertex i is at angle 2πi/n; for n = 4 this gives 0°, 90°, 180° and 270°.
                pointList.Add(圆心 + x * Math.Cos(2 * Math.PI * i / 边数) + y * Math.Sin(2 * Math.PI * i / 边数));
            }
            // Repeating the first vertex at the end closes the outline.
            pointList.Add(pointList[0]);
            pointList.CreatInTs();
            // The polygon is committed right after creation; the success message is set without
            // checking the result of CreatInTs.
            new Model().CommitChanges();
            TS模型.置提示("成功创建多边形");
        }
    }
}
