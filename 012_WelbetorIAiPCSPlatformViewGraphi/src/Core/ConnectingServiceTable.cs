/*
 * Holds two maps keyed by connection point guid: one to the owning component and one to the list
 * of attached connectors. Looking up an unknown guid gives null or an empty list rather than
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>
    /// Registry of the connecting service: which component owns each connection point, and which
    /// connectors are attached to it.
    /// </summary>
    class ConnectingServiceTable
    {
        /// <summary>
        /// Each guid has one owner, and registering a guid again replaces the previous owner.
        /// </summary>
        private Dictionary<Guid, FrameworkElement> owners = new Dictionary<Guid, FrameworkElement>();
        /// <summary>
        /// A guid stays in this map only while its list is non-empty, because RemoveConnection
        /// drops emptied lists; HasConnections relies on this.
        /// </summary>
        private Dictionary<Guid, List<IConnector>> connections = new Dictionary<Guid, List<IConnector>>();

        public void RegisterConnectionPoint(Guid guid, FrameworkElement owningComponent)
        {
            owners[guid] = owningComponent;
        }

        public void UnregisterConnectionPoint(Guid guid)
        {
            owners.Remove(guid);
        }

        public bool IsConnectionPointRegistered(Guid guid)
        {
            return owners.ContainsKey(guid);
        }

        /// <summary>
        /// Returns null for a point nobody owns.
        /// </summary>
        public FrameworkElement GetConnectionPointOwner(Guid guid)
        {
            FrameworkElement owner;
            owners.TryGetValue(guid, out owner);
            return owner;
        }

        public void AddConnection(Guid guid, IConnector connector)
        {
            List<IConnector> list;
            if (!connections.TryGetValue(guid, out list))
            {
                list = new List<IConnector>();
                connections.Add(guid, list);
            }
            // Adding a connector that is already in the list does nothing, so a connector appears
            // at most once per guid.
            if (!list.Contains(connector))
            {
                list.Add(connector);
            }
        }

        public void RemoveConnection(Guid guid, IConnector connector)
        {
            List<IConnector> list;
            if (connections.TryGetValue(guid, out list))
            {
                list.Remove(connector);
                if (list.Count == 0)
                {
                    connections.Remove(guid);
                }
            }
        }

        public bool HasConnections(Guid guid)
        {
            return connections.ContainsKey(guid);
        }

        /// <summary>
        /// For a known guid, returns the stored list itself, so callers see later changes; for an
        /// unknown guid, returns a new empty list that the table does not keep.
        /// </summary>
        public IList<IConnector> GetConnections(Guid guid)
        {
            List<IConnector> list;
            if (connections.TryGetValue(guid, out list))
            {
                return list;
            }
            return new List<IConnector>();
        }
    }
}
