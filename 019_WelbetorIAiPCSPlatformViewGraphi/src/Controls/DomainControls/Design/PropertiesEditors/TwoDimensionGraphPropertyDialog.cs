using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Property dialog for two-dimension graphs, laid out like the step graph dialog but with
    /// TwoDimensionGraphPropertyPage as the second page.
    /// </summary>
    public class TwoDimensionGraphPropertyDialog : WpfComponentEditor
    {
        #region Constructor

        /// <summary>
        /// No setup of its own; everything comes from the base editor.
        /// </summary>
        public TwoDimensionGraphPropertyDialog()
            : base()
        {
        }

        #endregion Constructor

        #region Protected Method

        /// <summary>
        /// Gets the list of component editor pages to show in the order they would appear.
        /// </summary>
        /// <returns>Returns the list of component editor pages to show in both property sheet and wizard.</returns>
        protected override Type[] GetComponentEditorPages()
        {
            // The initial index below counts into this array, so moving
            // TwoDimensionGraphPropertyPage changes which page opens first unless that index is
            // updated too.
            return new Type[]
            {
                typeof(GeneralPropertyPage),
                typeof(TwoDimensionGraphPropertyPage),
                typeof(FormatDualAxisGraphPropertyPage),
                typeof(FontPropertyPage),
                typeof(DisplayPropertyPage),
            };
        }

        /// <summary>
        /// Gets the index of page to initially show
        /// </summary>
        /// <returns>Returns the 0-relative index of the page in the list returned by  
        /// GetComponentEditorPages method.</returns>
        protected override uint GetInitialComponentEditorPageIndex()
        {
            // Index 1 opens TwoDimensionGraphPropertyPage rather than the general page.
            return 1;
        }

        #endregion Protected Method
    }
}
