using System;
using System.Windows;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements
{
    /// <summary>
    /// ArrowHead helper class.
    /// </summary>
    public class ArrowHeadElement
    {
        #region Constants

        private const double DefaultPositionX = 0d;
        private const double DefaultPositionY = 0d;
        private const double DefaultRotationAngle = 0d;
        private const double DefaultCircleCloseOffset = 0.01;
        private const double StartProgress = 0d;
        private const double EndProgress = 1d;
        private const double MinArrowSize = 0d;
        private const double MinFractionOffset = 0.05;
        private const double OverFifthScale = 0.2;
        private const double HalfScale = 0.5;
        private const double OneHalfScale = 1.5;
        private const double DoubleScale = 2d;
        private const double TribleScale = 3d;
        private const double SquareStyleSmallOffset = -9d;
        private const double SquareStyleMediumOffset = -2d;
        private const double SquareStyleLargeOffset = 11d;
        private const double SmallTriangleSmallHeightOffset = 7d;
        private const double SmallTriangleMediumHeightOffset = 11d;
        private const double SmallTriangleLargeHeightOffset = 16d;
        private const double SmallTriangleSmallWidthOffset = 15d;
        private const double SmallTriangleSmallWidth = 10d;
        private const double SmallTriangleMediumWidthOffset = 10d;
        private const double SmallTriangleLargeWidthOffset = 6d;
        private const double TriangleHeightScale = 2.2;
        private const double TriangleSmallHeightOffset = 3d;
        private const double TriangleMediumHeightOffset = 8d;
        private const double TriangleLargeHeightOffset = 12d;
        private const double TriangleSmallWidthScale = 4.1;
        private const double TriangleSmallWidthOffset = 5d;
        private const double TriangleMediumWidthScale = 1.9;
        private const double TriangleMediumWidthOffset = 7d;
        private const double TriangleLargeWidthScale = 1.1;
        private const double TriangleLargeWidthOffset = 5d;
        private const double SmallNormalSmallHeight = 10d;
        private const double SmallNormalSmallWidth = 19d;
        private const double SmallNormalMediumHeightOffset = 12d;
        private const double SmallNormalLargeHeightOffset = 15d;
        private const double SmallNormalMediumWidthOffset = 10d;
        private const double SmallNormalLargeWidthOffset = 6d;
        private const double NormalSmallHeightScale = 2.4;
        private const double NormalSmallHeightOffset = 3d;
        private const double NormalMediumHeightScale = 2.5;
        private const double NormalMediumHeightOffset = 6d;
        private const double NormalLargeHeightScale = 2.4;
        private const double NormalLargeHeightOffset = 12d;
        private const double NormalSmallWidthScale = 4.5;
        private const double NormalSmallWidthOffset = 5d;
        private const double NormalMediumWidthScale = 2.1;
        private const double NormalMediumWidthOffset = 6d;
        private const double NormalLargeWidthScale = 1.22;
        private const double NormalLargeWidthOffset = 5d;
        private const double MinimumArrowThickness = 1d;
        private const double MinimumLineSizeThickness = 4d;

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrowHeadElement" /> class.
        /// </summary>
        private ArrowHeadElement()
        {
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Get arrowhead geometry, location, length and reduction for pathData.
        /// </summary>
        /// <param name="arrowStartStyle">The arrow start style.</param>
        /// <param name="arrowEndStyle">The arrow end style.</param>
        /// <param name="arrowSize">The arrow size.</param>
        /// <param name="lineThickness">The line thickness</param>
        /// <param name="pathData">The path data.</param>
        /// <param name="pathLength">The path length.</param>
        /// <param name="rotateTracable">if set to <c>true</c> [rotate tracable].</param>
        /// <param name="startArrowGeometry">The start arrow geometry.</param>
        /// <param name="endArrowGeometry">The end arrow geometry.</param>
        /// <param name="drawingStartPoint">The start point.</param>
        /// <param name="drawingEndPoint">The end point.</param>
        /// <param name="startReductionFraction">The start reduction.</param>
        /// <param name="endReductionFraction">The end reduction.</param>
        public static void GetArrowHeads(ArrowHeadType arrowStartStyle, ArrowHeadType arrowEndStyle, ArrowHeadSize arrowSize, double lineThickness, PathGeometry pathData, double pathLength, bool rotateTracable, out PathGeometry startArrowGeometry, out PathGeometry endArrowGeometry, out Point drawingStartPoint, out Point drawingEndPoint, out double startReductionFraction, out double endReductionFraction)
        {
            // Both geometries start as null so that every return path leaves them assigned,
            // including the null-path case below.
            startArrowGeometry = endArrowGeometry = null;

            // check invalid cases
            if (null == pathData)
            {
                // With no path there is nothing to measure, so the points default to the origin
                // and the fractions cover the whole line (0 to 1), meaning the line is not
                // shortened.
                drawingStartPoint = new Point();
                drawingEndPoint = new Point();
                startReductionFraction = StartProgress;
                endReductionFraction = EndProgress;
                return;
            }

            // calculate location, angle for each arrowhead 
            GetArrowHead(
                            arrowStartStyle,
                            arrowSize,
                            true,
                            pathData,
                            lineThickness,
                            pathLength,
                            rotateTracable,
                            out startArrowGeometry,
                            out drawingStartPoint,
                            out startReductionFraction);

            // The end arrowhead is worked out on its own, with the same size, thickness and
            // rotation flag as the start one. Only the end it sits at differs.
            GetArrowHead(
                            arrowEndStyle,
                            arrowSize,
                            false,
                            pathData,
                            lineThickness,
                            pathLength,
                            rotateTracable,
                            out endArrowGeometry,
                            out drawingEndPoint,
                            out endReductionFraction);

            // Deny small path when start overlays end
            if (startReductionFraction > endReductionFraction)
            {
                // When the two arrowheads would overlap, the line keeps a short middle piece, from
                // 0.45 to 0.55 of its length, instead of ending before it starts. For example, on
                // a path 20 long with 12-high arrowheads at both ends, the start fraction would be
                // 0.6 and the end fraction 0.4, so both are replaced by 0.45 and 0.55.
                startReductionFraction = HalfScale - MinFractionOffset;
                endReductionFraction = HalfScale + MinFractionOffset;
                // The drawing points are read again from the path because the fractions changed.
                // The arrowhead geometries are left where they were placed.
                drawingStartPoint = GetPointAtFraction(pathData, startReductionFraction);
                drawingEndPoint = GetPointAtFraction(pathData, endReductionFraction);
            }
            return;
        }

        /// <summary>
        /// Get arrowhead geometry, location, angle for start and end. 
        /// </summary>
        /// <param name="arrowStartStyle">The arrow start style.</param>
        /// <param name="arrowEndStyle">The arrow end style.</param>
        /// <param name="arrowSize">The arrow size.</param>
        /// <param name="lineThickness">The line thickness</param>
        /// <param name="pathData">The path data.</param>
        /// <param name="pathLength">The path length.</param>
        /// <param name="rotateTracable">if set to <c>true</c> [rotate tracable].</param>
        /// <param name="startArrowGeometry">The start arrow geometry.</param>
        /// <param name="endArrowGeometry">The end arrow geometry.</param>
        /// <param name="drawingStartPoint">The start point.</param>
        /// <param name="drawingEndPoint">The end point.</param>
        public static void GetArrowHeads(ArrowHeadType arrowStartStyle, ArrowHeadType arrowEndStyle, ArrowHeadSize arrowSize, double lineThickness, PathGeometry pathData, double pathLength, bool rotateTracable, out PathGeometry startArrowGeometry, out PathGeometry endArrowGeometry, out Point drawingStartPoint, out Point drawingEndPoint)
        {
            // The same discarded variable receives both reduction fractions, because callers of
            // this overload only need the geometries and points.
            GetArrowHeads(arrowStartStyle, arrowEndStyle, arrowSize, lineThickness, pathData, pathLength, rotateTracable, out startArrowGeometry, out endArrowGeometry, out drawingStartPoint, out drawingEndPoint, out double rValueNotSupport, out rValueNotSupport);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Get arrowhead geometry, location, angle for start or end.
        /// </summary>
        /// <param name="arrowStyle">The arrow style.</param>
        /// <param name="arrowSize">The size of the arrow header.</param>
        /// <param name="isStartPoint">if set to <c>true</c> [is start point].</param>
        /// <param name="pathData">The path data.</param>
        /// <param name="lineThickness">The thickness of the line.</param>
        /// <param name="pathLength">The length of the path.</param>
        /// <param name="rotateTracable">if set to <c>true</c> [rotate the Arrow].</param>
        /// <param name="arrowGeometry">The arrow geometry.</param>
        /// <param name="drawingPoint">The drawing point.</param>
        /// <param name="reductionFraction">The reduction.</param>
        private static void GetArrowHead(ArrowHeadType arrowStyle, ArrowHeadSize arrowSize, bool isStartPoint, PathGeometry pathData, double lineThickness, double pathLength, bool rotateTracable, out PathGeometry arrowGeometry, out Point drawingPoint, out double reductionFraction)
        {
            // This is the unshortened fraction for this end: 0 for the start and 1 for the end.
            // TransformArrow also uses it as the anchor where the arrowhead is placed.
            reductionFraction = isStartPoint ? StartProgress : EndProgress;

            // Not to make arrowHead
            if (ArrowHeadType.None == arrowStyle)
            {
                arrowGeometry = null;
                // With no arrowhead the drawing point is the plain path end, and the fraction
                // stays at 0 or 1.
                drawingPoint = GetPointAtFraction(pathData, reductionFraction);
                return;
            }

            // make arrow path geometry 
            CalculateSize(arrowStyle, arrowSize, lineThickness, out double arrowWidth, out double arrowHeight, out double arrowThickness);

            // The shape is built in its own local frame. The tip is at x = 0, the centre line is
            // at y = width / 2, and the body extends toward positive x. TransformArrow later
            // rotates the shape about the tip and moves it onto the path.
            PathGeometry arrowPath = GetPathGeometry(arrowStyle, lineThickness, arrowWidth, arrowHeight, arrowThickness, out Point startPoint, out Point tailPoint);
            // This is the fraction of the path that lies one arrow height in from the chosen end.
            // For example, with pathLength 100 and height 12 it is 0.12 at the start and 0.88 at
            // the end. It gives the direction used to rotate the arrowhead.
            double progress = (isStartPoint ? arrowHeight : (pathLength - arrowHeight)) / pathLength;
            // The fraction is kept inside 0..1. Otherwise an arrowhead taller than the path would
            // ask for a point outside the path.
            if (progress < MinArrowSize)
            {
                progress = MinArrowSize;
            }
            if (progress > EndProgress)
            {
                progress = EndProgress;
            }

            // Calculate  drawing point as start or end point
            arrowGeometry = TransformArrow(arrowPath, pathData, rotateTracable, reductionFraction, progress, startPoint);
            // The reduction fraction is replaced here. It now tells the caller how far to pull the
            // line back so that it ends inside the arrowhead.
            drawingPoint = GetDrawingPoint(pathData, arrowStyle, startPoint, tailPoint, arrowHeight, pathLength, isStartPoint, out reductionFraction);

            // Freeze the PathGeometry to make it unmodifieable to improve performance 
            if (arrowGeometry.CanFreeze)
            {
                // Freezing makes the returned geometry read-only, so it can be shared and rendered
                // without change tracking.
                arrowGeometry.Freeze();
            }
        }

        /// <summary>
        /// Calculate the arrow size 
        /// </summary>
        /// <param name="arrowStyle">The style of arrowhead.</param>
        /// <param name="arrowSize">The size type for arrowhead.</param>
        /// <param name="lineThickness">The line thickness.</param>
        /// <param name="arrowHeight">The height of arrowhead.</param>
        /// <param name="arrowWidth">The width of arrowhead.</param>
        /// <param name="arrowThickness">The thickness of arrowhead.</param>
        private static void CalculateSize(ArrowHeadType arrowStyle, ArrowHeadSize arrowSize, double lineThickness, out double arrowHeight, out double arrowWidth, out double arrowThickness)
        {
            // Only the Normal style sets a wing thickness. Every other style keeps 0.
            arrowThickness = MinArrowSize;

            switch (arrowStyle)
            {
                case ArrowHeadType.Square:
                case ArrowHeadType.Circle:
                    // Squares and circles are equal-sided, so width is set equal to height.
                    arrowHeight = SquareArrowSize(arrowSize, lineThickness);
                    arrowWidth = arrowHeight;
                    break;
                case ArrowHeadType.Normal:
                    NormalArrowSize(arrowSize, lineThickness, out arrowHeight, out arrowWidth, out arrowThickness);
                    break;
                case ArrowHeadType.Triangle:
                case ArrowHeadType.CurveTriangle:
                case ArrowHeadType.FullCurveTriangle:
                case ArrowHeadType.Diamond:
                    TriangleArrowSize(arrowSize, lineThickness, out arrowHeight, out arrowWidth);
                    break;
                default:
                    // Unknown styles get size 0. GetPathGeometry then returns no shape.
                    arrowHeight = MinArrowSize;
                    arrowWidth = MinArrowSize;
                    break;
            }
        }

        /// <summary>
        /// Calculate arrow size of square for arrowSize 
        /// </summary>
        /// <param name="arrowSize">Arrow Size type</param>
        /// <param name="lineThickness">Width of Path</param>
        /// <returns>Arrow Size</returns>
        private static double SquareArrowSize(ArrowHeadSize arrowSize, double lineThickness)
        {
            double arrowLength;

            // Thin lines below 4 ignore the size choice. The square is the line thickness plus 4,
            // so thickness 2 gives 6.
            if (lineThickness < MinimumLineSizeThickness)
            {
                arrowLength = lineThickness + MinimumLineSizeThickness;
            }
            else
            {
                switch (arrowSize)
                {
                    case ArrowHeadSize.Medium:
                        // Medium, example with thickness 6: Round((6 - 2) * 0.5) = 2, and 2 + 6 +
                        // 4 = 12.
                        arrowLength = Math.Round((lineThickness + SquareStyleMediumOffset) * HalfScale) + lineThickness + MinimumLineSizeThickness;
                        break;

                    case ArrowHeadSize.Large:
                        // Large, example with thickness 6: 2 * 6 - Round((6 + 11) * 0.2) + 4 = 12
                        // - 3 + 4 = 13.
                        arrowLength = (DoubleScale * lineThickness) -
                                             Math.Round((lineThickness + SquareStyleLargeOffset)
                                                   * OverFifthScale)
                                                   + MinimumLineSizeThickness;
                        break;

                    default:
                        // Small: the extra term stays 0 until the thickness passes 9, because of
                        // the Max with 0. Thickness 6 gives 0 + 6 + 4 = 10, and thickness 14 gives
                        // Round(5 * 0.2) + 14 + 4 = 19.
                        arrowLength = Math.Round(Math.Max((lineThickness + SquareStyleSmallOffset), MinArrowSize) * OverFifthScale) + lineThickness + MinimumLineSizeThickness;
                        break;
                }
            }

            return arrowLength;
        }

        /// <summary>
        /// Calculate arrow size of triangle for arrowSize 
        /// </summary>
        /// <param name="arrowSize">Arrow Size type</param>
        /// <param name="lineThickness">Width of Path</param>
        /// <param name="arrowHeight">arrow Height</param>
        /// <param name="arrowWidth">arrow Width</param>
        private static void TriangleArrowSize(ArrowHeadSize arrowSize, double lineThickness, out double arrowHeight, out double arrowWidth)
        {
            // Lines thinner than 4 use fixed offsets added to the thickness. Thicker lines switch
            // to the scaled formulas in GetTriangleArrowSize.
            if (lineThickness < MinimumLineSizeThickness)
            {
                switch (arrowSize)
                {
                    case ArrowHeadSize.Medium:
                        // Example with thickness 2: height 13 and width 12.
                        arrowHeight = lineThickness + SmallTriangleMediumHeightOffset;
                        arrowWidth = lineThickness + SmallTriangleMediumWidthOffset;
                        break;

                    case ArrowHeadSize.Large:
                        arrowHeight = lineThickness + SmallTriangleLargeHeightOffset;
                        arrowWidth = lineThickness + SmallTriangleLargeWidthOffset;
                        break;

                    default:
                        arrowHeight = lineThickness + SmallTriangleSmallHeightOffset;
                        // Thickness exactly 1 gets a fixed width of 10 rather than 1 + 15.
                        // Thickness 2 gives height 9 and width 17.
                        if (lineThickness == MinimumArrowThickness)
                        {
                            arrowWidth = SmallTriangleSmallWidth;
                        }
                        else
                        {
                            arrowWidth = lineThickness + SmallTriangleSmallWidthOffset;
                        }

                        break;
                }
            }
            else
            {
                switch (arrowSize)
                {
                    case ArrowHeadSize.Medium:
                        // Example with thickness 5: height Round(2.2 * 5 + 8) = 19 and width
                        // Round(1.9 * 5 + 7) = Round(16.5) = 16. Math.Round rounds halves to the
                        // even neighbour.
                        arrowHeight = GetTriangleArrowSize(lineThickness, TriangleHeightScale, TriangleMediumHeightOffset);
                        arrowWidth = GetTriangleArrowSize(lineThickness, TriangleMediumWidthScale, TriangleMediumWidthOffset);
                        break;

                    case ArrowHeadSize.Large:
                        arrowHeight = GetTriangleArrowSize(lineThickness, TriangleHeightScale, TriangleLargeHeightOffset);
                        arrowWidth = GetTriangleArrowSize(lineThickness, TriangleLargeWidthScale, TriangleLargeWidthOffset);
                        break;

                    default:
                        arrowHeight = GetTriangleArrowSize(lineThickness, TriangleHeightScale, TriangleSmallHeightOffset);
                        arrowWidth = GetTriangleArrowSize(lineThickness, TriangleSmallWidthScale, TriangleSmallWidthOffset);
                        break;
                }
            }
        }

        /// <summary>
        /// Calculate arrow size of normal for arrowSize 
        /// </summary>
        /// <param name="arrowSize">Arrow Size type</param>
        /// <param name="lineThickness">Width of Path</param>
        /// <param name="arrowHeight">arrow Height</param>
        /// <param name="arrowWidth">arrow Width</param>
        /// <param name="arrowThickness">arrow Thickness</param>
        private static void NormalArrowSize(ArrowHeadSize arrowSize, double lineThickness, out double arrowHeight, out double arrowWidth, out double arrowThickness)
        {
            if (lineThickness < MinimumLineSizeThickness)
            {
                switch (arrowSize)
                {
                    case ArrowHeadSize.Medium:
                        arrowHeight = lineThickness + SmallNormalMediumHeightOffset;
                        arrowWidth = lineThickness + SmallNormalMediumWidthOffset;
                        break;

                    case ArrowHeadSize.Large:
                        arrowHeight = lineThickness + SmallNormalLargeHeightOffset;
                        arrowWidth = lineThickness + SmallNormalLargeWidthOffset;
                        break;

                    default:
                        // The small Normal height here is a fixed 10 and does not depend on the
                        // thickness.
                        arrowHeight = SmallNormalSmallHeight;
                        if (lineThickness == MinimumArrowThickness)
                        {
                            arrowWidth = SmallNormalSmallHeight;
                        }
                        else
                        {
                            arrowWidth = SmallNormalSmallWidth;
                        }

                        break;
                }

                // Math.Round rounds halves to even, so thickness 1 gives a wing thickness of 0.
                // GetPathNormal then draws the open two-line arrow. Thickness 2 or 3 gives 2.
                arrowThickness = Math.Round(lineThickness * HalfScale);
            }
            else
            {
                switch (arrowSize)
                {
                    case ArrowHeadSize.Medium:
                        // Example with thickness 4: height Round(2.5 * 4 + 6) = 16 and width
                        // Round(2.1 * 4 + 6) = Round(14.4) = 14.
                        arrowHeight = GetTriangleArrowSize(lineThickness, NormalMediumHeightScale, NormalMediumHeightOffset);
                        arrowWidth = GetTriangleArrowSize(lineThickness, NormalMediumWidthScale, NormalMediumWidthOffset);
                        break;

                    case ArrowHeadSize.Large:
                        arrowHeight = GetTriangleArrowSize(lineThickness, NormalLargeHeightScale, NormalLargeHeightOffset);
                        arrowWidth = GetTriangleArrowSize(lineThickness, NormalLargeWidthScale, NormalLargeWidthOffset);
                        break;

                    default:
                        arrowHeight = GetTriangleArrowSize(lineThickness, NormalSmallHeightScale, NormalSmallHeightOffset);
                        arrowWidth = GetTriangleArrowSize(lineThickness, NormalSmallWidthScale, NormalSmallWidthOffset);
                        break;
                }

                // For thick lines the wing thickness is (thickness - 1) / 1.5, rounded. For
                // example, thickness 4 gives 2 and thickness 7 gives 4.
                arrowThickness = Math.Round((lineThickness - MinimumArrowThickness) / OneHalfScale);
            }
        }

        /// <summary>
        /// Get Triangle Arrow Size
        /// </summary>
        /// <param name="lineThickness">The Line Thickness</param>
        /// <param name="scale">The Scale</param>
        /// <param name="offset">The Offset</param>
        /// <returns>The Arrow Size</returns>
        private static double GetTriangleArrowSize(double lineThickness, double scale, double offset)
        {
            // The result is rounded to a whole unit, so the arrowhead edges land on whole
            // coordinates. For example, 2.2 * 5 + 3 = 14.
            return Math.Round(scale * lineThickness + offset);
        }

        /// <summary>
        /// Get path geometry of arrow shape
        /// </summary>
        /// <param name="arrowStyle">The style of arrow head</param>
        /// <param name="lineThickness">The width of line</param>
        /// <param name="arrowWidth">The width of arrow shape</param>
        /// <param name="arrowHeight">The height of arrow shape</param>
        /// <param name="arrowThickness">The thickness of arrow shape</param>
        /// <param name="startPoint">The start point of arrow shape</param>
        /// <param name="tailPoint">The end point of arrow shape</param>
        /// <returns>PathGeometry of the arrow shape</returns>
        private static PathGeometry GetPathGeometry(ArrowHeadType arrowStyle, double lineThickness, double arrowWidth, double arrowHeight, double arrowThickness, out Point startPoint, out Point tailPoint)
        {
            startPoint = new Point();
            tailPoint = new Point();
            PathGeometry arrowPath = null;
            // A zero or negative size gives no shape. This covers the size-0 result from
            // CalculateSize for unknown styles.
            if (arrowWidth <= MinArrowSize || arrowHeight <= MinArrowSize)
            {
                return arrowPath;
            }

            startPoint.X = MinArrowSize;
            // The tip sits on the shape's centre line. TransformArrow relies on this point as its
            // rotation centre and aligns it with the path.
            startPoint.Y = (arrowWidth * HalfScale);

            switch (arrowStyle)
            {
                case ArrowHeadType.Normal:
                    arrowPath = GetPathNormal(startPoint, lineThickness, arrowWidth, arrowHeight, arrowThickness, out tailPoint);
                    break;
                case ArrowHeadType.Square:
                    arrowPath = GetPathSquare(startPoint, arrowWidth, arrowHeight);
                    break;
                case ArrowHeadType.Triangle:
                    arrowPath = GetPathTriangle(startPoint, arrowWidth, arrowHeight);
                    break;
                case ArrowHeadType.Circle:
                    arrowPath = GetPathCircle(startPoint, arrowWidth, arrowHeight);
                    break;
                case ArrowHeadType.CurveTriangle:
                    arrowPath = GetPathCurveTriangle(startPoint, arrowWidth, arrowHeight);
                    break;
                case ArrowHeadType.FullCurveTriangle:
                    arrowPath = GetPathFullCurveTriangle(startPoint, arrowWidth, arrowHeight);
                    break;

                case ArrowHeadType.Diamond:
                    arrowPath = GetPathDiamond(startPoint, arrowWidth, arrowHeight);
                    break;
                default:
                    arrowPath = null;
                    break;
            }

            return arrowPath;
        }

        /// <summary>
        ///  Transform the arrow to the location of pathdata and with rotation angle
        /// </summary>
        /// <param name="arrowPath">Vector Path geometry for Arrow shape</param>
        /// <param name="pathData">Vector Path Data</param>
        /// <param name="rotateTracable">Boolean value for rotate</param>
        /// <param name="endingProgess">Position for line end when Curveconnection</param>
        /// <param name="progress">Percentage progress for assign position</param>
        /// <param name="startPoint">Start Point for transform</param>
        /// <returns>Transform Path Geometry</returns>
        private static System.Windows.Media.PathGeometry TransformArrow(PathGeometry arrowPath, PathGeometry pathData, bool rotateTracable, double endingProgess, double progress, Point startPoint)
        {
            if (null == arrowPath || null == pathData)
            {
                return null;
            }
            Point oringinalPathPoint;
            Point oringinalPathPoint1;
            pathData.GetPointAtFractionLength(progress, out oringinalPathPoint, out oringinalPathPoint1);

            Point zeroPoint, zeroPoint1;
            pathData.GetPointAtFractionLength(endingProgess, out zeroPoint, out zeroPoint1);

            double angle;
            // This empty geometry is always replaced by the clone below before it is returned.
            PathGeometry tmpTransformArrowPath = new PathGeometry();
            if (rotateTracable)
            {
                // The angle runs from the anchor end of the path to the point one arrow height
                // inward, converted from radians to degrees. The shape's body therefore points
                // back along the line.
                angle = Math.Atan2((oringinalPathPoint.Y - zeroPoint.Y), (oringinalPathPoint.X - zeroPoint.X)) * 180 / Math.PI;
            }
            else
            {
                // Without tracking, the angle comes from the path tangent at the anchor end. The
                // end anchor (fraction 1) adds 180 degrees, which turns the head to face the other
                // way.
                angle = ((Math.Atan2(zeroPoint1.Y, zeroPoint1.X) / Math.PI) + endingProgess) * (180);
            }
            System.Windows.Media.TransformGroup transformGroup = new System.Windows.Media.TransformGroup();
            // Rotation comes first and turns about the tip. The translation that follows then
            // moves the tip onto the path end whatever the angle.
            transformGroup.Children.Add(new System.Windows.Media.RotateTransform(angle, startPoint.X, startPoint.Y));
            // The shape's centre line is at y = startPoint.Y, so subtracting it puts the tip
            // exactly on the path point.
            Point originalPathpointOffSet = new Point(zeroPoint.X, zeroPoint.Y - startPoint.Y);
            transformGroup.Children.Add(new System.Windows.Media.TranslateTransform(originalPathpointOffSet.X, originalPathpointOffSet.Y));
            // The arrow is cloned so that the transform is applied to a copy.
            tmpTransformArrowPath = arrowPath.Clone();
            tmpTransformArrowPath.Transform = transformGroup;
            return tmpTransformArrowPath;
        }

        /// <summary>
        /// Get Drawing point when apply reductionfraction, for each arrow Width to '0'
        /// </summary>
        /// <param name="pathData">Path Data geometry.</param>
        /// <param name="arrowStyle">ArrowHeadstyle</param>
        /// <param name="startPoint">For start reduction</param>
        /// <param name="tailPoint">For end reduction</param>
        /// <param name="arrowWidth">The width of arrow shape</param>
        /// <param name="length">The length of Path</param>
        /// <param name="isStart">Boolean Flag is fpr mentioning start</param>
        /// <param name="reductionFraction">Reduction Fraction</param>
        /// <returns>Drawing point</returns>
        private static Point GetDrawingPoint(PathGeometry pathData, ArrowHeadType arrowStyle, Point startPoint, Point tailPoint, double arrowWidth, double length, bool isStart, out double reductionFraction)
        {
            double reductionFactor = GetReductionRatio(arrowStyle, startPoint, tailPoint, arrowWidth);
            // The pull-back length is the arrow size times a style ratio, expressed as a fraction
            // of the path. For example, size 12, ratio 0.5 and path 100 give 0.06. At the end this
            // becomes 1 - 0.06 = 0.94.
            reductionFraction = arrowWidth * reductionFactor / length;
            reductionFraction = isStart ? reductionFraction : EndProgress - reductionFraction;
            return GetPointAtFraction(pathData, reductionFraction);
        }

        /// <summary>
        /// Get Reduction Ratio for length of arrow
        /// </summary>
        /// <param name="arrowStyle">Arrowhead Style.</param>
        /// <param name="startPoint">Start Point.</param>
        /// <param name="tailPoint">end Point.</param>
        /// <param name="arrowWidth">Arrow Width</param>
        /// <returns>Reduction Ratio</returns>
        private static double GetReductionRatio(ArrowHeadType arrowStyle, Point startPoint, Point tailPoint, double arrowWidth)
        {
            double reductionRatio;

            switch (arrowStyle)
            {
                case ArrowHeadType.Normal:
                    // For Normal, the ratio is the distance from the tip to the tail notch divided
                    // by the size, so the line stops at the notch.
                    reductionRatio = PathGeometryHelper.GetLengthBetweenTwoPoint(startPoint, tailPoint) / arrowWidth;

                    // Normal has to reduction by length which from startPoint to endPoint
                    break;
                case ArrowHeadType.FullCurveTriangle:
                    reductionRatio = Constants.ReductionRatioForFullCurve;
                    break;
                case ArrowHeadType.Triangle:
                case ArrowHeadType.CurveTriangle:
                    reductionRatio = Constants.ReductionRatioForTriangle;
                    break;
                default:
                    reductionRatio = Constants.ReductionRatioForCenter;
                    break;
            }

            return reductionRatio;
        }

        /// <summary>
        ///  Get point play with pathgeometry for fraction.
        /// </summary>
        /// <param name="pathData">Cap path data.</param>
        /// <param name="fraction">Required fraction.</param>
        /// <returns>Point which meat fraction</returns>
        private static Point GetPointAtFraction(PathGeometry pathData, double fraction)
        {
            pathData.GetPointAtFractionLength(fraction, out Point point, out Point point1);
            // Only the position is returned. The tangent from the same call is discarded.
            return point;
        }

        #region PathGeometry

        /// <summary>
        /// Create path Geometry for Normal
        /// </summary>
        /// <param name="startPoint">The start point of arrow shape</param>
        /// <param name="lineThickness">The width of line</param>
        /// <param name="arrowWidth">The width of arrow shape</param>
        /// <param name="arrowHeight">The height of arrow shape</param>
        /// <param name="arrowThickness">The width of each wing of arrow shape</param>
        /// <param name="tailPoint">The end point of arrow shape</param>
        /// <returns>PathGeometry</returns>
        private static PathGeometry GetPathNormal(Point startPoint, double lineThickness, double arrowWidth, double arrowHeight, double arrowThickness, out Point tailPoint)
        {
            PathGeometry arrowPath = new PathGeometry();
            tailPoint = startPoint;
            // A wing thickness below 1 is too thin to fill. The arrow is then drawn as two open
            // strokes that meet at the tip, and the tail stays at the tip.
            if (arrowThickness < MinimumArrowThickness)
            {
                PathFigure lineHead = new PathFigure();
                LineSegment firstLine = new LineSegment();
                LineSegment secondLine = new LineSegment();

                firstLine.Point = startPoint;
                secondLine.Point = new Point(arrowHeight, arrowWidth);

                lineHead.StartPoint = new Point(arrowHeight, MinArrowSize);
                lineHead.IsFilled = false;
                lineHead.IsClosed = false;

                lineHead.Segments.Add(firstLine);
                lineHead.Segments.Add(secondLine);

                arrowPath.Figures.Add(lineHead);
            }
            else
            {
                var segment = new PointCollection();

                // The tail notch lies on the centre line at height * (3 * thickness / width). For
                // example, height 16, width 16 and thickness 2 give x = 6.
                tailPoint = new Point(arrowHeight * ((arrowThickness * TribleScale) / arrowWidth), startPoint.Y);

                // The x of the inner wing edge where it meets the line's edges is scaled by height
                // / width, so the inner edge runs parallel to the outer slope.
                double topTailEdgeByArrowScaleX = (lineThickness + (DoubleScale * arrowThickness)) * (arrowHeight / arrowWidth);

                // The points run around the outline: outer wing, inner wing, the line's two edges,
                // the other inner and outer wing, then back to the tip. This forms one closed,
                // filled polygon.
                segment.Add(new Point(arrowHeight, arrowWidth));
                segment.Add(new Point(arrowHeight, arrowWidth - arrowThickness));
                segment.Add(new Point(topTailEdgeByArrowScaleX, (arrowWidth + lineThickness) * HalfScale));
                segment.Add(new Point(topTailEdgeByArrowScaleX, (arrowWidth - lineThickness) * HalfScale));
                segment.Add(new Point(arrowHeight, arrowThickness));
                segment.Add(new Point(arrowHeight, MinArrowSize));
                segment.Add(new Point(MinArrowSize, startPoint.Y));

                arrowPath = PathGeometryHelper.CreatePolylineGeometry(startPoint, segment, true, true);
            }

            return arrowPath;
        }

        /// <summary>
        /// Create path Geometry for Square
        /// </summary>
        /// <param name="startPoint">The start point of arrow shape</param>
        /// <param name="arrowWidth">The width of arrow shape</param>
        /// <param name="arrowHeight">The height of arrow shape</param>
        /// <returns>PathGeometry</returns>
        private static PathGeometry GetPathSquare(Point startPoint, double arrowWidth, double arrowHeight)
        {
            return GetRectangleGeometry(startPoint, arrowWidth, arrowHeight);
        }

        /// <summary>
        /// Create path Geometry for Triangle
        /// </summary>
        /// <param name="startPoint">The start point of arrow shape</param>
        /// <param name="arrowWidth">The width of arrow shape</param>
        /// <param name="arrowHeight">The height of arrow shape</param>
        /// <returns>PathGeometry</returns>
        private static PathGeometry GetPathTriangle(Point startPoint, double arrowWidth, double arrowHeight)
        {
            var triangleSegment = new PointCollection
            {
                new Point(arrowHeight, MinArrowSize),
                new Point(arrowHeight, arrowWidth),
                new Point(MinArrowSize, startPoint.Y)
            };

            return PathGeometryHelper.CreatePolylineGeometry(startPoint, triangleSegment, true, true);
        }

        /// <summary>
        /// Create path Geometry for Circle
        /// </summary>
        /// <param name="startPoint">The start point of arrow shape</param>
        /// <param name="arrowWidth">The width of arrow shape</param>
        /// <param name="arrowHeight">The height of arrow shape</param>
        /// <returns>PathGeometry</returns>
        private static PathGeometry GetPathCircle(Point startPoint, double arrowWidth, double arrowHeight)
        {
            PathGeometry circlePath = new PathGeometry();
            PathFigure arcHead = new PathFigure();
            ArcSegment curveOfPath = new ArcSegment();
            LineSegment lineOfPath = new LineSegment();

            // The horizontal radius is half the height, so the circle spans the arrow height along
            // the line.
            double arrowCircleSize = arrowHeight * HalfScale;

            startPoint.X = MinArrowSize;
            // The arc starts 0.01 above where it ends. An arc whose start and end points are the
            // same draws nothing in WPF, so this keeps the large arc visible. The closing line
            // covers the tiny gap.
            startPoint.Y = (arrowWidth * HalfScale) - DefaultCircleCloseOffset;

            curveOfPath.Size = new Size(arrowCircleSize, startPoint.Y);
            curveOfPath.RotationAngle = DefaultRotationAngle;
            curveOfPath.IsLargeArc = true;
            curveOfPath.SweepDirection = SweepDirection.Clockwise;
            curveOfPath.Point = new Point(MinArrowSize, startPoint.Y + DefaultCircleCloseOffset);

            lineOfPath.Point = startPoint;

            arcHead.StartPoint = startPoint;
            arcHead.IsFilled = true;
            arcHead.IsClosed = true;

            arcHead.Segments.Add(curveOfPath);
            arcHead.Segments.Add(lineOfPath);
            circlePath.Figures.Add(arcHead);
            return circlePath;
        }

        /// <summary>
        /// Create path Geometry for CurveTriangle
        /// </summary>
        /// <param name="startPoint">The start point of arrow shape</param>
        /// <param name="arrowWidth">The width of arrow shape</param>
        /// <param name="arrowHeight">The height of arrow shape</param>
        /// <returns>PathGeometry</returns>
        private static PathGeometry GetPathCurveTriangle(Point startPoint, double arrowWidth, double arrowHeight)
        {
            PathGeometry curveTriangle = new PathGeometry();
            var shapeFigure = new PathFigure();
            var tailToHeadFigure = new LineSegment();
            var headToEndPointCurve = new ArcSegment();
            var endToStartPointLine = new LineSegment();

            // The arc radius is twice the width. This makes the back edge curve only gently
            // between the two rear corners.
            double arrowCircleSize = arrowWidth * DoubleScale;

            headToEndPointCurve.IsLargeArc = false;
            headToEndPointCurve.SweepDirection = SweepDirection.Clockwise;
            headToEndPointCurve.Size = new Size(arrowCircleSize, arrowCircleSize);

            tailToHeadFigure.Point = new Point(arrowHeight, arrowWidth);
            headToEndPointCurve.Point = new Point(arrowHeight, MinArrowSize);
            endToStartPointLine.Point = new Point(MinArrowSize, startPoint.Y);

            shapeFigure.StartPoint = startPoint;
            shapeFigure.IsFilled = true;
            shapeFigure.IsClosed = true;

            shapeFigure.Segments.Add(tailToHeadFigure);
            shapeFigure.Segments.Add(headToEndPointCurve);
            shapeFigure.Segments.Add(endToStartPointLine);

            curveTriangle.Figures.Add(shapeFigure);
            return curveTriangle;
        }

        /// <summary>
        /// Create path Geometry for FullCurveTriangle
        /// </summary>
        /// <param name="startPoint">The start point of arrow shape</param>
        /// <param name="arrowWidth">The width of arrow shape</param>
        /// <param name="arrowHeight">The height of arrow shape</param>
        /// <returns>PathGeometry</returns>
        private static PathGeometry GetPathFullCurveTriangle(Point startPoint, double arrowWidth, double arrowHeight)
        {
            PathGeometry curveTriangle = new PathGeometry();
            var shapeFigure = new PathFigure();
            var tailToHeadFigure = new ArcSegment();
            var headToEndPointCurve = new ArcSegment();
            var endToStartPointLine = new ArcSegment();

            // The side arcs use a radius of three times the width, which bows all three edges
            // slightly.
            double fullCurveTriangleWidthFactor = arrowWidth * TribleScale;

            tailToHeadFigure.IsLargeArc = false;
            tailToHeadFigure.SweepDirection = SweepDirection.Clockwise;
            tailToHeadFigure.Size = new Size(fullCurveTriangleWidthFactor, arrowWidth);

            headToEndPointCurve.IsLargeArc = false;
            headToEndPointCurve.SweepDirection = SweepDirection.Clockwise;
            headToEndPointCurve.Size = new Size(fullCurveTriangleWidthFactor, fullCurveTriangleWidthFactor);

            endToStartPointLine.IsLargeArc = false;
            endToStartPointLine.SweepDirection = SweepDirection.Clockwise;
            endToStartPointLine.Size = new Size(fullCurveTriangleWidthFactor, arrowWidth);

            tailToHeadFigure.Point = new Point(arrowHeight, arrowWidth);
            headToEndPointCurve.Point = new Point(arrowHeight, MinArrowSize);
            endToStartPointLine.Point = new Point(MinArrowSize, startPoint.Y);

            shapeFigure.StartPoint = startPoint;
            shapeFigure.IsFilled = true;
            shapeFigure.IsClosed = true;

            shapeFigure.Segments.Add(tailToHeadFigure);
            shapeFigure.Segments.Add(headToEndPointCurve);
            shapeFigure.Segments.Add(endToStartPointLine);

            curveTriangle.Figures.Add(shapeFigure);
            return curveTriangle;
        }

        /// <summary>
        /// Create path Geometry for Diamond
        /// </summary>
        /// <param name="startPoint">The start point of arrow shape</param>
        /// <param name="arrowWidth">The width of arrow shape</param>
        /// <param name="arrowHeight">The height of arrow shape</param>
        /// <returns>PathGeometry</returns>
        private static PathGeometry GetPathDiamond(Point startPoint, double arrowWidth, double arrowHeight)
        {
            var diamondPoints = new PointCollection();

            // The widest point of the diamond lies halfway along its height. The far corner is at
            // the full height on the centre line.
            double arrowDiamondWidth = arrowHeight * HalfScale;

            diamondPoints.Add(new Point(arrowDiamondWidth, arrowWidth));
            diamondPoints.Add(new Point(arrowHeight, startPoint.Y));
            diamondPoints.Add(new Point(arrowDiamondWidth, MinArrowSize));
            diamondPoints.Add(new Point(MinArrowSize, startPoint.Y));

            return PathGeometryHelper.CreatePolylineGeometry(startPoint, diamondPoints, true, true);
        }

        /// <summary>
        /// Get rectangle geometry with various with and height
        /// </summary>
        /// <param name="startPoint">Standard start point</param>
        /// <param name="height">The Height of rectangle</param>
        /// <param name="width">The width of rectangle</param>
        /// <returns>Rectangle geometry</returns>
        private static PathGeometry GetRectangleGeometry(Point startPoint, double height, double width)
        {
            var geometryPoints = new PointCollection();

            // The rectangle starts at the origin and not at the tip point. Its corner list is
            // closed back to the start by the helper.
            geometryPoints.Add(new Point(MinArrowSize, MinArrowSize));
            geometryPoints.Add(new Point(width, MinArrowSize));
            geometryPoints.Add(new Point(width, height));
            geometryPoints.Add(new Point(MinArrowSize, height));

            return PathGeometryHelper.CreatePolylineGeometry(startPoint, geometryPoints, true, true);
        }
        #endregion
        #endregion
    }
}
