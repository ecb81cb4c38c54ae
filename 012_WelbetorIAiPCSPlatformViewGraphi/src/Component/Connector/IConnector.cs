/*
 * Contract for a connector line whose two end points can be moved to a position and direction on a
 * reference surface, or detached. Each end records the Guid of the connection point it joins, and
 * Points holds the line's path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    public interface IConnector
    {
        void MoveEndPoint(ConnectorEndPointId endPointId, Panel referenceSurface, Point position, Directions direction);
        void DisconnectEndPoint(ConnectorEndPointId endPointId);
        Guid FirstConnectionPointGuid { get; set; }

        Guid SecondConnectionPointGuid { get; set; }

        PointCollection Points { get; set; }
    }
}
