/*
 * Implements a freeform pen-tool shape for a WPF designer canvas, whose outline is a single path
 * figure built from line, Bézier, polyline and poly-Bézier segments. Every value assigned to
 * PathData passes a coerce callback that checks, clones and freezes it. Once the control is
 * loaded, that callback also moves the geometry so its bounds start at the origin and shifts the
 * control's Canvas position by the same offset; the change callback then resizes the shape from
 * the new bounds. For rendering, an open path is trimmed to the stretch between the start and end
 * reduction fractions: it is flattened into simple segments, the run covering the two lengths is
 * picked, and the end segments are cut. Resizing and zero-size handling rescale PathData, write it
 * back through a property descriptor and keep the cached path length in step.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// Pen-tool shape with point editing, moving, adding and deleting all enabled. An open path
    /// keeps its Fill and reports Fill as unchangeable, and its opacity is forced to zero while
    /// points are being edited.
    /// </summary>
    [MouseEventStrategy(typeof(IPCSPenToolMouseEventStrategy))]
    [EditPoint(typeof(IPCSPenToolAddPointMouseEventStrategy))]
    [ComponentInfo(typeof(IPCSPenTool), "IPCSPenTool", "IPCSPenToolDesc", @"Icons\PenToolNormalImage.xaml")]
    [Editor(typeof(PenToolPropertyDialog), typeof(ComponentEditor))]
    public class IPCSPenTool : IPCSPathShape, ISupportEditPoints, IQueryableComponent
    {
        #region Constructor & Override metadata
        /// <summary>
        /// This assignment runs before initialization, so the coerce callback only checks segment
        /// types and clones the data. It skips the initialized-state length check and, since the
        /// control is not loaded yet, moves nothing on the canvas.
        /// </summary>
        public IPCSPenTool()
        {
            PathData = Constants.IPCSPenToolDefaultPathData;
        }

        /// <summary>
        /// Overrides metadata so each pen tool gets its own defaults and callbacks. Stroke
        /// thickness changes also refresh arrows, line joins default to Bevel, and shape size is
        /// coerced through the path-shape callbacks. PathData, Opacity and Fill get the coercions
        /// defined below.
        /// </summary>
        static IPCSPenTool()
        {
            #region StrokeThickness
            FrameworkPropertyMetadata strokeThicknessMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultPathStrokeThickness,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                new PropertyChangedCallback(IPCSPathShape.ArrowChangedCallback),
                new CoerceValueCallback(CoerceCallbackHelper.CoerceStrokeThickness));
            StrokeThicknessProperty.OverrideMetadata(typeof(IPCSPenTool), strokeThicknessMetadata);
            #endregion

            #region StrokeLineJoin
            FrameworkPropertyMetadata strokeLineJoinMetadata = new FrameworkPropertyMetadata(PenLineJoin.Bevel);
            StrokeLineJoinProperty.OverrideMetadata(typeof(IPCSPenTool), strokeLineJoinMetadata);
            #endregion

            #region ShapeWidth & ShapeHeight
            /* The initial size must be different in order to the user can drag it. */
            FrameworkPropertyMetadata shapeWidthMetadata = new FrameworkPropertyMetadata(
                100d,
                null,
                new CoerceValueCallback(PathShapeWidthCoerceValueCallback));
            BasicShapeBase.ShapeWidthProperty.OverrideMetadata(typeof(IPCSPenTool), shapeWidthMetadata);
            FrameworkPropertyMetadata shapeHeightMetadata = new FrameworkPropertyMetadata(
                Constants.MinBasicShapeSize,
                null,
                new CoerceValueCallback(PathShapeHeightCoerceValueCallback));
            BasicShapeBase.ShapeHeightProperty.OverrideMetadata(typeof(IPCSPenTool), shapeHeightMetadata);
            #endregion

            #region PathData
            // PathData defaults to null here because the instance constructor supplies the real
            // default. Every later assignment passes through CoerceGeometryDataCallback before
            // GeometryChangedCallback sees the result.
            FrameworkPropertyMetadata pathDataMetadata = new FrameworkPropertyMetadata((Geometry)null,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                    new PropertyChangedCallback(IPCSPenTool.GeometryChangedCallback),
                    new CoerceValueCallback(IPCSPenTool.CoerceGeometryDataCallback));
            PathDataProperty.OverrideMetadata(typeof(IPCSPenTool), pathDataMetadata);
            #endregion

            #region Opacity             
            // No default value is given, so the inherited opacity default stays; only the coercion
            // is added.
            FrameworkPropertyMetadata opacityMetadata = new FrameworkPropertyMetadata(null, CoerceOpacityProperty);
            OpacityProperty.OverrideMetadata(typeof(IPCSPenTool), opacityMetadata);
            #endregion

            #region Fill
            FrameworkPropertyMetadata fillMetadata = new FrameworkPropertyMetadata(null, CoerceFill);
            Shape.FillProperty.OverrideMetadata(typeof(IPCSPenTool), fillMetadata);
            #endregion
        }
        #endregion

        #region Attribute
        /// <summary>
        /// Distance, in path units, within which a running length counts as having reached its
        /// target. It is used both by the length walk in GetDrawingSegment and by the Bézier point
        /// tests.
        /// </summary>
        private const double ToleranceForSamePoint = 1;

        /* Length of polygon path */
        private double pathLength;

        /// <summary>
        /// Plain backing field for EditMode; nothing in this class reacts when it changes, and it
        /// is kept out of serialization.
        /// </summary>
        private BasicShapeEditMode editMode;
        #endregion

        #region Property
        /* Edit mode */
        public BasicShapeEditMode EditMode
        {
            get { return editMode; }
            set { editMode = value; }
        }
        #endregion

        #region Abstract properties implementation

        /// <summary>
        /// Returns the cached length set by CalculatePathLength, SizeScaleChanged or
        /// ZeroSizeShapeUnitScale. It is not recomputed on read, so until one of those runs it
        /// holds the previous value.
        /// </summary>
        protected override double PathLength
        {
            get { return pathLength; }
        }        

        protected override bool RotateTracable
        {
            get { return Constants.IPCSPenToolRotateTracable; }
        }

        /// <summary>
        /// Only the first figure counts. PathData must hold at least one figure or this throws;
        /// after initialization, the coerce callback and OnInitialized keep it at exactly one.
        /// </summary>
        protected override bool IsClosedShape
        {
            get { return PathData.Figures[0].IsClosed; }
        }        
        #endregion
            
        #region Override properties
        /// <summary>
        /// These return false for ShapeHeight, ShapeWidth and EditMode, so serialization that
        /// follows the ShouldSerialize pattern leaves them out. The shape size is rebuilt from the
        /// PathData bounds in GeometryChangedCallback instead.
        /// </summary>
        public bool ShouldSerializeShapeHeight(DependencyObject obj)
        {
            return false;
        }
        public bool ShouldSerializeShapeWidth(DependencyObject obj)
        {
            return false;
        }
        public bool ShouldSerializeEditMode(DependencyObject obj)
        {
            return false;
        }
        #endregion

        #region PathData callback           
        /// <summary>
        /// Does nothing until the control is initialized. After that, each accepted geometry
        /// refreshes the arrow heads and resizes the shape to the geometry's bounds; when the
        /// control is loaded, UpdateCanvas has already moved those bounds to the origin.
        /// </summary>
        private static void GeometryChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            IPCSPenTool penTool = obj as IPCSPenTool;
            if (penTool == null)
            {
                return;
            }

            if (penTool.IsInitialized)
            {
                ArrowChangedCallback(obj, args);
                UpdateShapeSize(obj, penTool.PathData.Bounds);
            }
        }
        #endregion

        #region Abstract methods implementation
        /// <summary>
        /// Returns the figure that is actually rendered. Closed paths are drawn whole. Open ones
        /// are copied unclosed and unfilled, and when the reduction fractions trim them, only the
        /// part between DrawingStartPoint and DrawingEndPoint is rebuilt. Returns null when no
        /// segment falls inside the trimmed range.
        /// </summary>
        protected override PathGeometry GetDrawingPathData()
        {
            if (IsClosedShape)
            {
                return PathData;
            }

            PathGeometry geometry;
            // With no trimming at either end, a frozen copy is returned, so the stored PathData
            // keeps its own closed and filled flags.
            if (StartReductionFraction == 0 && EndReductionFraction == 1)
            {
                geometry = PathData.Clone();
                geometry.Figures[0].IsClosed = false;
                geometry.Figures[0].IsFilled = false;
                if (geometry.CanFreeze)
                {
                    geometry.Freeze();
                }
                return geometry;
            }
            
            geometry = new PathGeometry();
            PointCollection startPoints;
            
            /* Find segments of pen tool that should be drawn */
            PathSegmentCollection segments = GetDrawingSegment(out startPoints);
            // GetDrawingSegment returns only LineSegment and BezierSegment objects. A single
            // segment is handled here; two or more go to GetSegmentsDrawingPathData.
            int count = segments.Count;
            if (count == 0)
            {
                return null;
            }
            else if (count == 1)
            {
                /* It is a single segment, change begin and end point */                
                PathSegment segment = segments[0];
                if (segment is LineSegment)
                {
                    // Both trimmed ends fall on the same straight piece, so a new line between the
                    // two drawing points replaces it.
                    geometry = IPCSPathShape.GetLineGeometry(DrawingStartPoint, DrawingEndPoint);
                }
                else if (segment is BezierSegment)
                {
                    /* Use DeCasteljau algorithm */
                    BezierSegment sectedCurve1, sectedCurve2 = (BezierSegment)segment;
                    // One curve is cut twice: first where the drawing start point lies on it, then
                    // the remaining piece where the drawing end point lies on that piece.
                    // sectedCurve3 is the piece that lies between the two cuts. An end that is not
                    // trimmed sits on the curve's end, where no cut is found, and is kept.
                    double startReduceT, endReduceT;
                    Point startCutPoint, endCutPoint;
                    if (PathGeometryHelper.IsPointOnBezier(DrawingStartPoint, startPoints[0], sectedCurve2, ToleranceForSamePoint, out startReduceT, out startCutPoint))
                    {
                        PathGeometryHelper.CutBezier(startReduceT, startCutPoint, startPoints[0], (BezierSegment)segment, out sectedCurve1, out sectedCurve2);
                    }

                    BezierSegment sectedCurve3 = sectedCurve2, sectedCurve4;
                    // The end point is searched for on the piece left after the start cut,
                    // measured from startCutPoint.
                    if (PathGeometryHelper.IsPointOnBezier(DrawingEndPoint, startCutPoint, sectedCurve2, ToleranceForSamePoint, out endReduceT, out endCutPoint))
                    {
                        PathGeometryHelper.CutBezier(endReduceT, endCutPoint, startCutPoint, sectedCurve2, out sectedCurve3, out sectedCurve4);
                    }

                    // The result is an open, unfilled figure that starts at the start cut and
                    // holds only the piece between the two cuts.
                    PathFigure figure = new PathFigure();
                    figure.StartPoint = startCutPoint;
                    figure.Segments.Add(sectedCurve3);
                    figure.IsClosed = false;
                    figure.IsFilled = false;
                    geometry.Figures.Add(figure);
                }
            }
            else
            {
                /* There are more segments, change first and last segments */
                geometry = GetSegmentsDrawingPathData(segments, startPoints);
            }

            // Freezing makes the returned geometry read-only before it is handed to rendering.
            if (geometry.CanFreeze)
            {
                geometry.Freeze();
            }
            return geometry;
        }
        #endregion

        #region Calculate PathLength
        /// <summary>
        /// Resets the cached length to zero and leaves it there when PathData is null. Otherwise it
        /// caches the approximate length, which GetDrawingSegment uses to turn reduction fractions
        /// into lengths.
        /// </summary>
        protected override void CalculatePathLength()
        {
            pathLength = 0;

            if (PathData != null)
            {
                pathLength = PathData.GetApproximatedLength();
            }
        }
        #endregion

        #region Helper methods       
        /// <summary>
        /// Builds one open, unfilled figure from two or more consecutive segments. The first
        /// segment is trimmed to begin at DrawingStartPoint, the last is trimmed to end at
        /// DrawingEndPoint, and those between are copied unchanged. startPoints[i] must be the
        /// start of segments[i]; null is returned when either collection has fewer than two
        /// entries.
        /// </summary>
        private PathGeometry GetSegmentsDrawingPathData(PathSegmentCollection segments, PointCollection startPoints)
        {
            PathGeometry result = new PathGeometry();
            PathFigure figure = new PathFigure();

            if (segments == null || segments.Count < 2 || startPoints == null || startPoints.Count < 2)
            {
                return null;
            }

            int count = segments.Count;
            // A zero start fraction means nothing is trimmed at the front, so the first segment is
            // kept from its own start.
            if (StartReductionFraction == 0)
            {
                figure.StartPoint = startPoints[0];
                figure.Segments.Add(segments[0]);
            }
            else if (segments[0] is LineSegment)
            {
                /* New begin point is endpoint of linesegment */
                figure.StartPoint = DrawingStartPoint;
                // The line keeps its own end, startPoints[1], which is where the second segment
                // begins.
                figure.Segments.Add(new LineSegment(startPoints[1], true));
            }
            else
            {
                /* Use DeCasteljau algorithm */
                BezierSegment bezierSegment = (BezierSegment)segments[0];

                BezierSegment sectedCurve1 = null;
                BezierSegment sectedCurve2;
                double StartReduceT;
                Point cutPoint;

                // GetDrawingSegment chose this segment as the one holding the start length. The
                // parameter found here is used to cut it, and the half from the cut onward is
                // kept.
                PathGeometryHelper.IsPointOnBezier(DrawingStartPoint, startPoints[0], bezierSegment, ToleranceForSamePoint, out StartReduceT, out cutPoint);
                PathGeometryHelper.CutBezier(StartReduceT, cutPoint, startPoints[0], bezierSegment, out sectedCurve1, out sectedCurve2);
                figure.StartPoint = cutPoint;
                figure.Segments.Add(sectedCurve2);
            }

            // Middle segments lie wholly inside the trimmed range and are added as they are.
            if (count > 2)
            {
                for (int i = 1; i < count - 1; i++)
                {
                    figure.Segments.Add(segments[i]);                    
                }
            }

            // An end fraction of one keeps the last segment whole.
            if (EndReductionFraction == 1)
            {
                figure.Segments.Add(segments[count - 1]);
            }
            else if (segments[count - 1] is LineSegment)
            {
                // A line's start is implied by the previous segment's end, so only its end point
                // is moved to DrawingEndPoint.
                LineSegment newSegment = new LineSegment();
                newSegment.Point = DrawingEndPoint;
                figure.Segments.Add(newSegment);
            }
            else
            {
                BezierSegment bezierSegment = (BezierSegment)segments[count - 1];
                BezierSegment sectedCurve1;
                BezierSegment sectedCurve2;

                double EndReduceT;
                Point cutPoint;
                // startPoints[count - 1] is where this last segment starts. The curve is cut where
                // DrawingEndPoint lies, and the half up to the cut is kept.
                PathGeometryHelper.IsPointOnBezier(DrawingEndPoint, startPoints[count - 1], bezierSegment, ToleranceForSamePoint, out EndReduceT, out cutPoint);
                PathGeometryHelper.CutBezier(EndReduceT, cutPoint, startPoints[count - 1], bezierSegment, out sectedCurve1, out sectedCurve2);                

                figure.Segments.Add(sectedCurve1);
            }

            figure.IsClosed = false;
            figure.IsFilled = false;
            result.Figures.Add(figure);
            
            return result;
        }

        /// <summary>
        /// Returns the index of the first point within IPCSPenToolSamePointTolerance of
        /// checkedPoint on both axes, with both differences strictly below the tolerance. Returns
        /// -1 for a null or empty collection, or when no point matches.
        /// </summary>
        private static int IsPointInCollection(PointCollection points, Point checkedPoint)
        {
            if (points == null || points.Count < 1)
            {
                return -1;
            }

            for (int i = 0; i < points.Count; i++)
            {
                Point compare = points[i];
                if (Math.Abs(compare.X - checkedPoint.X) < Constants.IPCSPenToolSamePointTolerance)
                {
                    if (Math.Abs(points[i].Y - checkedPoint.Y) < Constants.IPCSPenToolSamePointTolerance)
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Flattens the first figure into single line and Bézier segments and returns the run of
        /// them that covers the path between the start and end reduction lengths. newStartPoints
        /// receives the start point of each returned segment, in the same order. Segment types
        /// other than the four handled here are skipped.
        /// </summary>
        private PathSegmentCollection GetDrawingSegment(out PointCollection newStartPoints)
        {
            PathSegmentCollection allSegments = new PathSegmentCollection();
            PointCollection startPoints = new PointCollection();
            newStartPoints = new PointCollection();
            // startPoints ends up with one more entry than allSegments: the figure start, then
            // each segment's end. So startPoints[i] is where allSegments[i] begins, and the last
            // entry is the path's end.
            DoubleCollection segmentLengths = new DoubleCollection();
            Point previousPoint;

            previousPoint = PathData.Figures[0].StartPoint;
            startPoints.Add(previousPoint);
            for (int i = 0; i < PathData.Figures[0].Segments.Count; i++)
            {
                PathSegment child = PathData.Figures[0].Segments[i];
                switch (child.GetType().Name)
                {
                    case "LineSegment":
                    case "BezierSegment":
                        {
                            allSegments.Add(child);
                            segmentLengths.Add(child.GetSegmentLength(previousPoint));
                            previousPoint = child.GetLastPointOfSegment();
                            startPoints.Add(previousPoint);
                            break;
                        }
                    case "PolyLineSegment":
                        {
                            PolyLineSegment polyLineSegment = child as PolyLineSegment;
                            // Each polyline point becomes its own LineSegment from the previous
                            // point, with its straight-line length recorded.
                            for (int j = 0; j < polyLineSegment.Points.Count; j++)
                            {
                                Point point1 = polyLineSegment.Points[j];
                                allSegments.Add(new LineSegment(point1, true));
                                segmentLengths.Add(PathGeometryHelper.GetLengthBetweenTwoPoint(previousPoint, point1));
                                previousPoint = point1;
                                startPoints.Add(previousPoint);
                            }
                            break;
                        }
                    case "PolyBezierSegment":
                        {
                            PolyBezierSegment polyBezierSegment = child as PolyBezierSegment;
                            // Poly-Bézier points come in threes: two control points, then the end
                            // point. Each group becomes one cubic BezierSegment, so the loop
                            // expects the point count to be a multiple of three.
                            for (int j = 0; j < polyBezierSegment.Points.Count; j += 3)
                            {
                                Point point1 = polyBezierSegment.Points[j + 2];
                                BezierSegment bezierSegment = new BezierSegment(polyBezierSegment.Points[j], polyBezierSegment.Points[j + 1], point1, true);
                                allSegments.Add(bezierSegment);
                                segmentLengths.Add(bezierSegment.GetSegmentLength(previousPoint));
                                previousPoint = point1;
                                startPoints.Add(previousPoint);
                            }
                            break;
                        }
                }
            }
            //
            // Get pen tool that need to be drawn
            //
            double startLength;
            // Lengths are added segment by segment until the running total passes the target,
            // pathLength times the fraction, by at least ToleranceForSamePoint; the index reached
            // is then one past the segment holding the target. Example: lengths 10, 10, 10,
            // pathLength 30 and start fraction 0.5 give a target of 15. Totals 0 and 10 are under
            // it and 20 passes it by 5, so startIndex is 2. A target of 19.5 would go on to 3,
            // because 20 passes it by less than 1.
            startLength = 0;
            int startIndex;
            Point firstPoint;
            startIndex = 0;
            firstPoint = startPoints[0];
            /* Get start index and first point */
            while ((startLength - pathLength * StartReductionFraction < ToleranceForSamePoint) && (startIndex < allSegments.Count))
            {
                startLength = startLength + segmentLengths[startIndex];
                startIndex = startIndex + 1;
                firstPoint = startPoints[startIndex];
            }

            // The same walk finds endIndex, the number of segments up to and including the one
            // holding the end length. With the lengths above and an end fraction of 0.9, the
            // target is 27: totals 0, 10 and 20 are under it and 30 passes it by 3, so endIndex is
            // 3. A zero start fraction still adds one segment, so startIndex is at least 1
            // whenever there are segments.
            startLength = 0;
            int endIndex;
            endIndex = 0;
            /* Get end index */
            while ((startLength - pathLength * EndReductionFraction < ToleranceForSamePoint) && (endIndex < allSegments.Count))
            {
                startLength = startLength + segmentLengths[endIndex];
                endIndex = endIndex + 1;
            }

            PathSegmentCollection remainSegment = new PathSegmentCollection();
            // Starting one below startIndex includes the segment that holds the start length. In
            // the example, segments 1 and 2 are returned with start points 10 and 20 along the
            // path.
            for (int i = startIndex - 1; i < (endIndex); i++)
            {
                remainSegment.Add(allSegments[i]);
                newStartPoints.Add(startPoints[i]);
            }


            return remainSegment;
        }
        #endregion

        #region Callback

        #region Geometry        
        /// <summary>
        /// Checks and normalizes every value assigned to PathData. After initialization, a null
        /// geometry, one without exactly one figure, or one shorter than Constants.MinSize is
        /// refused by returning the current PathData. Before initialization, null or figure-less
        /// values pass straight through. Accepted values are cloned, moved to the origin when
        /// loaded, and frozen.
        /// </summary>
        protected static object CoerceGeometryDataCallback(DependencyObject d, object value)
        {
            IPCSPenTool element = d as IPCSPenTool;

            string className = d.DependencyObjectType.Name;
            PathGeometry geometry = value as PathGeometry;

            if (element.IsInitialized)
            {
                if (geometry == null || geometry.Figures.Count != 1 || geometry.GetApproximatedLength() < Constants.MinSize)
                {
                    return element.PathData;
                }
            }
            else if (geometry == null || geometry.Figures.Count == 0)
            {
                return value;
            }

            // Add and check type of segment each figures.
            for (int i = 0; i < geometry.Figures[0].Segments.Count; i++)
            {
                PathSegment child = geometry.Figures[0].Segments[i];
                switch (child.GetType().Name)
                {
                    case "LineSegment":
                    case "BezierSegment":
                    case "PolyLineSegment":
                    case "PolyBezierSegment":
                        break;
                    default:
                        {
                            string message;
                            message = Common.Properties.Resources.ArgumentOutOfRangeException_ErrorPenToolContainFormat(Common.Properties.Resources.PenToolSegmentTypes, d.DependencyObjectType.Name);
                            throw new ArgumentOutOfRangeException(className, message);
                        }
                }
            }

            // The clone is an unfrozen copy, so UpdateCanvas can rewrite its points without
            // touching the caller's geometry, which may itself be frozen.
            PathGeometry changeGeometry = geometry.Clone();
            if (element.IsLoaded)
            {
                element.UpdateCanvas(ref changeGeometry);
            }

            if (changeGeometry.CanFreeze)
            {
                changeGeometry.Freeze();
            }

            return changeGeometry;
        }
        #endregion

        #region UpdateCanvas
        /// <summary>
        /// Moves the geometry so its bounding box starts at (0, 0) and adds the removed offset to
        /// Canvas.Left and Canvas.Top. When RenderTransform is a non-identity MatrixTransform, the
        /// offset is first mapped through that matrix. Example with no transform: bounds at (20, 5)
        /// and the control at Left 100, Top 50 give points shifted by (-20, -5) and a position of
        /// Left 120, Top 55. Points are changed in place, so the geometry passed in must not be
        /// frozen.
        /// </summary>
        private void UpdateCanvas(ref PathGeometry pathGeometry)
        {
            if (pathGeometry == null || pathGeometry.Figures.Count == 0)
            {
                return;
            }
            double geometryLeft, geometryTop, left, top;
            Rect geometryBounds = pathGeometry.Bounds;
            geometryLeft = geometryBounds.Left;
            geometryTop = pathGeometry.Bounds.Top;
            left = Canvas.GetLeft(this);
            top = Canvas.GetTop(this);

            Point startOffsetPoint = new Point(geometryLeft, geometryTop);
            MatrixTransform translatedInComponent = this.RenderTransform as MatrixTransform;
            if (translatedInComponent != null && translatedInComponent.Matrix != Matrix.Identity)
            {
                translatedInComponent.TryTransform(startOffsetPoint, out startOffsetPoint);
            }
            left += startOffsetPoint.X;
            top += startOffsetPoint.Y;

            Point startPoint;
            startPoint = pathGeometry.Figures[0].StartPoint;
            Point newStartPoint = new Point(startPoint.X - geometryLeft, pathGeometry.Figures[0].StartPoint.Y - geometryTop);
            pathGeometry.Figures[0].StartPoint = newStartPoint;
            // Every point in the first figure, including Bézier control points, gets the same
            // shift, so the shape's form does not change.
            foreach (var item in pathGeometry.Figures[0].Segments)
            {
                switch (item.GetType().Name)
                {
                    case "LineSegment":
                        LineSegment lineSegment;
                        lineSegment = (LineSegment)item;
                        Point point1 = lineSegment.Point;
                        Point newPoint1 = new Point(point1.X - geometryLeft, point1.Y - geometryTop);
                        lineSegment.Point = newPoint1;
                        break;
                    case "BezierSegment":
                        BezierSegment bezierSegment;
                        bezierSegment = (BezierSegment)item;
                        Point bezierPoint1 = bezierSegment.Point1, bezierPoint2 = bezierSegment.Point2, bezierPoint3 = bezierSegment.Point3;
                        bezierSegment.Point1 = new Point(bezierPoint1.X - geometryLeft, bezierPoint1.Y - geometryTop);
                        bezierSegment.Point2 = new Point(bezierPoint2.X - geometryLeft, bezierPoint2.Y - geometryTop);
                        bezierSegment.Point3 = new Point(bezierPoint3.X - geometryLeft, bezierPoint3.Y - geometryTop);
                        break;
                    case "PolyLineSegment":
                        PolyLineSegment polyLine;
                        polyLine = (PolyLineSegment)item;
                        for (int i = 0; i < polyLine.Points.Count; i++)
                        {
                            Point pointOfPolybezier;
                            pointOfPolybezier = polyLine.Points[i];
                            Point newPointInPolyline;
                            newPointInPolyline = new Point(pointOfPolybezier.X - geometryLeft, pointOfPolybezier.Y - geometryTop);
                            polyLine.Points[i] = newPointInPolyline;
                        }
                        break;
                    case "PolyBezierSegment":
                        PolyBezierSegment polyBezier = (PolyBezierSegment)item;
                        for (int i = 0; i < polyBezier.Points.Count; i++)
                        {
                            Point pointInPolyBezierSegment;
                            pointInPolyBezierSegment = polyBezier.Points[i];
                            Point newPoint;
                            newPoint = new Point(pointInPolyBezierSegment.X - geometryLeft, pointInPolyBezierSegment.Y - geometryTop);
                            polyBezier.Points[i] = newPoint;
                        }
                        break;
                }
            }

            // In design mode the new position is set through property descriptors. If a descriptor
            // is not found, the geometry is still shifted but that coordinate is left as it was.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                /* PropertyDescriptor are used to insert typped value in bind dependency property */
                PropertyDescriptor pd;
                pd = TypeDescriptor.GetProperties(this).Find("Canvas.Left", false);

                if (pd != null)
                {
                    pd.SetValue(this, left);
                }

                pd = TypeDescriptor.GetProperties(this).Find("Canvas.Top", false);
                if (pd != null)
                {
                    pd.SetValue(this, top);
                }
            }
            else
            {
                Canvas.SetLeft(this, left);
                Canvas.SetTop(this, top);
            }
        }
        #endregion

        #region SizeScaleChanged
        /// <summary>
        /// Rescales PathData to the new size scale relative to the original point and writes it
        /// back through the PathData property descriptor. The new value therefore passes the coerce
        /// callback, including the canvas move when loaded, and pathLength is then refreshed from
        /// the scaled geometry. If no descriptor is found, neither PathData nor pathLength changes.
        /// </summary>
        protected override void SizeScaleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            IPCSPenTool penTool = obj as IPCSPenTool;
            if (penTool == null)
            {
                return;
            }

            PathGeometry changeGemoetry;
            changeGemoetry = PathGeometryHelper.ScalePathGeometryReferToOrignalPoint(penTool.PathData, (Size)args.NewValue);
            // The flat-axis case applies only when that axis's scale grows past DefaultSizeScale
            // while the other axis stays exactly at its default. isScaleWidth is then true for a
            // zero-width shape and false for a zero-height one, and the points are spread along
            // that axis to newSizeOfPathShape.
            Size newSize = (Size)args.NewValue;

            /* When create pen tool by mouse, one side of pen tool will be 0, it could not be change.
               (Ex. Some point have same x coordinate) */
            if ((isZeroWidthPathShape && newSize.Width > Constants.DefaultSizeScale.Width && newSize.Height == Constants.DefaultSizeScale.Height) ||
                (isZeroHeightPathShape && newSize.Height > Constants.DefaultSizeScale.Height && newSize.Width == Constants.DefaultSizeScale.Width))
            {
                bool isScaleWidth;
                isScaleWidth = isZeroWidthPathShape ? true : false;

                changeGemoetry = PathGeometryHelper.GetScaleLinearPathShape(changeGemoetry, isScaleWidth, newSizeOfPathShape);
            }

            PropertyDescriptorCollection properties;
            properties = TypeDescriptor.GetProperties(this);

            PropertyDescriptor pd;
            pd = properties.Find(PathDataProperty.Name, false);
            if (pd != null)
            {
                pd.SetValue(this, changeGemoetry);
                penTool.pathLength = PathGeometryHelper.GetApproximatedLength(changeGemoetry);
            }
        }
        #endregion

        #region Shape size
        /// <summary>
        /// Scales a trial copy of PathData to the requested size and hands it to
        /// BasicShapeBase.CheckShapeSize; PathData itself is not changed here.
        /// </summary>
        protected override void ShapeSizeChangedCoerce(DependencyObject d, object value, System.Windows.Size size)
        {
            IPCSPenTool pathShape = (IPCSPenTool)d;

            PathGeometry pathData;
            pathData = PathGeometryHelper.ScalePathGeometryReferToOrignalPoint(pathShape.PathData, size);

            BasicShapeBase.CheckShapeSize(pathData);
        }
        #endregion

        #endregion


        #region SetEditModeStatus
        /// <summary>
        /// Turns on point editing, moving, adding and deleting together for this shape.
        /// </summary>
        protected override void SetEditModeStatus()
        {
            isCanBeEditPoint = true;
            isCanBeMoved = true;
            isCanBeAdded = true;
            isCanBeDeleted = true;
        }
        #endregion

        #region Zero size shape with unit scale
        /// <summary>
        /// Acts only on shapes already flagged as zero width or zero height. A copy of PathData is
        /// stretched along the given axis to Constants.MinLineThickness and written back through
        /// the property descriptor, and pathLength is refreshed only when that descriptor is found.
        /// </summary>
        protected override void ZeroSizeShapeUnitScale(bool isShapeWidth)
        {
            if (isZeroWidthPathShape || isZeroHeightPathShape)
            {
                PathGeometry pathData;
                pathData = PathData.Clone();

                PathGeometry changeGeometry = PathGeometryHelper.GetScaleLinearPathShape(pathData, isShapeWidth, Constants.MinLineThickness);

                PropertyDescriptorCollection properties;
                properties = TypeDescriptor.GetProperties(this);

                PropertyDescriptor pd;
                pd = properties.Find(PathDataProperty.Name, false);
                if (pd != null)
                {
                    pd.SetValue(this, changeGeometry);
                    pathLength = PathGeometryHelper.GetApproximatedLength(changeGeometry);
                }
            }
        }
        #endregion

        #region Coerce opacity while drawing
        /// <summary>
        /// Any opacity value becomes zero while the shape is in edit-points mode. All other values,
        /// and objects that are not pen tools, pass through unchanged.
        /// </summary>
        private static object CoerceOpacityProperty(DependencyObject d, object value)
        {
            IPCSPenTool pathShape = d as IPCSPenTool;
            // При рисовании пера необходимо сделать фигуру 100% прозрачной, чтобы было видно точки и трэк  
            if (pathShape != null && pathShape.IsInEditPointsMode)
            {
                return (double)0;
            }
            else
            {
                return value;
            }
        }
        #endregion

        #region IPCSPath        
        /// <summary>
        /// Plain field-backed flag, hidden from designer serialization. Setting it does not
        /// re-coerce Opacity, so CoerceOpacityProperty applies the new state only the next time
        /// Opacity is coerced.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsInEditPointsMode
        {
            get { return isInEditPointsMode; }
            set { isInEditPointsMode = value; }
        }

        /// <summary>
        /// After base initialization, PathData that is null, has more or fewer than one figure, or
        /// is shorter than Constants.MinLineLength is replaced by a frozen one-unit horizontal line
        /// from (0, 0) to (1, 0). CoerceValue then reruns the PathData coercion on the current
        /// value, so data set earlier goes through the segment check and cloning again.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            /* Check PathData need to be reseted */
            if (PathData == null || PathData.Figures.Count != 1 || PathData.GetApproximatedLength() < Constants.MinLineLength)
            {
                PathGeometry pathGeometry = PathGeometry.CreateFromGeometry(Geometry.Parse("M 0.0 0.0 L 1.0 0.0"));
                pathGeometry.Freeze();
                PathData = pathGeometry;
            }

            /* Check PathData again */
            CoerceValue(PathDataProperty);
        }

        private bool isInEditPointsMode = false;
        #endregion

        #region IPCSClose        
        /// <summary>
        /// Once initialized, an open shape refuses any new Fill by returning its current Fill.
        /// Closed shapes, and any shape before initialization, take the value as given.
        /// </summary>
        public static object CoerceFill(DependencyObject d, object value)
        {
            IPCSPenTool ipcsPenTool = d as IPCSPenTool;

            if (ipcsPenTool.IsInitialized && !ipcsPenTool.IsClosedShape)
            {
                return ipcsPenTool.Fill;
            }

            return value;
        }
        #endregion
        #region IQueryableComponent Members

        /// <summary>
        /// Reports Fill as unchangeable for open shapes, matching CoerceFill; every other property,
        /// and Fill on closed shapes, may change. The name comparison is ordinal and
        /// case-sensitive.
        /// </summary>
        bool IQueryableComponent.CanChangeProperty(string propertyName)
        {
            bool canChange = true;

            if (propertyName.Equals(Shape.FillProperty.Name) && !this.IsClosedShape)
            {
                canChange = false;
            }

            return canChange;
        }
        #endregion
    }
}
