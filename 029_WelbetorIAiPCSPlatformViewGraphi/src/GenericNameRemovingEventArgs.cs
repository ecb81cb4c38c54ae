using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// Generic names (GNToDelete) of Control are about to be removed at the request of Requester.
    /// A listener that still uses one of them takes it out of GNToDelete.
    /// </summary>
    public class GenericNameRemovingEventArgs : EventArgs
    {
        public GenericNameRemovingEventArgs(object requester, object control, ICollection<string> gnToDelete, bool caseSensitive)
        {
            this.Requester = requester;
            this.Control = control;
            this.GNToDelete = gnToDelete;
            this.CaseSensitive = caseSensitive;
        }

        public object Requester { get; private set; }

        public object Control { get; private set; }

        public ICollection<string> GNToDelete { get; private set; }

        public bool CaseSensitive { get; private set; }
    }
}
