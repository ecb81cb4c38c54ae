using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// The generic names of a graphic: components register the names their expressions use,
    /// resolve them to their bound values, and follow renames and removals at design time.
    /// </summary>
    public interface IGenericName
    {
        /// <summary>
        /// Raised when a generic name is renamed.
        /// </summary>
        event GNNameChangedEventHandler GNNameChanged;

        /// <summary>
        /// Raised before generic names are removed, so that users still holding them can keep
        /// them (by taking them out of GNToDelete).
        /// </summary>
        event GenericNameRemovingEventHandler GenericNameRemoving;

        /// <summary>
        /// Raised at run time when the bindings of generic names change.
        /// </summary>
        event GNBindingsChangedEventHandler GNBindingsChanged;

        /// <summary>
        /// Registers the generic names a component uses, in place of those it registered before.
        /// </summary>
        void RegisterGN(object component, ICollection<string> genericNames);

        /// <summary>
        /// Registers the generic names a component uses on behalf of a requester.
        /// </summary>
        void RegisterGN(object requester, object component, ICollection<string> genericNames);

        /// <summary>
        /// Resolves generic names to their bound values, for a component.
        /// </summary>
        Dictionary<string, string> ResolveGN(object component, ICollection<string> genericNames);

        /// <summary>
        /// Parses the generic names out of expressions.
        /// </summary>
        ICollection<string> ParseGN(ICollection<string> expressions);
    }
}
