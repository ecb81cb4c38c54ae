using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// The generic names of a graphic: its binding sets and the one in use (CurrentBindingSet,
    /// the first when none is named). IsCaseSensitive tells how names compare.
    /// </summary>
    public class GenericName
    {
        public GenericName()
        {
            this.BindingSets = new BindingSetList();
        }

        public BindingSetList BindingSets { get; set; }

        public string CurrentBindingSet { get; set; }

        public bool IsCaseSensitive { get; set; }

        /// <summary>
        /// The binding set in use; null when there is none.
        /// </summary>
        public BindingSet GetCurrentBindingSet()
        {
            foreach (BindingSet set in this.BindingSets)
            {
                if (set.Name == this.CurrentBindingSet)
                {
                    return set;
                }
            }

            return this.BindingSets.Count > 0 ? this.BindingSets[0] : null;
        }
    }
}
