using System.Windows;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Interface for a connector type
    /// </summary>
    public interface IConnectorType : System.ICloneable
    {
        /// <summary>
        /// Gets or sets the line direction on the starting side
        /// </summary>
        RoutingDirection StartDirection { get; set; }

        /// <summary>
        /// Gets or sets the line direction on the ending side
        /// </summary>
        RoutingDirection EndDirection { get; set; }

        /// <summary>
        /// Gets the router associated with the connector
        /// </summary>
        IConnectorRouter Router { get; }

        /// <summary>
        /// Returns a path geometry across the specified coordinates
        /// </summary>
        /// <param name="points">Points to draw a path across</param>
        /// <param name="pathLength">Length of the path</param>
        /// <returns>Path geometry across the specified coordinates</returns>
        PathGeometry CreatePathGeometry(PointCollection points, out double pathLength);

        /// <summary>
        /// Returns a path geometry across the specified coordinates while modifying start and end lines so that
        /// the lines are drawn in the specified directions
        /// </summary>
        /// <param name="points">Points to draw a path across</param>
        /// <param name="drawingStart">Line drawing direction on the starting side</param>
        /// <param name="drawingEnd">Line drawing direction on the ending side</param>
        /// <param name="pathLength">Length of the path</param>
        /// <returns>Path geometry across the specified coordinates</returns>
        PathGeometry CreatePathGeometry(PointCollection points, Point drawingStart, Point drawingEnd, out double pathLength);
    }
}
