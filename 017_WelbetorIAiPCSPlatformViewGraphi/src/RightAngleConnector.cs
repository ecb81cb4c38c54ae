using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// A class that represents a connector drawn with right angles
    /// </summary>
    [MouseEventStrategy(typeof(RightAngleConnectorMouseEventStrategy))]
    public class RightAngleConnector : IConnectorType
    {
        /// <summary>
        /// A router used for connector positioning
        /// </summary>
        private BasicOrthogonalRouter router;

        /// <summary>
        /// Constructor
        /// </summary>
        public RightAngleConnector()
        {
            // The router is built with 20 canvas units as its argument; every new instance,
            // including each clone, gets the same value, so changing it here changes all
            // right-angle connectors.
            router = new BasicOrthogonalRouter(20d);
        }

        /// <summary>
        /// Gets or sets the line direction on the starting side
        /// </summary>
        public RoutingDirection StartDirection
        {
            // Direction is stored only in the router, so setting it here changes how this
            // connector's router routes points; there is no separate copy to keep in sync.
            get { return router.StartDirection; }
            set { this.router.StartDirection = value; }
        }

        /// <summary>
        /// Gets or sets the line direction on the ending side
        /// </summary>
        public RoutingDirection EndDirection
        {
            get { return router.EndDirection; }
            set { this.router.EndDirection = value; }
        }

        /// <summary>
        /// Gets the router associated with the connector
        /// </summary>
        public IConnectorRouter Router
        {
            // Returned as the interface; callers share this instance rather than a copy, so
            // changes they make through it affect this connector.
            get { return router; }
        }

        /// <summary>
        /// Returns a path geometry across the specified coordinates
        /// </summary>
        /// <param name="points">Points to draw a path across</param>
        /// <param name="pathLength">Length of the path</param>
        /// <returns>Path geometry across the specified coordinates</returns>
        public PathGeometry CreatePathGeometry(PointCollection points, out double pathLength)
        {
            // Right-angle and straight connectors draw the same polyline; the right angles come
            // from the points the router produces, not from the geometry built here.
            PathGeometry pathGeometry = ConnectorCommon.CreatePolylinePathGeometry(points, out pathLength);
            return pathGeometry;
        }

        /// <summary>
        /// Returns a path geometry across the specified coordinates while modifying start and end lines so that
        /// the lines are drawn in the specified directions
        /// </summary>
        /// <param name="points">Points to draw a path across</param>
        /// <param name="drawingStart">Line drawing direction on the starting side</param>
        /// <param name="drawingEnd">Line drawing direction on the ending side</param>
        /// <param name="pathLength">Length of the path</param>
        /// <returns>Path geometry across the specified coordinates</returns>
        public PathGeometry CreatePathGeometry(PointCollection points, Point drawingStart, Point drawingEnd, out double pathLength)
        {
            PathGeometry pathGeometry = ConnectorCommon.CreatePolylinePathGeometry(points, drawingStart, drawingEnd, out pathLength);
            return pathGeometry;
        }

        /// <summary>
        /// Create a copy of the connector
        /// </summary>
        /// <returns>A copy of the connector</returns>
        public object Clone()
        {
            // A fresh router is made and only the two directions are copied, so the clone shares
            // no router state with the original.
            RightAngleConnector newConnector = new RightAngleConnector();
            newConnector.StartDirection = this.StartDirection;
            newConnector.EndDirection = this.EndDirection;

            return newConnector;
        }
    }
}
