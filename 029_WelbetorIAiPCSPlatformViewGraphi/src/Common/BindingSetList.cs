using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common
{
    /// <summary>
    /// The binding sets of a graphic.
    /// </summary>
    public class BindingSetList : List<BindingSet>
    {
    }
}
