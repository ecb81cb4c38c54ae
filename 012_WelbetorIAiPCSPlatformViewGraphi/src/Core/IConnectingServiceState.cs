/*
 * Internal state contract for a connecting service. Each handler reacts to one kind of change
 * among connectors, graphic components and connection points, so one state object receives every
 * event that can affect how connectors attach.
 */
using System;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    interface IConnectingServiceState
    {
        void HandleConnectorAdded(IConnector connector);
        void HandleConnectorRemoved(IConnector connector);
        void HandleConnectorMoved(IConnector connector);
        void HandleConnectorPointsChanged(IConnector connector);
        /// <summary>
        /// Gets both the previous and the new connection point Guid of the changed end.
        /// </summary>
        void HandleEndPointConnectionChanged(IConnector connector, Guid oldGuid, Guid newGuid);

        void HandleGraphicComponentAdded(FrameworkElement component);
        void HandleGraphicComponentRemoved(FrameworkElement component);
        void HandleGraphicComponentMoved(FrameworkElement component);

        /// <summary>
        /// Only the add handler gets the owning component; removal and move identify the point by
        /// Guid alone.
        /// </summary>
        void HandleConnectionPointAdded(FrameworkElement owningComponent, Guid guid);
        void HandleConnectionPointRemoved(Guid guid);
        void HandleConnectionPointMoved(Guid guid);
    }
}
