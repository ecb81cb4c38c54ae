using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// A class that represents a connector drawn as straight lines
    /// </summary>
    [MouseEventStrategy(typeof(StraightConnectorMouseEventStrategy))]
    public class StraightConnector : IConnectorType
    {
        /// <summary>
        /// A router used for connector positioning
        /// </summary>
        private DirectLineRouter router;

        /// <summary>
        /// Kept only as plain fields: the direct-line router does not read them, so they affect
        /// cloning and commands but not routing.
        /// </summary>
        private RoutingDirection startDirection;

        private RoutingDirection endDirection;

        /// <summary>
        /// Constructor
        /// </summary>
        public StraightConnector()
        {
            // No settings are passed, unlike the right-angle router; this router takes no minimum
            // length.
            router = new DirectLineRouter();
        }

        /// <summary>
        /// Gets or sets the line direction on the starting side
        /// </summary>
        public RoutingDirection StartDirection
        {
            get { return this.startDirection; }
            set { this.startDirection = value; }
        }

        /// <summary>
        /// Gets or sets the line direction on the ending side
        /// </summary>
        public RoutingDirection EndDirection
        {
            get { return this.endDirection; }
            set { this.endDirection = value; }
        }

        /// <summary>
        /// Gets the router associated with the connector
        /// </summary>
        public IConnectorRouter Router
        {
            // The shared router instance is returned; it is not copied.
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
            // Uses the same polyline builder as the right-angle connector; straightness comes from
            // the router's points.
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
            // Only the two directions are copied; the clone gets its own new router.
            StraightConnector newConnector = new StraightConnector();
            newConnector.StartDirection = this.StartDirection;
            newConnector.EndDirection = this.EndDirection;

            return newConnector;
        }
    }
}
