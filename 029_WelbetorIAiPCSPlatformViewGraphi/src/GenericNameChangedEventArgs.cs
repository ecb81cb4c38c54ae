/*
 * GenericNameComponent.RenameGN sends this event data after it has renamed the bindings, once for
 * each registered component whose names held the old name.
 */
using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// A generic name used by Component was renamed from OldGenericName to NewGenericName.
    /// </summary>
    public class GenericNameChangedEventArgs : EventArgs
    {
        public GenericNameChangedEventArgs(object component, string oldGenericName, string newGenericName, bool isCaseSensitive)
        {
            this.Component = component;
            this.OldGenericName = oldGenericName;
            this.NewGenericName = newGenericName;
            this.IsCaseSensitive = isCaseSensitive;
        }

        public object Component { get; private set; }

        public string OldGenericName { get; private set; }

        public string NewGenericName { get; private set; }

        /// <summary>
        /// Copied from the graphic's GenericName.IsCaseSensitive; when false, the component matched
        /// OldGenericName ordinally ignoring case.
        /// </summary>
        public bool IsCaseSensitive { get; private set; }
    }
}
