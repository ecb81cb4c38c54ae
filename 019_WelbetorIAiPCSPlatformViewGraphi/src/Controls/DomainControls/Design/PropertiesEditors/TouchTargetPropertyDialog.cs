using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Property dialog for touch targets, with only a general page and a display page.
    /// </summary>
    public class TouchTargetPropertyDialog : WpfComponentEditor
    {
        #region Constructor

        /// <summary>
        /// No setup of its own; everything comes from the base editor.
        /// </summary>
        public TouchTargetPropertyDialog()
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
            // Only two entries, so the initial index below may be 0 or 1; adding or removing pages
            // changes that range.
            return new Type[]
            {
                typeof(GeneralPropertyPage),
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
            // Index 0 opens GeneralPropertyPage.
            return 0;
        }

        #endregion Protected Method
    }
}
