using System.Windows;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Router of the straight connector: a route is the straight line between its two ends, and
    /// moving an end moves only that point, keeping any points in between.
    /// </summary>
    public class DirectLineRouter : IConnectorRouter
    {
        /// <summary>Adds the start and the end position to the points.</summary>
        public void RoutePoints(Point startPosition, Point endPosition, PointCollection points)
        {
            points.Add(startPosition);
            points.Add(endPosition);
        }

        /// <summary>Replaces the first point.</summary>
        public void MoveStartPoint(Point position, PointCollection points)
        {
            if (points.Count == 0)
            {
                points.Add(position);
                return;
            }
            points[0] = position;
        }

        /// <summary>Replaces the last point.</summary>
        public void MoveEndPoint(Point position, PointCollection points)
        {
            if (points.Count == 0)
            {
                points.Add(position);
                return;
            }
            points[points.Count - 1] = position;
        }
    }
}
