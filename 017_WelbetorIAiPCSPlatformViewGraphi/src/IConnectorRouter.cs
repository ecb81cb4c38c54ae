using System.Windows;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Interface for line positioning
    /// </summary>
    public interface IConnectorRouter
    {
        /// <summary>
        /// Route the path from one position to another
        /// </summary>
        /// <param name="startPosition">Start point of the line to be drawn</param>
        /// <param name="endPosition">End point of the line to be drawn</param>
        /// <param name="points">Points that compose the connector</param>
        void RoutePoints(Point startPosition, Point endPosition, PointCollection points);

        /// <summary>
        /// Move the start point to the specified position
        /// </summary>
        /// <param name="position">Position to move the start point to</param>
        /// <param name="points">Points that compose the connector</param>
        void MoveStartPoint(Point position, PointCollection points);

        /// <summary>
        /// Move the end point to the specified position
        /// </summary>
        /// <param name="position">Position to move the end point to</param>
        /// <param name="points">Points that compose the connector</param>
        void MoveEndPoint(Point position, PointCollection points);
    }
}
