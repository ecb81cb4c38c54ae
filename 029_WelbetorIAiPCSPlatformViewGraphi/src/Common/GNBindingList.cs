using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common
{
    /// <summary>
    /// The bindings of a binding set.
    /// </summary>
    public class GNBindingList : List<GNBinding>
    {
    }
}
