/*
 * Measures, classifies, moves and reshapes WPF path geometry for a drawing canvas. Length queries
 * go through GetApproximatedLength, which picks one of three measurements: a straight line, a
 * polyline, or a flattened curve. The point tests first run shared special cases, then compare a
 * point against a segment either by angle or by perpendicular distance. The Arrange methods parse
 * path strings, snap arcs and sectors onto their ellipse, and shift the result so its bounding box
 * starts at the origin. Translation, scaling and the linear reshaping each clone the input,
 * rewrite every segment by its runtime type name and freeze the copy; the only shared state is a
 * handful of read-only tolerances.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// static class for operate path geometry
    /// </summary>
    public static class PathGeometryHelper
    {
        #region Fields

        /// <summary>
        /// Used against degree values in IsPointOnLine, where the angle must lie within this much
        /// of 180, and against radian values in GetEndPoint, where angle sums are compared with 0
        /// and with pi.
        /// </summary>
        private static readonly double angleTolerance = 0.01;

        /// <summary>
        /// Starting value of every length sum, and the result returned for null input by the length
        /// methods.
        /// </summary>
        private static readonly double defaultLength = 0.0;

        /// <summary>
        /// Unit vector along +X; GetAngleBetweenTwoLines measures the direction of each arm of a
        /// corner against it, so both directions share one zero angle.
        /// </summary>
        private static readonly Vector referenceLine = new Vector(1, 0);

        /// <summary>
        /// Greatest perpendicular distance at which IsPointOnLineByDistance still counts a point as
        /// lying on the segment.
        /// </summary>
        private static readonly double pointOnLineDistanceTolerance = 5;

        /// <summary>
        /// IsSamePoints compares the sum of the X and Y differences against this value.
        /// SpecialPointOnLineCheck compares each X difference or each Y difference against it on
        /// its own to spot vertical and horizontal lines.
        /// </summary>
        private static readonly double samePointTolerance = 1;

        /// <summary>
        /// represent the point on a line
        /// </summary>
        public enum PointOnLine
        {
            ///<summary>
            /// for point out of line
            ///</summary>
            Out,

            ///<summary>
            /// for start point of line
            ///</summary>
            Start,

            ///<summary>
            /// for end point of line
            ///</summary>
            End,

            ///<summary>
            /// for some point on line
            ///</summary>
            In,

            // The names the shape and connector callers use for the same positions.
            Outside = Out,
            /// <summary>
            /// The aliases share the underlying values of Out, Start, End and In, so a result
            /// compares equal under either name. Two aliases of one value cannot both appear as
            /// case labels in one switch, and ToString on such a value may yield any of the names
            /// that carry it.
            /// </summary>
            Begin = Start,
            StartOfSegment = Start,
            EndOfSegment = End,
            Middle = In,
            MiddleOfSegment = In,
            OnLine = In,
            Yes = In
        }

        #endregion Fields

        #region Methods

        /// <summary>
        /// get the approximated length of path.
        /// </summary>
        /// <param name="pathGeometry">the path date.</param>
        /// <returns>the approximated length.</returns>
        public static double GetApproximatedLength(this PathGeometry pathGeometry)
        {
            // Extension entry point for path length. Null input yields defaultLength. A geometry
            // that is one figure holding a single LineSegment, or a single PolyLineSegment, is
            // measured exactly from its vertices; anything else is flattened first.
            double result = defaultLength;
            if (pathGeometry != null)
            {
                // IsSingleLineGeometry has already guaranteed exactly one figure with exactly one
                // LineSegment, so the indexing and the cast below cannot fail.
                if (IsSingleLineGeometry(pathGeometry))
                {
                    // Straight distance from the figure's StartPoint to the segment's end point;
                    // for example, a start of (0,0) and an end of (3,4) gives 5.
                    result = GetLengthBetweenTwoPoint(((LineSegment)pathGeometry.Figures[0].Segments[0]).Point, pathGeometry.Figures[0].StartPoint);
                }
                else if (IsPolyLineGeometry(pathGeometry))
                {
                    // Reached only for one figure with a single PolyLineSegment, which is the
                    // precondition GetPolyLineLength relies on for its unchecked cast.
                    result = GetPolyLineLength(pathGeometry);
                }
                else
                {
                    // Catches multiple figures, mixed segments, arcs and Bezier curves; the result
                    // is the length of the flattened polygon, so it is an approximation of the
                    // curved length.
                    result = GetNonLineApproximatedLength(pathGeometry);
                }
            }

            return result;
        }

        /// <summary>
        /// get the length between two point.
        /// </summary>
        /// <param name="point1">the first point.</param>
        /// <param name="point2">the second point.</param>
        /// <returns>length.</returns>
        public static double GetLengthBetweenTwoPoint(Point point1, Point point2)
        {
            // Plain Euclidean distance, so the argument order does not matter: (0,0) and (3,4)
            // give 5 either way.
            Vector vector = new Vector(point2.X - point1.X, point2.Y - point1.Y);
            return vector.Length;
        }

        /// <summary>
        /// get polyline length.
        /// </summary>
        /// <remarks>
        /// length = pt1 => pt2 + (pt2 -> pt3) +  ... + (pt_n-1 -> pt_n)
        /// </remarks>
        /// <param name="pathGeometry">the path date.</param>
        /// <returns>length.</returns>
        public static double GetPolyLineLength(PathGeometry pathGeometry)
        {
            // Null input returns 0. Any other input needs Figures[0].Segments[0] to exist and to
            // be a PolyLineSegment, otherwise the indexing or the cast throws.
            double result = defaultLength;
            if (pathGeometry != null)
            {
                Point lastPoint;
                // Only the first figure's first segment is measured. For example, start (0,0) with
                // points (3,4) and (3,10) gives 5 + 6 = 11; the final vertex sent back through
                // lastPoint is not needed here.
                result = GetPolyLineSegmentLength((PolyLineSegment)pathGeometry.Figures[0].Segments[0], pathGeometry.Figures[0].StartPoint, out lastPoint);
            }

            return result;
        }

        /// <summary>
        /// get the non line type approimated length.
        /// </summary>
        /// <param name="pathGeometry">the path date.</param>
        /// <returns>the length.</returns>
        public static double GetNonLineApproximatedLength(PathGeometry pathGeometry)
        {
            // Sums the flattened lengths of every figure in the geometry, so separate figures add
            // up even though they are not joined to each other.
            double result = defaultLength;
            if (pathGeometry == null)
            {
                return result;
            }

            for (int i = 0; i < pathGeometry.Figures.Count; i++)
            {
                // Each figure is cloned before IsFilled is set on it, so the caller's figure is
                // left unchanged by this method.
                PathFigure pathFigureForArea = pathGeometry.Figures[i].Clone();
                pathFigureForArea.IsFilled = true;
                result += GetNonLineFigureLength(pathFigureForArea);
            }

            return result;
        }

        /// <summary>
        /// Gets the length of the figure in non-line.
        /// </summary>
        /// <param name="pathFigure">The path figure.</param>
        /// <returns>the length of the path figure.</returns>
        public static double GetNonLineFigureLength(PathFigure pathFigure)
        {
            int i;
            double result = defaultLength;
            if (pathFigure == null)
            {
                return result;
            }

            // GetFlattenedPathFigure replaces arcs and Bezier curves with straight-line
            // approximations. The loop below therefore needs to handle only PolyLineSegment and
            // LineSegment.
            PathFigure pathFigureForArea = pathFigure.GetFlattenedPathFigure();
            Point startPoint = pathFigureForArea.StartPoint;
            // startPoint always holds the end of the previous piece, so each segment is measured
            // from where the last one stopped. A closed figure's implicit edge back to its
            // StartPoint is not an entry in Segments, so it adds nothing to the total.
            for (i = 0; i < pathFigureForArea.Segments.Count; i++)
            {
                Point lastPoint;
                PathSegment segment = pathFigureForArea.Segments[i];
                if (segment is PolyLineSegment)
                {
                    result += GetPolyLineSegmentLength((PolyLineSegment)segment, startPoint, out lastPoint);

                    // save the start point
                    startPoint = lastPoint;
                }
                else
                {
                    // Any piece that is not a PolyLineSegment is cast to LineSegment, which relies
                    // on the flattened figure containing only those two kinds.
                    result += GetLengthBetweenTwoPoint(((LineSegment)segment).Point, startPoint);
                    startPoint = ((LineSegment)segment).Point;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the length of the segment.
        /// </summary>
        /// <param name="pathSegment">The path segment.</param>
        /// <param name="startPoint">The start point.</param>
        /// <returns>the length of the segment.</returns>
        public static double GetSegmentLength(this PathSegment pathSegment, Point startPoint)
        {
            // Extension that measures one segment from an explicit start point, because a segment
            // does not store its own start. Null yields 0.
            double result = defaultLength;
            if (pathSegment == null)
            {
                return result;
            }

            // Matches on the exact runtime type name, so QuadraticBezierSegment,
            // PolyQuadraticBezierSegment and any type not listed fall to the default case and
            // return 0.
            switch (pathSegment.GetType().Name)
            {
                case "LineSegment":
                    result = GetLengthBetweenTwoPoint(startPoint, ((LineSegment)pathSegment).Point);
                    break;

                case "PolyLineSegment":
                    Point lastPoint;
                    result = GetPolyLineSegmentLength((PolyLineSegment)pathSegment, startPoint, out lastPoint);
                    break;

                case "ArcSegment":
                case "BezierSegment":
                case "PolyBezierSegment":
                    // Curved segments are wrapped in a temporary figure that starts at startPoint,
                    // so GetNonLineFigureLength can flatten them and sum the resulting pieces.
                    PathFigure pathFigure = new PathFigure();
                    pathFigure.StartPoint = startPoint;
                    pathFigure.Segments.Add(pathSegment);
                    pathFigure.IsFilled = true;
                    result = GetNonLineFigureLength(pathFigure);
                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Gets the length of the poly line segment.
        /// </summary>
        /// <param name="segment">The segment.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="lastPoint">The last point.</param>
        /// <returns>the length of the segment.</returns>
        public static double GetPolyLineSegmentLength(PolyLineSegment segment, Point startPoint, out Point lastPoint)
        {
            // Distance from the given start to the first vertex. This needs at least one point in
            // Points, otherwise the index throws.
            double result = GetLengthBetweenTwoPoint(segment.Points[0], startPoint);

            // Adds the vertex-to-vertex lengths. For start (0,0) with points (0,2) and (2,2), the
            // total is 2 + 2 = 4.
            result += GetPolylinePointsLength(segment.Points);

            // Returns the final vertex, here (2,2), so callers can chain the next segment's
            // measurement from it.
            lastPoint = segment.Points[segment.Points.Count - 1];

            return result;
        }

        /// <summary>
        /// Gets the points of the polyline length.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns>the length between two points.</returns>
        public static double GetPolylinePointsLength(PointCollection points)
        {
            // Null input, or fewer than two points, gives 0 because there is no edge to measure.
            double result = defaultLength;

            // calculate the total distance
            if (points != null && points.Count > 1)
            {
                // Sums consecutive pairs only, with no edge from the last point back to the first;
                // (0,0), (3,4), (3,10) gives 5 + 6 = 11.
                for (int i = 0; i < points.Count - 1; i++)
                {
                    result += GetLengthBetweenTwoPoint(points[i + 1], points[i]);
                }
            }

            return result;
        }
        /// <summary>
        /// True only for exactly one figure holding exactly one segment that is a LineSegment;
        /// null, multi-figure and multi-segment geometries are false.
        /// </summary>
        public static bool IsSingleLineGeometry(PathGeometry pathGeometry)
        {
            // start point + one line
            if (pathGeometry != null && pathGeometry.Figures.Count == 1 && pathGeometry.Figures[0].Segments.Count == 1)
            {
                PathSegment segment = pathGeometry.Figures[0].Segments[0];
                if (segment is LineSegment)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same shape test as IsSingleLineGeometry, but for a single PolyLineSegment, which is the
        /// shape CreatePolylineGeometry builds.
        /// </summary>
        public static bool IsPolyLineGeometry(PathGeometry pathGeometry)
        {
            // start point + one polyline
            if (pathGeometry != null && pathGeometry.Figures.Count == 1 && pathGeometry.Figures[0].Segments.Count == 1)
            {
                PathSegment segment = pathGeometry.Figures[0].Segments[0];
                if (segment is PolyLineSegment)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the point is on the line segment.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="point">The point.</param>
        /// <returns>
        ///   the position of the specified point relative to the line.
        /// </returns>
        public static PointOnLine IsPointOnLine(Point startPoint, Point endPoint, Point point)
        {
            // Starts as Out and stays so unless a special case or the angle test below decides
            // otherwise.
            PointOnLine result = PointOnLine.Out;

            // SpecialPointOnLineCheck settles end matches, degenerate lines, and near-vertical or
            // near-horizontal lines. Only the general slanted case reaches the angle test.
            if (SpecialPointOnLineCheck(startPoint, endPoint, point, out result))
            {
                return result;
            }

            // Both vectors run from the line's ends to the point. If the point lies strictly
            // between the ends, they point in opposite directions.
            Vector vectorStart = new Vector(point.X - startPoint.X, point.Y - startPoint.Y);
            Vector vectorEnd = new Vector(point.X - endPoint.X, point.Y - endPoint.Y);

            // Vector.AngleBetween returns signed degrees in the range -180 to 180, so the absolute
            // value puts opposite vectors near 180 whichever side the result falls on.
            double angle = Vector.AngleBetween(vectorStart, vectorEnd);
            angle = Math.Abs(angle);
            // For start (0,0), end (10,10) and point (5,5), the vectors are (5,5) and (-5,-5), the
            // angle is 180, and the result is In. For point (20,20), the vectors are (20,20) and
            // (10,10), the angle is 0, and the result is Out.
            if (Math.Abs(angle - 180) < angleTolerance)
            {
                return PointOnLine.In;
            }

            return PointOnLine.Out;
        }

        /// <summary>
        /// Returns true when it has decided the answer itself and sets result. The order matters: a
        /// point matching both ends reports Start, because the start is tested first.
        /// </summary>
        private static bool SpecialPointOnLineCheck(Point startPoint, Point endPoint, Point point, out PointOnLine result)
        {
            result = PointOnLine.Out;

            // Uses the same fuzzy match as IsSamePoints, so a point within samePointTolerance of
            // the start, as a sum of the X and Y differences, counts as the start.
            if (IsSamePoints(startPoint, point))
            {
                result = PointOnLine.Start;
                return true;
            }

            if (IsSamePoints(endPoint, point))
            {
                result = PointOnLine.End;
                return true;
            }

            // A line whose two ends coincide has no direction, so any point that is not at those
            // ends is Out.
            if (IsSamePoints(startPoint, endPoint))
            {
                result = PointOnLine.Out;
                return true;
            }

            // A near-vertical line is judged on Y alone once the point's X is within
            // samePointTolerance of both ends. For example, start (0,0), end (0,10) and point
            // (0.5,5) gives In, while point (0,12) gives Out.
            if (Math.Abs(endPoint.X - point.X) < samePointTolerance && Math.Abs(point.X - startPoint.X) < samePointTolerance)
            {
                // A strict comparison in either order, so the line may run up or down; a point
                // level with an end has already been matched as Start or End above.
                if ((endPoint.Y > point.Y && point.Y > startPoint.Y) || (endPoint.Y < point.Y && point.Y < startPoint.Y))
                {
                    result = PointOnLine.In;
                }
                else
                {
                    result = PointOnLine.Out;
                }

                return true;
            }

            // The horizontal case mirrors the vertical one: once both Y differences are within
            // tolerance, the point is In only if its X lies strictly between the ends.
            if (Math.Abs(endPoint.Y - point.Y) < samePointTolerance && Math.Abs(point.Y - startPoint.Y) < samePointTolerance)
            {
                if ((endPoint.X > point.X && point.X > startPoint.X) || (endPoint.X < point.X && point.X < startPoint.X))
                {
                    result = PointOnLine.In;
                }
                else
                {
                    result = PointOnLine.Out;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether the point is on the line by distance.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="point">The point.</param>
        /// <returns>
        ///   the position of the specified point relative to the line, judged by distance.
        /// </returns>
        public static PointOnLine IsPointOnLineByDistance(Point startPoint, Point endPoint, Point point)
        {
            // Same special cases as IsPointOnLine, but the general case is judged by the point's
            // perpendicular distance from the line, which allows a fixed band of
            // pointOnLineDistanceTolerance on either side.
            PointOnLine result = PointOnLine.Out;

            if (SpecialPointOnLineCheck(startPoint, endPoint, point, out result))
            {
                return result;
            }

            // vectorReference is the segment itself; its length is the largest distance the point
            // may have from either end.
            Vector vectorReference = new Vector(endPoint.X - startPoint.X, endPoint.Y - startPoint.Y);
            Vector vectorStart = new Vector(point.X - startPoint.X, point.Y - startPoint.Y);
            Vector vectorEnd = new Vector(point.X - endPoint.X, point.Y - endPoint.Y);

            // The angle between the segment and the start-to-point vector, converted from degrees
            // to radians on the next line for Math.Sin.
            double angle = Vector.AngleBetween(vectorReference, vectorStart);
            angle = angle * Math.PI / 180;

            // Perpendicular distance is |start-to-point| times |sin angle|. For start (0,0), end
            // (10,0) and point (5,3), the angle is about 30.96 degrees and the length about 5.83,
            // which gives a height of 3.
            double height = Math.Abs(vectorStart.Length * Math.Sin(angle));

            // With a height of 3, point (5,3) passes; point (5,8), with a height of 8, is Out.
            if (height > pointOnLineDistanceTolerance)
            {
                return PointOnLine.Out;
            }
            else
            {
                // Rejects points inside the band but beyond the ends. Point (12,2) has height 2
                // but lies about 12.17 from the start, more than the length of 10, so it is Out.
                if (vectorStart.Length > vectorReference.Length || vectorEnd.Length > vectorReference.Length)
                {
                    return PointOnLine.Out;
                }
            }

            return PointOnLine.In;
        }

        /// <summary>
        /// Two points count as the same when the sum of their X and Y differences is below
        /// samePointTolerance.
        /// </summary>
        public static bool IsSamePoints(Point point1, Point point2)
        {
            // With the tolerance of 1, (0,0) and (0.4,0.4) give a sum of 0.8 and match; (0.6,0.6)
            // gives 1.2 and does not.
            double distance = Math.Abs(point1.X - point2.X) + Math.Abs(point1.Y - point2.Y);
            return distance < samePointTolerance;
        }

        /// <summary>
        /// Unlike IsSamePoints, each axis is checked against the caller's tolerance on its own, so
        /// the matching area is a square around point1.
        /// </summary>
        public static bool IsSamePointsByRange(Point point1, Point point2, double tolerance)
        {
            // With a tolerance of 2, (0,0) and (1.9,1.9) match, even though their summed
            // difference of 3.8 is larger than 2.
            return Math.Abs(point1.X - point2.X) < tolerance && Math.Abs(point1.Y - point2.Y) < tolerance;
        }

        /// <summary>
        /// Parses path markup, reports the geometry's bounding-box top-left as position, and
        /// returns the path rewritten relative to that corner. On false, position is (0,0);
        /// newPathData echoes empty input, or is null when parsing fails.
        /// </summary>
        public static bool ArrangePathPositionOnCanvas(string pathData, out Point position, out string newPathData)
        {
            newPathData = null;
            position = new Point();

            // Null or empty data returns false at once and hands the input back unchanged.
            if (string.IsNullOrEmpty(pathData))
            {
                newPathData = pathData;

                return false;
            }

            System.Windows.Media.Geometry tempGeometry;
            try
            {
                // Geometry.Parse throws on malformed markup, which the catch turns into a false
                // result.
                tempGeometry = Geometry.Parse(pathData);
            }
            catch (Exception)
            {
                // some pathdata may contains error, like M0,100A100,100 0 0,1,0,500 to draw a pie
                return false;
            }

            // Converts the parsed geometry into a PathGeometry whose figures and segments can be
            // read and translated below.
            PathGeometry pathGeometry = PathGeometry.CreateFromGeometry(tempGeometry);

            // set the position of symbol to the left-top point which path is relative with.
            position = new Point(pathGeometry.Bounds.Left, pathGeometry.Bounds.Top);

            // Subtracting the top-left from every point puts the bounding box's corner at (0,0).
            // For example, "M10,20 L30,40" gives position (10,20) and a line from (0,0) to
            // (20,20).
            PathGeometry newPath = TranslatePathGeometryReferToPoint(pathGeometry, position);
            // The translated, frozen geometry is turned back into a path string for the caller.
            newPathData = newPath.ToString();

            return true;
        }

        /// <summary>
        /// Arranges the arc position on canvas.
        /// </summary>
        /// <param name="pathData">The path data.</param>
        /// <param name="position">The position.</param>
        /// <param name="newPathData">The new path data.</param>
        /// <returns> boolean</returns>
        public static bool ArrangeArcPositionOnCanvas(string pathData, Point position, out string newPathData)
        {
            // Moves the path relative to the caller's position and discards the computed position,
            // because the shared overload runs with retNewPosition false.
            bool result = false;
            Point newPosition;
            if (ArrangeArcPositionOnCanvas(pathData, position, out newPosition, out newPathData, false))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Arranges the arc position on canvas.
        /// </summary>
        /// <param name="pathData">The path data.</param>
        /// <param name="position">The position.</param>
        /// <param name="newPosition">The new position.</param>
        /// <param name="newPathData">The new path data.</param>
        /// <returns>boolean</returns>
        public static bool ArrangeArcPositionOnCanvas(string pathData, Point position, out Point newPosition, out string newPathData)
        {
            // Also reports where the arc ended up, because retNewPosition is true: the arc is
            // shifted to its own bounding-box corner, which is sent back as newPosition.
            bool result = false;
            if (ArrangeArcPositionOnCanvas(pathData, position, out newPosition, out newPathData, true))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Arranges the arc position on canvas.
        /// </summary>
        /// <param name="pathData">The path data.</param>
        /// <param name="position">The position.</param>
        /// <param name="newPosition">The new position.</param>
        /// <param name="newPathData">The new path data.</param>
        /// <param name="retNewPosition">if set to <c>true</c> [ret new position].</param>
        /// <returns> boolean</returns>
        private static bool ArrangeArcPositionOnCanvas(string pathData, Point position, out Point newPosition, out string newPathData, bool retNewPosition)
        {
            // Shared worker for both overloads. Failure paths return false, with newPathData empty
            // (or echoing empty input) and newPosition (0,0).
            newPathData = string.Empty;
            newPosition = new Point();
            if (string.IsNullOrEmpty(pathData))
            {
                newPathData = pathData;

                return false;
            }

            PathGeometry arcPath, newGeometry;
            try
            {
                // Parsing and conversion happen in one step, so malformed markup is caught
                // together with conversion errors and gives false.
                arcPath = PathGeometry.CreateFromGeometry(Geometry.Parse(pathData));
            }
            catch (Exception)
            {
                // some pathdata may contains error, like M0,100A100,100 0 0,1,0,500 to draw a pie
                return false;
            }

            // Only one figure with one ArcSegment is accepted; any other shape returns false
            // before anything is changed.
            if (arcPath == null || arcPath.Figures.Count != 1 || arcPath.Figures[0].Segments.Count != 1 || !(arcPath.Figures[0].Segments[0] is ArcSegment))
            {
                // arc end poit y may be zero or negative
                return false;
            }

            // arcSegment is the same object held in arcPath, so the changes made to it below also
            // change arcPath.
            ArcSegment arcSegment = (ArcSegment)arcPath.Figures[0].Segments[0];
            Size arcSize = arcSegment.Size;

            // the bounds top left point of arc is center point
            Point centerPoint = new Point(position.X + arcSize.Width, position.Y + arcSize.Height);
            // The caller's position is taken as the top-left of the ellipse's box, so the center
            // lies one radius in from it on each axis. For position (50,50) and size (50,50), the
            // center is (100,100).
            arcPath.Figures[0].StartPoint = GetIntersectionPointWithEllipse(centerPoint, arcPath.Figures[0].StartPoint, arcSize);
            // Both ends are pulled along their ray from the center onto the ellipse, so they fit
            // the radii exactly. A stored end of (110,110) becomes about (135.36,135.36) with that
            // center and size.
            arcSegment.Point = GetIntersectionPointWithEllipse(centerPoint, arcSegment.Point, arcSize);

            Point startPoint = arcPath.Figures[0].StartPoint;
            SweepDirection sweepDirection = arcSegment.SweepDirection;

            Size tempSize = arcSegment.Size;
            // A width or height below 0.5, that is a full diameter below 1, is rejected as too
            // small to place.
            if (tempSize.Width * 2 < 1 || arcSegment.Size.Height * 2 < 1)
            {
                // the arc point is too small
                return false;
            }

            // the start and end points are equal, generate alternative arc and calculate the bound proper
            if (startPoint.Equals(arcSegment.Point))
            {
                // deltat is an angle step in radians worth about one unit of length along the
                // larger radius; for radii of 50 and 30 it is 1/50 = 0.02. A clockwise sweep
                // negates it so the step follows the sweep.
                double deltat = 1.0 / Math.Max(arcSize.Width, arcSize.Height);
                if (sweepDirection == SweepDirection.Clockwise)
                {
                    deltat = -1.0 * deltat;
                }

                // The end is moved a little along the ellipse so start and end differ again, while
                // the arc still sweeps almost the whole ellipse.
                Point endPoint = GetAlternateEndPoint(centerPoint, arcSize, startPoint, deltat);

                // The clone is changed instead of arcPath. IsLargeArc is set to true so the long
                // way round is drawn, and the figure is opened and left unfilled so it draws as an
                // outline.
                PathGeometry pathEx = arcPath.Clone();
                ((ArcSegment)pathEx.Figures[0].Segments[0]).IsLargeArc = true;
                ((ArcSegment)pathEx.Figures[0].Segments[0]).Point = endPoint;
                pathEx.Figures[0].IsClosed = false;
                pathEx.Figures[0].IsFilled = false;

                // In this branch newPosition is the caller's position, not the bounding-box corner
                // the geometry is shifted to below.
                if (retNewPosition)
                {
                    newPosition.X = position.X;
                    newPosition.Y = position.Y;
                }

                // Shifted to the clone's own bounding-box corner, so the near-full ellipse starts
                // at (0,0) whichever overload is used.
                newGeometry = TranslatePathGeometryReferToPoint(pathEx, new Point(pathEx.Bounds.Left, pathEx.Bounds.Top));
            }
            else
            {
                // With retNewPosition the arc is moved to its own bounding-box corner and that
                // corner is reported; otherwise it is moved relative to the caller's position.
                if (retNewPosition)
                {
                    newPosition.X = arcPath.Bounds.Left;
                    newPosition.Y = arcPath.Bounds.Top;

                    newGeometry = TranslatePathGeometryReferToPoint(arcPath, newPosition);
                }
                else
                {
                    newGeometry = TranslatePathGeometryReferToPoint(arcPath, position);
                }
            }

            // Applies only to the reported position: a coordinate below Constants.MinLocation is
            // raised to it, and the path data computed above is not shifted by this.
            if (retNewPosition)
            {
                // check the new position
                if (newPosition.X < Constants.MinLocation)
                {
                    newPosition.X = Constants.MinLocation;
                }

                // check the new position
                if (newPosition.Y < Constants.MinLocation)
                {
                    newPosition.Y = Constants.MinLocation;
                }
            }

            // The frozen, translated geometry is turned back into path markup; only this path
            // reaches the true return.
            newPathData = newGeometry.ToString();

            return true;
        }

        /// <summary>
        /// Arranges the arc position on canvas.
        /// </summary>
        /// <param name="pathData">The path data.</param>
        /// <param name="position">The position.</param>
        /// <param name="newPathData">The new path data.</param>
        /// <returns> boolean</returns>
        public static bool ArrangeSectorPositionOnCanvas(string pathData, out Point position, out string newPathData)
        {
            // Accepts a pie-slice path: one closed figure made of an arc followed by a line to the
            // center. It reports the slice's bounding-box corner as position and returns the path
            // rewritten relative to it.
            newPathData = string.Empty;
            position = new Point();
            if (string.IsNullOrEmpty(pathData))
            {
                newPathData = pathData;

                return false;
            }

            Geometry tempGeometry;
            try
            {
                tempGeometry = Geometry.Parse(pathData);
            }
            catch (Exception)
            {
                // some pathdata may contains error, like M0,100A100,100 0 0,1,0,500 to draw a pie
                return false;
            }

            // Converts the parsed geometry into a PathGeometry whose figures and segments can be
            // read and edited below.
            PathGeometry sectorPath = PathGeometry.CreateFromGeometry(tempGeometry);

            // The figure must be closed and hold exactly an ArcSegment then a LineSegment;
            // anything else returns false with position (0,0) and an empty result string.
            if (sectorPath == null || sectorPath.Figures.Count != 1 || !sectorPath.Figures[0].IsClosed || sectorPath.Figures[0].Segments.Count != 2
                || !(sectorPath.Figures[0].Segments[0] is ArcSegment) || !(sectorPath.Figures[0].Segments[1] is LineSegment))
            {
                // arc end poit y may be zero or negative
                return false;
            }

            ArcSegment arcSegment = (ArcSegment)sectorPath.Figures[0].Segments[0];
            // The line's end point is treated as the center of the slice's ellipse, whose radii
            // are the arc's Size.
            Point centerPoint = ((LineSegment)sectorPath.Figures[0].Segments[1]).Point;

            // Snaps the slice's start point onto the ellipse along its ray from the center, the
            // same adjustment the arc methods make.
            sectorPath.Figures[0].StartPoint = GetIntersectionPointWithEllipse(centerPoint, sectorPath.Figures[0].StartPoint, arcSegment.Size);
            // The arc's end point gets the same snapping, so both ends of the arc lie on the
            // ellipse.
            arcSegment.Point = GetIntersectionPointWithEllipse(centerPoint, arcSegment.Point, arcSegment.Size);

            // Read after snapping, so the equality test below compares the adjusted points.
            Point startPoint = sectorPath.Figures[0].StartPoint;

            // the start and end points are equal, generate alternative arc and calculate the bound proper
            if (startPoint.Equals(arcSegment.Point))
            {
                // The size test runs only for a full-circle slice here, unlike the arc path, where
                // it runs for every arc.
                Size arcSize = arcSegment.Size;
                if (arcSize.Width * 2 < 1 || arcSize.Height * 2 < 1)
                {
                    // the arc point is too small
                    return false;
                }

                // Center minus the radii gives the ellipse box's top-left; this value is replaced
                // further down by the bounds of the rebuilt slice.
                position.X = centerPoint.X - arcSize.Width; // means the top left point of arc is center point
                position.Y = centerPoint.Y - arcSize.Height;

                SweepDirection sweepDirection = arcSegment.SweepDirection;

                // Angle step in radians, about one unit of length along the larger radius and
                // negated for a clockwise sweep; radii of 20 and 10 give 0.05.
                double deltat = 1.0 / Math.Max(arcSize.Width, arcSize.Height);
                if (sweepDirection == SweepDirection.Clockwise)
                {
                    deltat = -1.0 * deltat;
                }

                // Moves the end slightly along the ellipse so the arc has two distinct ends and
                // can sweep almost the whole way round.
                Point endPoint = GetAlternateEndPoint(centerPoint, arcSize, startPoint, deltat);

                Point semiCenterPoint = new Point();
                // Finds where a large arc with these ends and radii would be centered. It fails,
                // and the method returns false, when the radii cannot span the gap between the
                // ends.
                if (!GetArcCenterPoint(startPoint, endPoint, 0.0, arcSize, true, sweepDirection, out semiCenterPoint))
                {
                    return false;
                }

                // The offset between that computed arc center and the slice's real center;
                // subtracting it from both ends below moves the arc so it circles the real center.
                double deltaX = semiCenterPoint.X - centerPoint.X;
                double deltaY = semiCenterPoint.Y - centerPoint.Y;

                // The edits go to a clone. The rebuilt arc is large, closed and filled, so it
                // draws as a full disc joined to the center by the line.
                PathGeometry pathEx = sectorPath.Clone();
                pathEx.Figures[0].StartPoint = new Point(startPoint.X - deltaX, startPoint.Y - deltaY);
                ((ArcSegment)pathEx.Figures[0].Segments[0]).IsLargeArc = true;
                ((ArcSegment)pathEx.Figures[0].Segments[0]).Point = new Point(endPoint.X - deltaX, endPoint.Y - deltaY);
                pathEx.Figures[0].IsClosed = true;
                pathEx.Figures[0].IsFilled = true;

                // set the position of symbol to the left-top point which path is relative with.
                position = pathEx.Bounds.TopLeft;

                // Shifted so the rebuilt slice's bounding-box corner, already stored in position,
                // becomes (0,0).
                PathGeometry newPath = TranslatePathGeometryReferToPoint(pathEx, position);
                newPathData = newPath.ToString();
            }
            else
            {
                // set the position of symbol to the left-top point which path is relative with.
                position = new Point(sectorPath.Bounds.Left, sectorPath.Bounds.Top);

                // An ordinary slice keeps its shape and is shifted so its bounding-box corner
                // becomes the origin, that corner being the reported position.
                PathGeometry newPath = TranslatePathGeometryReferToPoint(sectorPath, position);
                newPathData = newPath.ToString();
            }

            return true;
        }

        /// <summary>
        /// Gets the end point.
        /// </summary>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="size">The size.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="deltat">The deltat.</param>
        /// <returns> point</returns>
        private static Point GetEndPoint(Point centerPoint, Size size, Point startPoint, double deltat)
        {
            // Recovers the start's angle twice, once from the X offset through Acos and once from
            // the Y offset through Asin, each scaled by its radius; an offset beyond the radius
            // makes the result NaN.
            double cosAngle = Math.Acos((startPoint.X - centerPoint.X) / size.Width);
            double sinAngle = Math.Asin((startPoint.Y - centerPoint.Y) / size.Height);
            double tempX = cosAngle + sinAngle;

            double asum = cosAngle - sinAngle;
            double angle = cosAngle;
            // Angles are in radians here. A near-zero sum of the two readings selects the Asin
            // reading, and a difference near pi selects the negated Acos reading, because Acos
            // alone cannot tell above from below the center.
            if (Math.Abs(tempX) < angleTolerance)
            {
                angle = sinAngle;
            }

            if (Math.Abs(asum - Math.PI) < angleTolerance)
            {
                angle = -1.0 * cosAngle;
            }

            // Steps the angle by deltat along the ellipse before converting it back to
            // coordinates.
            angle += deltat;

            double endX = centerPoint.X + size.Width * Math.Cos(angle);
            double endY = centerPoint.Y + size.Height * Math.Sin(angle);

            // Any NaN or infinite coordinate, for example from an offset larger than the radius,
            // makes the method return the start point unchanged.
            if (double.IsInfinity(endX) || double.IsNaN(endX) || double.IsInfinity(endY) || double.IsNaN(endY))
            {
                return startPoint;
            }

            return new Point(endX, endY);
        }

        /// <summary>
        /// Gets the alternate end point.
        /// </summary>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="size">The size.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="deltat">The deltat.</param>
        /// <returns> point</returns>
        private static Point GetAlternateEndPoint(Point centerPoint, Size size, Point startPoint, double deltat)
        {
            // Absolute offsets keep both readings between 0 and pi/2. Averaging them evens out
            // small disagreements when the start is only close to the ellipse.
            double cosAngle = Math.Acos(Math.Abs(startPoint.X - centerPoint.X) / size.Width);
            double sinAngle = Math.Asin(Math.Abs(startPoint.Y - centerPoint.Y) / size.Height);

            double angle = (cosAngle + sinAngle) / 2;

            // Quadrants follow the screen, where Y grows downward; see GetQuadrant.
            int quadrant = GetQuadrant(startPoint, centerPoint);

            int flagX = 1;
            int flagY = 1;

            // In quadrants 1 and 3 a growing measured angle runs the opposite way round the
            // ellipse from quadrants 2 and 4, so deltat is subtracted there and added in the
            // others. flagX and flagY restore the quadrant's signs.
            if (quadrant == 1 || quadrant == 3)
            {
                angle -= deltat;

                flagX = quadrant == 1 ? 1 : -1;
                flagY = quadrant == 3 ? 1 : -1;
            }
            else
            {
                // For center (0,0), radii (10,10) and start (10,0), the quadrant is 4 and the
                // angle 0; deltat 0.1 gives an angle of 0.1 and an end of about (9.95, 1.0).
                angle += deltat;

                flagX = quadrant == 4 ? 1 : -1;
                flagY = quadrant == 4 ? 1 : -1;
            }

            double endX = centerPoint.X + flagX * size.Width * Math.Cos(angle);
            double endY = centerPoint.Y + flagY * size.Height * Math.Sin(angle);

            // An offset beyond a radius makes Acos or Asin return NaN, and then the start point is
            // returned unchanged.
            if (double.IsInfinity(endX) || double.IsNaN(endX) || double.IsInfinity(endY) || double.IsNaN(endY))
            {
                return startPoint;
            }

            return new Point(endX, endY);
        }

        /// <summary>
        /// Gets the quadrant.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="centerPoint">The center point.</param>
        /// <returns> int</returns>
        ///         2 | 1
        ///         3 | 4
        private static int GetQuadrant(Point startPoint, Point centerPoint)
        {
            // Offsets of zero count as positive, so a point level with the center falls into 4 or
            // 3 and the center itself into 4. For center (0,0), point (0,-5) is 1 and point (-1,0)
            // is 3.
            double deltaX = startPoint.X - centerPoint.X;
            double deltaY = startPoint.Y - centerPoint.Y;

            if (deltaX >= 0)
            {
                if (deltaY >= 0)
                {
                    return 4;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                if (deltaY >= 0)
                {
                    return 3;
                }
                else
                {
                    return 2;
                }
            }
        }

        /// <summary>
        /// Gets the calculated point.
        /// </summary>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="absolutePoint">The absolute point.</param>
        /// <param name="size">The size.</param>
        /// <returns> point</returns>
        private static Point GetCalculatedPoint(Point centerPoint, Point absolutePoint, Size size)
        {
            // Unlike GetAlternateEndPoint, the offsets are divided by the point's distance from
            // the center, so the two readings describe the point's direction; a point at the
            // center gives 0/0 and NaN coordinates.
            double distance = GetDistance(absolutePoint, centerPoint);
            double cosAngle = Math.Acos(Math.Abs(absolutePoint.X - centerPoint.X) / distance);
            double sinAngle = Math.Asin(Math.Abs(absolutePoint.Y - centerPoint.Y) / distance);

            double angle = (cosAngle + sinAngle) / 2;

            int quadrant = GetQuadrant(absolutePoint, centerPoint);

            int flagX = 1;
            int flagY = 1;

            // The four quadrants map to the sign pairs 1 to (+,-), 2 to (-,-), 3 to (-,+) and 4 to
            // (+,+), turning the first-quadrant angle back into the point's side of the center.
            if (quadrant == 1 || quadrant == 3)
            {
                flagX = quadrant == 1 ? 1 : -1;
                flagY = quadrant == 3 ? 1 : -1;
            }
            else
            {
                flagX = quadrant == 4 ? 1 : -1;
                flagY = quadrant == 4 ? 1 : -1;
            }

            // Places the result on the ellipse with radii Width and Height at the averaged angle,
            // in the same quadrant as absolutePoint.
            double endX = centerPoint.X + flagX * size.Width * Math.Cos(angle);
            double endY = centerPoint.Y + flagY * size.Height * Math.Sin(angle);

            return new Point(endX, endY);
        }

        /// <summary>
        /// Gets the intersection point with ellipse.
        /// </summary>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="absolutePoint">The absolute point.</param>
        /// <param name="size">The size.</param>
        /// <returns> point</returns>
        private static Point GetIntersectionPointWithEllipse(Point centerPoint, Point absolutePoint, Size size)
        {
            // Finds where the ray from the center through absolutePoint meets the ellipse with
            // radii Width and Height, working with positive offsets first and applying signs
            // afterwards.
            double deltaX = Math.Abs(absolutePoint.X - centerPoint.X);
            double deltaY = Math.Abs(absolutePoint.Y - centerPoint.Y);

            double deltaWidth;
            double deltaHeight;
            // A point straight above or below the center meets the ellipse at a distance of
            // Height. A point at the center itself also takes this branch and lands one Height
            // below the center, since GetQuadrant puts it in 4.
            if (deltaX == 0)
            {
                deltaWidth = 0;
                deltaHeight = size.Height;
            }
            else if (deltaY == 0)
            {
                deltaWidth = size.Width;
                deltaHeight = 0;
            }
            else
            {
                // Setting y = k x, with k = deltaY / deltaX, in x^2/W^2 + y^2/H^2 = 1 gives x = W
                // H / sqrt(W^2 k^2 + H^2). For W = H = 50 and equal offsets, x is about 35.36.
                deltaWidth = Math.Sqrt((size.Width * size.Width * size.Height * size.Height) /
                    (size.Width * size.Width * deltaY * deltaY / (deltaX * deltaX) + size.Height * size.Height));
                // The Y offset keeps the ray's slope, so the result stays on the line through the
                // center and the original point.
                deltaHeight = deltaY * deltaWidth / deltaX;
            }

            int flagX = 1;
            int flagY = 1;

            int quadrant = GetQuadrant(absolutePoint, centerPoint);

            if (quadrant == 1 || quadrant == 3)
            {
                flagX = quadrant == 1 ? 1 : -1;
                flagY = quadrant == 3 ? 1 : -1;
            }
            else
            {
                flagX = quadrant == 4 ? 1 : -1;
                flagY = quadrant == 4 ? 1 : -1;
            }

            // Signs from the quadrant put the intersection on the same side of the center as
            // absolutePoint.
            return new Point(centerPoint.X + flagX * deltaWidth, centerPoint.Y + flagY * deltaHeight);
        }

        /// <summary>
        /// Gets the distance.
        /// </summary>
        /// <param name="absolutePoint">The absolute point.</param>
        /// <param name="centerPoint">The center point.</param>
        /// <returns> double</returns>
        private static double GetDistance(Point absolutePoint, Point centerPoint)
        {
            // Euclidean distance between the two points, the same value GetLengthBetweenTwoPoint
            // gives.
            double x = (absolutePoint.X - centerPoint.X) * (absolutePoint.X - centerPoint.X);
            double y = (absolutePoint.Y - centerPoint.Y) * (absolutePoint.Y - centerPoint.Y);
            double distance = Math.Sqrt(x + y);

            return distance;
        }

        /// <summary>
        /// Creates the polyline geometry.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="points">The points.</param>
        /// <param name="isFilled">if set to <c>true</c> [is filled].</param>
        /// <param name="isClosed">if set to <c>true</c> [is closed].</param>
        /// <returns> the create polyline geometry result.</returns>
        public static PathGeometry CreatePolylineGeometry(Point startPoint, PointCollection points, bool isFilled, bool isClosed)
        {
            // Builds one figure holding one PolyLineSegment, the shape IsPolyLineGeometry
            // recognizes, so GetApproximatedLength measures the result as a polyline.
            PathGeometry pathGeometry = new PathGeometry();

            // add figures
            PathFigure pathFigure = new PathFigure();

            // add segments
            PolyLineSegment polyLineSegment = new PolyLineSegment();
            // The caller's collection becomes the segment's Points, and startPoint is not included
            // in it, so the first drawn edge runs from startPoint to points[0].
            polyLineSegment.Points = points;

            // set the pathfigure property
            pathFigure.StartPoint = startPoint;
            pathFigure.IsFilled = isFilled;
            pathFigure.IsClosed = isClosed;

            // and segment for figure
            pathFigure.Segments.Add(polyLineSegment);

            // add path figure into position path geometry
            pathGeometry.Figures.Add(pathFigure);

            return pathGeometry;
        }

        /// <summary>
        /// Transforms the point.
        /// </summary>
        /// <param name="basePoint">The base point.</param>
        /// <param name="point">The point.</param>
        /// <param name="rotateAngle">The rotate angle.</param>
        /// <param name="translatePoint">The translate point.</param>
        /// <returns> point</returns>
        public static Point TransformPoint(Point basePoint, Point point, double rotateAngle, Point translatePoint)
        {
            // Rotates point about basePoint by rotateAngle radians, then adds translatePoint. With
            // base (0,0), point (1,0) and an angle of pi/2, the result is (0,-1), which is above
            // the base on a screen where Y grows downward.
            double x = (point.X - basePoint.X) * Math.Cos(rotateAngle) + (point.Y - basePoint.Y) * Math.Sin(rotateAngle) + basePoint.X + translatePoint.X;
            double y = (point.Y - basePoint.Y) * Math.Cos(rotateAngle) - (point.X - basePoint.X) * Math.Sin(rotateAngle) + basePoint.Y + translatePoint.Y;

            return new Point(x, y);
        }

        /// <summary>
        /// Gets the last point of segment.
        /// </summary>
        /// <param name="segment">The segment.</param>
        /// <returns> point</returns>
        public static Point GetLastPointOfSegment(this PathSegment segment)
        {
            // Extension returning where a segment ends. Null, and any segment type not listed,
            // such as QuadraticBezierSegment, yield (0,0).
            if (segment == null)
            {
                return new Point();
            }

            Point result = new Point();

            switch (segment.GetType().Name)
            {
                case "LineSegment":
                    result = ((LineSegment)segment).Point;
                    break;

                case "PolyLineSegment":
                    // An empty Points collection makes this index throw; the same holds for the
                    // PolyBezierSegment case.
                    result = ((PolyLineSegment)segment).Points[((PolyLineSegment)segment).Points.Count - 1];
                    break;

                case "ArcSegment":
                    result = ((ArcSegment)segment).Point;
                    break;

                case "BezierSegment":
                    result = ((BezierSegment)segment).Point3;
                    break;

                // The last point of a poly-Bezier is the end of its final cubic piece.
                case "PolyBezierSegment":
                    result = ((PolyBezierSegment)segment).Points[((PolyBezierSegment)segment).Points.Count - 1];
                    break;
            }

            return result;
        }

        /// <summary>
        /// Separates the segment.
        /// </summary>
        /// <param name="pathDate">The path date.</param>
        /// <param name="newStartPoints">The new start points.</param>
        /// <returns> path segment collection</returns>
        public static PathSegmentCollection SeparateSegment(PathGeometry pathDate, out PointCollection newStartPoints)
        {
            // Splits the first figure into single segments. newStartPoints gets the figure's start
            // followed by each piece's end, so entry k is where segment k begins and the list is
            // one longer than the segments. Null input returns null with an empty list.
            newStartPoints = new PointCollection();
            if (pathDate == null)
            {
                return null;
            }

            // Arcs, quadratic Beziers and other types not listed in the switch are not added to
            // this collection, and their end points are not recorded either.
            PathSegmentCollection newSegmentCollection = new PathSegmentCollection();

            // add start point first.
            newStartPoints.Add(pathDate.Figures[0].StartPoint);

            // add the segment one by one.
            for (int j = 0; j < pathDate.Figures[0].Segments.Count; j++)
            {
                PathSegment segment = pathDate.Figures[0].Segments[j];
                // Matches the exact runtime type name, as the other switches here do.
                switch (segment.GetType().Name)
                {
                    case "LineSegment":
                    case "BezierSegment":
                        newSegmentCollection.Add(segment);
                        newStartPoints.Add(GetLastPointOfSegment(segment));
                        break;
                    case "PolyLineSegment":
                        {
                            // Each polyline vertex becomes its own stroked LineSegment. For start
                            // (0,0) and points (1,0) and (1,1), the segments are L(1,0) and
                            // L(1,1), and the start points are (0,0), (1,0) and (1,1).
                            for (int i = 0; i < ((PolyLineSegment)segment).Points.Count; i++)
                            {
                                Point temp = ((PolyLineSegment)segment).Points[i];
                                newSegmentCollection.Add(new LineSegment(temp, true));
                                newStartPoints.Add(temp);
                            }
                        }

                        break;
                    case "PolyBezierSegment":
                        {
                            // Reads points three at a time, two controls then an end point, so the
                            // count must be a multiple of three or the index throws.
                            for (int i = 0; i < ((PolyBezierSegment)segment).Points.Count; i = i + 3)
                            {
                                // The third point of each triple ends that piece and begins the
                                // next, which is why it is recorded as a start point.
                                Point lastPoint = ((PolyBezierSegment)segment).Points[i + 2];
                                BezierSegment temp = new BezierSegment(((PolyBezierSegment)segment).Points[i], ((PolyBezierSegment)segment).Points[i + 1], lastPoint, true);
                                newSegmentCollection.Add(temp);
                                newStartPoints.Add(lastPoint);
                            }
                        }

                        break;
                }
            }

            return newSegmentCollection;
        }

        /// <summary>
        /// Gets the rounded corner geometry.
        /// </summary>
        /// <param name="pointCollection">The point collection.</param>
        /// <param name="roundCorner">The round corner.</param>
        /// <param name="isClosed">if set to <c>true</c> [is closed].</param>
        /// <returns> path geometry</returns>
        public static PathGeometry GetRoundedCornerGeometry(PointCollection pointCollection, RoundCorner roundCorner, bool isClosed)
        {
            // Builds one figure through the points with each inner corner replaced by a straight
            // run and a circular arc; at least one point is needed for StartPoint.
            PathGeometry geometry = new PathGeometry();
            geometry.Figures = new PathFigureCollection();
            PathFigure pathFigure = new PathFigure();
            pathFigure.StartPoint = pointCollection[0];
            pathFigure.Segments = new PathSegmentCollection();
            // Two points have no corner, so a single straight segment is drawn.
            if (pointCollection.Count == 2)
            {
                pathFigure.Segments.Add(new LineSegment(pointCollection[1], true));
            }
            else if (!isClosed)
            {
                //// polyline
                int count = pointCollection.Count - 1;
                // Open path: each inner vertex from 1 to Count-2 is rounded using its two
                // neighbours; the first and last points stay sharp.
                int i = 0;
                for (i = 1; i < count; i++)
                {
                    // Only the last corner also draws the final straight piece to the end point,
                    // because AddSegment otherwise stops at the arc's end. With three points,
                    // vertex 1 is both first and last.
                    if (i == count - 1)
                    {
                        AddSegment(pathFigure.Segments, pointCollection[i - 1], pointCollection[i], pointCollection[i + 1], roundCorner, true);
                    }
                    else
                    {
                        AddSegment(pathFigure.Segments, pointCollection[i - 1], pointCollection[i], pointCollection[i + 1], roundCorner, false);
                    }
                }

                // An open path is neither closed nor filled, so it draws as a line.
                pathFigure.IsClosed = false;
                pathFigure.IsFilled = false;
            }
            else
            {
                //// close loop
                int count = pointCollection.Count - 1;
                int i = 0;
                // Closed path: vertices 1 to Count-2 are rounded here; after the loop, i equals
                // Count-1 for the wrap-around corners.
                for (i = 1; i < count; i++)
                {
                    AddSegment(pathFigure.Segments, pointCollection[i - 1], pointCollection[i], pointCollection[i + 1], roundCorner, false);
                }

                // Rounds the last vertex, using the first point as its next neighbour.
                AddSegment(pathFigure.Segments, pointCollection[i - 1], pointCollection[i], pointCollection[0], roundCorner, false);
                // Rounds the first vertex, using the last point as its previous neighbour, so
                // every corner of the loop is rounded.
                AddSegment(pathFigure.Segments, pointCollection[i], pointCollection[0], pointCollection[1], roundCorner, false);

                // If the final segment is an arc, the figure's start moves to that arc's end, so
                // the closing edge joins there instead of at the sharp corner of point 0.
                int segmentLastIndex = pathFigure.Segments.Count - 1;
                if (segmentLastIndex >= 0)
                {
                    if (pathFigure.Segments[segmentLastIndex] is ArcSegment arc)
                    {
                        pathFigure.StartPoint = arc.Point;
                    }
                }

                pathFigure.IsClosed = true;
            }

            geometry.Figures.Add(pathFigure);

            return geometry;
        }

        /// <summary>
        /// Adds the segment.
        /// </summary>
        /// <param name="pathSegmentCollection">path segment collection.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="middlePoint">The middle point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="roundCorner">The round corner.</param>
        /// <param name="isLastSegment">if set to <c>true</c> [is last segment].</param>
        private static void AddSegment(PathSegmentCollection pathSegmentCollection, Point startPoint, Point middlePoint, Point endPoint, RoundCorner roundCorner, bool isLastSegment)
        {
            double distanceStartMiddle = GetLengthBetweenTwoPoint(startPoint, middlePoint);
            double distanceMiddleEnd = GetLengthBetweenTwoPoint(middlePoint, endPoint);
            double minLength = Math.Min(distanceStartMiddle, distanceMiddleEnd);
            // Each arm may be shared with a neighbouring corner, so a corner may cut back at most
            // half of its shorter arm, which keeps the two cuts on one arm from overlapping.
            double maxArcRadius = minLength / 2;
            // The RoundCorner value's number is used as the distance cut back from the corner
            // along each arm.
            double arcRadius = (int)roundCorner;
            SweepDirection direction;
            // The angle between the arms in degrees, from 0 for a U-turn to 180 for straight on,
            // plus the sweep direction for the arc.
            double angleBetweenLines = GetAngleBetweenTwoLines(startPoint, middlePoint, endPoint, out direction);

            // Three coincident points add nothing.
            if (distanceStartMiddle == 0 && distanceMiddleEnd == 0)
            {
                return;
            }

            // A zero-length incoming arm gives no corner to round; the only thing added is the
            // straight finish to endPoint when this is the last corner.
            if (distanceStartMiddle == 0)
            {
                if (isLastSegment)
                {
                    pathSegmentCollection.Add(new LineSegment(endPoint, true));
                }

                return;
            }

            // A zero-length outgoing arm draws straight to the corner point without rounding it.
            if (distanceMiddleEnd == 0)
            {
                pathSegmentCollection.Add(new LineSegment(middlePoint, true));
                return;
            }

            // the two line is overlapping
            if (angleBetweenLines == 0 || angleBetweenLines == 180)
            {
                // Only exactly collinear arms, at 0 or 180 degrees, take this branch; they draw
                // straight to the corner with no arc.
                pathSegmentCollection.Add(new LineSegment(middlePoint, true));
                if (isLastSegment)
                {
                    pathSegmentCollection.Add(new LineSegment(endPoint, true));
                }

                return;
            }

            // found the second point
            if (maxArcRadius < arcRadius)
            {
                // Clamps the cut to half the shorter arm. Arms of 100 and 8 with a requested value
                // of 10 give a cut of 4.
                arcRadius = maxArcRadius;
            }

            // the length of tangent line between two point
            double tangentLength = arcRadius * Math.Tan(angleBetweenLines / 2 * Math.PI / 180);

            // calculate the first point
            double tempdeltaX = middlePoint.X - startPoint.X;
            double tempdeltaY = middlePoint.Y - startPoint.Y;
            // Ratio of the cut to the incoming arm's length, used to step back from the corner
            // along that arm.
            double tan1 = arcRadius / distanceStartMiddle;
            Point firstPoint = new Point(middlePoint.X - tan1 * tempdeltaX, middlePoint.Y - tan1 * tempdeltaY);

            // calculate the second point
            tempdeltaX = endPoint.X - middlePoint.X;
            tempdeltaY = endPoint.Y - middlePoint.Y;
            // Ratio of the cut to the outgoing arm's length, used to step forward from the corner
            // along that arm.
            double tan2 = arcRadius / distanceMiddleEnd;
            Point secondPoint = new Point(middlePoint.X + tan2 * tempdeltaX, middlePoint.Y + tan2 * tempdeltaY);

            // update geometry
            pathSegmentCollection.Add(new LineSegment(firstPoint, true));
            // The arc runs between the two cut points with both radii set to tangentLength, the
            // cut distance times tan(angle/2). For arms (0,0) to (100,0) to (100,100) with a cut
            // of 10, the angle is 90, the points are (90,0) and (100,10), and the radius is 10.
            pathSegmentCollection.Add(new ArcSegment(secondPoint, new Size(tangentLength, tangentLength), 0, false, direction, true));

            // Only the last corner finishes with a line to endPoint; otherwise the next corner's
            // own line continues from this arc's end.
            if (isLastSegment)
            {
                pathSegmentCollection.Add(new LineSegment(endPoint, true));
            }
        }

        /// <summary>
        /// Gets the angle between two lines.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="middlePoint">The middle point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="sweepDirection">The sweep direction.</param>
        /// <returns> double</returns>
        private static double GetAngleBetweenTwoLines(Point startPoint, Point middlePoint, Point endPoint, out SweepDirection sweepDirection)
        {
            // vectorReference is the incoming direction. vector1 and vector2 both leave the middle
            // point, pointing back along the incoming arm and forward along the outgoing one.
            Vector vectorReference = new Vector(middlePoint.X - startPoint.X, middlePoint.Y - startPoint.Y);
            Vector vector1 = new Vector(startPoint.X - middlePoint.X, startPoint.Y - middlePoint.Y);
            Vector vector2 = new Vector(endPoint.X - middlePoint.X, endPoint.Y - middlePoint.Y);

            // Signed degrees from +X to each arm, then mapped into 0 to 360 on the next lines so
            // they can be subtracted.
            double angle1 = Vector.AngleBetween(referenceLine, vector1);
            double angle2 = Vector.AngleBetween(referenceLine, vector2);

            double angle1Tmp = angle1 < 0 ? 360 + angle1 : angle1;
            double angle2Tmp = angle2 < 0 ? 360 + angle2 : angle2;

            // In the right-angle example, vector1 points along 180 and vector2 along 90, giving
            // 90.
            double angle = Math.Abs(angle2Tmp - angle1Tmp);

            // assume that no angle larger than 180
            angle = angle > 180 ? 360 - angle : angle;

            // The sign of the turn from the incoming direction to the outgoing arm picks the
            // sweep. The example's turn from (100,0) to (0,100) is +90, which gives Clockwise.
            double vectorsAngle = Vector.AngleBetween(vectorReference, vector2);

            sweepDirection = vectorsAngle >= 0 ? SweepDirection.Clockwise : SweepDirection.Counterclockwise;

            return angle;
        }

        /// <summary>
        /// Gets the translate point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="referPoint">The refer point.</param>
        /// <returns> point</returns>
        public static Point GetTranslatePoint(Point point, Point referPoint)
        {
            // Subtracting referPoint makes it the new origin; (15,25) relative to (10,20) becomes
            // (5,5).
            return new Point(point.X - referPoint.X, point.Y - referPoint.Y);
        }

        /// <summary>
        /// Gets the translate points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="referPoint">The refer point.</param>
        /// <returns> point collection</returns>
        public static PointCollection GetTranslatePoints(PointCollection points, Point referPoint)
        {
            // Null or empty input is returned as the same instance; anything else gets a new
            // collection of shifted points.
            if (points == null || points.Count < 1)
            {
                return points;
            }

            PointCollection newPoints = new PointCollection();
            for (int i = 0; i < points.Count; i++)
            {
                newPoints.Add(GetTranslatePoint(points[i], referPoint));
            }

            return newPoints;
        }

        /// <summary>
        /// Gets the translate path geometry.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="referPoint">The refer point.</param>
        /// <returns> path geometry</returns>
        public static PathGeometry TranslatePathGeometryReferToPoint(PathGeometry path, Point referPoint)
        {
            // Null, or the instance Geometry.Empty returns, comes back unchanged; the check
            // compares references.
            if (path == null || path == Geometry.Empty)
            {
                return path;
            }

            // Works on a clone, so the caller's geometry is not moved.
            PathGeometry result = path.Clone();

            foreach (PathFigure pathFigure in result.Figures)
            {
                // Every figure start and every listed point is shifted by the same amount, so the
                // shape moves without changing.
                pathFigure.StartPoint = GetTranslatePoint(pathFigure.StartPoint, referPoint);
                foreach (PathSegment pathSegment in pathFigure.Segments)
                {
                    switch (pathSegment.GetType().Name)
                    {
                        case "LineSegment":
                            ((LineSegment)pathSegment).Point = GetTranslatePoint(((LineSegment)pathSegment).Point, referPoint);
                            break;
                        case "PolyLineSegment":
                            ((PolyLineSegment)pathSegment).Points = GetTranslatePoints(((PolyLineSegment)pathSegment).Points, referPoint);
                            break;
                        // Only the arc's end point moves, because its radii and rotation do not
                        // depend on position.
                        case "ArcSegment":
                            ((ArcSegment)pathSegment).Point = GetTranslatePoint(((ArcSegment)pathSegment).Point, referPoint);
                            break;
                        case "BezierSegment":
                            ((BezierSegment)pathSegment).Point1 = GetTranslatePoint(((BezierSegment)pathSegment).Point1, referPoint);
                            ((BezierSegment)pathSegment).Point2 = GetTranslatePoint(((BezierSegment)pathSegment).Point2, referPoint);
                            ((BezierSegment)pathSegment).Point3 = GetTranslatePoint(((BezierSegment)pathSegment).Point3, referPoint);
                            break;
                        case "PolyBezierSegment":
                            ((PolyBezierSegment)pathSegment).Points = GetTranslatePoints(((PolyBezierSegment)pathSegment).Points, referPoint);
                            break;
                        case "QuadraticBezierSegment":
                            ((QuadraticBezierSegment)pathSegment).Point1 = GetTranslatePoint(((QuadraticBezierSegment)pathSegment).Point1, referPoint);
                            ((QuadraticBezierSegment)pathSegment).Point2 = GetTranslatePoint(((QuadraticBezierSegment)pathSegment).Point2, referPoint);
                            break;
                        case "PolyQuadraticBezierSegment":
                            ((PolyQuadraticBezierSegment)pathSegment).Points = GetTranslatePoints(((PolyQuadraticBezierSegment)pathSegment).Points, referPoint);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Freezing makes the result read-only, so a caller that wants to edit it has to clone
            // it first.
            if (result.CanFreeze)
            {
                result.Freeze();
            }

            return result;
        }

        /// <summary>
        /// Gets the scale point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="original">The original point; without it the point is scaled about (0, 0).</param>
        /// <returns> point</returns>
        public static Point GetScalePoint(Point point, Size scale, Point original = default(Point))
        {
            // Scales each axis about original, which defaults to (0,0); point (15,20) with scale
            // (2,3) about (10,10) becomes (20,40).
            return new Point(original.X + (point.X - original.X) * scale.Width, original.Y + (point.Y - original.Y) * scale.Height);
        }

        /// <summary>
        /// Gets the scale size.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <param name="scale">The scale.</param>
        /// <returns> size</returns>
        public static Size GetScaleSize(Size size, Size scale)
        {
            // Multiplies each dimension on its own; used for arc radii, which scale without any
            // reference point.
            return new Size(size.Width * scale.Width, size.Height * scale.Height);
        }

        /// <summary>
        /// Gets the scale points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="original">The original.</param>
        /// <returns> point collection</returns>
        public static PointCollection GetScalePoints(PointCollection points, Size scale, Point original)
        {
            // Null or empty input is returned as the same instance; otherwise every point is
            // scaled about original into a new collection.
            if (points == null || points.Count < 1)
            {
                return points;
            }

            PointCollection newPoints = new PointCollection();
            for (int i = 0; i < points.Count; i++)
            {
                newPoints.Add(GetScalePoint(points[i], scale, original));
            }

            return newPoints;
        }

        /// <summary>
        /// Gets the scale linear points.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <param name="isWidthZero">if set to <c>true</c> [is width zero].</param>
        /// <param name="newSizeOfPathShape">The new size of path shape.</param>
        /// <returns> point collection</returns>
        public static PointCollection GetScaleLinearPoints(PointCollection points, bool isWidthZero, double newSizeOfPathShape)
        {
            // Respreads points that lie on one line across a new extent. Null or empty input is
            // returned as is; min and max must differ on the measured axis, since equal values
            // give 0/0.
            if (points == null || points.Count < 1)
            {
                return points;
            }

            double sizeMin, sizeMax;
            PointCollection newPoints = new PointCollection();
            int i;

            // For a vertical set, X is rebuilt from Y, so the line becomes a slope
            // newSizeOfPathShape wide.
            if (isWidthZero)
            {
                GetMinMaxPointYInCollection(points, out sizeMin, out sizeMax);

                for (i = 0; i < points.Count; i++)
                {
                    // Y values of 0, 5 and 10 with a size of 20 give X values of 0, 10 and 20; Y
                    // is kept.
                    newPoints.Add(new Point(newSizeOfPathShape * (points[i].Y - sizeMin) / (sizeMax - sizeMin), points[i].Y));
                }
            }
            else
            {
                // For the other case, Y is rebuilt from X, and the point with the smallest X gets
                // the full size.
                GetMinMaxPointXInCollection(points, out sizeMin, out sizeMax);

                for (i = 0; i < points.Count; i++)
                {
                    // X values of 0, 5 and 10 with a size of 20 give Y values of 20, 10 and 0; X
                    // is kept.
                    newPoints.Add(new Point(points[i].X, newSizeOfPathShape * (sizeMax - points[i].X) / (sizeMax - sizeMin)));
                }
            }

            return newPoints;
        }

        /// <summary>
        /// Seeded from the first point, so the collection must be non-empty.
        /// </summary>
        private static void GetMinMaxPointXInCollection(PointCollection points, out double minX, out double maxX)
        {
            minX = points[0].X;
            maxX = points[0].X;

            for (int i = 1; i < points.Count; i++)
            {
                minX = Math.Min(minX, points[i].X);
                maxX = Math.Max(maxX, points[i].X);
            }
        }

        /// <summary>
        /// Same scan as the X version, over Y; it also needs at least one point.
        /// </summary>
        private static void GetMinMaxPointYInCollection(PointCollection points, out double minY, out double maxY)
        {
            minY = points[0].Y;
            maxY = points[0].Y;

            for (int i = 1; i < points.Count; i++)
            {
                minY = Math.Min(minY, points[i].Y);
                maxY = Math.Max(maxY, points[i].Y);
            }
        }

        /// <summary>
        /// Gets the scale path geometry.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="scale">The scale.</param>
        /// <param name="referPoint">The refer point.</param>
        /// <returns> path geometry</returns>
        public static PathGeometry ScalePathGeometryReferToPoint(PathGeometry path, Size scale, Point referPoint)
        {
            // Same traversal as TranslatePathGeometryReferToPoint, but every listed point is
            // scaled about referPoint and the clone is frozen.
            if (path == null || path == Geometry.Empty)
            {
                return path;
            }

            PathGeometry result = path.Clone();
            foreach (PathFigure pathFigure in result.Figures)
            {
                pathFigure.StartPoint = GetScalePoint(pathFigure.StartPoint, scale, referPoint);
                foreach (PathSegment pathSegment in pathFigure.Segments)
                {
                    switch (pathSegment.GetType().Name)
                    {
                        case "LineSegment":
                            ((LineSegment)pathSegment).Point = GetScalePoint(((LineSegment)pathSegment).Point, scale, referPoint);
                            break;
                        case "PolyLineSegment":
                            ((PolyLineSegment)pathSegment).Points = GetScalePoints(((PolyLineSegment)pathSegment).Points, scale, referPoint);
                            break;
                        // Arcs have their end point scaled and their radii scaled by the same
                        // factors; their rotation angle is left as it is.
                        case "ArcSegment":
                            ((ArcSegment)pathSegment).Point = GetScalePoint(((ArcSegment)pathSegment).Point, scale, referPoint);
                            ((ArcSegment)pathSegment).Size = GetScaleSize(((ArcSegment)pathSegment).Size, scale);
                            break;
                        case "BezierSegment":
                            ((BezierSegment)pathSegment).Point1 = GetScalePoint(((BezierSegment)pathSegment).Point1, scale, referPoint);
                            ((BezierSegment)pathSegment).Point2 = GetScalePoint(((BezierSegment)pathSegment).Point2, scale, referPoint);
                            ((BezierSegment)pathSegment).Point3 = GetScalePoint(((BezierSegment)pathSegment).Point3, scale, referPoint);
                            break;
                        case "PolyBezierSegment":
                            ((PolyBezierSegment)pathSegment).Points = GetScalePoints(((PolyBezierSegment)pathSegment).Points, scale, referPoint);
                            break;
                        case "QuadraticBezierSegment":
                            ((QuadraticBezierSegment)pathSegment).Point1 = GetScalePoint(((QuadraticBezierSegment)pathSegment).Point1, scale, referPoint);
                            ((QuadraticBezierSegment)pathSegment).Point2 = GetScalePoint(((QuadraticBezierSegment)pathSegment).Point2, scale, referPoint);
                            break;
                        case "PolyQuadraticBezierSegment":
                            ((PolyQuadraticBezierSegment)pathSegment).Points = GetScalePoints(((PolyQuadraticBezierSegment)pathSegment).Points, scale, referPoint);
                            break;
                        default:
                            break;
                    }
                }
            }

            // The frozen result is read-only; callers edit a clone of it.
            if (result.CanFreeze)
            {
                result.Freeze();
            }
            return result;
        }

        /// <summary>
        /// get all points in pen tool to decide the border of dragging
        /// </summary>
        /// <param name="path"> path geometry</param>
        /// <returns> point collection of pen tool position</returns>
        private static PointCollection GetPointsInPenTool(PathGeometry path)
        {
            // Collects start points, end points and every Bezier control point. The min and max
            // taken from it can therefore reach beyond the drawn curve, while an arc adds only its
            // end point.
            PointCollection points = new PointCollection();
            foreach (PathFigure pathFigure in path.Figures)
            {
                points.Add(pathFigure.StartPoint);
                foreach (PathSegment pathSegment in pathFigure.Segments)
                {
                    switch (pathSegment.GetType().Name)
                    {
                        case "LineSegment":
                            points.Add(((LineSegment)pathSegment).Point);
                            break;
                        case "PolyLineSegment":
                            foreach (Point point in ((PolyLineSegment)pathSegment).Points)
                            {
                                points.Add(point);
                            }

                            break;
                        // Arcs add only their end point, because their radii are not positions.
                        case "ArcSegment":
                            points.Add(((ArcSegment)pathSegment).Point);
                            break;
                        // Control points are included, so a curve's min and max reflect where its
                        // handles sit.
                        case "BezierSegment":
                            points.Add(((BezierSegment)pathSegment).Point1);
                            points.Add(((BezierSegment)pathSegment).Point2);
                            points.Add(((BezierSegment)pathSegment).Point3);
                            break;
                        case "PolyBezierSegment":
                            foreach (Point point in ((PolyBezierSegment)pathSegment).Points)
                            {
                                points.Add(point);
                            }

                            break;
                        case "QuadraticBezierSegment":
                            points.Add(((QuadraticBezierSegment)pathSegment).Point1);
                            points.Add(((QuadraticBezierSegment)pathSegment).Point2);
                            break;
                        case "PolyQuadraticBezierSegment":
                            foreach (Point point in ((PolyQuadraticBezierSegment)pathSegment).Points)
                            {
                                points.Add(point);
                            }

                            break;
                        default:
                            break;
                    }
                }
            }

            return points;
        }

        /// <summary>
        /// get scale linear path shape
        /// </summary>
        /// <param name="path"> path geometry</param>
        /// <param name="isWidthZero"> is width zero</param>
        /// <param name="newSizeOfPathShape"> new size of path shape</param>
        /// <returns> linear path geometry</returns>
        public static PathGeometry GetScaleLinearPathShape(PathGeometry path, bool isWidthZero, double newSizeOfPathShape)
        {
            // Applies the same respreading as GetScaleLinearPoints to every point of every figure,
            // taking min and max from GetPointsInPenTool. Null, or the instance Geometry.Empty
            // returns, comes back unchanged.
            if (path == null || path == Geometry.Empty)
            {
                return path;
            }

            double sizeMin, sizeMax;
            PointCollection presentPoints = GetPointsInPenTool(path);

            // A clone is reshaped, so the caller's path stays as it was.
            PathGeometry result = path.Clone();

            if (isWidthZero)
            {
                // Vertical case: each X is rebuilt from its Y between the collected min and max,
                // and each Y is kept.
                GetMinMaxPointYInCollection(presentPoints, out sizeMin, out sizeMax);
                foreach (PathFigure pathFigure in result.Figures)
                {
                    // Each figure's start gets the same mapping as the segment points below, so
                    // the figure stays joined to its first segment.
                    pathFigure.StartPoint = new Point(newSizeOfPathShape * (pathFigure.StartPoint.Y - sizeMin) / (sizeMax - sizeMin), pathFigure.StartPoint.Y);
                    foreach (PathSegment pathSegment in pathFigure.Segments)
                    {
                        switch (pathSegment.GetType().Name)
                        {
                            case "LineSegment":
                                ((LineSegment)pathSegment).Point = new Point(newSizeOfPathShape * (((LineSegment)pathSegment).Point.Y - sizeMin) / (sizeMax - sizeMin), ((LineSegment)pathSegment).Point.Y);
                                break;
                            case "PolyLineSegment":
                                {
                                    PointCollection points = new PointCollection();
                                    foreach (Point point in ((PolyLineSegment)pathSegment).Points)
                                    {
                                        points.Add(new Point(newSizeOfPathShape * (point.Y - sizeMin) / (sizeMax - sizeMin), point.Y));
                                    }

                                    ((PolyLineSegment)pathSegment).Points = points;
                                }

                                break;
                            // Only the arc's end point is remapped; its Size is kept.
                            case "ArcSegment":
                                ((ArcSegment)pathSegment).Point = new Point(newSizeOfPathShape * (((ArcSegment)pathSegment).Point.Y - sizeMin) / (sizeMax - sizeMin), ((ArcSegment)pathSegment).Point.Y);
                                break;
                            case "BezierSegment":
                                ((BezierSegment)pathSegment).Point1 = new Point(newSizeOfPathShape * (((BezierSegment)pathSegment).Point1.Y - sizeMin) / (sizeMax - sizeMin), ((BezierSegment)pathSegment).Point1.Y);
                                ((BezierSegment)pathSegment).Point2 = new Point(newSizeOfPathShape * (((BezierSegment)pathSegment).Point2.Y - sizeMin) / (sizeMax - sizeMin), ((BezierSegment)pathSegment).Point2.Y);
                                ((BezierSegment)pathSegment).Point3 = new Point(newSizeOfPathShape * (((BezierSegment)pathSegment).Point3.Y - sizeMin) / (sizeMax - sizeMin), ((BezierSegment)pathSegment).Point3.Y);
                                break;
                            case "PolyBezierSegment":
                                {
                                    PointCollection points = new PointCollection();
                                    foreach (Point point in ((PolyBezierSegment)pathSegment).Points)
                                    {
                                        points.Add(new Point(newSizeOfPathShape * (point.Y - sizeMin) / (sizeMax - sizeMin), point.Y));
                                    }

                                    ((PolyBezierSegment)pathSegment).Points = points;
                                }

                                break;
                            case "QuadraticBezierSegment":
                                ((QuadraticBezierSegment)pathSegment).Point1 = new Point(newSizeOfPathShape * (((QuadraticBezierSegment)pathSegment).Point1.Y - sizeMin) / (sizeMax - sizeMin), ((QuadraticBezierSegment)pathSegment).Point1.Y);
                                ((QuadraticBezierSegment)pathSegment).Point2 = new Point(newSizeOfPathShape * (((QuadraticBezierSegment)pathSegment).Point2.Y - sizeMin) / (sizeMax - sizeMin), ((QuadraticBezierSegment)pathSegment).Point2.Y);
                                break;
                            case "PolyQuadraticBezierSegment":
                                {
                                    PointCollection points = new PointCollection();
                                    foreach (Point point in ((PolyQuadraticBezierSegment)pathSegment).Points)
                                    {
                                        points.Add(new Point(newSizeOfPathShape * (point.Y - sizeMin) / (sizeMax - sizeMin), point.Y));
                                    }

                                    ((PolyQuadraticBezierSegment)pathSegment).Points = points;
                                }

                                break;
                        }
                    }
                }
            }
            else
            {
                // Other case: each Y is rebuilt from its X, and the leftmost point receives the
                // full newSizeOfPathShape.
                GetMinMaxPointXInCollection(presentPoints, out sizeMin, out sizeMax);
                foreach (PathFigure pathFigure in result.Figures)
                {
                    // Same mapping as GetScaleLinearPoints: X values of 0 and 10 with a size of 20
                    // give Y values of 20 and 0.
                    pathFigure.StartPoint = new Point(pathFigure.StartPoint.X, newSizeOfPathShape * (sizeMax - pathFigure.StartPoint.X) / (sizeMax - sizeMin));
                    foreach (PathSegment pathSegment in pathFigure.Segments)
                    {
                        switch (pathSegment.GetType().Name)
                        {
                            case "LineSegment":
                                ((LineSegment)pathSegment).Point = new Point(((LineSegment)pathSegment).Point.X, newSizeOfPathShape * (sizeMax - ((LineSegment)pathSegment).Point.X) / (sizeMax - sizeMin));
                                break;
                            case "PolyLineSegment":
                                {
                                    PointCollection points = new PointCollection();
                                    foreach (Point point in ((PolyLineSegment)pathSegment).Points)
                                    {
                                        points.Add(new Point(point.X, newSizeOfPathShape * (sizeMax - point.X) / (sizeMax - sizeMin)));
                                    }

                                    ((PolyLineSegment)pathSegment).Points = points;
                                }

                                break;
                            case "ArcSegment":
                                ((ArcSegment)pathSegment).Point = new Point(((ArcSegment)pathSegment).Point.X, newSizeOfPathShape * (sizeMax - ((ArcSegment)pathSegment).Point.X) / (sizeMax - sizeMin));
                                break;
                            case "BezierSegment":
                                ((BezierSegment)pathSegment).Point1 = new Point(((BezierSegment)pathSegment).Point1.X, newSizeOfPathShape * (sizeMax - ((BezierSegment)pathSegment).Point1.X) / (sizeMax - sizeMin));
                                ((BezierSegment)pathSegment).Point2 = new Point(((BezierSegment)pathSegment).Point2.X, newSizeOfPathShape * (sizeMax - ((BezierSegment)pathSegment).Point2.X) / (sizeMax - sizeMin));
                                ((BezierSegment)pathSegment).Point3 = new Point(((BezierSegment)pathSegment).Point3.X, newSizeOfPathShape * (sizeMax - ((BezierSegment)pathSegment).Point3.X) / (sizeMax - sizeMin));
                                break;
                            case "PolyBezierSegment":
                                {
                                    PointCollection points = new PointCollection();
                                    foreach (Point point in ((PolyBezierSegment)pathSegment).Points)
                                    {
                                        points.Add(new Point(point.X, newSizeOfPathShape * (sizeMax - point.X) / (sizeMax - sizeMin)));
                                    }

                                    ((PolyBezierSegment)pathSegment).Points = points;
                                }

                                break;
                            case "QuadraticBezierSegment":
                                ((QuadraticBezierSegment)pathSegment).Point1 = new Point(((QuadraticBezierSegment)pathSegment).Point1.X, newSizeOfPathShape * (sizeMax - ((QuadraticBezierSegment)pathSegment).Point1.X) / (sizeMax - sizeMin));
                                ((QuadraticBezierSegment)pathSegment).Point2 = new Point(((QuadraticBezierSegment)pathSegment).Point2.X, newSizeOfPathShape * (sizeMax - ((QuadraticBezierSegment)pathSegment).Point2.X) / (sizeMax - sizeMin));
                                break;
                            case "PolyQuadraticBezierSegment":
                                {
                                    PointCollection points = new PointCollection();
                                    foreach (Point point in ((PolyQuadraticBezierSegment)pathSegment).Points)
                                    {
                                        points.Add(new Point(point.X, newSizeOfPathShape * (sizeMax - point.X) / (sizeMax - sizeMin)));
                                    }

                                    ((PolyQuadraticBezierSegment)pathSegment).Points = points;
                                }

                                break;
                        }
                    }
                }
            }

            // The reshaped clone is frozen before it is returned, like the results of the
            // translate and scale methods.
            if (result.CanFreeze)
            {
                result.Freeze();
            }
            return result;
        }

        /// <summary>
        /// scale the path geometry with the scale value
        /// </summary>
        /// <param name="path">the original path geometry</param>
        /// <param name="scale">the scale value</param>
        /// <returns>the scale path geometry</returns>
        public static PathGeometry ScalePathGeometry(PathGeometry path, Size scale)
        {
            if (path == null || path == Geometry.Empty)
            {
                return path;
            }

            // Scales about the bounding box's top-left, which stays in place: bounds from (10,10)
            // to (20,20) at scale 2 become (10,10) to (30,30).
            return ScalePathGeometryReferToPoint(path, scale, path.Bounds.TopLeft);
        }

        /// <summary>
        /// Scales the path geometry refer to orignal point.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="scale">The scale.</param>
        /// <returns> path geometry</returns>
        public static PathGeometry ScalePathGeometryReferToOrignalPoint(PathGeometry path, Size scale)
        {
            if (path == null || path == Geometry.Empty)
            {
                return path;
            }

            // Scales about (0,0), so every coordinate is simply multiplied and the whole shape
            // also moves away from the origin.
            return ScalePathGeometryReferToPoint(path, scale, new Point());
        }

        /// <summary>
        /// Scales the geometry.
        /// </summary>
        /// <param name="geometry">The geometry.</param>
        /// <param name="scale">The scale.</param>
        /// <returns> geometry</returns>
        public static Geometry ScaleGeometry(Geometry geometry, Size scale)
        {
            if (geometry == null || geometry == Geometry.Empty)
            {
                return geometry;
            }

            // Converts any geometry to a PathGeometry first, so the result is always a frozen
            // PathGeometry scaled about its own top-left.
            PathGeometry path = PathGeometry.CreateFromGeometry(geometry);

            return ScalePathGeometry(path, scale);
        }

        /// <summary>
        /// Gets the arc center point.
        /// </summary>
        /// <param name="arcPath">The arc path.</param>
        /// <returns> point</returns>
        public static Point GetArcCenterPoint(PathGeometry arcPath)
        {
            // Needs exactly one figure; anything else gives (0,0).
            if (arcPath == null || arcPath == Geometry.Empty || arcPath.Figures.Count != 1)
            {
                return new Point();
            }

            return GetArcCenterPoint(arcPath.Figures[0]);
        }

        /// <summary>
        /// Gets the arc center point.
        /// </summary>
        /// <param name="arcFigure">The arc figure.</param>
        /// <returns> point</returns>
        public static Point GetArcCenterPoint(PathFigure arcFigure)
        {
            // Needs a figure holding one ArcSegment; anything else gives (0,0).
            if (arcFigure == null || arcFigure.Segments.Count != 1 || !(arcFigure.Segments[0] is ArcSegment))
            {
                return new Point();
            }

            ArcSegment arcPath = (ArcSegment)arcFigure.Segments[0];
            // Works on a clone, so the caller's figure gains no extra segment.
            PathFigure referArc = arcFigure.Clone();
            // Adds an arc back from the original arc's end to the figure's start, with the same
            // radii, rotation and sweep but the opposite large-arc flag. Together the two arcs go
            // all the way round one ellipse.
            ArcSegment arcRefer = new ArcSegment(referArc.StartPoint, arcPath.Size, arcPath.RotationAngle, !arcPath.IsLargeArc, arcPath.SweepDirection, true);
            referArc.Segments.Add(arcRefer);

            PathGeometry path = new PathGeometry();
            path.Figures.Add(referArc);

            // The middle of the full ellipse's bounding box is the ellipse's center, whatever its
            // rotation.
            Point centralPoint = new Point(path.Bounds.X + path.Bounds.Size.Width / 2, path.Bounds.Y + path.Bounds.Size.Height / 2);
            return centralPoint;
        }

        /// <summary>
        /// Gets the arc center point.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="rotateAngle">The rotate angle.</param>
        /// <param name="size">The size.</param>
        /// <param name="isLargeArc">if set to <c>true</c> [is large arc].</param>
        /// <param name="sweepDirection">The sweep direction.</param>
        /// <param name="centerPoint">The center point.</param>
        /// <returns>boolean</returns>
        public static bool GetArcCenterPoint(Point startPoint, Point endPoint, double rotateAngle, Size size, bool isLargeArc, SweepDirection sweepDirection, out Point centerPoint)
        {
            // Endpoint-to-center arc conversion. It returns false when the radii are too small to
            // span the gap between the ends, leaving centerPoint at (0,0).
            centerPoint = new Point();
            // Half the vector from the end to the start, which is the offset of the start from the
            // chord's midpoint.
            Point point = new Point((startPoint.X - endPoint.X) / 2, (startPoint.Y - endPoint.Y) / 2);
            // GetArcSizeRoot gives rx^2 ry^2 - rx^2 y'^2 - ry^2 x'^2. A negative value means no
            // ellipse of this size passes through both ends.
            double arcSizeRoot = GetArcSizeRoot(point, rotateAngle, size);
            // Values within Constants.ArcCalculationPrecisionMargin of zero are treated as exactly
            // zero, so radii that just span the chord are not rejected over rounding.
            if (PrecisionHelper.IsFirstNumEqualToSecondNum(arcSizeRoot, 0, Constants.ArcCalculationPrecisionMargin) == EqualityResult.Equal)
            {
                arcSizeRoot = 0;
            }

            if (arcSizeRoot < 0)
            {
                return false;
            }

            // Rotates the half vector into the ellipse's own frame; rotateAngle arrives in degrees
            // and is converted to radians.
            Point pointTransformed = TransformPoint(new Point(), point, rotateAngle * Math.PI / 180, new Point());

            double xyRoot = size.Width * pointTransformed.Y * (size.Width * pointTransformed.Y) +
                size.Height * pointTransformed.X * (size.Height * pointTransformed.X);
            // The scale factor is the square root of the radicand over rx^2 y'^2 + ry^2 x'^2. For
            // start (0,0), end (20,0) and radii (10,10), the radicand is 0, so the factor is 0.
            xyRoot = Math.Sqrt(arcSizeRoot / xyRoot);
            // The center's offset from the midpoint in the rotated frame is the factor times (rx
            // y'/ry, -ry x'/rx).
            Point centerPointTransformed = new Point(xyRoot * size.Width * pointTransformed.Y / size.Height,
                -1 * xyRoot * size.Height * pointTransformed.X / size.Width);

            // The large-arc flag and the sweep pick which of the two possible centers is used, by
            // flipping the offset's sign for two of the four flag combinations.
            if ((isLargeArc && sweepDirection == SweepDirection.Clockwise) ||
                (!isLargeArc && sweepDirection == SweepDirection.Counterclockwise))
            {
                centerPointTransformed = new Point(-1 * centerPointTransformed.X, -1 * centerPointTransformed.Y);
            }

            // Rotates the offset back by the negative angle, out of the ellipse's frame.
            Point centerPointTemp = TransformPoint(new Point(), centerPointTransformed, -1 * (rotateAngle * Math.PI / 180), new Point());
            Point mid = new Point((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2);
            // Adds the chord midpoint; in the example the offset is (0,0), so the center is
            // (10,0).
            centerPoint = new Point(centerPointTemp.X + mid.X, centerPointTemp.Y + mid.Y);

            return true;
        }

        /// <summary>
        /// Gets the arc size root.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="rotateAngle">The rotate angle.</param>
        /// <param name="size">The size.</param>
        /// <returns> double</returns>
        public static double GetArcSizeRoot(Point point, double rotateAngle, Size size)
        {
            // For the chord-midpoint offset, already rotated into the ellipse's frame, returns the
            // value that GetArcCenterPoint takes a square root of; a negative value means the
            // radii are too small.
            Point pointTransformed = TransformPoint(new Point(), point, rotateAngle * Math.PI / 180, new Point());
            return (size.Width * size.Height) * (size.Width * size.Height) -
                (size.Width * pointTransformed.Y * (size.Width * pointTransformed.Y)) -
                (size.Height * pointTransformed.X * (size.Height * pointTransformed.X));
        }

        /// <summary>
        /// Gets the arc size root.
        /// </summary>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        /// <param name="rotateAngle">The rotate angle.</param>
        /// <param name="size">The size.</param>
        /// <returns> double</returns>
        public static double GetArcSizeRoot(Point startPoint, Point endPoint, double rotateAngle, Size size)
        {
            // Convenience overload that builds the half-chord offset from the two end points
            // first.
            Point point = new Point((startPoint.X - endPoint.X) / 2, (startPoint.Y - endPoint.Y) / 2);
            return GetArcSizeRoot(point, rotateAngle, size);
        }

        /// <summary>
        /// Determines whether [is point on bezier] [the specified point].
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="bezier">The bezier.</param>
        /// <param name="tolerance">The tolerance.</param>
        /// <param name="t">The t.</param>
        /// <param name="hitPoint">The hit point.</param>
        /// <returns>boolean</returns>
        public static bool IsPointOnBezier(Point point, Point startPoint,  BezierSegment bezier, double tolerance, out double t, out Point hitPoint)
        {
            // On false, t is -1 and hitPoint is the start point.
            t = -1;
            hitPoint = startPoint;

            if (bezier == null)
            {
                return false;
            }

            // Length of the flattened curve, used to choose how many samples to test.
            double length = GetSegmentLength(bezier, startPoint);

            // Roughly one sample per tolerance of length: a length of 100 with a tolerance of 5
            // gives 20.
            int times = (int)(length / tolerance);

            // Points within tolerance of either end are rejected, so a hit always lies inside the
            // curve and a cut there leaves two non-trivial pieces.
            if (IsSamePointsByRange(point, startPoint, tolerance) || IsSamePointsByRange(point, bezier.Point3, tolerance))
            {
                return false;
            }

            // Samples t = 1/times to (times-1)/times, skipping both ends; with 20 that is 0.05 to
            // 0.95. Even steps in t are not even steps in length.
            for (int i = 1; i < times; i++)
            {
                double temp = (double)i / (double)times;

                Point calculatedPoint = CalculateBezierPoint(temp, startPoint, bezier);

                // The first sample within tolerance on both axes wins, and its t and point are
                // returned.
                if (IsSamePointsByRange(point, calculatedPoint, tolerance))
                {
                    t = temp;
                    hitPoint = calculatedPoint;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Cuts the bezier.
        /// </summary>
        /// <param name="t">The t.</param>
        /// <param name="cuttingPoint">The cutting point.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="bezier">The bezier.</param>
        /// <param name="segment1">The segment1.</param>
        /// <param name="segment2">The segment2.</param>
        /// <returns>boolean</returns>
        public static bool CutBezier(double t, Point cuttingPoint, Point startPoint, BezierSegment bezier, out BezierSegment segment1, out BezierSegment segment2)
        {
            // Null input gives false with both pieces null.
            if (bezier == null)
            {
                segment1 = null;
                segment2 = null;
                return false;
            }

            // First round of de Casteljau subdivision at t, splitting each control-polygon edge.
            Point point1 = GetPartationPoint(startPoint, bezier.Point1, t);
            Point point2 = GetPartationPoint(bezier.Point1, bezier.Point2, t);
            Point point3 = GetPartationPoint(bezier.Point2, bezier.Point3, t);

            // Second round; a third round would give the point on the curve, which the caller
            // passes in as cuttingPoint.
            Point point4 = GetPartationPoint(point1, point2, t);
            Point point5 = GetPartationPoint(point2, point3, t);

            // The first piece reuses the original start implicitly and ends at cuttingPoint; the
            // second starts there and keeps the original end. For P0 (0,0), P1 (0,10), P2 (10,10),
            // P3 (10,0) at t 0.5, the controls are (0,5), (2.5,7.5) and (7.5,7.5), (10,5), and the
            // cut is at (5,7.5).
            segment1 = new BezierSegment(point1, point4, cuttingPoint, true);
            segment2 = new BezierSegment(point5, point3, bezier.Point3, true);

            return true;
        }

        /// <summary>
        /// Linear interpolation from point1 to point2: t 0 gives point1, t 1 gives point2, and 0.5
        /// gives the midpoint.
        /// </summary>
        private static Point GetPartationPoint(Point point1, Point point2, double t)
        {
            double valueX = point2.X * t + (1 - t) * point1.X;
            double valueY = point2.Y * t + (1 - t) * point1.Y;

            return new Point(valueX, valueY);
        }

        /// <summary>
        /// Calculates the bezier point.
        /// </summary>
        /// <param name="t">The t.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="bezier">The bezier.</param>
        /// <returns>point</returns>
        private static Point CalculateBezierPoint(double t, Point startPoint, BezierSegment bezier)
        {
            // Null gives (0,0).
            Point point = new Point();

            if (bezier == null)
            {
                return point;
            }

            // Cubic Bernstein weights, which always add up to 1; at t 0.5 they are 0.125, 0.375,
            // 0.375 and 0.125.
            double factor0 = (1 - t) * (1 - t) * (1 - t);
            double factor1 = 3 * t * (1 - t) * (1 - t);
            double factor2 = 3 * t * t * (1 - t);
            double factor3 = t * t * t;

            // With the example curve at t 0.5, X is 0.375*10 + 0.125*10 = 5 and Y is 0.375*10 +
            // 0.375*10 = 7.5.
            point.X = (factor0 * startPoint.X) + (factor1 * bezier.Point1.X) + (factor2 * bezier.Point2.X) + (factor3 * bezier.Point3.X);
            point.Y = (factor0 * startPoint.Y) + (factor1 * bezier.Point1.Y) + (factor2 * bezier.Point2.Y) + (factor3 * bezier.Point3.Y);

            return point;
        }

        #endregion Methods
    }
}
