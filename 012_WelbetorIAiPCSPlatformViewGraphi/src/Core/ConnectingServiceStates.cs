using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>
    /// Implement when state is transacting
    /// </summary>
    class ConnectingServiceTransactingState : IConnectingServiceState
    {
        #region field

        /// <summary>
        /// Name of this state
        /// </summary>
        private static readonly string Name = "Transacting State";

        /// <summary>
        /// Connecting service
        /// </summary>
        private ConnectingService connectingService;

        /// <summary>
        /// Service table
        /// </summary>
        private ConnectingServiceTable serviceTable;

        /// <summary>
        /// List of changed graphic component
        /// </summary>
        private List<FrameworkElement> changedGraphicComponents;

        /// <summary>
        /// List of changed connector
        /// </summary>
        private List<IConnector> changedConnectors;

        /// <summary>
        /// List of connector need be ignore
        /// </summary>
        private List<IConnector> toIgnoreChangedConnectors;

        /// <summary>
        /// List of moved connector point
        /// </summary>
        private List<Guid> movedConnectionPoints;

        /// <summary>
        /// List of added graphic component
        /// </summary>
        private List<FrameworkElement> addedGraphicComponents;

        /// <summary>
        /// List of added connector
        /// </summary>
        private List<IConnector> addedConnectors;

        /// <summary>
        /// List of removed graphic component
        /// </summary>
        private List<FrameworkElement> removedGraphicComponents;

        /// <summary>
        /// List of removed connector
        /// </summary>
        private List<IConnector> removedConnectors;

        #endregion
        #region constructor
        /// <summary>
        /// Constructor for <see cref="ConnectingServiceTransactingState"/>.
        /// </summary>
        /// <param name="connectingService">Connection service object instance.</param>
        /// <param name="serviceTable">Connection service table instance.</param>
        public ConnectingServiceTransactingState(ConnectingService connectingService, ConnectingServiceTable serviceTable)
        {
            this.connectingService = connectingService;
            this.serviceTable = serviceTable;
            this.changedGraphicComponents = new List<FrameworkElement>();
            this.changedConnectors = new List<IConnector>();
            this.toIgnoreChangedConnectors = new List<IConnector>();
            this.movedConnectionPoints = new List<Guid>();
            this.addedGraphicComponents = new List<FrameworkElement>();
            this.addedConnectors = new List<IConnector>();
            this.removedGraphicComponents = new List<FrameworkElement>();
            this.removedConnectors = new List<IConnector>();
        }

        #endregion
        #region method

        /// <summary>
        /// toString method to return State name.
        /// </summary>
        /// <returns>State name.</returns>
        public override string ToString()
        {
            return Name;
        }

        #region interface implement
        /// <summary>
        /// Called when [Open] service.
        /// </summary>
        public void Open()
        {
            // reset all lists first
            this.ResetLists();
        }

        /// <summary>
        /// Called when [Close] service.
        /// </summary>
        public void Close()
        {
            // Connectors whose points or end point connection changed during the edit are dropped
            // from the moved list first, so the moved-connector pass below never disconnects an
            // end that the user deliberately reattached.
            this.RemoveIgnorableChangedConnectors();
            // Removals run before additions so that a pasted component reusing a Guid of a
            // component removed in the same edit is checked against the table after the old owner
            // is gone.
            this.ProcessRemovedComponents();
            this.ProcessAddedComponents();
            // Changed components run last so that moved connection points are resolved against
            // components and connectors registered in this same close.
            this.ProcessChangedComponents();
            // Lists are cleared only after all processing, so the next edit starts empty even when
            // this one had nothing to do.
            this.ResetLists();
        }

        /// <summary>
        /// Handles addition of connector.
        /// </summary>
        /// <param name="connector">Instance of connector.</param>
        public void HandleConnectorAdded(IConnector connector)
        {
            // case where a component is only removed
            if (this.removedConnectors.Contains(connector))
            {
                // A connector removed and then added again in the same edit cancels out: it is
                // still registered, so it is neither unregistered nor registered again.
                this.removedConnectors.Remove(connector);
                return;
            }

            // add to list of added component
            this.addedConnectors.Add(connector);
        }

        /// <summary>
        /// Handles removal of connector
        /// </summary>
        /// <param name="connector">Instance of connector</param>
        public void HandleConnectorRemoved(IConnector connector)
        {
            // a connector added in this same edit is no longer to be registered at close
            this.addedConnectors.Remove(connector);

            // add to list of removed component
            this.removedConnectors.Add(connector);
        }

        /// <summary>
        /// Handles moving of connector
        /// </summary>
        /// <param name="connector">Instance of connector</param>
        public void HandleConnectorMoved(IConnector connector)
        {
            // add to list of moved component
            if (!this.changedConnectors.Contains(connector))
            {
                // Each connector is kept once however many move events arrive during the edit.
                this.changedConnectors.Add(connector);
            }
        }

        /// <summary>
        /// Handles repositioning of connector points
        /// </summary>
        /// <param name="connector">Instance of connector</param>
        public void HandleConnectorPointsChanged(IConnector connector)
        {
            // add to ignore list for reprocessing
            if (!this.toIgnoreChangedConnectors.Contains(connector))
            {
                // A connector whose end points were repositioned is handled by its own change, so
                // its later whole-connector move must not detach it at close.
                this.toIgnoreChangedConnectors.Add(connector);
            }
        }

        /// <summary>
        /// Handles change of end point connection guid
        /// </summary>
        /// <param name="connector">Connector object instance.</param>
        /// <param name="oldGuid">Guid of old connection point that the old connector end point was connected to.</param>
        /// <param name="newGuid">Guid of new connection point that the connector end point is connecting to.</param>
        public void HandleEndPointConnectionChanged(IConnector connector, Guid oldGuid, Guid newGuid)
        {
            // The service is told at once, while the edit is open; only the moved-connector
            // handling waits for close.
            this.connectingService.OnEndPointConnectionUpdated(connector, oldGuid, newGuid);

            // add to ignore list for reprocessing
            if (!this.toIgnoreChangedConnectors.Contains(connector))
            {
                this.toIgnoreChangedConnectors.Add(connector);
            }
        }

        /// <summary>
        /// Handles addition of graphic component.
        /// </summary>
        /// <param name="component">Instance of graphic component</param>
        public void HandleGraphicComponentAdded(FrameworkElement component)
        {
            // case where a component is only removed
            if (this.removedGraphicComponents.Contains(component))
            {
                // A component removed and then added again in the same edit cancels out, so it
                // keeps its registration and attached connectors.
                this.removedGraphicComponents.Remove(component);
                return;
            }

            // add to list of added component
            this.addedGraphicComponents.Add(component);
        }

        /// <summary>
        /// Handles removal of graphic component.
        /// </summary>
        /// <param name="component">Instance of graphic component</param>
        public void HandleGraphicComponentRemoved(FrameworkElement component)
        {
            // a component added in this same edit is no longer to be registered at close
            this.addedGraphicComponents.Remove(component);

            // add to list of removed component
            this.removedGraphicComponents.Add(component);
        }

        /// <summary>
        ///  Handles moving of graphic component.
        /// </summary>
        /// <param name="component">Instance of graphic component</param>
        public void HandleGraphicComponentMoved(FrameworkElement component)
        {
            // add to list of moved component
            if (!this.changedGraphicComponents.Contains(component))
            {
                this.changedGraphicComponents.Add(component);
            }
        }

        /// <summary>
        /// Handles addition of connection point to <see cref="ConnectingService"/> object instance.
        /// </summary>
        /// <param name="owningComponent">Graphic component that owns the connection point.</param>
        /// <param name="guid">Guid of connection point.</param>
        public void HandleConnectionPointAdded(FrameworkElement owningComponent, Guid guid)
        {
            // Connection points are registered at once even while transacting, so a later owner
            // lookup or duplicate check in this edit can find them.
            this.serviceTable.RegisterConnectionPoint(guid, owningComponent);
        }

        /// <summary>
        /// Handles removal of connection point from <see cref="ConnectingService"/> object instance.
        /// </summary>
        /// <param name="guid">Guid of connection point.</param>
        public void HandleConnectionPointRemoved(Guid guid)
        {
            // Attached connectors are detached before the point is unregistered, while the table
            // can still list the connections of this Guid.
            this.RemoveAttachedConnectors(guid);
            this.serviceTable.UnregisterConnectionPoint(guid);
        }

        /// <summary>
        /// Handles moving of connection point of a connector.
        /// </summary>
        /// <param name="guid">Guid of moved connection point. </param>
        public void HandleConnectionPointMoved(Guid guid)
        {
            if (!this.movedConnectionPoints.Contains(guid))
            {
                this.movedConnectionPoints.Add(guid);
            }
        }
        #endregion


        /// <summary>
        /// Clears all lists
        /// </summary>
        private void ResetLists()
        {
            this.addedGraphicComponents.Clear();
            this.addedConnectors.Clear();

            this.removedGraphicComponents.Clear();
            this.removedConnectors.Clear();

            this.changedGraphicComponents.Clear();
            this.changedConnectors.Clear();

            this.toIgnoreChangedConnectors.Clear();
            this.movedConnectionPoints.Clear();
        }

        /// <summary>
        /// Removes the changed connectors contained in ignorable list
        /// </summary>
        private void RemoveIgnorableChangedConnectors()
        {
            // For example, if connectors A and B both moved and B also had its points changed,
            // only A is left to process.
            foreach (IConnector connector in this.toIgnoreChangedConnectors)
            {
                if (this.changedConnectors.Contains(connector))
                {
                    // remove to prevent further processing
                    this.changedConnectors.Remove(connector);
                }
            }
        }

        /// <summary>
        /// Processes all removed components
        /// </summary>
        private void ProcessRemovedComponents()
        {
            // Removed connectors
            foreach (IConnector connector in this.removedConnectors)
            {
                // Removed connectors are unregistered before removed components, so their
                // connections are already gone when attached connectors are looked up below.
                this.connectingService.UnregisterConnector(connector);
            }

            // Removed graphic components
            foreach (FrameworkElement comp in this.removedGraphicComponents)
            {
                // Connectors still attached to a removed component are detached first, since its
                // connection points are about to be unregistered.
                this.RemoveAttachedConnectors(comp);
                this.connectingService.UnregisterGraphicComponent(comp);
            }
        }

        /// <summary>
        /// Processes all added components
        /// </summary>
        private void ProcessAddedComponents()
        {
            // Added graphic components
            foreach (FrameworkElement comp in this.addedGraphicComponents)
            {
                // Guids are made unique before the component is registered; otherwise a dropped or
                // pasted copy would share Guids with the component it came from.
                this.EnsureUniqueConnectionPoints(comp, this.addedConnectors);
                this.connectingService.RegisterGraphicComponent(comp);
            }

            // added connectors
            foreach (IConnector connector in this.addedConnectors)
            {
                // Only validate connections with pre-existing connectors 
                // Meaning we don't check connections of connector from a copy/paste
                if (ConnectorProperties.GetIsFreshInstance((object)connector as DependencyObject) == false)
                {
                    // Only connectors that are not fresh instances are checked; a fresh instance
                    // keeps its end connections.
                    this.EnsureValidEndPointConnections(connector, this.addedGraphicComponents);
                }

                // Every added connector is registered, whether or not an end was detached above.
                this.connectingService.RegisterConnector(connector);
            }
        }

        /// <summary>
        /// Processes all changed components
        /// </summary>
        private void ProcessChangedComponents()
        {
            ConnectionPointCollection points;
            Guid guid;

            // Moved graphic component
            foreach (FrameworkElement comp in this.changedGraphicComponents)
            {
                // A moved component moves all its connection points, so each point that has
                // connections is queued for the final pass.
                points = ConnectorProperties.GetConnectionPoints(comp);

                // Handle graphic component that do not have connection point
                if (points == null)
                {
                    continue;
                }

                // Get the inner connection point
                foreach (ConnectionPointInformation cpi in points)
                {
                    guid = cpi.Guid;

                    if (this.serviceTable.HasConnections(guid))
                    {
                        // No duplicate check is made here, so a Guid can appear twice and be
                        // reported twice below.
                        this.movedConnectionPoints.Add(guid);
                    }
                }
            }

            Panel parent;
            // Moved connector
            foreach (IConnector connector in this.changedConnectors)
            {
                // A connector inside a group moves with the group, so its connected points are
                // treated as moved rather than detached.
                parent = DesignerHelper.GetParent(connector as UIElement);
                // Case where connector is within a group
                if (DesignerHelper.IsGroup(parent))
                {
                    // add guid of first connection point
                    guid = connector.FirstConnectionPointGuid;
                    if (guid != Guid.Empty && !this.movedConnectionPoints.Contains(guid))
                    {
                        this.movedConnectionPoints.Add(guid);
                    }

                    // add guid of second connection point
                    guid = connector.SecondConnectionPointGuid;
                    if (guid != Guid.Empty && !this.movedConnectionPoints.Contains(guid))
                    {
                        this.movedConnectionPoints.Add(guid);
                    }
                }
                else
                {

                    // disconnect any end point of connected to first connection point

                    guid = connector.FirstConnectionPointGuid;
                    // An end whose point did not move with it is detached; an end whose point also
                    // moved keeps its connection.
                    if (guid != Guid.Empty && !this.movedConnectionPoints.Contains(guid))
                    {
                        connector.DisconnectEndPoint(ConnectorEndPointId.FirstEndPoint);
                    }

                    // disconnect any end point of connected to second connection point

                    guid = connector.SecondConnectionPointGuid;
                    // Same rule for the second end.
                    if (guid != Guid.Empty && !this.movedConnectionPoints.Contains(guid))
                    {
                        connector.DisconnectEndPoint(ConnectorEndPointId.SecondEndPoint);
                    }
                }
            }

            // Check connection of moved connection point
            foreach (Guid guid1 in this.movedConnectionPoints)
            {
                // Each collected point is reported after all detaching above, so only connections
                // that still hold are updated.
                this.connectingService.OnConnectionPointMoved(guid1);
            }
        }

        /// <summary>
        /// Ensure all connection points are unique. This is useful in the situation where 
        /// the user selected a graphic component from the toolbox and dropped on a drawing 
        /// canvas. In such cases the guid of the connection points should re-generated.
        /// </summary>
        /// <param name="graphicComponent">Instance of graphic component</param>
        /// <param name="newConnectors">List of connector that contains connection. This will be updated if there are 
        /// changed connection points.</param>
        private void EnsureUniqueConnectionPoints(FrameworkElement graphicComponent, List<IConnector> newConnectors)
        {
            // Get the connection points
            ConnectionPointCollection points = ConnectorProperties.GetConnectionPoints(graphicComponent);

            // Handle graphic component that do not have connection point
            if (points == null)
            {
                return;
            }

            // Iterate through the connection points to check for duplicates in the registered ConnectionPoints in the
            // ConnectingService.
            foreach (ConnectionPointInformation p in points)
            {
                // Case where connection point is duplicated
                if (this.serviceTable.IsConnectionPointRegistered(p.Guid))
                {
                    // Utilizing a temporary for old Guid for readability.
                    Guid oldGuid = p.Guid;

                    // Generate new unique Guid
                    Guid newGuid = Guid.NewGuid();

                    // Update new connectors with the new connection point Guid if the connection point 
                    // with old Guid is connected
                    foreach (IConnector connector in newConnectors)
                    {
                        // Added connectors pointing at the old Guid are updated too, so a pasted
                        // connector stays attached to the pasted copy and not to the original.
                        if (connector.FirstConnectionPointGuid == oldGuid)
                        {
                            connector.FirstConnectionPointGuid = newGuid;
                        }

                        // Both ends are checked independently; a connector with both ends on the
                        // same point gets both updated.
                        if (connector.SecondConnectionPointGuid == oldGuid)
                        {
                            connector.SecondConnectionPointGuid = newGuid;
                        }
                    }

                    // Set the new Guid
                    p.Guid = newGuid;
                }
            }
        }

        /// <summary>
        /// Ensures a valid connection. Checks if the connection point connected are within.
        /// Added (New) graphic component. If not disconnect and wait until user connects.
        /// </summary>
        /// <param name="connector">Instance of Connector.</param>
        /// <param name="newGraphicComponents">List of new graphic components instance.</param>
        private void EnsureValidEndPointConnections(IConnector connector, List<FrameworkElement> newGraphicComponents)
        {
            // Validate first connection point if it is connected
            if (connector.FirstConnectionPointGuid != Guid.Empty)
            {
                // Retrieve the owner of the connection point
                FrameworkElement owner = this.serviceTable.GetConnectionPointOwner(connector.FirstConnectionPointGuid);

                // Case where owner is not a newly added graphic component
                if (newGraphicComponents.Contains(owner) == false)
                {
                    // Disconnect since the owner of the ConnectionPoint it was connected could be removed from Copy & Paste
                    connector.DisconnectEndPoint(ConnectorEndPointId.FirstEndPoint);
                }
            }

            // Validate second connection point if it is connected
            if (connector.SecondConnectionPointGuid != Guid.Empty)
            {
                // Retrieve the owner of the connection point
                FrameworkElement owner = this.serviceTable.GetConnectionPointOwner(connector.SecondConnectionPointGuid);

                // Case where owner is not a newly added graphic component
                if (newGraphicComponents.Contains(owner) == false)
                {
                    // Disconnect since the owner of the ConnectionPoint it was connected could be removed from Copy & Paste
                    connector.DisconnectEndPoint(ConnectorEndPointId.SecondEndPoint);
                }
            }
        }

        /// <summary>
        /// Removes connectors attached to any connection point of graphic component
        /// </summary>
        /// <param name="component">Instance of graphic component</param>
        private void RemoveAttachedConnectors(FrameworkElement component)
        {
            // Get the connection points
            ConnectionPointCollection points = ConnectorProperties.GetConnectionPoints(component);

            // Handle graphic component that do not have connection point
            if (points == null)
            {
                return;
            }
            // Iterate through the connection points to remove all its associated connectors
            foreach (ConnectionPointInformation p in points)
            {
                // remove all attached connections
                this.RemoveAttachedConnectors(p.Guid);
            }
        }

        /// <summary>
        /// Removes connectors attached to a connection point Guid
        /// </summary>
        /// <param name="guid">Guid of connection point</param>
        private void RemoveAttachedConnectors(Guid guid)
        {
            // get all connections
            if (this.serviceTable.HasConnections(guid))
            {
                // This is added to a temporary local variable since the call to disconnect will
                // eventually update the connectionPoints table used below
                List<IConnector> connections = new List<IConnector>(this.serviceTable.GetConnections(guid));
                // The connections are copied first because disconnecting changes the table being
                // iterated.
                foreach (IConnector c in connections)
                {
                    // An end matching the Guid on the first end is detached; any other listed
                    // connector is taken to be attached by its second end.
                    if (c.FirstConnectionPointGuid == guid)
                    {
                        c.DisconnectEndPoint(ConnectorEndPointId.FirstEndPoint);
                    }
                    else
                    {
                        c.DisconnectEndPoint(ConnectorEndPointId.SecondEndPoint);
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Implement when state is idle
    /// </summary>
    class ConnectingServiceIdleState : IConnectingServiceState
    {
        #region fields

        /// <summary>
        /// Name of this state
        /// </summary>
        private static readonly string Name = "Idle State";

        /// <summary>
        /// Connecting service
        /// </summary>
        private ConnectingService connectingService;

        /// <summary>
        /// Service table
        /// </summary>
        private ConnectingServiceTable serviceTable;

        #endregion
        #region constructor

        /// <summary>
        /// Constructor for <see cref="ConnectingServiceIdleState"/> instance.
        /// </summary>
        /// <param name="connectingService">Connection service instance.</param>
        /// <param name="serviceTable">Connection service table instance.</param>
        public ConnectingServiceIdleState(ConnectingService connectingService, ConnectingServiceTable serviceTable)
        {
            this.connectingService = connectingService;
            this.serviceTable = serviceTable;
        }

        /// <summary>
        /// toString method to return State name.
        /// </summary>
        /// <returns>State name.</returns>
        public override string ToString()
        {
            return Name;
        }
        #endregion
        #region method
        /// <summary>
        /// Handles the addition of the <see cref="IConnector"/> object.
        /// </summary>
        /// <param name="connector">Connector instance whose end points is to be registered.</param>
        public void HandleConnectorAdded(IConnector connector)
        {
            this.connectingService.RegisterConnector(connector);
        }

        /// <summary>
        /// Handles the removal of the <see cref="IConnector"/> object.
        /// </summary>
        /// <param name="connector">Connector instance whose end points is to be unregistered.</param>
        public void HandleConnectorRemoved(IConnector connector)
        {
            this.connectingService.UnregisterConnector(connector);
        }

        /// <summary>
        /// Handles moving of <see cref="IConnector"/> object instance.
        /// </summary>
        /// <param name="connector">Connector instance to be moved.</param>
        public void HandleConnectorMoved(IConnector connector)
        {
            // do nothing...
        }

        /// <summary>
        /// Handles repositioning of <see cref="IConnector"/> object end points.
        /// </summary>
        /// <param name="connector">Connector instance to be moved.</param>
        public void HandleConnectorPointsChanged(IConnector connector)
        {	
            // do nothing...
        }

        /// <summary>
        /// Handles change of end point connection guid
        /// </summary>
        /// <param name="connector">Connector object instance.</param>
        /// <param name="oldGuid">Guid of old connection point that the old connector end point was connected to.</param>
        /// <param name="newGuid">Guid of new connection point that the connector end point is connecting to.</param>
        public void HandleEndPointConnectionChanged(IConnector connector, Guid oldGuid, Guid newGuid)
        {
            this.connectingService.OnEndPointConnectionUpdated(connector, oldGuid, newGuid);

        }

        /// <summary>
        /// Handles the addition of the graphic component.
        /// </summary>
        /// <param name="component">Newly added graphic component.</param>
        public void HandleGraphicComponentAdded(FrameworkElement component)
        {
            this.connectingService.RegisterGraphicComponent(component);
        }

        /// <summary>
        /// Handles the removal of the graphic component.
        /// </summary>
        /// <param name="component">Removed graphic component.</param>
        public void HandleGraphicComponentRemoved(FrameworkElement component)
        {
            this.connectingService.UnregisterGraphicComponent(component);
        }

        /// <summary>
        /// Handles the change (movement) of the graphic component.
        /// </summary>
        /// <param name="component">Moved graphic component.</param>
        public void HandleGraphicComponentMoved(FrameworkElement component)
        {
            // do nothing...
        }

        /// <summary>
        /// Handles addition of connection point to <see cref="ConnectingService"/> object instance.
        /// </summary>
        /// <param name="owningComponent">Graphic component that owns the connection point.</param>
        /// <param name="guid">Guid of connection point.</param>
        public void HandleConnectionPointAdded(FrameworkElement owningComponent, Guid guid)
        {
            this.serviceTable.RegisterConnectionPoint(guid, owningComponent);
        }

        /// <summary>
        /// Handles removal of connection point from <see cref="ConnectingService"/> object instance.
        /// </summary>
        /// <param name="guid">Guid of connection point.</param>
        public void HandleConnectionPointRemoved(Guid guid)
        {
            this.serviceTable.UnregisterConnectionPoint(guid);
        }

        /// <summary>
        /// Handles moving of connection point of a connector.
        /// </summary>
        /// <param name="guid">Guid of moved connection point.</param>
        public void HandleConnectionPointMoved(Guid guid)
        {
           // do nothing...
        }
        #endregion
    }
}
