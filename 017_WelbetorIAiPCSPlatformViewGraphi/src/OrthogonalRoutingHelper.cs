using System;
using System.Windows;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Point geometry of right-angle routes. A direction given with a point is the way the route
    /// leaves that point (North up, South down, East right, West left); All leaves it free.
    /// </summary>
    internal static class OrthogonalRoutingHelper
    {
        /// <summary>The point <paramref name="length"/> away from the point in the direction.</summary>
        public static Point GetOrthogonalPoint(Point point, RoutingDirection direction, double length)
        {
            switch (direction)
            {
                case RoutingDirection.North:
                    return new Point(point.X, point.Y - length);
                case RoutingDirection.South:
                    return new Point(point.X, point.Y + length);
                case RoutingDirection.East:
                    return new Point(point.X + length, point.Y);
                case RoutingDirection.West:
                    return new Point(point.X - length, point.Y);
                default:
                    return point;
            }
        }

        /// <summary>
        /// True when the two points can be joined by one straight segment that leaves each of them
        /// in its direction: they lie on one horizontal or vertical line and face each other.
        /// </summary>
        public static bool CanCollide(Point origin, RoutingDirection originDirection, Point destination, RoutingDirection destinationDirection)
        {
            if (origin == destination || (origin.X != destination.X && origin.Y != destination.Y))
            {
                return false;
            }

            return IsLeaving(origin, destination, originDirection)
                && IsLeaving(destination, origin, destinationDirection);
        }

        /// <summary>
        /// True when the two points can be joined by two segments with one right-angle corner,
        /// each segment leaving its point in that point's direction.
        /// </summary>
        public static bool CanIntersect(Point origin, RoutingDirection originDirection, Point destination, RoutingDirection destinationDirection)
        {
            Point corner;
            return TryGetCorner(origin, originDirection, destination, destinationDirection, out corner);
        }

        /// <summary>
        /// The corner of the two-segment route found by <see cref="CanIntersect"/>; the origin
        /// when there is none.
        /// </summary>
        public static Point GetIntersectionPoint(Point origin, RoutingDirection originDirection, Point destination, RoutingDirection destinationDirection)
        {
            Point corner;
            return TryGetCorner(origin, originDirection, destination, destinationDirection, out corner) ? corner : origin;
        }

        /// <summary>True when the point lies on the horizontal or vertical segment.</summary>
        public static bool ContainsPoint(Point segmentStart, Point segmentEnd, Point point)
        {
            if (segmentStart.X == segmentEnd.X)
            {
                return point.X == segmentStart.X
                    && point.Y >= Math.Min(segmentStart.Y, segmentEnd.Y)
                    && point.Y <= Math.Max(segmentStart.Y, segmentEnd.Y);
            }

            if (segmentStart.Y == segmentEnd.Y)
            {
                return point.Y == segmentStart.Y
                    && point.X >= Math.Min(segmentStart.X, segmentEnd.X)
                    && point.X <= Math.Max(segmentStart.X, segmentEnd.X);
            }

            return false;
        }

        /// <summary>
        /// Drops inner points that add nothing to the route: repeats of the point before, and
        /// points in the middle of a straight horizontal or vertical run. The two ends are kept.
        /// </summary>
        public static void RemoveUnnecessaryPoints(PointCollection points)
        {
            int index = 1;
            while (index < points.Count - 1)
            {
                Point previous = points[index - 1];
                Point current = points[index];
                Point next = points[index + 1];

                bool isRepeat = current == previous || current == next;
                bool isInRun = (previous.X == current.X && current.X == next.X)
                    || (previous.Y == current.Y && current.Y == next.Y);

                if (isRepeat || isInRun)
                {
                    points.RemoveAt(index);
                    index = Math.Max(1, index - 1);
                }
                else
                {
                    ++index;
                }
            }

            // Two equal points left at the end of a longer route are merged.
            if (points.Count > 2 && points[points.Count - 1] == points[points.Count - 2])
            {
                points.RemoveAt(points.Count - 2);
            }
        }

        private static bool TryGetCorner(Point origin, RoutingDirection originDirection, Point destination, RoutingDirection destinationDirection, out Point corner)
        {
            Point[] candidates =
                {
                    new Point(destination.X, origin.Y),
                    new Point(origin.X, destination.Y),
                };

            foreach (Point candidate in candidates)
            {
                if (candidate == origin || candidate == destination)
                {
                    continue;
                }

                if (IsLeaving(origin, candidate, originDirection) && IsLeaving(destination, candidate, destinationDirection))
                {
                    corner = candidate;
                    return true;
                }
            }

            corner = origin;
            return false;
        }

        /// <summary>True when going from the point to the target leaves the point in the direction.</summary>
        private static bool IsLeaving(Point point, Point target, RoutingDirection direction)
        {
            switch (direction)
            {
                case RoutingDirection.North:
                    return target.X == point.X && target.Y < point.Y;
                case RoutingDirection.South:
                    return target.X == point.X && target.Y > point.Y;
                case RoutingDirection.East:
                    return target.Y == point.Y && target.X > point.X;
                case RoutingDirection.West:
                    return target.Y == point.Y && target.X < point.X;
                default:
                    return true;
            }
        }
    }
}
