using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// Base for shapes drawn from a PathGeometry. Open shapes get optional arrow heads at either
    /// end and a trimmed drawing path, while closed shapes draw PathData as it is.
    /// </summary>
    [SerializableAttribute]
    public abstract class IPCSPathShape : BasicShapeBase
    {


        /// <summary>
        /// Cached geometry and endpoint values are filled only by ArrowChangedCallback,
        /// SetDrawingData and SetEndArrowEnabled; subclasses read them through the protected
        /// getters.
        /// </summary>
        private PathGeometry startArrowPath;
        private PathGeometry endArrowPath;
        private PathGeometry drawingPath;
        private Pen arrowPen;
        private Point drawingStartPoint;
        private Point drawingEndPoint;
        private double startReductionFraction;
        private bool endArrowEnable;
        private double endReductionFraction;




        /// <summary>
        /// Identifies the ArrowStartStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowStartStyleProperty;
        /// <summary>
        /// Identifies the ArrowEndStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowEndStyleProperty;
        /// <summary>
        /// Identifies the ArrowSameStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowSameStyleProperty;
        /// <summary>
        /// Identifies the ArrowSize dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowSizeProperty;
        /// <summary>
        /// Identifies the PathData dependency property.
        /// </summary>
        public static readonly DependencyProperty PathDataProperty;



        protected abstract double PathLength { get; }

        protected abstract bool RotateTracable { get; }

        protected abstract bool IsClosedShape { get; }

        protected abstract PathGeometry GetDrawingPathData();

        protected abstract void CalculatePathLength();



        /// <summary>
        /// Initializes a new instance of the IPCSPathShape class.
        /// </summary>
        protected IPCSPathShape()
        {
            // The end arrow is drawn by default; subclasses can hide it while drawing through
            // SetDrawingData or SetEndArrowEnabled.
            endArrowEnable = true;

            // A value of 1.0 until arrow heads are computed, so a subclass that reads it before
            // then sees the full end of the path.
            endReductionFraction = 1.0;

            // Arrow heads use their own pen, so the arrow outline follows Stroke through
            // StrokeChangedCallback rather than the shape's own pen.
            arrowPen = new Pen();
            arrowPen.Brush = Constants.DefaultPathStroke;
        }

        /// <summary>
        /// Initializes static members of the IPCSPathShape class.
        /// </summary>
        static IPCSPathShape()
        {
            // Stroke changes only recolour the arrow pen and do not rebuild geometry.
            FrameworkPropertyMetadata shapeStroke = new FrameworkPropertyMetadata(
                Constants.DefaultPathStroke,
                StrokeChangedCallback,
                CoerceCallbackHelper.CoerceTransparentBrush);
            Shape.StrokeProperty.OverrideMetadata(typeof(IPCSPathShape), shapeStroke);

            // Thickness changes rebuild the arrow heads, because their geometry is computed from
            // StrokeThickness.
            FrameworkPropertyMetadata shapeStrokeThickness = new FrameworkPropertyMetadata(
                Constants.DefaultPathStrokeThickness,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                ArrowChangedCallback,
                CoerceCallbackHelper.CoerceStrokeThickness);
            Shape.StrokeThicknessProperty.OverrideMetadata(typeof(IPCSPathShape), shapeStrokeThickness);


            // Replaces the base coercion for width and height with a path-specific check on the
            // sum of both sides.
            FrameworkPropertyMetadata shapeWidth = new FrameworkPropertyMetadata((PropertyChangedCallback)null, PathShapeWidthCoerceValueCallback);
            ShapeWidthProperty.OverrideMetadata(typeof(IPCSPathShape), shapeWidth);

            FrameworkPropertyMetadata shapeHeight = new FrameworkPropertyMetadata((PropertyChangedCallback)null, PathShapeHeightCoerceValueCallback);
            ShapeHeightProperty.OverrideMetadata(typeof(IPCSPathShape), shapeHeight);

            FrameworkPropertyMetadata arrowStartStyleMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultArrowHeadStyle,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                ArrowStartChangedCallback);
            ArrowStartStyleProperty = DependencyProperty.Register(
                "ArrowStartStyle",
                typeof(ArrowHeadType),
                typeof(IPCSPathShape),
                arrowStartStyleMetadata);

            FrameworkPropertyMetadata arrowEndStyleMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultArrowHeadStyle,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                ArrowEndChangedCallback);
            ArrowEndStyleProperty = DependencyProperty.Register(
                "ArrowEndStyle",
                typeof(ArrowHeadType),
                typeof(IPCSPathShape),
                arrowEndStyleMetadata);

            FrameworkPropertyMetadata arrowSameStyleMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultArrowHeadSameStyle,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                ArrowSameStyleChangedCallback);
            ArrowSameStyleProperty = DependencyProperty.Register(
                "ArrowSameStyle",
                typeof(bool),
                typeof(IPCSPathShape),
                arrowSameStyleMetadata);

             FrameworkPropertyMetadata arrowSizeMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultArrowHeadSize,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                ArrowChangedCallback);
            ArrowSizeProperty = DependencyProperty.Register(
                "ArrowSize",
                typeof(ArrowHeadSize),
                typeof(IPCSPathShape),
                arrowSizeMetadata);

            // Each change to PathData rebuilds the arrows and the drawing path.
            FrameworkPropertyMetadata pathDataMetadata = new FrameworkPropertyMetadata(
                Constants.DefaultPathData,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                ArrowChangedCallback);
            PathDataProperty = DependencyProperty.Register(
                "PathData",
                typeof(PathGeometry),
                typeof(IPCSPathShape),
                pathDataMetadata);
         }


        



        protected PathGeometry StartArrowPath
        {
            get
            {
                return startArrowPath;
            }
        }

        protected PathGeometry EndArrowPath
        {
            get
            {
                return endArrowPath;
            }
        }

        protected Point DrawingStartPoint
        {
            get
            {
                return drawingStartPoint;
            }
        }

        protected Point DrawingEndPoint
        {
            get
            {
                return drawingEndPoint;
            }
        }

        protected double StartReductionFraction
        {
            get
            {
                return startReductionFraction;
            }
        }

        protected double EndReductionFraction
        {
            get
            {
                return endReductionFraction;
            }
        }

        /// <summary>
        /// Gets or sets the ArrowStartStyle property.  This dependency property indicates whether the start shape of the <see cref="IPCSPathShape"/>
        /// has a type of arrow head.
        /// </summary>
        public ArrowHeadType ArrowStartStyle
        {
            get
            {
                return (ArrowHeadType)GetValue(ArrowStartStyleProperty);
            }
            set
            {
                SetValue(ArrowStartStyleProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the ArrowEndStyle property.  This dependency property indicates whether the end shape of the <see cref="IPCSPathShape"/>
        /// has a type of arrow head.
        /// </summary>
        public ArrowHeadType ArrowEndStyle
        {
            get
            {
                return (ArrowHeadType)GetValue(ArrowEndStyleProperty);
            }
            set
            {
                SetValue(ArrowEndStyleProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the ArrowSameStyle property.  This dependency property indicates whether the <see cref="IPCSPathShape"/>
        /// have same arrows on the start and end points.
        /// </summary>
        public bool ArrowSameStyle
        {
            get
            {
                return (bool)GetValue(ArrowSameStyleProperty);
            }
            set
            {
                SetValue(ArrowSameStyleProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the ArrowSize property.  This dependency property indicates the size of arrow heads
        /// of the <see cref="IPCSPathShape"/>.
        /// </summary>
        public ArrowHeadSize ArrowSize
        {
            get
            {
                return (ArrowHeadSize)GetValue(ArrowSizeProperty);
            }
            set
            {
                SetValue(ArrowSizeProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the PathData property.  This dependency property indicates the path information
        /// that was determined by moving the mouse cursor.
        /// </summary>
        public PathGeometry PathData
        {
            get
            {
                return (PathGeometry)GetValue(PathDataProperty);
            }
            set
            {
                SetValue(PathDataProperty, value);
            }
        }

        /// <summary>
        /// Follows the XAML ShouldSerialize naming, so PathData is written out only for pen tools;
        /// other path shapes presumably rebuild it from their own properties.
        /// </summary>
        public bool ShouldSerializePathData()
        {
            if (this is IPCSPenTool)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// Gets the minimum shape size property.
        /// </summary>
        protected override double MinShapeSize
        {
            get
            {
                if (IsClosedShape)
                {
                    return Constants.MinBasicShapeSize;
                }
                else
                {
                    return Constants.MinPathShapeSize;
                }
            }
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                // Falls back to an empty geometry until the first rebuild, or when the rebuild
                // produced no path.
                return (Geometry)drawingPath ?? Geometry.Empty;
            }
        }



        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // Draws Start Arrow Heads.
            if (startArrowPath != null)
            {
                // Arrow heads are filled with Stroke and outlined with the arrow pen, so they take
                // the line colour.
                drawingContext.DrawGeometry(Stroke, arrowPen, startArrowPath);
            }
            // Draws End Arrow Heads.
            if (endArrowPath != null && endArrowEnable)
            {
                drawingContext.DrawGeometry(Stroke, arrowPen, endArrowPath);
            }

        }



        /// <summary>
        /// Callback method that coerces the ShapeWidth value. It is called when 
        /// any new width property value is set.
        /// </summary>
        /// <param name="d"> The Dependency Object.</param>
        /// <param name="value"> The Above Dependency Property.</param>
        /// <returns>
        /// The Coerced Value.
        /// </returns>
        protected static object PathShapeWidthCoerceValueCallback(DependencyObject d, object value)
        {
            IPCSPathShape shape = d as IPCSPathShape;
            double width = (double)value;

            // Rejects a resize whose width plus height falls to MinPathShapeSize or below by
            // keeping the current width. A line may be flat in one direction, but not collapse to
            // a point.
            if ((shape.ShapeHeight + width) <= Constants.MinPathShapeSize)
            {
                return shape.ShapeWidth;
            }

            return BasicShapeBase.ShapeWidthCoerceValueCallback(d, value);
        }

        /// <summary>
        /// Callback method that coerces the ShapeHeight value. It is called when 
        /// any new height property value is set.
        /// </summary>
        /// <param name="d"> The Dependency Object.</param>
        /// <param name="value"> The Above Dependency Property.</param>
        /// <returns>
        /// The Coerced Value.
        /// </returns>
        protected static object PathShapeHeightCoerceValueCallback(DependencyObject d, object value)
        {
            IPCSPathShape shape = d as IPCSPathShape;
            double height = (double)value;

            if ((shape.ShapeWidth + height) <= Constants.MinPathShapeSize)
            {
                return shape.ShapeHeight;
            }

            return ShapeHeightCoerceValueCallback(d, value);
        }

        /// <summary>
        /// Raised when the ArrowStartStyle property is changed on an <see cref="IPCSPathShape"/> element.
        /// </summary>
        protected static void ArrowStartChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            IPCSPathShape shape = obj as IPCSPathShape;

            // The same-style links below write the other end's property, which re-enters the
            // paired callback. The re-entry stops once the two values match, because setting an
            // equal value raises no change.
            if (args.Property != null)
            {
                // If two arrow heads haves same.
                if(shape.ArrowSameStyle)
                {
                    shape.ArrowEndStyle = (ArrowHeadType)args.NewValue;
                }
            }

            ArrowChangedCallback(obj, args);
        }

        /// <summary>
        /// Raised when the ArrowEndStyle property is changed on an <see cref="IPCSPathShape"/> element.
        /// </summary>
        protected static void ArrowEndChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            IPCSPathShape shape = obj as IPCSPathShape;

            if (args.Property != null)
            {
                // If two arrow heads haves same.
                if(shape.ArrowSameStyle)
                {
                    shape.ArrowStartStyle = (ArrowHeadType)args.NewValue;
                }
            }

            ArrowChangedCallback(obj, args);
        }

        /// <summary>
        /// Raised when the ArrowSameStyle property is changed on an <see cref="IPCSPathShape"/> element.
        /// </summary>
        protected static void ArrowSameStyleChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            IPCSPathShape shape = obj as IPCSPathShape;
            if (args.Property != null)
            {
                if (shape.ArrowSameStyle)
                {
                    // Copy the ArrowStartStyle To ArrowEndStyle
                    shape.ArrowEndStyle = shape.ArrowStartStyle;
                }
            }

            ArrowChangedCallback(obj, args);
        }

        /// <summary>
        /// Raised when the ArrowSize, PathData, ArrowHeadType properties are changed on an <see cref="IPCSPathShape"/> element.
        /// </summary>
        protected static void ArrowChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            IPCSPathShape shape = obj as IPCSPathShape;

            // Changes made during property setup, before initialisation, skip the rebuild;
            // PathLength and the derived path may not be ready then.
            if (!shape.IsInitialized)
            {
                return;
            }

            if (!shape.IsClosedShape)
            {
                // The path length is recalculated only when at least one end has an arrow head.
                // Otherwise the arrow-head helper receives the last computed PathLength.
                if (shape.ArrowStartStyle != ArrowHeadType.None ||
                    shape.ArrowEndStyle != ArrowHeadType.None)
                {
                    shape.CalculatePathLength();
                }

                // Writes the arrow geometries, the trimmed drawing endpoints and the reduction
                // fractions straight into the fields. GetDrawingPathData must run after this so it
                // sees the new values.
                ArrowHeadElement.GetArrowHeads(shape.ArrowStartStyle,
                                              shape.ArrowEndStyle,
                                              shape.ArrowSize,
                                              shape.StrokeThickness,
                                              shape.PathData,
                                              shape.PathLength,
                                              shape.RotateTracable,
                                              out shape.startArrowPath,
                                              out shape.endArrowPath,
                                              out shape.drawingStartPoint,
                                              out shape.drawingEndPoint,
                                              out shape.startReductionFraction,
                                              out shape.endReductionFraction);

                shape.drawingPath = shape.GetDrawingPathData();
            }
            else
            {
                // Closed shapes never get arrow heads, so their drawing path is PathData
                // unchanged.
                shape.drawingPath = shape.PathData;
            }

        }

        /// <summary>
        /// Lets a subclass replace the drawn path directly, for example during interactive drawing,
        /// without going through a property change.
        /// </summary>
        protected static void SetDrawingData(DependencyObject obj, PathGeometry drawingData, bool showEndArrow)
        {
            IPCSPathShape element = obj as IPCSPathShape;
            element.drawingPath = drawingData;
            element.endArrowEnable = showEndArrow;
        }

        protected static void SetEndArrowEnabled(DependencyObject obj, bool showEndArrow)
        {
            IPCSPathShape element = obj as IPCSPathShape;
            element.endArrowEnable = showEndArrow;
        }

        /// <summary>
        /// Raised when the Stroke property is changed on an <see cref="IPCSPathShape"/> element.
        /// </summary>
        protected static void StrokeChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            IPCSPathShape element = obj as IPCSPathShape;
            element.arrowPen.Brush = (Brush)args.NewValue;
        }

        protected static object CheckRange(double value, string propertyName, double lowLimit, double highLimit)
        {
            // NaN is accepted as unset. Otherwise the value must lie within both limits,
            // inclusive, or an ArgumentOutOfRangeException is thrown.
            if (double.IsNaN(value) || value >= lowLimit && value <= highLimit)
            {
                return value;
            }
            else
            {
                string message = Common.Properties.Resources.ArgumentOutOfRangeException_ExceedRangeFormat(propertyName, lowLimit, highLimit);
                throw new ArgumentOutOfRangeException(propertyName, message);
            }
        }

        protected static PathGeometry GetLineGeometry(Point startPoint, Point endPoint)
        {
            // Two equal points return null instead of a zero-length figure, so callers must handle
            // a missing geometry.
            if (startPoint.X == endPoint.X &&
                startPoint.Y == endPoint.Y)
            {
                return null;
            }

            PathGeometry geometry = new PathGeometry();
            geometry.Figures.Add(GetLineFigure(startPoint, endPoint));

            // The geometry is frozen when possible so it can be shared and rendered without change
            // tracking.
            if (geometry.CanFreeze)
            {
                geometry.Freeze();
            }

            return geometry;
        }

        protected static PathFigure GetLineFigure(Point startPoint, Point endPoint)
        {
            PathFigure figure = new PathFigure();
            LineSegment lineSegment = new LineSegment();

            figure.StartPoint = startPoint;
            lineSegment.Point = endPoint;
            figure.Segments.Add(lineSegment);
            // An open, unfilled figure, so only the stroke is visible.
            figure.IsClosed = false;
            figure.IsFilled = false;

            return figure;
        }

        protected override void SetEditModeStatus()
        {
        }



    }
}
