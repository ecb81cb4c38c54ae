/*
 * Defines a designer polyline whose geometry comes entirely from its Points collection, drawn
 * either as one connected line or, when Disjoint is set, as separate two-point segments. Changes
 * to Points or RoundCorner rebuild PathData and fit the shape size to its bounds. Changes to
 * Disjoint rebuild the drawing data through GetDrawingPathData, which trims the first and last
 * segments around the start and end arrows. In design mode, coercion of Points range-checks every
 * point and shifts the points so their minimum corner sits at the origin, moving Canvas.Left and
 * Canvas.Top by the same offset. Geometry is only built once the control is initialized, which is
 * why OnInitialized re-coerces Points and reruns the geometry callback.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.TypeEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Design.MouseEventStrategy;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// IPCSPolyLine class to support show PolyLine Shape which can be edit points.
    /// </summary>
    [EditPoint(typeof(IPCSPolyLineAddPointMouseEventStrategy))]
    [MouseEventStrategy(typeof(IPCSPolyLineMouseEventStrategy))]
    [System.ComponentModel.Editor(typeof(PolyLinePropertyDialog), typeof(ComponentEditor))]
    [ComponentInfo(typeof(IPCSPolyLine), "IPCSPolyLine", "IPCSPolyLineDesc", "Icons\\PolylineNormalImage.xaml")]
    public class IPCSPolyLine : IPCSPathShape, ISupportEditPoints
    {
        /// <summary>
        /// Configuration key read in the constructor; a stored value of 0 turns off guideline sets
        /// for this polyline's stroke.
        /// </summary>
        private const string registryKey = "ShouldUseGuidelineSetForIPCSPolyLineKey";
        /// <summary>
        /// Cached length along all Points, written only by CalculatePathLength and returned by
        /// PathLength.
        /// </summary>
        private double pathLength;
        /// <summary>
        /// Plain backing field for EditMode, so setting it raises no property callback.
        /// </summary>
        private BasicShapeEditMode editMode;

        /// <summary>
        /// Points dependency property
        /// </summary>
        public static readonly DependencyProperty PointsProperty =
            DependencyProperty.Register("Points",
                                        typeof(PointCollection),
                                        typeof(IPCSPolyLine),
                                        new FrameworkPropertyMetadata(new PropertyChangedCallback(GeometryChangedCallback),
                                                                      new CoerceValueCallback(CoerceLocationPointsValueCallback)));

        /// <summary>
        /// Disjoint dependency property
        /// </summary>
        public static readonly DependencyProperty DisjointProperty =
            DependencyProperty.Register("Disjoint",
                                        typeof(bool),
                                        typeof(IPCSPolyLine),
                                        new FrameworkPropertyMetadata(false,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender,
                                                                      new PropertyChangedCallback(DisjointChangedCallback)));

        /// <summary>
        /// RoundCorner dependency property
        /// </summary>
        public static readonly DependencyProperty RoundCornerProperty =
            DependencyProperty.Register("RoundCorner",
                                        typeof(RoundCorner),
                                        typeof(IPCSPolyLine),
                                        new FrameworkPropertyMetadata(RoundCorner.None,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender,
                                                                      new PropertyChangedCallback(GeometryChangedCallback)));

        /// <summary>
        /// Static constructor
        /// </summary>
        static IPCSPolyLine()
        {
            // Set the default values for Stroke, Strokethickness, and Strokelinejoin so that
            // we can diffenrentiate them from user-defined values.
            FrameworkPropertyMetadata strokeSpecificDefaultValue =
                new FrameworkPropertyMetadata(Constants.DefaultPathStroke,
                                              FrameworkPropertyMetadataOptions.AffectsRender,
                                              new PropertyChangedCallback(IPCSPathShape.StrokeChangedCallback),
                                              new CoerceValueCallback(CoerceCallbackHelper.CoerceTransparentBrush));
            // Keeps the base path-shape change callback and the transparent-brush coercion for the
            // polyline's own stroke default.
            Shape.StrokeProperty.OverrideMetadata(typeof(IPCSPolyLine), strokeSpecificDefaultValue);

            // Thickness affects measure as well as render, and its changes go to
            // ArrowChangedCallback rather than to a geometry callback.
            FrameworkPropertyMetadata strokeThicknessSpecificDefaultValue =
                 new FrameworkPropertyMetadata(Constants.DefaultPathStrokeThickness,
                                                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                                                new PropertyChangedCallback(ArrowChangedCallback),
                                                new CoerceValueCallback(CoerceCallbackHelper.CoerceStrokeThickness));
            Shape.StrokeThicknessProperty.OverrideMetadata(typeof(IPCSPolyLine), strokeThicknessSpecificDefaultValue);

            // Bevel joins cut off sharp corners instead of letting them extend into long miter
            // points.
            FrameworkPropertyMetadata strokeLineJoinSpecificDefaultValue =
                new FrameworkPropertyMetadata(PenLineJoin.Bevel);
            Shape.StrokeLineJoinProperty.OverrideMetadata(typeof(IPCSPolyLine), strokeLineJoinSpecificDefaultValue);

            // Set the default values and Coerce callback of BasicShape
            FrameworkPropertyMetadata shapeWidthMetadata = new FrameworkPropertyMetadata(100d, null, new CoerceValueCallback(IPCSPathShape.PathShapeWidthCoerceValueCallback));
            // Width defaults to 100 and height to Constants.MinBasicShapeSize, both coerced by the
            // shared path-shape callbacks.
            BasicShapeBase.ShapeWidthProperty.OverrideMetadata(typeof(IPCSPolyLine), shapeWidthMetadata);

            FrameworkPropertyMetadata shapeHeightMetadata = new FrameworkPropertyMetadata(Constants.MinBasicShapeSize, null, new CoerceValueCallback(IPCSPathShape.PathShapeHeightCoerceValueCallback));
            BasicShapeBase.ShapeHeightProperty.OverrideMetadata(typeof(IPCSPolyLine), shapeHeightMetadata);

            // The null argument binds to the changed-callback parameter, so this override only
            // adds CoerceOpacityProperty.
            FrameworkPropertyMetadata opacityMetadata = new FrameworkPropertyMetadata(null, new CoerceValueCallback(CoerceOpacityProperty));
            UIElement.OpacityProperty.OverrideMetadata(typeof(IPCSPolyLine), opacityMetadata);

        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public IPCSPolyLine()
        {
            // Seven default points give a new polyline a visible multi-segment shape. The
            // assignment is coerced, but GeometryChangedCallback builds no PathData yet because
            // the control is not initialized.
            PointCollection points = new PointCollection();
            points.Add(new Point(0, 97));
            points.Add(new Point(59, 0));
            points.Add(new Point(100, 180));
            points.Add(new Point(183, 137));
            points.Add(new Point(119, 67));
            points.Add(new Point(201, 45));
            points.Add(new Point(189, 82));
            Points = points;

            //Get the value of the key 'ShouldUseGuidelineSetForIPCSPolyLineKey'
            //if the value is 0, the strokethickness of this IPCSPolyLine object will not use Guidelines for render,
            //otherwise it will use guidelines (default) for render.
            int registryValue = (int)ConfigurationManager.GetvalueByKey(registryKey, 1);
            // Only an explicit 0 disables guideline sets. Any other value, including the fallback
            // of 1 passed above, leaves shouldUseGuidelineSet as inherited.
            if (0 == registryValue)
            {
                //set the private variable
                this.shouldUseGuidelineSet = false;
            }
        }

        /// <summary>
        /// EditMode of the Graphic Shape
        /// </summary>
        public BasicShapeEditMode EditMode
        {
            get { return this.editMode; }
            set { this.editMode = value; } 
        }

        /// <summary>
        /// Gets or sets the Points from the shape on which user is working in Designer Application
        /// </summary>
        [Editor(typeof(IPCSPointCollectionTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public PointCollection Points
        {
            // Assigning a new collection runs CoerceLocationPointsValueCallback first, then
            // GeometryChangedCallback.
            get { return (PointCollection)GetValue(PointsProperty); }
            set { SetValue(PointsProperty, value); }
        }

        /// <summary>
        /// Get or set whether the polyline is disjoint or not
        /// </summary>
        public bool Disjoint
        {
            // A change runs DisjointChangedCallback and, through AffectsRender, triggers a new
            // render pass.
            get { return (bool)GetValue(DisjointProperty); }

            set { SetValue(DisjointProperty, value); }
        }

        /// <summary>
        /// Determines the shape of polyline's corners
        /// </summary>
        public RoundCorner RoundCorner
        {
            // Only GetJointPolyline reads this, so a disjoint polyline ignores rounded corners.
            get { return (RoundCorner)GetValue(RoundCornerProperty); }
            set { SetValue(RoundCornerProperty, value); }
        }
        
        /// <summary>
        /// Get the path length of the IPCSPolyline
        /// </summary>
        protected override double PathLength
        {
            get
            {
                // Stays 0 until CalculatePathLength has run.
                return this.pathLength;
            }
        }

        /// <summary>
        /// Both this flag and IsClosedShape come from shared constants, so every IPCSPolyLine
        /// answers the same way.
        /// </summary>
        protected override bool RotateTracable
        {
            get
            {
                return Constants.IPCSPolylineRotateTracable;
            }
        }

        protected override bool IsClosedShape
        {
            get
            {
                return Constants.IPCSPolylineIsClosedShape;
            }
        }

        /// <summary>
        /// Indicates whether shapeHeight should be serialized
        /// </summary>
        /// <param name="obj">Dependency object</param>
        /// <returns>Whether shapeHeight should be serialized</returns>
        public bool ShouldSerializeShapeHeight(DependencyObject obj)
        {
            // Width and height are recomputed from the geometry bounds whenever Points change, so
            // storing Points alone is enough.
            return false;
        }

        /// <summary>
        /// Indicates whether shapeWidth should be serialized
        /// </summary>
        /// <param name="obj">Dependency object</param>
        /// <returns>Whether shapeWidth should be serialized</returns>
        public bool ShouldSerializeShapeWidth(DependencyObject obj)
        {
            return false;
        }

        /// <summary>
        /// Indicates whether EditMode should be serialized
        /// </summary>
        /// <param name="obj">Dependency object</param>
        /// <returns>Whether EditMode should be serialized</returns>
        public bool ShouldSerializeEditMode(DependencyObject obj)
        {
            // EditMode is never written out, so a reloaded polyline starts with the enum's default
            // value.
            return false;
        }

        /// <summary>
        /// When the Raw location points changed, need to update the view
        /// </summary>
        /// <param name="obj">IPCSPolyLine</param>
        /// <param name="args">Event argument</param>
        private static void GeometryChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Shared by Points and RoundCorner changes; any object that is not an IPCSPolyLine is
            // ignored.
            IPCSPolyLine polyline = obj as IPCSPolyLine;

            // Based on the StartPoint and ScalePoints to build the PathGeomety
            if (polyline != null && polyline.Points.Count >= 1)
            {
                // Nothing is built before initialization, and OnInitialized calls this method
                // directly to catch up. PathData runs from Points[0] through the remaining raw
                // points, without arrow trimming or rounded corners, and UpdateShapeSize then fits
                // the shape to its bounds.
                if (polyline.IsInitialized)
                {
                    // Clone the Raw Location Points first, the modify them from origin point
                    PointCollection tempPoints = polyline.Points.Clone();

                    // Get the ScalePoints use the StartPoint
                    tempPoints.RemoveAt(0);

                    // Set the PathData
                    polyline.PathData = GetPolyLineGeometry(polyline.Points[0], tempPoints);

                    // To make sure the shape bound fit the RawLocation points
                    BasicShapeBase.UpdateShapeSize(obj, polyline.PathData.Bounds);

                    // The end arrow is on unless the line is disjoint with an odd count. For 5
                    // disjoint points the pairs are (0,1) and (2,3), so point 4 ends no segment
                    // and gets no arrow.
                    IPCSPathShape.SetEndArrowEnabled(obj, (polyline.Points.Count % 2 == 0 || !polyline.Disjoint));
                }
            }
        }

        /// <summary>
        /// Shifts the points so their smallest X and smallest Y become 0, and adds that offset to
        /// Canvas.Left and Canvas.Top so the line keeps its place on the canvas. The passed
        /// collection is edited in place; coercion passes the incoming value before it is stored.
        /// </summary>
        private void UpdateCanvas(PointCollection pointCollection)
        {
            if (pointCollection == null
                || pointCollection.Count == 0)
            {
                // A null or empty collection leaves both the points and the canvas position
                // unchanged.
                return;
            }

            // Get the left and top canvas value first.
            int count = pointCollection.Count;
            double minX = double.PositiveInfinity;
            double minY = double.PositiveInfinity;
            double left = Canvas.GetLeft(this);
            double top = Canvas.GetTop(this);
            // minX and minY start at positive infinity, so the first point always replaces them.
            for (int i = 0; i < count; i++)
            {
                minX = Math.Min(minX, pointCollection[i].X);
                minY = Math.Min(minY, pointCollection[i].Y);
            }

            Point tempPoint = new Point(minX, minY);
            // The offset is in the shape's local coordinates, so a non-identity MatrixTransform
            // maps it through the render transform before it is added to Left and Top.
            MatrixTransform mt = RenderTransform as MatrixTransform;
            if (mt != null && mt.Matrix != Matrix.Identity)
            {
                mt.TryTransform(tempPoint, out tempPoint);
            }

            left += tempPoint.X;
            top += tempPoint.Y;

            // Example: points (10,20) and (50,5) give minX 10 and minY 5 and become (0,15) and
            // (40,0); with an identity transform Left grows by 10 and Top by 5. If the minimum is
            // already (0,0), nothing moves.
            if (minX != 0 || minY != 0)
            {
                // Set the points use minX and minY.
                Point tempPoint1;
                for (int i = 0; i < count; i++)
                {
                    tempPoint1 = pointCollection[i];
                    tempPoint = new Point(tempPoint1.X - minX, pointCollection[i].Y - minY);
                    pointCollection[i] = tempPoint;
                }

                // Set the property.
                if (DesignerProperties.GetIsInDesignMode(this))
                {
                    // In design mode the position is written through the TypeDescriptor
                    // descriptors named Canvas.Left and Canvas.Top; at run time the
                    // attached-property setters are used directly.
                    PropertyDescriptor descriptor = TypeDescriptor.GetProperties(this).Find("Canvas.Left", false);
                    descriptor.SetValue(this, left);
                    descriptor = TypeDescriptor.GetProperties(this).Find("Canvas.Top", false);
                    descriptor.SetValue(this, top);
                }
                else
                {
                    Canvas.SetLeft(this, left);
                    Canvas.SetTop(this, top);
                }
            }
        }

        /// <summary>
        /// Call back occurs when DisjointProperty  is changed
        /// </summary>
        /// <param name="obj">IPCSPolyLine Dependency Object</param>
        /// <param name="args">Event argument</param>
        private static void DisjointChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            IPCSPolyLine pathShape = obj as IPCSPolyLine;
            if (pathShape != null)
            {
                // The end-arrow flag uses the same rule as GeometryChangedCallback, even count or
                // not disjoint, taken from the new Disjoint value.
                IPCSPathShape.SetDrawingData(obj, pathShape.GetDrawingPathData(), (pathShape.Points.Count % 2 == 0 || !(bool)args.NewValue) ? true : false);
            }
        }
        /// <summary>
        /// this is a virtual function from IPCSPathShape,it can calculate the pathdata based on current shape 
        /// </summary>
        protected override PathGeometry GetDrawingPathData()
        {
            if (Disjoint)
            {
                return GetDisjointPolyline();
            }
            return GetJointPolyline();
        }

        protected override void CalculatePathLength()
        {
            // Measured along Points themselves, not along the arrow-trimmed drawing path.
            pathLength = PathGeometryHelper.GetPolylinePointsLength(Points);
        }

        /// <summary>
        /// Gets the polyline with Disjoint
        /// </summary>
        /// <returns>Polyline with disjoint</returns>
        private PathGeometry GetDisjointPolyline()
        {
            // Points are paired as (0,1), (2,3) and so on, and each pair becomes its own line
            // figure. The first pair starts at DrawingStartPoint and an even final pair ends at
            // DrawingEndPoint. Six points give (start,P1), (P2,P3), (P4,end); seven give
            // (start,P1), (P2,P3), (P4,P5), leaving P6 unpaired.
            ArrayList pathFigureArray = new ArrayList();

            if (Points.Count == 2)
            {
                // With two points the single segment runs straight from the drawing start point to
                // the drawing end point.
                pathFigureArray.Add(IPCSPathShape.GetLineFigure(this.DrawingStartPoint, this.DrawingEndPoint));
            }
            else
            {
                int pointsCount = Points.Count;
                // When the first segment is shorter than the start arrow, it is kept only if
                // DrawingStartPoint lies at its beginning or in its middle; otherwise no figure is
                // added for it.
                if (IsSegmentLenLessThanArrowWidth(Points[0], Points[1], true))
                {
                    PathGeometryHelper.PointOnLine arrowRelativePosition = PathGeometryHelper.IsPointOnLine(Points[0], Points[1], this.DrawingStartPoint);
                    if (arrowRelativePosition == PathGeometryHelper.PointOnLine.Middle || arrowRelativePosition == PathGeometryHelper.PointOnLine.Begin)
                    {
                        pathFigureArray.Add(IPCSPathShape.GetLineFigure(this.DrawingStartPoint, Points[1]));
                    }
                }
                else
                {
                    pathFigureArray.Add(IPCSPathShape.GetLineFigure(this.DrawingStartPoint, Points[1]));
                }
                // Stops before the last pair so an even final pair gets end-arrow handling below;
                // with 4 points the loop body never runs.
                for (int i = 2; i < pointsCount - 2; i += 2)
                {
                    pathFigureArray.Add(IPCSPathShape.GetLineFigure(Points[i], Points[i + 1]));
                }

                // An odd count leaves the last point without a partner, so no closing segment is
                // drawn.
                if (pointsCount % 2 == 0)
                {
                    //end the disjoint path
                    Point checkStartPoint = Points[Points.Count - 2];
                    Point checkEndPoint = Points[Points.Count - 1];
                    // Mirror of the start rule: a segment shorter than the end arrow is kept only
                    // if DrawingEndPoint lies in its middle or at its end.
                    if (IsSegmentLenLessThanArrowWidth(checkStartPoint, checkEndPoint, false))
                    {
                        PathGeometryHelper.PointOnLine arrowRelativePosition = PathGeometryHelper.IsPointOnLine(checkStartPoint, checkEndPoint, this.DrawingEndPoint);
                        if (arrowRelativePosition == PathGeometryHelper.PointOnLine.Middle || arrowRelativePosition == PathGeometryHelper.PointOnLine.End)
                        {
                            pathFigureArray.Add(IPCSPathShape.GetLineFigure(checkStartPoint, this.DrawingEndPoint));
                        }
                    }
                    else
                    {
                        pathFigureArray.Add(IPCSPathShape.GetLineFigure(checkStartPoint, this.DrawingEndPoint));
                    }
                }
            }

            PathGeometry finalPath = new PathGeometry();
            for (int j = 0; j < pathFigureArray.Count; j++)
            {
                finalPath.Figures.Add((PathFigure)pathFigureArray[j]);
            }

            if (finalPath.CanFreeze)
            {
                // Freezing makes the returned geometry read-only.
                finalPath.Freeze();
            }

            return finalPath;
        }

        /// <summary>
        /// Check whether the segement length is less than arrow width
        /// </summary>
        /// <param name="CheckStartPoint">Segment start point</param>
        /// <param name="CheckEndPoint">Segment end point</param>
        /// <param name="IsStartArrow">Is to check with start arrow</param>
        /// <returns>Flag whether segment length is less than arrow width</returns>
        private bool IsSegmentLenLessThanArrowWidth(Point CheckStartPoint, Point CheckEndPoint, bool IsStartArrow)
        {
            //get the arrow width and check whether the line length is shorter than the arrow width
            bool IsShouldDrawLine = false;
            // Returns true only when an arrow path is found and the segment is strictly shorter
            // than that arrow's bounding width. With no arrow the result is false, and callers
            // draw the segment normally.
            double currentWidth = 0;
            double arrowWidth = 0;
            PathGeometry tempPath = null;

            if (!IsStartArrow)
            {
                if (ArrowEndStyle != ArrowHeadType.None && EndArrowPath != null)
                {
                    tempPath = EndArrowPath.Clone();
                }
            }
            else
            {
                if (ArrowEndStyle != ArrowHeadType.None && StartArrowPath != null)
                {
                    tempPath = StartArrowPath.Clone();
                }
            }

            if (tempPath != null)
            {
                // The clone's transform is reset so the width is measured in the arrow's own
                // coordinates while the original path stays untouched; for example, a 10-wide
                // arrow on a 6-long segment returns true.
                tempPath.Transform = Transform.Identity;
                arrowWidth = tempPath.Bounds.Width;
                currentWidth = Point.Subtract(CheckEndPoint, CheckStartPoint).Length;
                if (currentWidth < arrowWidth)
                {
                    IsShouldDrawLine = true;
                }
            }
            return IsShouldDrawLine;
        }

        /// <summary>
        /// Gets the polyline without disjoint
        /// </summary>
        /// <returns>Polyline pathgeometry</returns>
        private PathGeometry GetJointPolyline()
        {
            // Builds one connected figure from a start point plus strokePoints. It needs at least
            // two points, since it reads Points[1] and Points[Count-2]. Interior points are copied
            // as they are, and only the ends are replaced by the drawing start and end points.
            PointCollection strokePoints = new PointCollection();
            Point startPoint;

            //start with default 1
            int startedPointIndex = 1;
            startPoint = this.DrawingStartPoint;
            // If the start arrow is longer than the first segment and DrawingStartPoint lies
            // outside it or at its end, that segment is dropped: drawing starts at Points[1] and
            // copying starts at index 2.
            if (IsSegmentLenLessThanArrowWidth(Points[0], Points[1], true))
            {
                PathGeometryHelper.PointOnLine arrowRelativePosition = PathGeometryHelper.IsPointOnLine(Points[0], Points[1], this.DrawingStartPoint);
                if (arrowRelativePosition == PathGeometryHelper.PointOnLine.Outside || arrowRelativePosition == PathGeometryHelper.PointOnLine.End)
                {
                    startPoint = Points[1];
                    startedPointIndex = 2;
                }
            }

            // Copies points up to index Count-2; the last point is never copied because the
            // drawing end point stands in for it. With 3 points and no arrows this gives a start
            // of DrawingStartPoint and strokePoints [P1, DrawingEndPoint].
            for (int i = startedPointIndex; i < Points.Count - 1; i++)
            {
                strokePoints.Add(Points[i]);
            }

            //end point
            Point checkStartPoint = Points[Points.Count - 2];
            Point checkEndPoint = Points[Points.Count - 1];
            // If the end arrow is longer than the last segment and DrawingEndPoint is not in its
            // middle or at its end, the line stops at Points[Count-2].
            if (IsSegmentLenLessThanArrowWidth(checkStartPoint, checkEndPoint, false))
            {
                PathGeometryHelper.PointOnLine arrowRelativePosition = PathGeometryHelper.IsPointOnLine(checkStartPoint, checkEndPoint, this.DrawingEndPoint);
                if (arrowRelativePosition == PathGeometryHelper.PointOnLine.Middle || arrowRelativePosition == PathGeometryHelper.PointOnLine.End)
                {
                    strokePoints.Add(this.DrawingEndPoint);
                }
            }
            else
            {
                strokePoints.Add(this.DrawingEndPoint);
            }


            // The plain geometry takes a start point plus the remaining points, while the
            // rounded-corner helper takes one full list, so the start point is inserted at the
            // front first.
            if (this.RoundCorner == RoundCorner.None)
            {
                return GetPolyLineGeometry(startPoint, strokePoints);
            }

            strokePoints.Insert(0, startPoint);
            return PathGeometryHelper.GetRoundedCornerGeometry(strokePoints, this.RoundCorner, false);

        }


        private static PathGeometry GetPolyLineGeometry(Point startPoint, PointCollection points)
        {
            // Returns null when there is no point to connect to; otherwise it returns a frozen
            // geometry from startPoint through each point in order.
            if (points == null || points.Count < 1)
                return null;

            PathGeometry geometry = PathGeometryHelper.CreatePolylineGeometry(startPoint, points, false, false);

            if (geometry.CanFreeze)
            {
                geometry.Freeze();
            }

            return geometry;
        }

        /// <summary>
        /// Coerce the location points to valid value
        /// </summary>
        /// <param name="d">IPCSPolyLine</param>
        /// <param name="value">Location points value</param>
        /// <returns>Coercion value of location points</returns>
        protected static object CoerceLocationPointsValueCallback(DependencyObject d, object value)
        {
            IPCSPolyLine polyline = d as IPCSPolyLine;
            // Checks run only in design mode; at run time every value passes unchanged. Returning
            // polyline.Points keeps the current collection, which rejects a null value or, once
            // initialized, a polyline shorter than Constants.MinLineLength.
            if (DesignerProperties.GetIsInDesignMode(polyline))
            {
                string name = PointsProperty.Name;

                if (value == null)
                {
                    return polyline.Points;
                }

                PointCollection pointsCoerce = (PointCollection)value;

                // Before initialization the length check is skipped, so the constructor's default
                // points are never rejected here; OnInitialized re-coerces them afterwards.
                if (polyline.IsInitialized)
                {
                    double length = PathGeometryHelper.GetPolylinePointsLength(pointsCoerce);
                    if (length < Constants.MinLineLength)
                    {
                        return polyline.Points;
                    }
                }

                foreach (System.Windows.Point p in pointsCoerce)
                {
                    // Each point is checked against Constants.MinLocation and
                    // Constants.MaxLocation under the Points property name before UpdateCanvas
                    // normalizes the collection.
                    CoerceCallbackHelper.CheckPointRange(p, name, Constants.MinLocation, Constants.MaxLocation);
                }

                // change the size of canvas
                polyline.UpdateCanvas(pointsCoerce);
            }
            return value;
        }

        protected override void SizeScaleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Turns a new size scale into new Points by scaling from the origin. A null new value,
            // or an object that is not an IPCSPolyLine, changes nothing.
            IPCSPolyLine polyline = obj as IPCSPolyLine;

            if (polyline == null
                || args.NewValue == null)
            {
                return;
            }

            // Accourding the new size to scale raw locatiom points.
            PointCollection pointCollection = PathGeometryHelper.GetScalePoints(polyline.Points, (Size)args.NewValue, new Point());

            Size size = (Size)args.NewValue;
            // && binds tighter than ||, so there are two cases: a zero-width shape stretched wider
            // while its height scale stays default, or a zero-height shape stretched taller while
            // its width scale stays default. Scaling a zero extent alone would leave it zero, so
            // the points are spread along that axis using newSizeOfPathShape.
            if (isZeroWidthPathShape && size.Width > Constants.DefaultSizeScale.Width && size.Height == Constants.DefaultSizeScale.Height
                || isZeroHeightPathShape && size.Height > Constants.DefaultSizeScale.Height && size.Width == Constants.DefaultSizeScale.Width)
            {
                bool isShapeWidth = isZeroWidthPathShape ? true : false;
                pointCollection = PathGeometryHelper.GetScaleLinearPoints(pointCollection, isShapeWidth, this.newSizeOfPathShape);
            }

            // As with canvas position, design mode writes Points through its property descriptor,
            // while run time assigns the property directly.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(this);
                PropertyDescriptor descriptor = collection.Find(IPCSPolyLine.PointsProperty.Name, false);
                if (descriptor != null)
                {
                    descriptor.SetValue(this, pointCollection);
                }
            }
            else
            {
                this.Points = pointCollection;
            }
        }
        protected override void ShapeSizeChangedCoerce(DependencyObject d, object value, Size size)
        {
            // Validates a proposed size without changing anything. The points are scaled to that
            // size, each is range-checked, and a geometry built from them goes to CheckShapeSize.
            // The direct cast and points[0] require an IPCSPolyLine with at least one point.
            IPCSPolyLine polyline = (IPCSPolyLine)d;

            // Get the poin List from SourceControlInfo
            PointCollection points = PathGeometryHelper.GetScalePoints(polyline.Points, size, new Point());

            // Coerce
            foreach (Point p in points)
            {
                BasicShapeBase.CheckPointRangeWithMessage(p, IPCSPolyLine.PointsProperty.Name, Constants.MinLocation, Constants.MaxLocation);
            }

            // Check shape size
            PointCollection clonePoints = points.Clone();
            clonePoints.RemoveAt(0);
            PathGeometry pathGeometry = PathGeometryHelper.CreatePolylineGeometry(points[0], clonePoints, true, true);
            BasicShapeBase.CheckShapeSize(pathGeometry);
        }

        protected override void SetEditModeStatus()
        {
            // All four inherited point-editing flags are set to true for polylines.
            this.isCanBeEditPoint = true;
            this.isCanBeMoved = true;
            this.isCanBeAdded = true;
            this.isCanBeDeleted = true;
        }


        protected override void ZeroSizeShapeUnitScale(bool isShapeWidth)
        {
            // Acts only on a shape whose width or height is zero. A clone of the points is spread
            // along the given axis to Constants.MinLineThickness, so the current collection itself
            // is not passed to the helper.
            if (this.isZeroWidthPathShape || this.isZeroHeightPathShape)
            {
                PointCollection pointCollection = this.Points.Clone();

                pointCollection = PathGeometryHelper.GetScaleLinearPoints(pointCollection, isShapeWidth, Constants.MinLineThickness);
                if (DesignerProperties.GetIsInDesignMode(this))
                {
                    PropertyDescriptorCollection collection = TypeDescriptor.GetProperties(this);
                    PropertyDescriptor descriptor = collection.Find(IPCSPolyLine.PointsProperty.Name, false);
                    if (descriptor != null)
                    {
                        descriptor.SetValue(this, pointCollection);
                    }
                }
                else
                {
                    this.Points = pointCollection;
                }
            }
        }

        /// <summary>
        /// Coerce the opacity of the polyline.
        /// </summary>
        /// <returns>The coerced opacity</returns>
        private static object CoerceOpacityProperty(DependencyObject d, object value)
        {
            IPCSPolyLine polyline = d as IPCSPolyLine;
            // While points are being edited the polyline reports opacity 0; otherwise the
            // requested value passes through.
            if (polyline != null && polyline.IsInEditPointsMode)
            {
                return 0d;
            }
            return value;
        }

        /// <summary>
        /// Get or set the IsInEditPointsMode of IPCSPolyLine
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsInEditPointsMode
        {
            get
            {
                return this.isInEditPointsMode;
            }
            set
            {
                this.isInEditPointsMode = value;
            }
        }
        private bool isInEditPointsMode;

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // In design mode, a polyline shorter than Constants.MinLineLength is replaced by a
                // horizontal segment from (0,0) to (1,0).
                double length = PathGeometryHelper.GetPolylinePointsLength(this.Points);
                if (length < Constants.MinLineLength)
                {
                    PointCollection initPoints = new PointCollection();
                    initPoints.Add(new Point(0, 0));
                    initPoints.Add(new Point(1, 0));

                    this.Points = initPoints;
                }
            }

            // Coercion runs again now that IsInitialized is true, so the length check skipped
            // during construction now applies to the current points. The direct callback call
            // below then builds PathData, which the constructor's assignment could not do.
            this.CoerceValue(PointsProperty);

            // Initially draw PolyLine again only to resolve glitch in the line
            GeometryChangedCallback(this, new DependencyPropertyChangedEventArgs());
        }
    }
}
