using System.Windows;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Edge mover for right angle connectors
    /// </summary>
    public class RightAngleEdgeMover : ConnectorEdgeMover
    {
        /// <summary>
        /// Minimum length of a single segment of the connector in canvas unit
        /// </summary>
        private double minimumSegmentLength;

        /// <summary>
        /// Whether this mover is currently performing a movement operation
        /// </summary>
        private bool isOperationOngoing;

        /// <summary>
        /// Start point index of the edge being moved
        /// </summary>
        private int startIndex;

        /// <summary>
        /// End point index of the edge being moved
        /// </summary>
        private int endIndex;

        /// <summary>
        /// Points currently being updated
        /// </summary>
        private PointCollection currentPoints;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="minimumLength">Minimum length of a single segment of the connector in canvas unit</param>
        public RightAngleEdgeMover(double minimumLength)
        {
            this.minimumSegmentLength = minimumLength;
        }

        /// <summary>
        /// Acquire the configurations that are needed prior to moving edges
        /// </summary>
        /// <param name="edge">Index of the edge to be moved</param>
        /// <param name="points">Points of the connector being changed</param>
        public override void StartMovement(int edge, PointCollection points)
        {
            if (this.isOperationOngoing)
            {
                // Start and end must be paired; a second start without EndMovement is refused so
                // the inserted points are not doubled.
                throw new System.ArgumentException(Properties.Resources.InvalidOperation);
            }

            if (null == points || 0 == points.Count)
            {
                throw new System.ArgumentException(Properties.Resources.InvalidObjectReferenceFormat("PointCollection"));
            }

            // An edge joins points edge and edge + 1, so valid edges run from 0 to Count - 2; a
            // single point allows no edge and is rejected here.
            if (edge < 0 || edge > points.Count - 2)
            {
                throw new System.ArgumentException(Properties.Resources.InvalidEdgeParameterFormat(edge));
            }

            // Acquire parameters
            this.startIndex = edge;
            this.endIndex = edge + 1;
            // The caller's collection is edited in place; the same instance is returned from
            // MoveEdge and EndMovement.
            this.currentPoints = points;

            // Start direction is set to N/S/E/W and the first line is the one being moved
            if (0 == this.startIndex && RoutingDirection.All != this.StartDirection)
            {
                // Add double points so as to obtain a gap in the middle (same approach is used for the end point)
                Point startExtensionPoint = 
                    OrthogonalRoutingHelper.GetOrthogonalPoint(this.currentPoints[0], this.StartDirection, this.minimumSegmentLength);

                // Two identical points are inserted so that the moved segment is split from the
                // fixed stub at the start; e.g. [P0, P1, ...] becomes [P0, S, S, P1, ...], leaving
                // P0 to S pointing in StartDirection with the moved edge now at indices 2 and 3.
                this.currentPoints.Insert(1, startExtensionPoint);
                this.currentPoints.Insert(1, startExtensionPoint);

                this.startIndex = 2;
                this.endIndex = 3;
            }

            // End direction is set to N/S/E/W and the last line is the one being moved
            if (this.endIndex == this.currentPoints.Count - 1 && RoutingDirection.All != this.EndDirection)
            {
                Point endExtensionPoint =
                    OrthogonalRoutingHelper.GetOrthogonalPoint(this.currentPoints[this.endIndex], this.EndDirection, this.minimumSegmentLength);

                // Inserting twice at the same index puts both copies just before the original end
                // point, giving a zero-length joint that the move can open and a stub that keeps
                // EndDirection.
                this.currentPoints.Insert(this.endIndex, endExtensionPoint);
                this.currentPoints.Insert(this.endIndex, endExtensionPoint);
            }

            this.isOperationOngoing = true;
        }

        /// <summary>
        /// Move the edge being manipulated by the horizontal and vertival changes
        /// </summary>
        /// <param name="horizontalChange">Horizontal length to move the edge toward the right</param>
        /// <param name="verticalChange">Vertical length to move the edge toward the bottom</param>
        /// <returns>Points after the edge has been moved</returns>
        public override PointCollection MoveEdge(double horizontalChange, double verticalChange)
        {
            if (!this.isOperationOngoing)
            {
                throw new System.ArgumentException(Properties.Resources.InvalidOperation);
            }

            // Move the line specified about the specified amounts
            this.MoveLineSegment(this.startIndex, this.endIndex, horizontalChange, verticalChange, this.currentPoints);

            return this.currentPoints;
        }

        /// <summary>
        /// Finalize the edge manipulation by removing unnecessary points
        /// </summary>
        /// <returns>Points with unnecessary points removed</returns>
        public override PointCollection EndMovement()
        {
            if (!this.isOperationOngoing)
            {
                throw new System.ArgumentException(Properties.Resources.InvalidOperation);
            }
            // Cleared before cleanup so the mover can be started again even if removing points
            // throws.
            this.isOperationOngoing = false;

            // Remove unnecessary points
            OrthogonalRoutingHelper.RemoveUnnecessaryPoints(this.currentPoints);

            return this.currentPoints;
        }

        /// <summary>
        /// Move the line specified about the specified amounts
        /// </summary>
        /// <param name="startIndex">Start point of the line to be moved</param>
        /// <param name="endIndex">End point of the line to be moved</param>
        /// <param name="horizontalChange">Horizontal length to move the line toward the right</param>
        /// <param name="verticalChange">Vertical length to move the line toward the bottom</param>
        /// <param name="points">Points from which the line is specified</param>
        private void MoveLineSegment(int startIndex, int endIndex, double horizontalChange, double verticalChange, PointCollection points)
        {
            // Distinguish between horizontal and verticle lines and make changes accordingly
            Point newLocationStart = points[startIndex];
            Point newLocationEnd = points[endIndex];

            // A vertical edge (equal X) moves only sideways and a horizontal one only up or down,
            // so right angles stay; the other part of the change is ignored. A zero-length edge
            // counts as vertical.
            if (newLocationStart.X == newLocationEnd.X)
            {
                // Edge being manipulated is on X coordinate
                newLocationStart.X += horizontalChange;
                newLocationEnd.X += horizontalChange;
            }
            else
            {
                // Edge being manipulated is on Y coordinate
                newLocationStart.Y += verticalChange;
                newLocationEnd.Y += verticalChange;
            }

            // Point is a value type, so the edited copies must be written back into the
            // collection.
            points[startIndex] = newLocationStart;
            points[endIndex] = newLocationEnd;
        }
    }
}
