/*
 * Tracks which component owns each connection point and which connectors are attached to it, and
 * moves connector ends when their points move. Designer events for components added, removed or
 * changed and for transactions opened or closing become calls on whichever state object is
 * current. The states call back into the internal methods here. Those methods update the shared
 * ConnectingServiceTable, each owner's ConnectionCount and the adorners that draw the points. The
 * Designer property must be set before any of this runs, because its setter hooks every event
 * handler and gives the adorner manager its base visual.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>
    /// Keeps connectors attached to the connection points of the designer's components. Changes
    /// reach the current state: the idle state applies them at once, the transacting state
    /// collects them while a transaction is open and applies them when it closes.
    /// </summary>
    public class ConnectingService : IConnectingService
    {
        /// <summary>
        /// These are compared with ComponentChangedEventArgs.Member.Name in
        /// designer_ComponentChanged, and only an exact string match selects a branch.
        /// </summary>
        private const string ConnectionPointsMember = "ConnectorProperties.ConnectionPoints";
        private const string FirstConnectionPointGuidMember = "FirstConnectionPointGuid";
        private const string SecondConnectionPointGuidMember = "SecondConnectionPointGuid";
        private const string PointsMember = "Points";

        /// <summary>
        /// Members whose change moves a component and so its connection points.
        /// </summary>
        private static readonly string[] MovingMembers = new string[]
        {
            "Canvas.Left", "Canvas.Top", "Width", "Height", "ShapeWidth", "ShapeHeight",
            "RenderTransform", "LayoutTransform"
        };

        private IDesignerSurface designer;
        private ConnectingServiceTable serviceTable;
        private ConnectingServiceIdleState idleState;
        private ConnectingServiceTransactingState transactingState;
        /// <summary>
        /// Every designer event is routed to this state: idleState outside a transaction,
        /// transactingState from TransactionOpened until TransactionClosing.
        /// </summary>
        private IConnectingServiceState currentState;
        private ConnectionPointAdornerManager adornerManager;
        /// <summary>
        /// Points are hidden only while both flags are true, and each setter reapplies that rule to
        /// all adorners.
        /// </summary>
        private bool canHideConnectionPoints = true;
        private bool areConnectionPointsHidden = true;
        private bool isPageSerializationOngoing;
        /// <summary>
        /// Set once the adorners have been added to the surface's adorner layer, so later
        /// visibility changes do not add them again.
        /// </summary>
        private bool adornersAttached;

        /// <summary>
        /// Both states share this one table with the service, and the service starts idle, so
        /// changes made before any transaction reach the idle state.
        /// </summary>
        public ConnectingService()
        {
            serviceTable = new ConnectingServiceTable();
            idleState = new ConnectingServiceIdleState(this, serviceTable);
            transactingState = new ConnectingServiceTransactingState(this, serviceTable);
            currentState = idleState;
            adornerManager = new ConnectionPointAdornerManager();
        }

        #region IDesignerExtensionService Members

        /// <summary>
        /// Can be assigned only once; a second assignment throws InvalidOperationException, so the
        /// handlers are hooked to a single designer.
        /// </summary>
        public IDesignerSurface Designer
        {
            get { return designer; }
            set
            {
                if (designer != null)
                {
                    throw new InvalidOperationException("Designer already exists in ConnectingService.");
                }
                designer = value;
                adornerManager.BaseVisual = designer.Surface;
                designer.ComponentAddedEx += designer_ComponentAddedEx;
                designer.ComponentRemovedEx += designer_ComponentRemovedEx;
                designer.ComponentChanged += designer_ComponentChanged;
                designer.TransactionManager.TransactionOpened += TransactionManager_TransactionOpened;
                designer.TransactionManager.TransactionClosing += TransactionManager_TransactionClosing;
                designer.Surface.IsVisibleChanged += Surface_IsVisibleChanged;
            }
        }

        public Type ServiceType
        {
            get { return typeof(IConnectingService); }
        }

        #endregion

        #region IConnectingService Members

        public IConnectionPoint GetConnectionPoint(Panel referenceSurface, Point position)
        {
            return adornerManager.TryConnectionPointHitTest(referenceSurface, position);
        }

        /// <summary>
        /// Returns null when the component has no adorner.
        /// </summary>
        public IConnectionPoint GetConnectionPoint(FrameworkElement owningComponent, Guid guid)
        {
            ConnectionPointAdorner adorner = adornerManager.GetAdorner(owningComponent);
            if (adorner == null)
            {
                return null;
            }
            return adorner.GetConnectionPoint(guid);
        }

        /// <summary>
        /// While false the connection points stay shown whatever AreConnectionPointsHidden says.
        /// </summary>
        public bool CanHideConnectionPoints
        {
            get { return canHideConnectionPoints; }
            set
            {
                canHideConnectionPoints = value;
                UpdateConnectionPointsVisibility();
            }
        }

        /// <summary>
        /// Setting it reapplies visibility to every adorner even when the value is unchanged;
        /// points are hidden only while CanHideConnectionPoints is also true.
        /// </summary>
        public bool AreConnectionPointsHidden
        {
            get { return areConnectionPointsHidden; }
            set
            {
                areConnectionPointsHidden = value;
                UpdateConnectionPointsVisibility();
            }
        }

        /// <summary>
        /// True between BegineGettingXamlString and EndGettingXamlString; it is a single flag, so
        /// the first End call clears it.
        /// </summary>
        public bool IsPageSerializationOngoing
        {
            get { return isPageSerializationOngoing; }
        }

        #endregion

        #region IDesignerSerializeInformer Members

        public void BegineGettingXamlString()
        {
            isPageSerializationOngoing = true;
        }

        public void EndGettingXamlString()
        {
            isPageSerializationOngoing = false;
        }

        #endregion

        #region Called by the states

        /// <summary>
        /// Records the component as owner of each of its connection points and gives it an adorner.
        /// A component not in the designer, or one without a ConnectionPoints value, gets neither.
        /// A guid already owned by another component is taken over by this one.
        /// </summary>
        internal void RegisterGraphicComponent(FrameworkElement component)
        {
            if (!designer.HasComponent(component))
            {
                return;
            }

            ConnectionPointCollection points = ConnectorProperties.GetConnectionPoints(component);
            if (points == null)
            {
                return;
            }

            foreach (ConnectionPointInformation point in points)
            {
                serviceTable.RegisterConnectionPoint(point.Guid, component);
            }
            RegisterAdorner(component);
        }

        /// <summary>
        /// Drops only the guids this component still owns, so a point whose guid another component
        /// has since registered keeps that owner. Connectors attached to the points stay in the
        /// table.
        /// </summary>
        internal void UnregisterGraphicComponent(FrameworkElement component)
        {
            ConnectionPointCollection points = ConnectorProperties.GetConnectionPoints(component);
            if (points != null)
            {
                foreach (ConnectionPointInformation point in points)
                {
                    if (serviceTable.GetConnectionPointOwner(point.Guid) == component)
                    {
                        serviceTable.UnregisterConnectionPoint(point.Guid);
                    }
                }
            }

            if (adornerManager.HasAdorner(component))
            {
                adornerManager.UnregisterAdorner(component);
            }
        }

        /// <summary>
        /// An end with Guid.Empty is unattached and is skipped by AddConnection; if both ends name
        /// one guid, the table keeps a single entry.
        /// </summary>
        internal void RegisterConnector(IConnector connector)
        {
            AddConnection(connector.FirstConnectionPointGuid, connector);
            AddConnection(connector.SecondConnectionPointGuid, connector);
        }

        internal void UnregisterConnector(IConnector connector)
        {
            RemoveConnection(connector.FirstConnectionPointGuid, connector);
            RemoveConnection(connector.SecondConnectionPointGuid, connector);
        }

        /// <summary>
        /// Either guid may be Guid.Empty when the end was unattached or becomes unattached, and
        /// that half is then skipped.
        /// </summary>
        internal void OnEndPointConnectionUpdated(IConnector connector, Guid oldGuid, Guid newGuid)
        {
            RemoveConnection(oldGuid, connector);
            AddConnection(newGuid, connector);
        }

        /// <summary>
        /// Moves the ends of the connectors attached to the point to where the point is now.
        /// </summary>
        internal void OnConnectionPointMoved(Guid guid)
        {
            // Nothing is moved for a point that has no owner or no attached connectors.
            FrameworkElement owner = serviceTable.GetConnectionPointOwner(guid);
            if (owner == null || !serviceTable.HasConnections(guid))
            {
                return;
            }

            ConnectionPointAdorner adorner = adornerManager.GetAdorner(owner);
            if (adorner == null)
            {
                return;
            }
            adorner.Refresh();
            ConnectionPoint point = adorner.GetConnectionPoint(guid);
            if (point == null)
            {
                return;
            }

            // Position and direction are measured against the root canvas, and every connector end
            // is moved against that same surface.
            Panel referenceSurface = designer.RootCanvas;
            Point position = point.GetCenterPosition(referenceSurface);
            Directions direction = point.GetRenderDirection(referenceSurface);
            // Iterating a copy keeps the loop valid if moving an end changes the table's live list
            // for this guid. Both ifs are checked, so a connector with both ends on this point has
            // both ends moved.
            foreach (IConnector connector in new List<IConnector>(serviceTable.GetConnections(guid)))
            {
                if (connector.FirstConnectionPointGuid == guid)
                {
                    connector.MoveEndPoint(ConnectorEndPointId.FirstEndPoint, referenceSurface, position, direction);
                }
                if (connector.SecondConnectionPointGuid == guid)
                {
                    connector.MoveEndPoint(ConnectorEndPointId.SecondEndPoint, referenceSurface, position, direction);
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Guid.Empty marks an unattached end and is never stored; after the table changes, the
        /// owner's ConnectionCount is recomputed.
        /// </summary>
        private void AddConnection(Guid guid, IConnector connector)
        {
            if (guid == Guid.Empty)
            {
                return;
            }
            serviceTable.AddConnection(guid, connector);
            UpdateConnectionCount(guid);
        }

        /// <summary>
        /// Uses the same guard as AddConnection, and the count is recomputed even when the
        /// connector was not in the list.
        /// </summary>
        private void RemoveConnection(Guid guid, IConnector connector)
        {
            if (guid == Guid.Empty)
            {
                return;
            }
            serviceTable.RemoveConnection(guid, connector);
            UpdateConnectionCount(guid);
        }

        /// <summary>
        /// ConnectionCount of the point's owner = connectors attached to any of its points.
        /// </summary>
        private void UpdateConnectionCount(Guid guid)
        {
            // A point without an owner has no count to update, and its connections stay in the
            // table.
            FrameworkElement owner = serviceTable.GetConnectionPointOwner(guid);
            if (owner == null)
            {
                return;
            }

            // Sums over all of the owner's points, not just the changed one. Example: point A with
            // two connectors and point B with one give 3; a connector with both ends on this owner
            // counts twice.
            int count = 0;
            ConnectionPointCollection points = ConnectorProperties.GetConnectionPoints(owner);
            if (points != null)
            {
                foreach (ConnectionPointInformation point in points)
                {
                    count += serviceTable.GetConnections(point.Guid).Count;
                }
            }
            ConnectorProperties.SetConnectionCount(owner, count);
        }

        /// <summary>
        /// Creates the adorner at most once, then hides or shows it by the same rule as
        /// UpdateConnectionPointsVisibility, so a component registered later matches the others.
        /// </summary>
        private void RegisterAdorner(FrameworkElement component)
        {
            if (!adornerManager.HasAdorner(component))
            {
                adornerManager.RegisterAdorner(component);
            }
            if (areConnectionPointsHidden && canHideConnectionPoints)
            {
                adornerManager.HideAdorner(component);
            }
            else
            {
                adornerManager.ShowAdorner(component);
            }
        }

        private void UpdateConnectionPointsVisibility()
        {
            if (areConnectionPointsHidden && canHideConnectionPoints)
            {
                adornerManager.HideAllAdorners();
            }
            else
            {
                adornerManager.ShowAllAdorners();
            }
        }

        /// <summary>
        /// Compares the old and new point sets by guid. Example: old {A, B} and new {B with a new
        /// Location, C} report C added, B moved and A removed. Added and moved points are reported
        /// in the new collection's order, and removals come afterwards. A point whose Direction and
        /// Location are both unchanged is not reported. When two old points share a guid, the later
        /// one is compared.
        /// </summary>
        private void OnConnectionPointsChanged(FrameworkElement component,
            ConnectionPointCollection oldPoints, ConnectionPointCollection newPoints)
        {
            Dictionary<Guid, ConnectionPointInformation> oldTable = new Dictionary<Guid, ConnectionPointInformation>();
            if (oldPoints != null)
            {
                foreach (ConnectionPointInformation point in oldPoints)
                {
                    oldTable[point.Guid] = point;
                }
            }

            if (newPoints != null)
            {
                foreach (ConnectionPointInformation point in newPoints)
                {
                    ConnectionPointInformation oldPoint;
                    if (!oldTable.TryGetValue(point.Guid, out oldPoint))
                    {
                        currentState.HandleConnectionPointAdded(component, point.Guid);
                        continue;
                    }
                    // Removing each matched guid leaves in oldTable only the points that are
                    // missing from the new set.
                    oldTable.Remove(point.Guid);
                    if (oldPoint.Direction != point.Direction || oldPoint.Location != point.Location)
                    {
                        currentState.HandleConnectionPointMoved(point.Guid);
                    }
                }
            }

            foreach (Guid removed in oldTable.Keys)
            {
                currentState.HandleConnectionPointRemoved(removed);
            }

            // A null new value removes the adorner; otherwise the adorner is created if needed and
            // refreshed.
            if (newPoints != null)
            {
                RegisterAdorner(component);
                adornerManager.RefreshAdorner(component);
            }
            else if (adornerManager.HasAdorner(component))
            {
                adornerManager.UnregisterAdorner(component);
            }
        }

        /// <summary>
        /// The component comes first, then its children from the iterator service when one is
        /// registered. Each connector among them goes to HandleConnectorMoved and every other
        /// FrameworkElement to HandleGraphicComponentMoved.
        /// </summary>
        private void OnComponentMoved(FrameworkElement component)
        {
            List<UIElement> moved = new List<UIElement>();
            moved.Add(component);
            IComponentIteratorService iterator = designer.ServiceManager.LookUpService<IComponentIteratorService>();
            if (iterator != null)
            {
                // The members of a group move with it.
                moved.AddRange(iterator.GetAllChildren(component));
            }

            foreach (UIElement element in moved)
            {
                IConnector connector = element as IConnector;
                if (connector != null)
                {
                    currentState.HandleConnectorMoved(connector);
                }
                else if (element is FrameworkElement)
                {
                    currentState.HandleGraphicComponentMoved((FrameworkElement)element);
                }
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Connectors are checked first, then other FrameworkElements; a plain UIElement is
        /// ignored.
        /// </summary>
        private void designer_ComponentAddedEx(object sender, ComponentEventArgsEx args)
        {
            foreach (UIElement component in args.Components)
            {
                IConnector connector = component as IConnector;
                if (connector != null)
                {
                    currentState.HandleConnectorAdded(connector);
                }
                else if (component is FrameworkElement)
                {
                    currentState.HandleGraphicComponentAdded((FrameworkElement)component);
                }
            }
        }

        private void designer_ComponentRemovedEx(object sender, ComponentEventArgsEx args)
        {
            foreach (UIElement component in args.Components)
            {
                IConnector connector = component as IConnector;
                if (connector != null)
                {
                    currentState.HandleConnectorRemoved(connector);
                }
                else if (component is FrameworkElement)
                {
                    currentState.HandleGraphicComponentRemoved((FrameworkElement)component);
                }
            }
        }

        /// <summary>
        /// Ignores changes that have no member or that concern elements outside the designer. The
        /// branches are tried in order, so a ConnectionPoints change is handled as such even on a
        /// connector, and Points counts only for connectors. A guid member whose value is not a
        /// Guid is read as Guid.Empty, the unattached end.
        /// </summary>
        private void designer_ComponentChanged(object sender, ComponentChangedEventArgs args)
        {
            FrameworkElement component = args.Component as FrameworkElement;
            if (component == null || args.Member == null || !designer.HasComponent(component))
            {
                return;
            }

            string member = args.Member.Name;
            IConnector connector = component as IConnector;
            if (member == ConnectionPointsMember)
            {
                OnConnectionPointsChanged(component,
                    args.OldValue as ConnectionPointCollection, args.NewValue as ConnectionPointCollection);
            }
            else if (connector != null &&
                (member == FirstConnectionPointGuidMember || member == SecondConnectionPointGuidMember))
            {
                Guid oldGuid = args.OldValue is Guid ? (Guid)args.OldValue : Guid.Empty;
                Guid newGuid = args.NewValue is Guid ? (Guid)args.NewValue : Guid.Empty;
                currentState.HandleEndPointConnectionChanged(connector, oldGuid, newGuid);
            }
            else if (connector != null && member == PointsMember)
            {
                currentState.HandleConnectorPointsChanged(connector);
            }
            else if (Array.IndexOf(MovingMembers, member) >= 0)
            {
                OnComponentMoved(component);
            }
        }

        /// <summary>
        /// Open runs before the switch, so the transacting state is prepared before it receives any
        /// event.
        /// </summary>
        private void TransactionManager_TransactionOpened(object sender, TransactionOpenEventArgs args)
        {
            transactingState.Open();
            currentState = transactingState;
        }

        /// <summary>
        /// The collected changes are applied while the transaction is still open, so what they
        /// change joins the same undo step.
        /// </summary>
        private void TransactionManager_TransactionClosing(object sender, TransactionCloseEventArgs args)
        {
            // Changes made while applying them (connector ends moved or detached) are handled
            // by the idle state, so the collected lists are not changed while being read.
            currentState = idleState;
            transactingState.Close();
        }

        /// <summary>
        /// Runs on every visibility change but adds the adorners only the first time the surface is
        /// visible and has an adorner layer; the hide/show flags are then applied to all of them.
        /// </summary>
        private void Surface_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // The adorner layer exists once the surface is shown; the adorners made before that
            // join it then.
            if ((bool)args.NewValue && !adornersAttached && AdornerLayer.GetAdornerLayer(designer.Surface) != null)
            {
                adornersAttached = true;
                adornerManager.AddAllAdorners();
                UpdateConnectionPointsVisibility();
            }
        }

        #endregion
    }
}
