/*
 * Turns six bound arrow settings (direction, width, height, arrow type, an optional image brush
 * and a foreground brush) into one ArrowElementInfo that holds a container size, a fill brush and
 * a PathGeometry. The object[] Convert unpacks the binding values by fixed index and forwards them
 * to the typed Convert. The typed Convert writes the size into four instance fields before it
 * picks a builder, and every path builder reads those fields, so they must be set first and each
 * call overwrites the previous size. Predefined types get one of thirteen direction-aware shapes
 * painted with the foreground. The user-defined type gets a rectangle painted with a found local
 * image or a red placeholder glyph.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Text;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// This class is used to convert handle multiple binding values for Arrow control.
    /// </summary>
    public class ArrowElementInfoConverter : IMultiValueConverter
    {
        #region Constant
        /// <summary>
        /// Arrow direction constant
        /// </summary>
        private const int IndexArrowDirection = 0;

        /// <summary>
        /// Arrow width constant
        /// </summary>
        private const int IndexArrowWidth = 1;

        /// <summary>
        /// Arrow height constant
        /// </summary>
        private const int IndexArrowHeight = 2;

        /// <summary>
        /// Arrow type constant
        /// </summary>
        private const int IndexArrowType = 3;

        /// <summary>
        /// Image brush constant
        /// </summary>
        private const int IndexImage = 4;

        /// <summary>
        /// Foreground constant
        /// </summary>
        private const int IndexForeground = 5;

        /// <summary>
        /// Custom arrow image size limit
        /// </summary>
        private const long CustomArrowImageSizeLimit = 10 * 1024;
        #endregion

        #region Member Variables
        /// <summary>
        /// To store arrowWidth
        /// </summary>
        private double arrowWidth;

        /// <summary>
        /// To store arrowHeight
        /// </summary>
        private double arrowHeight;

        /// <summary>
        /// To store arrowWidth/2
        /// </summary>
        private double halfWidth;

        /// <summary>
        /// To store arrowHeight/2
        /// </summary>
        private double halfHeight;
        #endregion

        #region Public methods
        /// <summary>
        /// Convert Arrow element into a single Arrow element info object.
        /// </summary>
        /// <param name="values">Array of arrow element</param>
        /// <param name="targetType">Target Type</param>
        /// <param name="parameter">Converter parameter</param>
        /// <param name="culture">The current Culture</param>
        /// <returns>Object as Converted Value</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The index layout must match the order of the MultiBinding's child bindings: 0
            // direction, 1 width, 2 height, 3 type, 4 image, 5 foreground. An array with fewer
            // than six values throws IndexOutOfRangeException. Direction, width, height and type
            // are unboxing casts, so each value must be boxed as exactly that type. A boxed int
            // width or DependencyProperty.UnsetValue throws InvalidCastException, and null throws
            // NullReferenceException.
            var arrowDirection = (Direction)values[IndexArrowDirection];
            var width = (double)values[IndexArrowWidth];
            var height = (double)values[IndexArrowHeight];
            var arrowType = (ArrowElementType)values[IndexArrowType];
            // The as-cast turns a missing or non-ImageBrush value into null instead of throwing,
            // and the typed Convert treats null as no custom image. The foreground cast on the
            // next line accepts null but throws for any other value that is not a Brush.
            var image = values[IndexImage] as ImageBrush;
            var foreground = (Brush)values[IndexForeground];

            // Returns the ArrowElementInfo typed as object, as IMultiValueConverter requires. The
            // typed overload holds all the logic, so code that already has typed values can call
            // it directly.
            return this.Convert(arrowDirection, width, height, arrowType, image, foreground);
        }

        /// <summary>
        /// Convert Arrow element into a single Arrow element info object.
        /// </summary>
        /// <param name="arrowDirection">Arrow Direction</param>
        /// <param name="width">Arrow width</param>
        /// <param name="height">Arrow height</param>
        /// <param name="arrowType">Arrow type</param>
        /// <param name="customArrowImage">Image brush</param>
        /// <param name="foreground">Arrow foreground</param>
        /// <returns>Arrow Element object</returns>
        public ArrowElementInfo Convert(Direction arrowDirection, double width, double height, ArrowElementType arrowType, ImageBrush customArrowImage, Brush foreground)
        {
            // A new info object is built on every call and is not kept, so a result handed to one
            // binding is not changed by later conversions.
            ArrowElementInfo info = new ArrowElementInfo();
            // The size goes into instance fields rather than being passed as arguments, because
            // every path builder below reads these four fields. They must be written before any
            // builder runs, and each call replaces the previous values, so a shared instance holds
            // the size of whichever arrow it converted last. Example: width 30 and height 20 give
            // halfWidth 15 and halfHeight 10; the worked numbers in the builders below use this 30
            // by 20 arrow.
            this.arrowHeight = height;
            this.arrowWidth = width;
            // Nothing rejects zero or negative sizes. A width of 0 gives halfWidth 0, and every
            // point that uses it collapses onto one line.
            this.halfWidth = this.arrowWidth / 2;
            this.halfHeight = this.arrowHeight / 2;

            // For Left and Right, arrowWidth runs along X and arrowHeight along Y. The Up and Down
            // builders draw with X spanning arrowHeight and Y spanning arrowWidth, so that size
            // runs along the pointing axis in every direction. The container takes the same sides,
            // so it encloses the drawn path. Any value not listed here falls to the horizontal
            // sizing.
            switch (arrowDirection)
            {
                case Direction.Up:
                case Direction.Down:
                    // Example: Up with width 30 and height 20 gives a container 20 wide and 30
                    // tall, the same box that the Up builders draw into.
                    info.ArrowContainerWidth = this.arrowHeight;
                    info.ArrowContainerHeight = this.arrowWidth;
                    break;

                case Direction.Left:
                case Direction.Right:
                default:
                    info.ArrowContainerWidth = this.arrowWidth;
                    info.ArrowContainerHeight = this.arrowHeight;
                    break;
            }

            // Every type except UserDefine is drawn as a shape and painted with the foreground.
            // The builder switch sends any unlisted type value to the Type1 triangle.
            if (arrowType != ArrowElementType.UserDefine)
            {
                // The foreground is passed through as given, so a null foreground reaches
                // PathFillBrush unchanged.
                info.PathFillBrush = foreground;

                info.ArrowElementPathData = this.GetPathGeometryForPreDefinedArrow(arrowType, arrowDirection);
            }
            else
            {
                // The border flag starts true and the fill starts as the red placeholder glyph.
                // Both are replaced only when a custom image exists and its source resolves to a
                // local file. A null brush, a null ImageSource or a file that is not found all
                // leave the placeholder with a stroked outline.
                var showBorderBackground = true;

                info.PathFillBrush = DrawDummyImage();

                // Both checks are needed: an ImageBrush can exist with no ImageSource, and calling
                // ToString on a null source would throw NullReferenceException.
                if (customArrowImage != null && customArrowImage.ImageSource != null)
                {
                    // The image source's string form may be relative, or not name a file at all for
                    // an image loaded from a stream; such a source finds no local file.
                    Uri img = new System.Uri(customArrowImage.ImageSource.ToString(), UriKind.RelativeOrAbsolute);
                    // Only when this check passes does the custom brush become the fill and the
                    // rectangle's outline get hidden. The brush is used exactly as supplied; no
                    // stretch, tiling or rotation is applied to it here.
                    if (ValidateHelper.IsLocalFileFound(img))
                    {
                        showBorderBackground = false;
                        info.PathFillBrush = customArrowImage;
                    }
                }

                // The user-defined path is always a plain rectangle the size of the container, so
                // the fill chosen above paints the whole arrow area. The flag only decides whether
                // the rectangle's edge is stroked.
                info.ArrowElementPathData = this.GetPathGeometryForUserDefined(arrowDirection, showBorderBackground);
            }

            return info;
        }

        /// <summary>
        /// Convert back method
        /// </summary>        
        /// <param name="value">The value that binding source produces</param>
        /// <param name="targetTypes">The array of types to convert to</param>
        /// <param name="parameter">Converter parameter</param>
        /// <param name="culture">The current Culture</param>        
        /// <returns>Object as Converted Value</returns> 
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Always returns null, whatever the input; the converter produces no values for the
            // binding sources.
            return null;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Get PathGeometry for Pre-Defined Arrows(using switch statement)
        /// </summary>
        /// <param name="type">Arrow type</param>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Pre-Defined Arrows</returns>
        private PathGeometry GetPathGeometryForPreDefinedArrow(ArrowElementType type, Direction arrowDirection)
        {
            // Dispatches on type alone and passes the direction through, so each builder lays out
            // its own four orientations. Any value outside ArrowType1 to ArrowType13 falls to the
            // default and gets the Type1 triangle. Every builder returns a new PathGeometry, so
            // the result is never null.
            PathGeometry arrowPathGeometry = null;

            switch (type)
            {
                case ArrowElementType.ArrowType1:
                    arrowPathGeometry = this.GetPathGeometryForType1(arrowDirection);
                    break;

                case ArrowElementType.ArrowType2:
                    arrowPathGeometry = this.GetPathGeometryForType2(arrowDirection);
                    break;

                case ArrowElementType.ArrowType3:
                    arrowPathGeometry = this.GetPathGeometryForType3(arrowDirection);
                    break;

                case ArrowElementType.ArrowType4:
                    arrowPathGeometry = this.GetPathGeometryForType4(arrowDirection);
                    break;

                case ArrowElementType.ArrowType5:
                    arrowPathGeometry = this.GetPathGeometryForType5(arrowDirection);
                    break;

                case ArrowElementType.ArrowType6:
                    arrowPathGeometry = this.GetPathGeometryForType6(arrowDirection);
                    break;

                case ArrowElementType.ArrowType7:
                    arrowPathGeometry = this.GetPathGeometryForType7(arrowDirection);
                    break;

                case ArrowElementType.ArrowType8:
                    arrowPathGeometry = this.GetPathGeometryForType8(arrowDirection);
                    break;

                case ArrowElementType.ArrowType9:
                    arrowPathGeometry = this.GetPathGeometryForType9(arrowDirection);
                    break;

                case ArrowElementType.ArrowType10:
                    arrowPathGeometry = this.GetPathGeometryForType10(arrowDirection);
                    break;

                case ArrowElementType.ArrowType11:
                    arrowPathGeometry = this.GetPathGeometryForType11(arrowDirection);
                    break;

                case ArrowElementType.ArrowType12:
                    arrowPathGeometry = this.GetPathGeometryForType12(arrowDirection);
                    break;

                case ArrowElementType.ArrowType13:
                    arrowPathGeometry = this.GetPathGeometryForType13(arrowDirection);
                    break;

                default:
                    arrowPathGeometry = this.GetPathGeometryForType1(arrowDirection);
                    break;
            }

            return arrowPathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for Type1 which is a filled triangle.
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Type1</returns>
        private PathGeometry GetPathGeometryForType1(Direction arrowDirection)
        {
            // Builds one triangle that fills the half of the box at the pointing end. For Right at
            // 30 by 20 the points are (15,0), (30,10), (15,20) and back to (15,0): the base stands
            // at the middle of the width and the tip touches the right edge. Up and Down lay the
            // same triangle along Y instead.
            PathGeometry type1PathGeometry = new PathGeometry();

            // StartPoint
            PathFigure type1PathFigure = new PathFigure();

            // Arrow Path Segments
            PolyLineSegment arrowPathSegment1 = new PolyLineSegment();

            // Polyline collection
            PointCollection polyLineCollection = new PointCollection();

            // Initialize with default.Arrow Type1 right arrow.
            Point startPoint = new Point();
            // Every branch ends its point list on the start point. That repeated point makes the
            // stroke draw all three edges even though IsClosed is false. Without it the base edge
            // would not be stroked, although WPF would still fill the open figure as if it were
            // closed.
            switch (arrowDirection)
            {
                // Up puts the triangle in the top half of a box arrowHeight wide and arrowWidth
                // tall. With 30 by 20 the base runs from (0,15) to (20,15) and the tip is at
                // (10,0).
                case Direction.Up:
                    startPoint.X = 0;
                    startPoint.Y = this.halfWidth;
                    polyLineCollection.Add(new Point(this.halfHeight, 0));
                    polyLineCollection.Add(new Point(this.arrowHeight, this.halfWidth));
                    polyLineCollection.Add(new Point(0, this.halfWidth));
                    break;

                // Down keeps the same base line at y = halfWidth and moves the tip to the bottom
                // edge, (10,30) for the 30 by 20 arrow.
                case Direction.Down:
                    startPoint.X = 0;
                    startPoint.Y = this.halfWidth;
                    polyLineCollection.Add(new Point(this.arrowHeight, this.halfWidth));
                    polyLineCollection.Add(new Point(this.halfHeight, this.arrowWidth));
                    polyLineCollection.Add(new Point(0, this.halfWidth));
                    break;

                // Left starts at the tip (0, halfHeight) and places the base at x = halfWidth, so
                // the triangle sits in the left half of the box.
                case Direction.Left:
                    startPoint.X = 0;
                    startPoint.Y = this.halfHeight;
                    polyLineCollection.Add(new Point(this.halfWidth, 0));
                    polyLineCollection.Add(new Point(this.halfWidth, this.arrowHeight));
                    polyLineCollection.Add(new Point(0, this.halfHeight));
                    break;

                // The default label catches any Direction value other than the four named ones, so
                // such a value draws a right-pointing arrow. Every builder in this class uses the
                // same fallback.
                case Direction.Right:
                default:
                    startPoint.X = this.halfWidth;
                    startPoint.Y = 0;
                    polyLineCollection.Add(new Point(this.arrowWidth, this.halfHeight));
                    polyLineCollection.Add(new Point(this.halfWidth, this.arrowHeight));
                    polyLineCollection.Add(new Point(this.halfWidth, 0));
                    break;
            }

            // The segment, figure and geometry are wired together only after the switch, so one
            // block of assembly serves all four directions.
            arrowPathSegment1.Points = polyLineCollection;
            type1PathFigure.StartPoint = startPoint;
            type1PathFigure.IsClosed = false;
            type1PathFigure.Segments.Add(arrowPathSegment1);
            type1PathGeometry.Figures.Add(type1PathFigure);
            return type1PathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for Type2 which is a filled triangle with a body.
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Type2</returns>
        private PathGeometry GetPathGeometryForType2(Direction arrowDirection)
        {
            // Builds a stem and a filled triangular head in one figure. For Right at 30 by 20, the
            // line segment draws the stem from (0,10) to (15,10). The polyline then visits
            // (15,10), (15,0), (30,10), (15,20) and (15,10). The stem is a line with no area, so
            // the fill shows only inside the head, while the stroke draws both parts.
            PathGeometry type2PathGeometry = new PathGeometry();

            // StartPoint
            PathFigure type2PathFigure = new PathFigure();

            // Arrow Body Path Segments
            LineSegment arrowPathSegment1 = new LineSegment();

            // Arrow Head Path Segments
            PolyLineSegment arrowPathSegment2 = new PolyLineSegment();

            // Polyline collection
            PointCollection polyLineCollection = new PointCollection();

            // Initialize with default.Arrow Type2 right arrow.
            Point startPoint = new Point();
            // The first polyline point repeats the stem's end point, which adds an edge of zero
            // length. The last point brings the path back to the middle of the head's base, so the
            // head's outline is complete without IsClosed.
            switch (arrowDirection)
            {
                // Up starts the stem at the bottom centre (halfHeight, arrowWidth) and runs it to
                // the centre of the box. The head then spans Y from 0 to halfWidth, which is the
                // Right layout turned to face up.
                case Direction.Up:
                    startPoint.X = this.halfHeight;
                    startPoint.Y = this.arrowWidth;
                    arrowPathSegment1.Point = new Point(this.halfHeight, this.halfWidth);
                    polyLineCollection.Add(new Point(this.halfHeight, this.halfWidth));  // 4
                    polyLineCollection.Add(new Point(0, this.halfWidth));           // 6
                    polyLineCollection.Add(new Point(this.halfHeight, 0));           // 8
                    polyLineCollection.Add(new Point(this.arrowHeight, this.halfWidth)); // 7
                    polyLineCollection.Add(new Point(this.halfHeight, this.halfWidth));  // 2
                    break;

                // Down starts the stem at the top centre. With 30 by 20 the stem runs from (10,0)
                // to (10,15) and the head's tip reaches (10,30).
                case Direction.Down:
                    startPoint.X = this.halfHeight;
                    startPoint.Y = 0;
                    arrowPathSegment1.Point = new Point(this.halfHeight, this.halfWidth);
                    polyLineCollection.Add(new Point(this.halfHeight, this.halfWidth));  // 4
                    polyLineCollection.Add(new Point(this.arrowHeight, this.halfWidth)); // 6
                    polyLineCollection.Add(new Point(this.halfHeight, this.arrowWidth)); // 8
                    polyLineCollection.Add(new Point(0, this.halfWidth));           // 7
                    polyLineCollection.Add(new Point(this.halfHeight, this.halfWidth));  // 2
                    break;

                case Direction.Left:
                    startPoint.X = this.arrowWidth;
                    startPoint.Y = this.halfHeight;
                    arrowPathSegment1.Point = new Point(this.halfWidth, this.halfHeight);
                    polyLineCollection.Add(new Point(this.halfWidth, this.halfHeight));  // 4
                    polyLineCollection.Add(new Point(this.halfWidth, this.arrowHeight)); // 6
                    polyLineCollection.Add(new Point(0, this.halfHeight));           // 8
                    polyLineCollection.Add(new Point(this.halfWidth, 0));           // 7
                    polyLineCollection.Add(new Point(this.halfWidth, this.halfHeight));  // 2
                    break;

                case Direction.Right:
                default:
                    startPoint.X = 0;
                    startPoint.Y = this.halfHeight;
                    arrowPathSegment1.Point = new Point(this.halfWidth, this.halfHeight);
                    polyLineCollection.Add(new Point(this.halfWidth, this.halfHeight));  // 4
                    polyLineCollection.Add(new Point(this.halfWidth, 0));           // 6
                    polyLineCollection.Add(new Point(this.arrowWidth, this.halfHeight)); // 8
                    polyLineCollection.Add(new Point(this.halfWidth, this.arrowHeight)); // 7
                    polyLineCollection.Add(new Point(this.halfWidth, this.halfHeight));  // 2
                    break;
            }

            arrowPathSegment2.Points = polyLineCollection;
            type2PathFigure.StartPoint = startPoint;
            type2PathFigure.IsClosed = false;
            type2PathFigure.Segments.Add(arrowPathSegment1);
            type2PathFigure.Segments.Add(arrowPathSegment2);
            type2PathGeometry.Figures.Add(type2PathFigure);
            return type2PathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for Type3 which is a filled triangle with a hollow body.
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Type3</returns>
        private PathGeometry GetPathGeometryForType3(Direction arrowDirection)
        {
            // Builds two figures: a stem line, and a separate head whose back edge is an arc
            // instead of a straight base. For Right at 30 by 20 the offset is 0.1 × 20 = 2, so the
            // stem runs from (0,10) to (17,10), 2 units past the head's base line at x = 15. The
            // head starts at the tip (30,10), runs a line to (15,0), an arc to (15,20) and a line
            // back to the tip.
            PathGeometry type3PathGeometry = new PathGeometry();

            // StartPoint
            PathFigure type3PathFigure = new PathFigure();

            // Arrow Path Head
            PathFigure arrowPathHead = new PathFigure();

            // Arrow First Path Segment
            LineSegment arrowPathSegment1 = new LineSegment();

            // Arrow Second Path Segment
            LineSegment arrowPathSegment2 = new LineSegment();

            // Arrow Third Path Segment
            ArcSegment arrowPathSegment3 = new ArcSegment();

            // Arrow Fourth Path Segment
            LineSegment arrowPathSegment4 = new LineSegment();

            // Initialize with default Arrow Type3 arrow.
            Point arrowBodyStartPointForType3 = new Point();
            Point arrowHeadStartPointForType3 = new Point();
            // ArcSegment.Size holds the x and y radii, so the arc's radius is twice arrowHeight.
            // At 30 by 20 the radius is 40 over a chord of 20, so the middle of the arc strays 40
            // − √(40² − 10²) ≈ 1.27 from a straight base. Chord and radius both scale with
            // arrowHeight, so that bulge is always about 6.35% of arrowHeight.
            double arrowBodyDiameter = this.arrowHeight * 2;
            // The offset scales with arrowHeight, which is the head's cross size in every
            // direction, so the stem's reach into the head keeps its proportion when the arrow is
            // resized.
            double offSetValueForType3 = 0.1 * this.arrowHeight;

            // IsLargeArc false picks the shorter of the two arcs through the endpoints, and the
            // clockwise sweep fixes which side of the chord it bows to. Changing either setting
            // gives the head's back edge a different curve.
            arrowPathSegment3.IsLargeArc = false;
            arrowPathSegment3.SweepDirection = SweepDirection.Clockwise;
            arrowPathSegment3.Size = new System.Windows.Size(arrowBodyDiameter, arrowBodyDiameter);

            // In each direction the head starts at the tip and the stem starts at the opposite
            // end. The stem offset is subtracted for Up and Left, where the head lies at smaller
            // coordinates, and added for Down and Right.
            switch (arrowDirection)
            {
                case Direction.Up:
                    arrowBodyStartPointForType3.X = this.halfHeight;
                    arrowBodyStartPointForType3.Y = this.arrowWidth;
                    arrowPathSegment1.Point = new Point(this.halfHeight, this.halfWidth - offSetValueForType3);
                    arrowHeadStartPointForType3.X = this.halfHeight;
                    arrowHeadStartPointForType3.Y = 0;

                    // Each direction's head points are the Right layout rotated: tip, then one
                    // base corner, then the other, in the same turning order. Because of that, the
                    // clockwise arc bows the same way relative to the tip in all four directions.
                    // Down and Left list the corners in the reverse order of Up and Right for this
                    // reason.
                    arrowPathSegment2.Point = new Point(0, this.halfWidth);
                    arrowPathSegment3.Point = new Point(this.arrowHeight, this.halfWidth);
                    arrowPathSegment4.Point = new Point(this.halfHeight, 0);
                    break;

                case Direction.Down:
                    arrowBodyStartPointForType3.X = this.halfHeight;
                    arrowBodyStartPointForType3.Y = 0;
                    arrowPathSegment1.Point = new Point(this.halfHeight, this.halfWidth + offSetValueForType3);
                    arrowHeadStartPointForType3.X = this.halfHeight;
                    arrowHeadStartPointForType3.Y = this.arrowWidth;

                    arrowPathSegment2.Point = new Point(this.arrowHeight, this.halfWidth);
                    arrowPathSegment3.Point = new Point(0, this.halfWidth);
                    arrowPathSegment4.Point = new Point(this.halfHeight, this.arrowWidth);
                    break;

                case Direction.Left:
                    arrowBodyStartPointForType3.X = this.arrowWidth;
                    arrowBodyStartPointForType3.Y = this.halfHeight;
                    arrowPathSegment1.Point = new Point(this.halfWidth - offSetValueForType3, this.halfHeight);
                    arrowHeadStartPointForType3.X = 0;
                    arrowHeadStartPointForType3.Y = this.halfHeight;
                    arrowPathSegment2.Point = new Point(this.halfWidth, this.arrowHeight);
                    arrowPathSegment3.Point = new Point(this.halfWidth, 0);
                    arrowPathSegment4.Point = new Point(0, this.halfHeight);
                    break;

                case Direction.Right:
                default:
                    arrowBodyStartPointForType3.X = 0;
                    arrowBodyStartPointForType3.Y = this.halfHeight;
                    arrowPathSegment1.Point = new Point(this.halfWidth + offSetValueForType3, this.halfHeight);
                    arrowHeadStartPointForType3.X = this.arrowWidth;
                    arrowHeadStartPointForType3.Y = this.halfHeight;

                    arrowPathSegment2.Point = new Point(this.halfWidth, 0);
                    arrowPathSegment3.Point = new Point(this.halfWidth, this.arrowHeight);
                    arrowPathSegment4.Point = new Point(this.arrowWidth, this.halfHeight);
                    break;
            }

            type3PathFigure.StartPoint = arrowBodyStartPointForType3;
            type3PathFigure.IsClosed = false;
            type3PathFigure.Segments.Add(arrowPathSegment1);

            arrowPathHead.StartPoint = arrowHeadStartPointForType3;
            arrowPathHead.Segments.Add(arrowPathSegment2);
            arrowPathHead.Segments.Add(arrowPathSegment3);
            arrowPathHead.Segments.Add(arrowPathSegment4);

            type3PathGeometry.Figures.Add(type3PathFigure);
            type3PathGeometry.Figures.Add(arrowPathHead);

            return type3PathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for Type4 which is a hollow triangle with a hollow body.
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Type4</returns>
        private PathGeometry GetPathGeometryForType4(Direction arrowDirection)
        {
            // Uses the same two figures, stem, offset and endpoints as Type3, but all three head
            // edges are arcs with a radius of twice arrowHeight. For Right at 30 by 20 each side
            // edge is a chord of about 18.03 under a radius of 40, so its middle strays about 1.03
            // from a straight line. The back edge strays 1.27, as in Type3.
            PathGeometry type4PathGeometry = new PathGeometry();

            // StartPoint
            PathFigure type4PathFigure = new PathFigure();

            // Arrow Path Head
            PathFigure arrowPathHead = new PathFigure();

            // Arrow First Path Segment
            LineSegment arrowPathSegment1 = new LineSegment();

            // Arrow Second Path Segment
            ArcSegment arrowPathSegment2 = new ArcSegment();

            // Arrow Third Path Segment
            ArcSegment arrowPathSegment3 = new ArcSegment();

            // Arrow Fourth Path Segment
            ArcSegment arrowPathSegment4 = new ArcSegment();

            // Initialize with default Arrow Type4 arrow.
            Point arrowBodyStartPointForType4 = new Point();
            Point arrowHeadStartPointForType4 = new Point();
            double arrowBodyDiameter = this.arrowHeight * 2;
            double offSetValueForType4 = 0.1 * this.arrowHeight;

            // The three arcs are set up identically. Each one sweeps clockwise while the head is
            // traversed tip, corner, corner, tip, so they all bend the same way relative to the
            // direction of travel.
            arrowPathSegment2.IsLargeArc = false;
            arrowPathSegment2.SweepDirection = SweepDirection.Clockwise;
            arrowPathSegment2.Size = new System.Windows.Size(arrowBodyDiameter, arrowBodyDiameter);
            arrowPathSegment3.IsLargeArc = false;
            arrowPathSegment3.SweepDirection = SweepDirection.Clockwise;
            arrowPathSegment3.Size = new System.Windows.Size(arrowBodyDiameter, arrowBodyDiameter);
            arrowPathSegment4.IsLargeArc = false;
            arrowPathSegment4.SweepDirection = SweepDirection.Clockwise;
            arrowPathSegment4.Size = new System.Windows.Size(arrowBodyDiameter, arrowBodyDiameter);

            // The points in every branch equal Type3's; only the kinds of segment differ.
            switch (arrowDirection)
            {
                case Direction.Up:
                    arrowBodyStartPointForType4.X = this.halfHeight;
                    arrowBodyStartPointForType4.Y = this.arrowWidth;
                    arrowPathSegment1.Point = new Point(this.halfHeight, this.halfWidth - offSetValueForType4);
                    arrowHeadStartPointForType4.X = this.halfHeight;
                    arrowHeadStartPointForType4.Y = 0;

                    arrowPathSegment2.Point = new Point(0, this.halfWidth);
                    arrowPathSegment3.Point = new Point(this.arrowHeight, this.halfWidth);
                    arrowPathSegment4.Point = new Point(this.halfHeight, 0);
                    break;

                case Direction.Down:
                    arrowBodyStartPointForType4.X = this.halfHeight;
                    arrowBodyStartPointForType4.Y = 0;
                    arrowPathSegment1.Point = new Point(this.halfHeight, this.halfWidth + offSetValueForType4);
                    arrowHeadStartPointForType4.X = this.halfHeight;
                    arrowHeadStartPointForType4.Y = this.arrowWidth;

                    arrowPathSegment2.Point = new Point(this.arrowHeight, this.halfWidth);
                    arrowPathSegment3.Point = new Point(0, this.halfWidth);
                    arrowPathSegment4.Point = new Point(this.halfHeight, this.arrowWidth);
                    break;

                case Direction.Left:
                    arrowBodyStartPointForType4.X = this.arrowWidth;
                    arrowBodyStartPointForType4.Y = this.halfHeight;
                    arrowPathSegment1.Point = new Point(this.halfWidth - offSetValueForType4, this.halfHeight);
                    arrowHeadStartPointForType4.X = 0;
                    arrowHeadStartPointForType4.Y = this.halfHeight;
                    arrowPathSegment2.Point = new Point(this.halfWidth, this.arrowHeight);
                    arrowPathSegment3.Point = new Point(this.halfWidth, 0);
                    arrowPathSegment4.Point = new Point(0, this.halfHeight);
                    break;

                case Direction.Right:
                default:
                    arrowBodyStartPointForType4.X = 0;
                    arrowBodyStartPointForType4.Y = this.halfHeight;
                    arrowPathSegment1.Point = new Point(this.halfWidth + offSetValueForType4, this.halfHeight);
                    arrowHeadStartPointForType4.X = this.arrowWidth;
                    arrowHeadStartPointForType4.Y = this.halfHeight;
                    arrowPathSegment2.Point = new Point(this.halfWidth, 0);
                    arrowPathSegment3.Point = new Point(this.halfWidth, this.arrowHeight);
                    arrowPathSegment4.Point = new Point(this.arrowWidth, this.halfHeight);
                    break;
            }

            type4PathFigure.StartPoint = arrowBodyStartPointForType4;
            type4PathFigure.IsClosed = false;
            type4PathFigure.Segments.Add(arrowPathSegment1);

            arrowPathHead.StartPoint = arrowHeadStartPointForType4;
            arrowPathHead.Segments.Add(arrowPathSegment2);
            arrowPathHead.Segments.Add(arrowPathSegment3);
            arrowPathHead.Segments.Add(arrowPathSegment4);

            type4PathGeometry.Figures.Add(type4PathFigure);
            type4PathGeometry.Figures.Add(arrowPathHead);

            return type4PathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for Type5 detached filled triangle.
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Type5</returns>
        private PathGeometry GetPathGeometryForType5(Direction arrowDirection)
        {
            // Builds a full-length shaft and a separate open chevron at the pointing end. For
            // Right at 30 by 20 the shaft runs from (0,10) to (30,10), and the chevron goes
            // (15,0), (30,10), (15,20), so its two strokes meet the shaft at the tip.
            PathGeometry type5PathGeometry = new PathGeometry();

            // StartPoint
            PathFigure type5PathFigure = new PathFigure();

            // Arrow Path Head
            PathFigure arrowPathHead = new PathFigure();

            // Arrow First Path Segment
            LineSegment arrowPathSegment1 = new LineSegment();

            // Arrow Second Path Segment
            LineSegment arrowPathSegment2 = new LineSegment();

            // Arrow Third Path Segment
            LineSegment arrowPathSegment3 = new LineSegment();

            // Initialize with default Arrow Type5 arrow.
            Point arrowBodyStartPointForType5 = new Point();
            Point arrowHeadStartPointForType5 = new Point();

            switch (arrowDirection)
            {
                // For Up the shaft runs the full height from (halfHeight, 0) to (halfHeight,
                // arrowWidth). The chevron goes (0, halfWidth), then the tip (halfHeight, 0), then
                // (arrowHeight, halfWidth); with 30 by 20 that is (0,15), (10,0), (20,15).
                case Direction.Up:
                    arrowBodyStartPointForType5.X = this.halfHeight;
                    arrowBodyStartPointForType5.Y = 0;
                    arrowPathSegment1.Point = new Point(this.halfHeight, this.arrowWidth);
                    arrowHeadStartPointForType5.X = 0;
                    arrowHeadStartPointForType5.Y = this.halfWidth;

                    arrowPathSegment2.Point = new Point(this.halfHeight, 0);
                    arrowPathSegment3.Point = new Point(this.arrowHeight, this.halfWidth);
                    break;

                case Direction.Down:
                    arrowBodyStartPointForType5.X = this.halfHeight;
                    arrowBodyStartPointForType5.Y = 0;

                    arrowPathSegment1.Point = new Point(this.halfHeight, this.arrowWidth);
                    arrowHeadStartPointForType5.X = 0;
                    arrowHeadStartPointForType5.Y = this.halfWidth;

                    arrowPathSegment2.Point = new Point(this.halfHeight, this.arrowWidth);
                    arrowPathSegment3.Point = new Point(this.arrowHeight, this.halfWidth);
                    break;

                case Direction.Left:
                    arrowBodyStartPointForType5.X = 0;
                    arrowBodyStartPointForType5.Y = this.halfHeight;
                    arrowPathSegment1.Point = new Point(this.arrowWidth, this.halfHeight);
                    arrowHeadStartPointForType5.X = this.halfWidth;
                    arrowHeadStartPointForType5.Y = 0;

                    arrowPathSegment2.Point = new Point(0, this.halfHeight);
                    arrowPathSegment3.Point = new Point(this.halfWidth, this.arrowHeight);
                    break;

                case Direction.Right:
                default:
                    arrowBodyStartPointForType5.X = 0;
                    arrowBodyStartPointForType5.Y = this.halfHeight;
                    arrowPathSegment1.Point = new Point(this.arrowWidth, this.halfHeight);
                    arrowHeadStartPointForType5.X = this.halfWidth;
                    arrowHeadStartPointForType5.Y = 0;

                    arrowPathSegment2.Point = new Point(this.arrowWidth, this.halfHeight);
                    arrowPathSegment3.Point = new Point(this.halfWidth, this.arrowHeight);
                    break;
            }

            type5PathFigure.StartPoint = arrowBodyStartPointForType5;
            type5PathFigure.Segments.Add(arrowPathSegment1);
            arrowPathHead.StartPoint = arrowHeadStartPointForType5;
            // Only the chevron figure turns filling off. Without it WPF would fill the open
            // chevron as if it were closed and paint a solid triangle. The shaft keeps its default
            // fill, which has no effect on a straight line.
            arrowPathHead.IsFilled = false;
            arrowPathHead.Segments.Add(arrowPathSegment2);
            arrowPathHead.Segments.Add(arrowPathSegment3);
            type5PathGeometry.Figures.Add(type5PathFigure);
            type5PathGeometry.Figures.Add(arrowPathHead);
            return type5PathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for Type6 detached filled triangle with stem.
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Type6</returns>
        private PathGeometry GetPathGeometryForType6(Direction arrowDirection)
        {
            // Uses the same stem and head points as Type2 but turns filling off for the whole
            // figure. At 30 by 20 the stroked outline is (0,10) to (15,10), then (15,0), (30,10),
            // (15,20), (15,10), and the head stays hollow.
            PathGeometry type6PathGeometry = new PathGeometry();

            // StartPoint
            PathFigure type6PathFigure = new PathFigure();

            // Arrow Body Path Segments
            LineSegment arrowPathSegment1 = new LineSegment();

            // Arrow Head Path Segments
            PolyLineSegment arrowPathSegment2 = new PolyLineSegment();

            // Polyline collection
            PointCollection polyLineCollection = new PointCollection();

            // Initialize with default.Arrow Type6 right arrow.
            Point startPoint = new Point();
            switch (arrowDirection)
            {
                case Direction.Up:
                    startPoint.X = this.halfHeight;
                    startPoint.Y = this.arrowWidth;
                    arrowPathSegment1.Point = new Point(this.halfHeight, this.halfWidth);
                    polyLineCollection.Add(new Point(this.halfHeight, this.halfWidth));  // 4
                    polyLineCollection.Add(new Point(0, this.halfWidth));           // 6
                    polyLineCollection.Add(new Point(this.halfHeight, 0));           // 8
                    polyLineCollection.Add(new Point(this.arrowHeight, this.halfWidth)); // 7
                    polyLineCollection.Add(new Point(this.halfHeight, this.halfWidth));  // 2
                    break;

                case Direction.Down:
                    startPoint.X = this.halfHeight;
                    startPoint.Y = 0;
                    arrowPathSegment1.Point = new Point(this.halfHeight, this.halfWidth);
                    polyLineCollection.Add(new Point(this.halfHeight, this.halfWidth));  // 4
                    polyLineCollection.Add(new Point(this.arrowHeight, this.halfWidth)); // 6
                    polyLineCollection.Add(new Point(this.halfHeight, this.arrowWidth)); // 8
                    polyLineCollection.Add(new Point(0, this.halfWidth));           // 7
                    polyLineCollection.Add(new Point(this.halfHeight, this.halfWidth));  // 2
                    break;

                case Direction.Left:
                    startPoint.X = this.arrowWidth;
                    startPoint.Y = this.halfHeight;
                    arrowPathSegment1.Point = new Point(this.halfWidth, this.halfHeight);
                    polyLineCollection.Add(new Point(this.halfWidth, this.halfHeight));  // 4
                    polyLineCollection.Add(new Point(this.halfWidth, this.arrowHeight)); // 6
                    polyLineCollection.Add(new Point(0, this.halfHeight));           // 8
                    polyLineCollection.Add(new Point(this.halfWidth, 0));           // 7
                    polyLineCollection.Add(new Point(this.halfWidth, this.halfHeight));  // 2
                    break;

                case Direction.Right:
                default:
                    startPoint.X = 0;
                    startPoint.Y = this.halfHeight;
                    arrowPathSegment1.Point = new Point(this.halfWidth, this.halfHeight);
                    polyLineCollection.Add(new Point(this.halfWidth, this.halfHeight));  // 4
                    polyLineCollection.Add(new Point(this.halfWidth, 0));           // 6
                    polyLineCollection.Add(new Point(this.arrowWidth, this.halfHeight)); // 8
                    polyLineCollection.Add(new Point(this.halfWidth, this.arrowHeight)); // 7
                    polyLineCollection.Add(new Point(this.halfWidth, this.halfHeight));  // 2
                    break;
            }

            arrowPathSegment2.Points = polyLineCollection;
            type6PathFigure.StartPoint = startPoint;
            // IsFilled false is the only difference from Type2; setting it to true would give the
            // Type2 filled head again.
            type6PathFigure.IsFilled = false;
            type6PathFigure.Segments.Add(arrowPathSegment1);
            type6PathFigure.Segments.Add(arrowPathSegment2);
            type6PathGeometry.Figures.Add(type6PathFigure);
            return type6PathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for Type7 Arrow Filled Wedge.
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Type7</returns>
        private PathGeometry GetPathGeometryForType7(Direction arrowDirection)
        {
            // Builds a stem leading into a swept-back head whose two rear edges meet at a notch on
            // the axis. The thirds are taken of arrowWidth, which is the length along the pointing
            // axis in every direction. For Right at 30 by 20 the thirds are 10 and 20. The stem
            // runs from (0,10) to (10,10), then the outline goes (20,0), the tip (30,10), (20,20)
            // and back to the notch at (10,10).
            PathGeometry type7PathGeometry = new PathGeometry();

            // StartPoint
            PathFigure type7PathFigure = new PathFigure();

            // Arrow Path Segments
            LineSegment arrowPathSegment1 = new LineSegment();

            // Arrow Path Segments
            PolyLineSegment arrowPathSegment2 = new PolyLineSegment();

            // Polyline collection
            PointCollection polyLineCollection = new PointCollection();

            // Used to divide the height in two ratios
            Point startPoint = new Point();
            double lessOneThirdValue = this.arrowWidth / 3;
            double greaterOneThirdValue = (this.arrowWidth * 2) / 3;

            switch (arrowDirection)
            {
                // For Up the thirds fall along Y. With 30 by 20 the stem runs from (10,30) to
                // (10,20), then the outline goes (0,10), the tip (10,0), (20,10) and back to
                // (10,20).
                case Direction.Up:
                    startPoint.X = this.halfHeight;
                    startPoint.Y = this.arrowWidth;
                    arrowPathSegment1.Point = new Point(this.halfHeight, greaterOneThirdValue);
                    polyLineCollection.Add(new Point(0, lessOneThirdValue));
                    polyLineCollection.Add(new Point(this.halfHeight, 0));
                    polyLineCollection.Add(new Point(this.arrowHeight, lessOneThirdValue));
                    polyLineCollection.Add(new Point(this.halfHeight, greaterOneThirdValue));
                    break;

                case Direction.Down:
                    startPoint.X = this.halfHeight;
                    startPoint.Y = 0;
                    arrowPathSegment1.Point = new Point(this.halfHeight, lessOneThirdValue);
                    polyLineCollection.Add(new Point(this.arrowHeight, greaterOneThirdValue));
                    polyLineCollection.Add(new Point(this.halfHeight, this.arrowWidth));
                    polyLineCollection.Add(new Point(0, greaterOneThirdValue));
                    polyLineCollection.Add(new Point(this.halfHeight, lessOneThirdValue));
                    break;

                case Direction.Left:
                    startPoint.X = this.arrowWidth;
                    startPoint.Y = this.halfHeight;
                    arrowPathSegment1.Point = new Point(greaterOneThirdValue, this.halfHeight);
                    polyLineCollection.Add(new Point(lessOneThirdValue, 0));
                    polyLineCollection.Add(new Point(0, this.halfHeight));
                    polyLineCollection.Add(new Point(lessOneThirdValue, this.arrowHeight));
                    polyLineCollection.Add(new Point(greaterOneThirdValue, this.halfHeight));
                    break;

                case Direction.Right:
                default:
                    startPoint.X = 0;
                    startPoint.Y = this.halfHeight;
                    arrowPathSegment1.Point = new Point(lessOneThirdValue, this.halfHeight);
                    polyLineCollection.Add(new Point(greaterOneThirdValue, 0));
                    polyLineCollection.Add(new Point(this.arrowWidth, this.halfHeight));
                    polyLineCollection.Add(new Point(greaterOneThirdValue, this.arrowHeight));
                    polyLineCollection.Add(new Point(lessOneThirdValue, this.halfHeight));
                    break;
            }

            arrowPathSegment2.Points = polyLineCollection;
            type7PathFigure.StartPoint = startPoint;
            // Filling is off, so the head is drawn as an outline only. The polyline ends at the
            // notch where the stem stopped, so the outline is complete without IsClosed.
            type7PathFigure.IsFilled = false;
            type7PathFigure.IsClosed = false;
            type7PathFigure.Segments.Add(arrowPathSegment1);
            type7PathFigure.Segments.Add(arrowPathSegment2);
            type7PathGeometry.Figures.Add(type7PathFigure);
            return type7PathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for Type8 Filled half block arrow.
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Type8</returns>
        private PathGeometry GetPathGeometryForType8(Direction arrowDirection)
        {
            // Builds the outline of a block arrow: a centred shaft one third of the cross size
            // thick, and a triangular head on the forward half. The thirds here are of
            // arrowHeight, the cross size in every direction. For Right at 30 by 20 the thirds are
            // about 6.67 and 13.33, giving (0,6.67), (15,6.67), (15,0), (30,10), (15,20),
            // (15,13.33), (0,13.33) and back to (0,6.67).
            PathGeometry type8PathGeometry = new PathGeometry();
            PathFigure type8PathFigure = new PathFigure();
            PolyLineSegment arrowSegment = new PolyLineSegment();
            PointCollection polyLineCollection = new PointCollection();
            Point startPoint = new Point();
            double lessOneThirdValue = this.arrowHeight / 3;
            double greaterOneThirdValue = (this.arrowHeight * 2) / 3;

            switch (arrowDirection)
            {
                // For Up the shaft spans X from one third to two thirds of arrowHeight and runs
                // from the base line at halfWidth to the bottom edge. With 30 by 20 the outline is
                // (13.33,30), (13.33,15), (20,15), the tip (10,0), (0,15), (6.67,15), (6.67,30)
                // and back.
                case Direction.Up:
                    startPoint.X = greaterOneThirdValue;
                    startPoint.Y = this.arrowWidth;
                    polyLineCollection.Add(new Point(greaterOneThirdValue, this.halfWidth));
                    polyLineCollection.Add(new Point(this.arrowHeight, this.halfWidth));
                    polyLineCollection.Add(new Point(this.halfHeight, 0));
                    polyLineCollection.Add(new Point(0, this.halfWidth));
                    polyLineCollection.Add(new Point(lessOneThirdValue, this.halfWidth));
                    polyLineCollection.Add(new Point(lessOneThirdValue, this.arrowWidth));
                    polyLineCollection.Add(new Point(greaterOneThirdValue, this.arrowWidth));
                    break;

                case Direction.Down:
                    startPoint.X = greaterOneThirdValue;
                    startPoint.Y = 0;
                    polyLineCollection.Add(new Point(greaterOneThirdValue, this.halfWidth));
                    polyLineCollection.Add(new Point(this.arrowHeight, this.halfWidth));
                    polyLineCollection.Add(new Point(this.halfHeight, this.arrowWidth));
                    polyLineCollection.Add(new Point(0, this.halfWidth));
                    polyLineCollection.Add(new Point(lessOneThirdValue, this.halfWidth));
                    polyLineCollection.Add(new Point(lessOneThirdValue, 0));
                    polyLineCollection.Add(new Point(greaterOneThirdValue, 0));
                    break;

                case Direction.Left:
                    startPoint.X = this.arrowWidth;
                    startPoint.Y = lessOneThirdValue;
                    polyLineCollection.Add(new Point(this.halfWidth, lessOneThirdValue));
                    polyLineCollection.Add(new Point(this.halfWidth, 0));
                    polyLineCollection.Add(new Point(0, this.halfHeight));
                    polyLineCollection.Add(new Point(this.halfWidth, this.arrowHeight));
                    polyLineCollection.Add(new Point(this.halfWidth, greaterOneThirdValue));
                    polyLineCollection.Add(new Point(this.arrowWidth, greaterOneThirdValue));
                    polyLineCollection.Add(new Point(this.arrowWidth, lessOneThirdValue));
                    break;

                case Direction.Right:
                default:
                    startPoint.X = 0;
                    startPoint.Y = lessOneThirdValue;
                    polyLineCollection.Add(new Point(this.halfWidth, lessOneThirdValue));
                    polyLineCollection.Add(new Point(this.halfWidth, 0));
                    polyLineCollection.Add(new Point(this.arrowWidth, this.halfHeight));
                    polyLineCollection.Add(new Point(this.halfWidth, this.arrowHeight));
                    polyLineCollection.Add(new Point(this.halfWidth, greaterOneThirdValue));
                    polyLineCollection.Add(new Point(0, greaterOneThirdValue));
                    polyLineCollection.Add(new Point(0, lessOneThirdValue));
                    break;
            }

            arrowSegment.Points = polyLineCollection;
            // Each list has seven points and ends on the start point, so the stroke completes the
            // outline while IsClosed stays false. The figure keeps its default fill, which takes
            // the foreground brush.
            type8PathFigure.IsClosed = false;
            type8PathFigure.StartPoint = startPoint;
            type8PathFigure.Segments.Add(arrowSegment);
            type8PathGeometry.Figures.Add(type8PathFigure);
            return type8PathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for Type9 which is a filled arrow with concave border.
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Type9</returns>
        private PathGeometry GetPathGeometryForType9(Direction arrowDirection)
        {
            // Builds a block arrow with a thin shaft that runs almost to the tip, and a head whose
            // rear edges slant back toward the tail to form barbs. All four factors scale with
            // arrowHeight. For Right at 30 by 20 they give 8, 12, 2.82 and 5.64, and the outline
            // runs (0,8), (24.36,8), (12.18,2.82), (15,0), the tip (30,10), (15,20),
            // (12.18,17.18), (24.36,12), (0,12), (0,8).
            PathGeometry type9PathGeometry = new PathGeometry();
            PathFigure type9PathFigure = new PathFigure();
            PolyLineSegment arrowSegment = new PolyLineSegment();
            PointCollection polyLineCollection = new PointCollection();
            Point startPoint = new Point();

            // The shaft is 0.2 × arrowHeight thick and centred, and it ends borderValue2 short of
            // the tip end. Each barb's inner corner sits borderValue1 behind the half-length line
            // and borderValue1 in from the outer edge.
            double lessThreeFifthValue = this.arrowHeight * 0.4;
            double greaterThreeFifthValue = this.arrowHeight * 0.6;
            // borderValue2 is exactly twice borderValue1. Both scale with arrowHeight but are also
            // applied along the length, so the shape changes with the aspect ratio. With width 20
            // and height 40, for example, the shaft ends at x = 8.72, behind the head's base at x
            // = 10.
            double borderValue1 = this.arrowHeight * .141;
            double borderValue2 = this.arrowHeight * .282;

            switch (arrowDirection)
            {
                case Direction.Up:
                    startPoint.X = greaterThreeFifthValue;
                    startPoint.Y = this.arrowWidth;
                    polyLineCollection.Add(new System.Windows.Point(greaterThreeFifthValue, borderValue2));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowHeight - borderValue1, this.halfWidth + borderValue1));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowHeight, this.halfWidth));
                    polyLineCollection.Add(new System.Windows.Point(this.halfHeight, 0)); // Apex and change of vertex direction
                    polyLineCollection.Add(new System.Windows.Point(0, this.halfWidth));
                    polyLineCollection.Add(new System.Windows.Point(borderValue1, this.halfWidth + borderValue1));
                    polyLineCollection.Add(new System.Windows.Point(lessThreeFifthValue, borderValue2));
                    polyLineCollection.Add(new System.Windows.Point(lessThreeFifthValue, this.arrowWidth));
                    polyLineCollection.Add(new System.Windows.Point(greaterThreeFifthValue, this.arrowWidth));
                    break;

                case Direction.Down:
                    startPoint.X = greaterThreeFifthValue;
                    startPoint.Y = 0;
                    polyLineCollection.Add(new System.Windows.Point(greaterThreeFifthValue, this.arrowWidth - borderValue2));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowHeight - borderValue1, this.halfWidth - borderValue1));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowHeight, this.halfWidth));
                    polyLineCollection.Add(new System.Windows.Point(this.halfHeight, this.arrowWidth)); // Apex and change of vertex direction
                    polyLineCollection.Add(new System.Windows.Point(0, this.halfWidth));
                    polyLineCollection.Add(new System.Windows.Point(borderValue1, this.halfWidth - borderValue1));
                    polyLineCollection.Add(new System.Windows.Point(lessThreeFifthValue, this.arrowWidth - borderValue2));
                    polyLineCollection.Add(new System.Windows.Point(lessThreeFifthValue, 0));
                    polyLineCollection.Add(new System.Windows.Point(greaterThreeFifthValue, 0));
                    break;

                // Left mirrors Right across the vertical centre line. Offsets measured from the
                // tip end, such as borderValue2, become plain coordinates, and points written as
                // halfWidth − borderValue1 become halfWidth + borderValue1.
                case Direction.Left:
                    startPoint.X = this.arrowWidth;
                    startPoint.Y = lessThreeFifthValue;
                    polyLineCollection.Add(new System.Windows.Point(borderValue2, lessThreeFifthValue));
                    polyLineCollection.Add(new System.Windows.Point(this.halfWidth + borderValue1, borderValue1));
                    polyLineCollection.Add(new System.Windows.Point(this.halfWidth, 0));
                    polyLineCollection.Add(new System.Windows.Point(0, this.halfHeight)); // Apex and change of vertex direction
                    polyLineCollection.Add(new System.Windows.Point(this.halfWidth, this.arrowHeight));
                    polyLineCollection.Add(new System.Windows.Point(this.halfWidth + borderValue1, this.arrowHeight - borderValue1));
                    polyLineCollection.Add(new System.Windows.Point(borderValue2, greaterThreeFifthValue));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowWidth, greaterThreeFifthValue));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowWidth, lessThreeFifthValue));
                    break;

                case Direction.Right:
                default:
                    startPoint.X = 0;
                    startPoint.Y = lessThreeFifthValue;
                    polyLineCollection.Add(new System.Windows.Point(this.arrowWidth - borderValue2, lessThreeFifthValue));
                    polyLineCollection.Add(new System.Windows.Point(this.halfWidth - borderValue1, borderValue1));
                    polyLineCollection.Add(new System.Windows.Point(this.halfWidth, 0));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowWidth, this.halfHeight)); // Apex and change of vertex direction
                    polyLineCollection.Add(new System.Windows.Point(this.halfWidth, this.arrowHeight));
                    polyLineCollection.Add(new System.Windows.Point(this.halfWidth - borderValue1, this.arrowHeight - borderValue1));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowWidth - borderValue2, greaterThreeFifthValue));
                    polyLineCollection.Add(new System.Windows.Point(0, greaterThreeFifthValue));
                    polyLineCollection.Add(new System.Windows.Point(0, lessThreeFifthValue));
                    break;
            }

            arrowSegment.Points = polyLineCollection;
            type9PathFigure.StartPoint = startPoint;
            type9PathFigure.IsClosed = false;
            type9PathFigure.Segments.Add(arrowSegment);
            type9PathGeometry.Figures.Add(type9PathFigure);
            return type9PathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for Type10 which is an arrow with concave border on one side.
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Type10</returns>
        private PathGeometry GetPathGeometryForType10(Direction arrowDirection)
        {
            // Builds a block arrow whose head has slanted rear edges. From the shaft's corner the
            // edge slants back to the outer edge at 0.4 of the length, runs along that edge to
            // 0.6, then slopes to the tip. For Right at 30 by 20 the outline is (0,5), (18,5),
            // (12,0), (18,0), the tip (30,10), (18,20), (12,20), (18,15), (0,15), back to (0,5).
            PathGeometry type10PathGeometry = new PathGeometry();
            PathFigure type10PathFigure = new PathFigure();
            PolyLineSegment arrowSegment = new PolyLineSegment();
            PointCollection polyLineCollection = new PointCollection();
            Point startPoint = new Point();

            // Cross positions use quarters of arrowHeight, so the shaft is half the cross size
            // thick, from 0.25 to 0.75. Length positions use 0.4 and 0.6 of arrowWidth.
            double lessOneFourthValue = this.arrowHeight * 0.25;
            double greaterThreeFourthValue = this.arrowHeight * .75;
            double lessPercentValue = this.arrowWidth * .4;
            double greaterPercentValue = this.arrowWidth * .6;

            switch (arrowDirection)
            {
                case Direction.Up:
                    startPoint.X = greaterThreeFourthValue;
                    startPoint.Y = this.arrowWidth;
                    polyLineCollection.Add(new System.Windows.Point(greaterThreeFourthValue, lessPercentValue));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowHeight, greaterPercentValue));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowHeight, lessPercentValue));
                    polyLineCollection.Add(new System.Windows.Point(this.halfHeight, 0)); // Apex
                    polyLineCollection.Add(new System.Windows.Point(0, lessPercentValue));
                    polyLineCollection.Add(new System.Windows.Point(0, greaterPercentValue));
                    polyLineCollection.Add(new System.Windows.Point(lessOneFourthValue, lessPercentValue));
                    polyLineCollection.Add(new System.Windows.Point(lessOneFourthValue, this.arrowWidth));
                    polyLineCollection.Add(new System.Windows.Point(greaterThreeFourthValue, this.arrowWidth));
                    break;

                case Direction.Down:
                    startPoint.X = greaterThreeFourthValue;
                    startPoint.Y = 0;
                    polyLineCollection.Add(new System.Windows.Point(greaterThreeFourthValue, greaterPercentValue));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowHeight, lessPercentValue));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowHeight, greaterPercentValue));
                    polyLineCollection.Add(new System.Windows.Point(this.halfHeight, this.arrowWidth)); // Apex
                    polyLineCollection.Add(new System.Windows.Point(0, greaterPercentValue));
                    polyLineCollection.Add(new System.Windows.Point(0, lessPercentValue));
                    polyLineCollection.Add(new System.Windows.Point(lessOneFourthValue, greaterPercentValue));
                    polyLineCollection.Add(new System.Windows.Point(lessOneFourthValue, 0));
                    polyLineCollection.Add(new System.Windows.Point(greaterThreeFourthValue, 0));
                    break;

                // Left swaps the roles of 0.4 and 0.6 because its head lies at small x: the shaft
                // corner sits at 0.4 × width and the outer corners reach back to 0.6 × width.
                case Direction.Left:
                    startPoint.X = this.arrowWidth;
                    startPoint.Y = lessOneFourthValue;
                    polyLineCollection.Add(new System.Windows.Point(lessPercentValue, lessOneFourthValue));
                    polyLineCollection.Add(new System.Windows.Point(greaterPercentValue, 0));
                    polyLineCollection.Add(new System.Windows.Point(lessPercentValue, 0));
                    polyLineCollection.Add(new System.Windows.Point(0, this.halfHeight)); // Apex
                    polyLineCollection.Add(new System.Windows.Point(lessPercentValue, this.arrowHeight));
                    polyLineCollection.Add(new System.Windows.Point(greaterPercentValue, this.arrowHeight));
                    polyLineCollection.Add(new System.Windows.Point(lessPercentValue, greaterThreeFourthValue));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowWidth, greaterThreeFourthValue));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowWidth, lessOneFourthValue));
                    break;

                case Direction.Right:
                default:
                    startPoint.X = 0;
                    startPoint.Y = lessOneFourthValue;
                    polyLineCollection.Add(new System.Windows.Point(greaterPercentValue, lessOneFourthValue));
                    polyLineCollection.Add(new System.Windows.Point(lessPercentValue, 0));
                    polyLineCollection.Add(new System.Windows.Point(greaterPercentValue, 0));
                    polyLineCollection.Add(new System.Windows.Point(this.arrowWidth, this.halfHeight)); // Apex
                    polyLineCollection.Add(new System.Windows.Point(greaterPercentValue, this.arrowHeight));
                    polyLineCollection.Add(new System.Windows.Point(lessPercentValue, this.arrowHeight));
                    polyLineCollection.Add(new System.Windows.Point(greaterPercentValue, greaterThreeFourthValue));
                    polyLineCollection.Add(new System.Windows.Point(0, greaterThreeFourthValue));
                    polyLineCollection.Add(new System.Windows.Point(0, lessOneFourthValue));
                    break;
            }

            arrowSegment.Points = polyLineCollection;
            type10PathFigure.StartPoint = startPoint;
            type10PathFigure.IsClosed = false;
            type10PathFigure.Segments.Add(arrowSegment);
            type10PathGeometry.Figures.Add(type10PathFigure);
            return type10PathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for Type11 which is hollow triangle inside a halfblock level.
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Type11</returns>
        private PathGeometry GetPathGeometryForType11(Direction arrowDirection)
        {
            // Builds a single right triangle covering one half of the cross size, with its sharp
            // corner at the pointing end, like half of a triangular head cut along its axis. For
            // Right at 30 by 20 the points are (0,10), (30,10), (0,0), (0,10), which fills the
            // upper half. Left uses (30,0) instead of (0,0), so its sharp corner is at (0,10).
            PathGeometry type11PathGeometry = new PathGeometry();
            PathFigure type11PathFigure = new PathFigure();
            PolyLineSegment arrowSegment = new PolyLineSegment();
            PointCollection polyLineCollection = new PointCollection();
            Point startPoint = new Point();

            switch (arrowDirection)
            {
                case Direction.Up:
                    startPoint.X = this.halfHeight;
                    startPoint.Y = this.arrowWidth;
                    polyLineCollection.Add(new Point(this.halfHeight, 0)); // Apex
                    polyLineCollection.Add(new Point(this.arrowHeight, this.arrowWidth));
                    polyLineCollection.Add(new Point(this.halfHeight, this.arrowWidth));
                    break;

                // Down goes from the bottom centre to (halfHeight, 0) as Up does, but then to
                // (arrowHeight, 0), which moves the sharp corner to the bottom at (halfHeight,
                // arrowWidth). With 30 by 20 the points are (10,30), (10,0), (20,0).
                case Direction.Down:
                    startPoint.X = this.halfHeight;
                    startPoint.Y = this.arrowWidth;
                    polyLineCollection.Add(new Point(this.halfHeight, 0)); // Apex
                    polyLineCollection.Add(new Point(this.arrowHeight, 0));
                    polyLineCollection.Add(new Point(this.halfHeight, this.arrowWidth));
                    break;

                case Direction.Left:
                    startPoint.X = 0;
                    startPoint.Y = this.halfHeight;
                    polyLineCollection.Add(new Point(this.arrowWidth, this.halfHeight)); // Apex
                    polyLineCollection.Add(new Point(this.arrowWidth, 0));
                    polyLineCollection.Add(new Point(0, this.halfHeight));
                    break;

                case Direction.Right:
                default:
                    startPoint.X = 0;
                    startPoint.Y = this.halfHeight;
                    polyLineCollection.Add(new Point(this.arrowWidth, this.halfHeight)); // Apex
                    polyLineCollection.Add(new Point(0, 0));
                    polyLineCollection.Add(new Point(0, this.halfHeight));
                    break;
            }

            // Setting IsStroked true matches the segment's default, so the outline is drawn; the
            // figure keeps its default fill.
            arrowSegment.IsStroked = true;
            arrowSegment.Points = polyLineCollection;
            type11PathFigure.StartPoint = startPoint;
            type11PathFigure.IsClosed = false;
            type11PathFigure.Segments.Add(arrowSegment);
            type11PathGeometry.Figures.Add(type11PathFigure);
            return type11PathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for Type12 which is hollow triangle attached to a halfblock level.
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Type12</returns>
        private PathGeometry GetPathGeometryForType12(Direction arrowDirection)
        {
            // Builds a pentagon: a rectangular rear half that spans the full cross size, joined to
            // a triangular front half, so the shaft is as wide as the head. For Right at 30 by 20
            // the outline is (0,0), (15,0), the tip (30,10), (15,20), (0,20) and back to (0,0).
            PathGeometry type12PathGeometry = new PathGeometry();
            PathFigure type12PathFigure = new PathFigure();
            PolyLineSegment arrowSegment = new PolyLineSegment();
            PointCollection polyLineCollection = new PointCollection();
            Point startPoint = new Point();

            // The start point differs by direction: the tip for Up and Left, a rear corner for
            // Down and Right. In every list the last point equals the start, so the outline is
            // complete.
            switch (arrowDirection)
            {
                case Direction.Up:
                    startPoint.X = this.halfHeight;
                    startPoint.Y = 0;
                    polyLineCollection.Add(new Point(this.arrowHeight, this.halfWidth)); // Apex
                    polyLineCollection.Add(new Point(this.arrowHeight, this.arrowWidth));
                    polyLineCollection.Add(new Point(0, this.arrowWidth));
                    polyLineCollection.Add(new Point(0, this.halfWidth));
                    polyLineCollection.Add(new Point(this.halfHeight, 0));
                    break;

                case Direction.Down:
                    startPoint.X = 0;
                    startPoint.Y = 0;
                    polyLineCollection.Add(new Point(this.arrowHeight, 0)); // Apex
                    polyLineCollection.Add(new Point(this.arrowHeight, this.halfWidth));
                    polyLineCollection.Add(new Point(this.halfHeight, this.arrowWidth));
                    polyLineCollection.Add(new Point(0, this.halfWidth));
                    polyLineCollection.Add(new Point(0, 0));
                    break;

                case Direction.Left:
                    startPoint.X = 0;
                    startPoint.Y = this.halfHeight;
                    polyLineCollection.Add(new Point(this.halfWidth, 0)); // Apex
                    polyLineCollection.Add(new Point(this.arrowWidth, 0));
                    polyLineCollection.Add(new Point(this.arrowWidth, this.arrowHeight));
                    polyLineCollection.Add(new Point(this.halfWidth, this.arrowHeight));
                    polyLineCollection.Add(new Point(0, this.halfHeight));
                    break;

                case Direction.Right:
                default:
                    startPoint.X = 0;
                    startPoint.Y = 0;
                    polyLineCollection.Add(new Point(this.halfWidth, 0)); // Apex
                    polyLineCollection.Add(new Point(this.arrowWidth, this.halfHeight));
                    polyLineCollection.Add(new Point(this.halfWidth, this.arrowHeight));
                    polyLineCollection.Add(new Point(0, this.arrowHeight));
                    polyLineCollection.Add(new Point(0, 0));
                    break;
            }

            arrowSegment.Points = polyLineCollection;
            type12PathFigure.StartPoint = startPoint;
            type12PathFigure.IsClosed = false;
            type12PathFigure.Segments.Add(arrowSegment);
            type12PathGeometry.Figures.Add(type12PathFigure);
            return type12PathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for Type13 which is arrow with hollow concave border
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <returns>PathGeometry for Type13</returns>
        private PathGeometry GetPathGeometryForType13(Direction arrowDirection)
        {
            // Builds an arrow with a head in front and a notch in the middle of the rear edge. The
            // outline reaches inward from the rear corners toward the head. For Right at 30 by 20
            // it goes (0,0), (18,6), (15,0), the tip (30,10), (15,20), (18,14), (0,20), the notch
            // (12,10) and back to (0,0).
            PathGeometry type13PathGeometry = new PathGeometry();
            PathFigure type13PathFigure = new PathFigure();
            PolyLineSegment arrowSegment = new PolyLineSegment();
            PointCollection polyLineCollection = new PointCollection();
            Point startPoint = new Point();

            // Cross positions use 0.3 and 0.7 of arrowHeight, and length positions use 0.4, 0.5
            // and 0.6 of arrowWidth. The notch sits 0.4 of the length from the tail, and the inner
            // corners beside the head sit at 0.6.
            double lessHeightValue = this.arrowHeight * 0.3;
            double greaterHeightValue = this.arrowHeight * 0.7;
            double lessPercentValue = this.arrowWidth * 0.4;
            double greaterPercentValue = this.arrowWidth * 0.6;

            switch (arrowDirection)
            {
                // For Up the notch is at (halfHeight, 0.6 × arrowWidth), which is 0.4 of the
                // length from the bottom tail. With 30 by 20 the outline runs (20,30), (14,12),
                // (20,15), the tip (10,0), (0,15), (6,12), (0,30), the notch (10,18) and back to
                // (20,30).
                case Direction.Up:
                    startPoint.X = this.arrowHeight;
                    startPoint.Y = this.arrowWidth;
                    polyLineCollection.Add(new Point(greaterHeightValue, lessPercentValue));
                    polyLineCollection.Add(new Point(this.arrowHeight, this.halfWidth)); // Apex
                    polyLineCollection.Add(new Point(this.halfHeight, 0));
                    polyLineCollection.Add(new Point(0, this.halfWidth));
                    polyLineCollection.Add(new Point(lessHeightValue, lessPercentValue));
                    polyLineCollection.Add(new Point(0, this.arrowWidth));
                    polyLineCollection.Add(new Point(this.halfHeight, greaterPercentValue));
                    polyLineCollection.Add(new Point(this.arrowHeight, this.arrowWidth));
                    break;

                case Direction.Down:
                    startPoint.X = this.arrowHeight;
                    startPoint.Y = 0;
                    polyLineCollection.Add(new Point(greaterHeightValue, greaterPercentValue));
                    polyLineCollection.Add(new Point(this.arrowHeight, this.halfWidth)); // Apex
                    polyLineCollection.Add(new Point(this.halfHeight, this.arrowWidth));
                    polyLineCollection.Add(new Point(0, this.halfWidth));
                    polyLineCollection.Add(new Point(lessHeightValue, greaterPercentValue));
                    polyLineCollection.Add(new Point(0, 0));
                    polyLineCollection.Add(new Point(this.halfHeight, lessPercentValue));
                    polyLineCollection.Add(new Point(this.arrowHeight, 0));
                    break;

                case Direction.Left:
                    startPoint.X = this.arrowWidth;
                    startPoint.Y = 0;
                    polyLineCollection.Add(new Point(lessPercentValue, lessHeightValue));
                    polyLineCollection.Add(new Point(this.halfWidth, 0));
                    polyLineCollection.Add(new Point(0, this.halfHeight)); // Apex
                    polyLineCollection.Add(new Point(this.halfWidth, this.arrowHeight));
                    polyLineCollection.Add(new Point(lessPercentValue, greaterHeightValue));
                    polyLineCollection.Add(new Point(this.arrowWidth, this.arrowHeight));
                    polyLineCollection.Add(new Point(greaterPercentValue, this.halfHeight));
                    polyLineCollection.Add(new Point(this.arrowWidth, 0));
                    break;

                case Direction.Right:
                default:
                    startPoint.X = 0;
                    startPoint.Y = 0;
                    polyLineCollection.Add(new Point(greaterPercentValue, lessHeightValue));
                    polyLineCollection.Add(new Point(this.halfWidth, 0));
                    polyLineCollection.Add(new Point(this.arrowWidth, this.halfHeight)); // Apex
                    polyLineCollection.Add(new Point(this.halfWidth, this.arrowHeight));
                    polyLineCollection.Add(new Point(greaterPercentValue, greaterHeightValue));
                    polyLineCollection.Add(new Point(0, this.arrowHeight));
                    polyLineCollection.Add(new Point(lessPercentValue, this.halfHeight));
                    polyLineCollection.Add(new Point(0, 0));
                    break;
            }

            arrowSegment.Points = polyLineCollection;
            type13PathFigure.StartPoint = startPoint;
            type13PathFigure.IsClosed = false;
            type13PathFigure.Segments.Add(arrowSegment);
            type13PathGeometry.Figures.Add(type13PathFigure);
            return type13PathGeometry;
        }

        /// <summary>
        /// Get PathGeometry for User Defined arrow.
        /// </summary>
        /// <param name="arrowDirection">Arrow direction</param>
        /// <param name="showBorderBackground">Indicates whether show border background</param>
        /// <returns>PathGeometry for UserDefined</returns>
        private PathGeometry GetPathGeometryForUserDefined(Direction arrowDirection, bool showBorderBackground)
        {
            // Builds the rectangle that the user-defined arrow's fill paints. Up and Down use
            // arrowHeight across X and arrowWidth down Y, matching the swapped container size. For
            // Right at 30 by 20 the outline is (0,0), (30,0), (30,20), (0,20), (0,0); for Up it is
            // 20 wide and 30 tall.
            PathGeometry outerSrcPathGeometry = new PathGeometry();
            PathFigure outerSrcPathFigure = new PathFigure();
            PolyLineSegment arrowSegment = new PolyLineSegment();
            PointCollection polyLineCollection = new PointCollection();
            Point startPoint = new Point();
            switch (arrowDirection)
            {
                case Direction.Up:
                case Direction.Down:
                    startPoint.X = 0;
                    startPoint.Y = 0;
                    polyLineCollection.Add(new Point(this.arrowHeight, 0));
                    polyLineCollection.Add(new Point(this.arrowHeight, this.arrowWidth));
                    polyLineCollection.Add(new Point(0, this.arrowWidth));
                    polyLineCollection.Add(new Point(0, 0));
                    break;

                case Direction.Left:
                case Direction.Right:
                default:
                    startPoint.X = 0;
                    startPoint.Y = 0;
                    polyLineCollection.Add(new Point(this.arrowWidth, 0));
                    polyLineCollection.Add(new Point(this.arrowWidth, this.arrowHeight));
                    polyLineCollection.Add(new Point(0, this.arrowHeight));
                    polyLineCollection.Add(new Point(0, 0));
                    break;
            }

            // The flag only switches stroking of the rectangle's edges; the figure's fill is
            // unaffected. The fill brush covers the rectangle either way, and with the flag false
            // the image shows without an outline.
            if (showBorderBackground)
            {
                arrowSegment.IsStroked = true;
            }
            else
            {
                arrowSegment.IsStroked = false;
            }

            arrowSegment.Points = polyLineCollection;
            outerSrcPathFigure.IsClosed = false;
            outerSrcPathFigure.StartPoint = startPoint;
            outerSrcPathFigure.Segments.Add(arrowSegment);
            outerSrcPathGeometry.Figures.Add(outerSrcPathFigure);
            return outerSrcPathGeometry;
        }

        /// <summary>
        /// Create Image Brush
        /// </summary>
        /// <param name="arrowDirection">Arrow Direction</param>
        /// <param name="image">Image Bitmap</param>
        /// <param name="arrowWidth">Arrow width</param>
        /// <param name="arrowHeight">Arrow height</param>
        /// <returns>Image Brush Object</returns>
        private static ImageBrush CreateImageBrush(Direction arrowDirection, BitmapImage image, double arrowWidth, double arrowHeight)
        {
            // Wraps a bitmap in a brush whose stretch comes from GetStretchMode and whose rotation
            // comes from GetRotateAngle, so that an image drawn facing right turns to face the
            // arrow's direction. A new brush is created on every call.
            ImageBrush imageBrush = new ImageBrush();
            imageBrush.ImageSource = image;
            imageBrush.TileMode = TileMode.Tile;
            // The alignment places an image drawn at native size against the right edge and
            // centred vertically. Rotating about the centre then carries that edge to the pointing
            // end: Left's 180 degrees moves the image to the left edge.
            imageBrush.AlignmentX = AlignmentX.Right;
            imageBrush.AlignmentY = AlignmentY.Center;
            imageBrush.Stretch = GetStretchMode(image, arrowWidth, arrowHeight);
            double angle = GetRotateAngle(arrowDirection);
            // The centre (0.5, 0.5) is in the brush's relative coordinates, so the image turns
            // about the middle of the painted area. WPF angles turn clockwise on screen, so 90
            // makes a right-facing image face down.
            RotateTransform rotateTransform = new RotateTransform(angle, 0.5, 0.5);
            imageBrush.RelativeTransform = rotateTransform;
            return imageBrush;
        }

        /// <summary>
        /// Gets the stretch mode
        /// </summary>
        /// <param name="image">The bitmap image</param>
        /// <param name="arrowWidth">The width of the arrow</param>
        /// <param name="arrowHeight">The height if the arrow</param>
        /// <returns>Stretch Mode</returns>
        private static Stretch GetStretchMode(BitmapImage image, double arrowWidth, double arrowHeight)
        {
            // Stretches only when the bitmap is larger than the arrow in at least one dimension; a
            // bitmap that fits in both is drawn at native size. With a 30 by 20 arrow, a 40 by 16
            // pixel image gets Fill because 40 > 30, and a 24 by 16 image gets None. Fill ignores
            // aspect ratio, so an oversized image is squeezed to the area's proportions.
            Stretch stretchMode;
            // The comparisons are strict, so an image exactly the arrow's size counts as fitting
            // and is not stretched.
            if ((image.PixelHeight > arrowHeight) || (image.PixelWidth > arrowWidth))
            {
                stretchMode = Stretch.Fill;
            }
            else
            {
                stretchMode = Stretch.None;
            }

            return stretchMode;
        }

        /// <summary>
        /// Gets rotate angle based on arrow direction
        /// </summary>
        /// <param name="arrowDirection">Direction of the arrow</param>
        /// <returns>Rotate angle</returns>
        private static double GetRotateAngle(Direction arrowDirection)
        {
            // Maps each direction to the clockwise turn from a right-facing image: Down 90, Left
            // 180, Up 270, and Right or any other value 0. Every branch, including the default,
            // overwrites the initial 0.
            double angle = 0;

            switch (arrowDirection)
            {
                case Direction.Down:
                    angle = 90;
                    break;

                case Direction.Up:
                    angle = 270;
                    break;

                case Direction.Left:
                    angle = 180;
                    break;

                case Direction.Right:
                default:
                    angle = 0;
                    break;
            }

            return angle;
        }

        /// <summary>
        /// Draw dummy image
        /// </summary>
        /// <returns>The drawing brush</returns>
        private static DrawingBrush DrawDummyImage()
        {
            // Builds the placeholder fill used when a user-defined arrow has no usable image: a
            // red, extra-bold, oblique lowercase x at size 14 in the System font family. The
            // culture is fixed to en-us rather than taken from the converter's culture argument,
            // so the glyph's shaping does not follow the current culture.
            FormattedText text = new FormattedText(
                "x",
                CultureInfo.GetCultureInfo("en-us"),
                FlowDirection.LeftToRight,
                new Typeface(new FontFamily("System"), FontStyles.Oblique, FontWeights.ExtraBold, FontStretches.Normal),
                14,
                Brushes.Red);

            DrawingBrush drawingBrush = new DrawingBrush();
            GeometryDrawing geometryDrawing = new GeometryDrawing();
            // The text is turned into geometry at the origin and painted by a GeometryDrawing that
            // has a brush but no pen, so only the glyph's fill is drawn. The drawing's own Brush
            // paints it, not the foreground given to FormattedText.
            geometryDrawing.Geometry = text.BuildGeometry(new System.Windows.Point(0, 0));
            geometryDrawing.Brush = Brushes.Red;
            drawingBrush.Drawing = geometryDrawing;
            // Stretch None keeps the glyph at its own size, and centre alignment puts it in the
            // middle of whatever area the brush fills. A large arrow therefore shows a small x at
            // its centre rather than a scaled-up one.
            drawingBrush.Stretch = Stretch.None;
            drawingBrush.AlignmentX = AlignmentX.Center;
            drawingBrush.AlignmentY = AlignmentY.Center;

            return drawingBrush;
        }
        #endregion
    }
}
