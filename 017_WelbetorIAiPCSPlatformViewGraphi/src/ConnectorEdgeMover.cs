using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Moves one edge (segment) of a connector's point list while a control point is dragged:
    /// <see cref="StartMovement"/> takes the edge and the points, each <see cref="MoveEdge"/>
    /// gives the points for the drag offset so far, <see cref="EndMovement"/> gives the final
    /// points. The directions are those the connector's ends must keep.
    /// </summary>
    public abstract class ConnectorEdgeMover
    {
        private RoutingDirection startDirection;

        private RoutingDirection endDirection;

        /// <summary>Direction the first segment must leave the start point in.</summary>
        public RoutingDirection StartDirection
        {
            get { return this.startDirection; }
            set { this.startDirection = value; }
        }

        /// <summary>Direction the last segment must leave the end point in.</summary>
        public RoutingDirection EndDirection
        {
            get { return this.endDirection; }
            set { this.endDirection = value; }
        }

        public abstract void StartMovement(int edge, PointCollection points);

        public abstract PointCollection MoveEdge(double horizontalChange, double verticalChange);

        public abstract PointCollection EndMovement();
    }
}
