using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// A named set of bindings of generic names; a graphic is shown with one set at a time.
    /// </summary>
    public class BindingSet
    {
        public BindingSet()
        {
            this.Bindings = new GNBindingList();
        }

        public string Name { get; set; }

        public GNBindingList Bindings { get; set; }
    }
}
