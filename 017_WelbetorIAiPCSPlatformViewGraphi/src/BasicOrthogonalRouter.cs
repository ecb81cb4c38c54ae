/*
 * Computes orthogonal connector routes as point lists in a PointCollection, both for a new route
 * and when one end of an existing route is dragged. ComputeRecommendedPath chooses a direct
 * two-point path, a one-bend path through a helper-computed intersection, or a rectangle search in
 * FindPath. It leaves the points in the reusable pathPoints buffer, and the public methods copy
 * them out through GetPathPoint. The rectangle search builds four corners around two points, looks
 * up a precomputed chain of directed corner edges packed into an int bitmask, removes blocked
 * sides, and walks what remains. Buffers belong to the instance and are overwritten by each
 * computation, so results must be read before the next call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Basic implementation of orthogonal routing.
    /// </summary>
    /// <design>
    /// Vertices are fixed as follows:
    ///
    /// 0          1
    /// *----------*
    /// |          |
    /// |          |
    /// *----------*
    /// 3          2
    /// </design>
    public class BasicOrthogonalRouter : IConnectorRouter
    {
        #region Private constant fields

        /// <summary>
        /// Corner indices match the diagram above and are the vertex numbers used in every edge
        /// bitmask.
        /// </summary>
        private const int UpperLeftCorner = 0;
        private const int UpperRightCorner = 1;
        private const int LowerRightCorner = 2;
        private const int LowerLeftCorner = 3;

        /// <summary>
        /// Also the width of each vertex's group of bits: edge source-&gt;destination is bit source
        /// * 4 + destination, so all 16 possible edges fit in the low 16 bits of an int.
        /// </summary>
        private const int MaxVertexCount = 4;
        private const int MaxSubPathCount = 2;
        /// <summary>
        /// The longest FindPath output is 7 points: origin stub, two corners, midpoint, two corners
        /// and destination stub.
        /// </summary>
        private const int MaxPathLength = 8;

        /// <summary>
        /// EdgeToVertexN is the edge from vertex 0 to N. Shifting it left by source *
        /// MaxVertexCount moves it into the source's group, so EdgeToVertex2 &lt;&lt; 4 = 64 is
        /// edge 1-&gt;2, the same value GetEdgeMask(1, 2) returns.
        /// </summary>
        private const int EdgeToVertex0 = 1 << (0 * MaxVertexCount + 0);
        private const int EdgeToVertex1 = 1 << (0 * MaxVertexCount + 1);
        private const int EdgeToVertex2 = 1 << (0 * MaxVertexCount + 2);
        private const int EdgeToVertex3 = 1 << (0 * MaxVertexCount + 3);

        #endregion

        #region Private static fields

        /// <summary>
        /// Indexed [start, end], each entry is a chain of directed rectangle sides leading from
        /// start to end, with the diagonal unused. Adjacent corners are joined by their shared
        /// side. Opposite corners take the vertical side first, e.g. [0, 2] holds 0-&gt;3 and
        /// 3-&gt;2, going down to the lower-left corner and then right.
        /// </summary>
        private static readonly int[,] PrimaryPathTable = new[,] {
            { 
                0, 
                EdgeToVertex1 << (0 * MaxVertexCount),
                EdgeToVertex3 << (0 * MaxVertexCount) | EdgeToVertex2 << (3 * MaxVertexCount),
                EdgeToVertex3 << (0 * MaxVertexCount)
            },
            { 
                EdgeToVertex0 << (1 * MaxVertexCount),
                0,
                EdgeToVertex2 << (1 * MaxVertexCount),
                EdgeToVertex2 << (1 * MaxVertexCount) | EdgeToVertex3 << (2 * MaxVertexCount)
            },
            { 
                EdgeToVertex1 << (2 * MaxVertexCount) | EdgeToVertex0 << (1 * MaxVertexCount),
                EdgeToVertex1 << (2 * MaxVertexCount),
                0,
                EdgeToVertex3 << (2 * MaxVertexCount)
            },
            { 
                EdgeToVertex0 << (3 * MaxVertexCount),
                EdgeToVertex0 << (3 * MaxVertexCount) | EdgeToVertex1 << (0 * MaxVertexCount),
                EdgeToVertex2 << (3 * MaxVertexCount),
                0 
            }
        };

        /// <summary>
        /// Goes the other way round the rectangle from PrimaryPathTable: adjacent corners use the
        /// three other sides, e.g. [0, 1] is 0-&gt;3-&gt;2-&gt;1, and opposite corners take the
        /// horizontal side first, e.g. [0, 2] is 0-&gt;1-&gt;2.
        /// </summary>
        private static readonly int[,] FallbackPathTable = new[,]{
            { 
                0,
                EdgeToVertex3 << (0 * MaxVertexCount) | EdgeToVertex2 << (3 * MaxVertexCount) | EdgeToVertex1 << (2 * MaxVertexCount),
                EdgeToVertex1 << (0 * MaxVertexCount) | EdgeToVertex2 << (1 * MaxVertexCount),
                EdgeToVertex1 << (0 * MaxVertexCount) | EdgeToVertex2 << (1 * MaxVertexCount) | EdgeToVertex3 << (2 * MaxVertexCount)
            },
            { 
                EdgeToVertex2 << (1 * MaxVertexCount) | EdgeToVertex3 << (2 * MaxVertexCount) | EdgeToVertex0 << (3 * MaxVertexCount),
                0,
                EdgeToVertex0 << (1 * MaxVertexCount) | EdgeToVertex3 << (0 * MaxVertexCount) | EdgeToVertex2 << (3 * MaxVertexCount),
                EdgeToVertex0 << (1 * MaxVertexCount) | EdgeToVertex3 << (0 * MaxVertexCount)
            },
            { 
                EdgeToVertex3 << (2 * MaxVertexCount) | EdgeToVertex0 << (3 * MaxVertexCount),
                EdgeToVertex3 << (2 * MaxVertexCount) | EdgeToVertex0 << (3 * MaxVertexCount) | EdgeToVertex1 << (0 * MaxVertexCount),
                0,
                EdgeToVertex1 << (2 * MaxVertexCount) | EdgeToVertex0 << (1 * MaxVertexCount) | EdgeToVertex3 << (0 * MaxVertexCount)
            },
            { 
                EdgeToVertex2 << (3 * MaxVertexCount) | EdgeToVertex1 << (2 * MaxVertexCount) | EdgeToVertex0 << (1 * MaxVertexCount),
                EdgeToVertex2 << (3 * MaxVertexCount) | EdgeToVertex1 << (2 * MaxVertexCount),
                EdgeToVertex0 << (3 * MaxVertexCount) | EdgeToVertex1 << (0 * MaxVertexCount) | EdgeToVertex2 << (1 * MaxVertexCount),
                0
            } 
        };

        #endregion

        #region Private fields

        /// <summary>
        /// RoutingDirection.All marks an unconstrained end: FindPath adds no stub point for it and
        /// RemoveBlockedEdges blocks no side for it.
        /// </summary>
        private RoutingDirection startDirection;
        private RoutingDirection endDirection;
        /// <summary>
        /// Used three ways: as the tolerance for treating nearly coincident aligned ends as a
        /// direct path, as the width of the detour rectangle for aligned points, and as the stub
        /// length passed to GetOrthogonalPoint.
        /// </summary>
        private double minimumSegmentLength = 1.0;
        /// <summary>
        /// The four corners of the rectangle currently being searched. They are rebuilt by
        /// ConstructVertices for every sub-path.
        /// </summary>
        private Point[] vertices;
        /// <summary>
        /// Scratch output of ComputeRecommendedPath, valid only up to the length it returned.
        /// </summary>
        private Point[] pathPoints;

        #endregion

        #region Constructors

        public BasicOrthogonalRouter()
        {
        }

        /// <summary>
        /// The value is stored as given, without range checks.
        /// </summary>
        public BasicOrthogonalRouter(double minimumLength) : this()
        {
            this.minimumSegmentLength = minimumLength;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the minimum orthogonal segment length.
        /// </summary>
        public double MinimumSegmentLength
        {
            get { return this.minimumSegmentLength; }
            set { this.minimumSegmentLength = value; }
        }

        public RoutingDirection StartDirection
        {
            get { return this.startDirection; }
            set { this.startDirection = value; }
        }

        public RoutingDirection EndDirection
        {
            get { return this.endDirection; }
            set { this.endDirection = value; }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Appends to points without clearing it first. The first two branches of
        /// ComputeRecommendedPath put both ends into the buffer, so for aligned or intersecting
        /// ends the collection holds each end twice before the helper call. FindPath output holds
        /// only the points between the ends.
        /// </summary>
        public void RoutePoints(Point startPosition, Point endPosition, PointCollection points)
        {
            int pathLength = this.ComputeRecommendedPath(startPosition, endPosition, this.StartDirection, this.EndDirection);

            points.Add(startPosition);
            for (int i = 0; i < pathLength; ++i)
            {
                points.Add(this.GetPathPoint(i));
            }
            points.Add(endPosition);
            OrthogonalRoutingHelper.RemoveUnnecessaryPoints(points);
        }

        /// <summary>
        /// Drops the old start point and, if more remains, its neighbouring point, then reconnects
        /// the new position to what is left in one of three ways.
        /// </summary>
        public void MoveStartPoint(Point position, PointCollection points)
        {
            points.RemoveAt(0);
            if (points.Count > 1)
            {
                points.RemoveAt(0);
            }

            int count = points.Count;
            // Two points left means one remaining segment. If a single bend can join the new
            // position, leaving in StartDirection, to its first point, only the new position and
            // that bend are prepended.
            if (count == 2 && OrthogonalRoutingHelper.CanIntersect(position, this.StartDirection, points[0], RoutingDirection.All))
            {
                Point intersectionPoint = OrthogonalRoutingHelper.GetIntersectionPoint(position, this.StartDirection, points[0], RoutingDirection.All);
                points.Insert(0, position);
                points.Insert(1, intersectionPoint);
                OrthogonalRoutingHelper.RemoveUnnecessaryPoints(points);
            }
            else if (count <= 2)
            {
                // With one point left, or two that one bend can't join, the whole route is rebuilt
                // from the new position to the last remaining point.
                Point endPoint = points[count - 1];
                points.Clear();
                this.RoutePoints(position, endPoint, points);
            }
            else
            {
                // Longer routes keep their tail. Only the stretch to the first kept point is
                // routed, and that point is left unconstrained (All). Inserting at i + 1 keeps the
                // buffer order after the new start.
                int localCount = this.ComputeRecommendedPath(position, points[0], this.StartDirection, RoutingDirection.All);

                points.Insert(0, position);
                for (int i = 0; i < localCount; ++i)
                {
                    points.Insert(i + 1, this.GetPathPoint(i));
                }
                OrthogonalRoutingHelper.RemoveUnnecessaryPoints(points);
            }
        }

        /// <summary>
        /// Mirror of MoveStartPoint: drops the old end point and its neighbour, then reconnects the
        /// kept points to the new position, arriving in EndDirection.
        /// </summary>
        public void MoveEndPoint(Point position, PointCollection points)
        {
            points.RemoveAt(points.Count - 1);
            if (points.Count > 1)
            {
                points.RemoveAt(points.Count - 1);
            }

            int count = points.Count;
            // The single remaining segment is extended with one bend and the new end when the
            // helper reports that its last point and the new position can meet.
            if (count == 2 && OrthogonalRoutingHelper.CanIntersect(points[count - 1], RoutingDirection.All, position, this.EndDirection))
            {
                Point intersectionPoint = OrthogonalRoutingHelper.GetIntersectionPoint(points[count - 1], RoutingDirection.All, position, this.EndDirection);
                points.Add(intersectionPoint);
                points.Add(position);
                OrthogonalRoutingHelper.RemoveUnnecessaryPoints(points);
            }
            else if (count <= 2)
            {
                // The first kept point becomes the origin of a full reroute to the new position.
                Point pivotPoint = points[0];
                points.Clear();
                this.RoutePoints(pivotPoint, position, points);
            }
            else
            {
                // Only the stretch from the last kept point is routed, and it leaves that point
                // unconstrained. Its buffer points and then the new position are appended.
                int localCount = this.ComputeRecommendedPath(points[points.Count - 1], position, RoutingDirection.All, this.EndDirection);

                for (int i = 0; i < localCount; ++i)
                {
                    points.Add(this.GetPathPoint(i));
                }
                points.Add(position);
                OrthogonalRoutingHelper.RemoveUnnecessaryPoints(points);
            }
        }

        #endregion

        #region Private buffer management

        /// <summary>
        /// Allocates each buffer once per instance. ComputeRecommendedPath calls it before any use,
        /// and that is how FindPath and ConstructVertices get non-null arrays.
        /// </summary>
        private void InitializeBuffers()
        {
            if (this.vertices == null)
            {
                this.vertices = new Point[MaxVertexCount];
            }
            if (this.pathPoints == null)
            {
                this.pathPoints = new Point[MaxPathLength];
            }
        }

        private void SetPathPoint(int index, Point point)
        {
            this.pathPoints[index] = point;
        }

        private Point GetPathPoint(int index)
        {
            Point result = this.pathPoints[index];
            return result;
        }

        #endregion

        #region Private computations

        /// <summary>
        /// Returns how many leading entries of pathPoints form the route. The first two branches
        /// include pathOrigin and pathDestination themselves. The FindPath branch holds only the
        /// stub and corner points between them.
        /// </summary>
        private int ComputeRecommendedPath(Point pathOrigin, Point pathDestination, RoutingDirection originDirection, RoutingDirection destinationDirection)
        {
            int pathLength = 0;
            this.InitializeBuffers();

            // Example: origin (0,0), destination (0,0.5), minimum 1 share X and lie 0.5 <= 1
            // apart, so the path is just those two points. The same applies when the helper
            // reports the two directed ends can collide.
            if (pathOrigin.X == pathDestination.X && Math.Abs(pathDestination.Y - pathOrigin.Y) <= this.minimumSegmentLength
                || pathOrigin.Y == pathDestination.Y && Math.Abs(pathDestination.X - pathOrigin.X) <= this.minimumSegmentLength
                || OrthogonalRoutingHelper.CanCollide(pathOrigin, originDirection, pathDestination, destinationDirection))
            {
                this.SetPathPoint(0, pathOrigin);
                this.SetPathPoint(1, pathDestination);
                pathLength = 2;
            }
            else if (OrthogonalRoutingHelper.CanIntersect(pathOrigin, originDirection, pathDestination, destinationDirection))
            {
                Point intersectionPoint = OrthogonalRoutingHelper.GetIntersectionPoint(pathOrigin, originDirection, pathDestination, destinationDirection);
                this.SetPathPoint(0, pathOrigin);
                this.SetPathPoint(1, intersectionPoint);
                this.SetPathPoint(2, pathDestination);
                pathLength = 3;
            }
            else
            {
                pathLength = this.FindPath(pathOrigin, pathDestination, originDirection, destinationDirection);
            }

            return pathLength;
        }

        #endregion

        #region Vertex graph manipulation

        /// <summary>
        /// Routes between stub points rather than the ends themselves when an end has a direction.
        /// The origin stub is written first. If the whole stretch can't be routed, it is split at
        /// the midpoint. The destination stub is appended last.
        /// </summary>
        private int FindPath(Point pathOrigin, Point pathDestination, RoutingDirection originDirection, RoutingDirection destinationDirection)
        {
            Point actualOrigin;
            Point actualDestination;
            bool routeFound;

            int pathIndex = 0;
            if (originDirection != RoutingDirection.All)
            {
                // The helper derives the stub from the origin, its direction and the minimum
                // segment length. It is always written as the first path point for a directed
                // origin.
                actualOrigin = OrthogonalRoutingHelper.GetOrthogonalPoint(pathOrigin, originDirection, this.minimumSegmentLength);
                this.SetPathPoint(pathIndex, actualOrigin);
                ++pathIndex;
            }
            else
            {
                actualOrigin = pathOrigin;
            }

            if (destinationDirection != RoutingDirection.All)
            {
                actualDestination = OrthogonalRoutingHelper.GetOrthogonalPoint(pathDestination, destinationDirection, this.minimumSegmentLength);
            }
            else
            {
                actualDestination = pathDestination;
            }

            // FindSubPath writes only corners between its two end points, so the stubs and
            // midpoint are written here around its calls.
            routeFound = this.FindSubPath(actualOrigin, actualDestination, pathOrigin, pathDestination, originDirection, destinationDirection, ref pathIndex);

            if (!routeFound)
            {
                // Example: stubs (0,0) and (10,20) give the middle point (5,10), and each half is
                // routed in its own rectangle. The results of the two half searches are not
                // checked, and a failed half contributes no points.
                Point middlePoint = new Point((actualOrigin.X + actualDestination.X) / 2, (actualOrigin.Y + actualDestination.Y) / 2);

                this.FindSubPath(actualOrigin, middlePoint, pathOrigin, pathDestination, originDirection, destinationDirection, ref pathIndex);

                this.SetPathPoint(pathIndex, middlePoint);
                ++pathIndex;

                this.FindSubPath(middlePoint, actualDestination, pathOrigin, pathDestination, originDirection, destinationDirection, ref pathIndex);
            }

            // A stub equal to the destination, as with an All direction, is not appended twice.
            if (actualDestination != pathDestination)
            {
                this.SetPathPoint(pathIndex, actualDestination);
                ++pathIndex;
            }

            return pathIndex;
        }

        /// <summary>
        /// Tries the primary chain for this rectangle first and the fallback chain only if a
        /// blocked side breaks the primary one. pathIndex advances only on success.
        /// </summary>
        private bool FindSubPath(Point subPathStart, Point subPathEnd, Point pathOrigin, Point pathDestination, RoutingDirection originDirection, RoutingDirection destinationDirection, ref int pathIndex)
        {
            int startIndex;
            int endIndex;
            this.ConstructVertices(subPathStart, subPathEnd, out startIndex, out endIndex);

            int localPathMask = PrimaryPathTable[startIndex, endIndex];
            RemoveBlockedEdges(ref localPathMask, pathOrigin, pathDestination, originDirection, destinationDirection);
            // A failed attempt may already have written corners, but pathIndex is unchanged, so
            // the fallback overwrites them.
            bool result = this.ConstructPath(startIndex, endIndex, localPathMask, ref pathIndex);

            if (!result)
            {
                localPathMask = FallbackPathTable[startIndex, endIndex];
                RemoveBlockedEdges(ref localPathMask, pathOrigin, pathDestination, originDirection, destinationDirection);
                result = this.ConstructPath(startIndex, endIndex, localPathMask, ref pathIndex);
            }

            return result;
        }

        /// <summary>
        /// Follows the single outgoing edge from each vertex until endVertex is reached. Trace for
        /// mask 0-&gt;3, 3-&gt;2 from 0 to 2: vertex 3 is written at pathIndex, then the next edge
        /// reaches 2, and pathIndex grows by 1.
        /// </summary>
        private bool ConstructPath(int startVertex, int endVertex, int pathMask, ref int pathIndex)
        {
            int currentVertex;
            int localPathIndex = 0;
            int currentEdge;

            currentEdge = GetAdjacentEdges(startVertex, pathMask);
            // A zero group means the chain was cut by RemoveEdge or never covered this vertex, and
            // the walk fails.
            while (currentEdge > 0)
            {
                currentVertex = GetDestinationVertex(currentEdge);

                if (currentVertex == endVertex)
                {
                    // Only the corners between start and end are added to the path. The sub-path
                    // ends themselves are written by the caller.
                    pathIndex += localPathIndex;
                    return true;
                }

                this.SetPathPoint(pathIndex + localPathIndex, this.vertices[currentVertex]);
                ++localPathIndex;

                currentEdge = GetAdjacentEdges(currentVertex, pathMask);
            }

            return false;
        }

        /// <summary>
        /// Visits the sides 0-1, 1-2, 2-3 and 3-0, where next wraps 3 back to 0, and deletes both
        /// directions of any side the helper says contains a directed end of the whole connector.
        /// </summary>
        private void RemoveBlockedEdges(ref int pathMask, Point pathOrigin, Point pathDestination, RoutingDirection originDirection, RoutingDirection destinationDirection)
        {
            int vertexCount = this.vertices.Length;
            for (int i = 0; i < vertexCount; ++i)
            {
                int next = i < vertexCount - 1 ? i + 1 : 0;
                // The original ends are tested, not the stubs, and ends with direction All never
                // block a side.
                if (originDirection != RoutingDirection.All && OrthogonalRoutingHelper.ContainsPoint(this.vertices[i], this.vertices[next], pathOrigin)
                    || destinationDirection != RoutingDirection.All && OrthogonalRoutingHelper.ContainsPoint(this.vertices[i], this.vertices[next], pathDestination))
                {
                    RemoveEdge(i, next, ref pathMask);
                    RemoveEdge(next, i, ref pathMask);
                }
            }
        }

        #endregion

        #region Vertex manipulation methods

        /// <summary>
        /// Fills all four corners of an axis-aligned rectangle with start and end on two of them.
        /// Example: start (0,0), end (10,20) gives start 0, end 2, corner 1 = (10,0) and corner 3 =
        /// (0,20).
        /// </summary>
        private void ConstructVertices(Point start, Point end, out int startIndex, out int endIndex)
        {
            if (start.X == end.X)
            {
                // For vertically aligned points, the rectangle is the minimum segment length wide,
                // to the right of them, so the fallback chain can detour around a straight
                // segment.
                double pivotPoint = start.X + this.minimumSegmentLength;
                if (start.Y < end.Y)
                {
                    startIndex = UpperLeftCorner;
                    endIndex = LowerLeftCorner;
                    this.vertices[UpperRightCorner] = new Point(pivotPoint, start.Y);
                    this.vertices[LowerRightCorner] = new Point(pivotPoint, end.Y);
                }
                else
                {
                    startIndex = LowerLeftCorner;
                    endIndex = UpperLeftCorner;
                    this.vertices[UpperRightCorner] = new Point(pivotPoint, end.Y);
                    this.vertices[LowerRightCorner] = new Point(pivotPoint, start.Y);
                }
            }
            else if (start.Y == end.Y)
            {
                // For horizontally aligned points, the detour rectangle sits above them, toward
                // smaller Y.
                double pivotPoint = start.Y - this.minimumSegmentLength;
                if (start.X < end.X)
                {
                    startIndex = LowerLeftCorner;
                    endIndex = LowerRightCorner;
                    this.vertices[UpperLeftCorner] = new Point(start.X, pivotPoint);
                    this.vertices[UpperRightCorner] = new Point(end.X, pivotPoint);
                }
                else
                {
                    startIndex = LowerRightCorner;
                    endIndex = LowerLeftCorner;
                    this.vertices[UpperLeftCorner] = new Point(end.X, pivotPoint);
                    this.vertices[UpperRightCorner] = new Point(start.X, pivotPoint);
                }
            }
            else if (start.X < end.X)
            {
                if (start.Y < end.Y)
                {
                    startIndex = UpperLeftCorner;
                    endIndex = LowerRightCorner;
                    this.vertices[UpperRightCorner] = new Point(end.X, start.Y);
                    this.vertices[LowerLeftCorner] = new Point(start.X, end.Y);
                }
                else
                {
                    startIndex = LowerLeftCorner;
                    endIndex = UpperRightCorner;
                    this.vertices[UpperLeftCorner] = new Point(start.X, end.Y);
                    this.vertices[LowerRightCorner] = new Point(end.X, start.Y);
                }
            }
            else
            {
                if (start.Y < end.Y)
                {
                    startIndex = UpperRightCorner;
                    endIndex = LowerLeftCorner;
                    this.vertices[UpperLeftCorner] = new Point(end.X, start.Y);
                    this.vertices[LowerRightCorner] = new Point(start.X, end.Y);
                }
                else
                {
                    startIndex = LowerRightCorner;
                    endIndex = UpperLeftCorner;
                    this.vertices[UpperRightCorner] = new Point(start.X, end.Y);
                    this.vertices[LowerLeftCorner] = new Point(end.X, start.Y);
                }
            }

            // Start and end are written last, onto their own corners, which the branches above
            // left untouched.
            this.vertices[startIndex] = start;
            this.vertices[endIndex] = end;
        }

        #endregion

        #region Path manipulation methods

        /// <summary>
        /// Clears one direction only. RemoveBlockedEdges calls it twice to remove a side both ways.
        /// </summary>
        private static void RemoveEdge(int edgeSource, int edgeDestination, ref int pathMask)
        {
            int edgeMask = GetEdgeMask(edgeSource, edgeDestination);
            int negEdgeMask = ~edgeMask;
            int newPathMask = pathMask & negEdgeMask;
            pathMask = newPathMask;
        }

        /// <summary>
        /// Example: source 1 and destination 2 give bit 6, value 64.
        /// </summary>
        private static int GetEdgeMask(int source, int destination)
        {
            int bitIndex = source * MaxVertexCount + destination;
            return 1 << bitIndex;
        }

        /// <summary>
        /// Example: vertex 3 shifts the mask right by 12, and &amp; 0x0F keeps bits 12 to 15, the
        /// edges leaving vertex 3.
        /// </summary>
        private static int GetAdjacentEdges(int vertex, int pathMask)
        {
            int rightShift = vertex * MaxVertexCount;
            return (pathMask >> rightShift) & 0x0F;
        }

        /// <summary>
        /// Maps a group of bits that has exactly one edge set to that edge's target corner. Groups
        /// with several edges set throw ArgumentException, and ConstructPath never passes zero.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Invalid parameter verification is missing.")]
        private static int GetDestinationVertex(int edge)
        {
            int vertex;
            switch (edge)
            {
                case EdgeToVertex0: vertex = UpperLeftCorner; break;
                case EdgeToVertex1: vertex = UpperRightCorner; break;
                case EdgeToVertex2: vertex = LowerRightCorner; break;
                case EdgeToVertex3: vertex = LowerLeftCorner; break;
                default: throw new ArgumentException(Resources.InvalidEdgeParameterFormat(edge));
            }
            return vertex;
        }

        #endregion
    }
}
