using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// Binding details of generic names, for the run time of data links.
    /// </summary>
    public interface IGenericNameUtility
    {
        /// <summary>
        /// Tells whether bindings may name current data (a binding value read from process data).
        /// </summary>
        bool CanResolveDataInBindings();

        /// <summary>
        /// Resolves generic names of an element to their binding information.
        /// </summary>
        Dictionary<string, GenericNameBindingInfo> ResolveGN(object element, ICollection<string> genericNames);
    }
}
