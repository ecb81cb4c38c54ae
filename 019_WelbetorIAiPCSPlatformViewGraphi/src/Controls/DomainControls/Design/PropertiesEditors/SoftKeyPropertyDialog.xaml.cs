using System;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// SoftKeyPropertyDialog
    /// </summary>
    public class SoftKeyPropertyDialog : WpfComponentEditor
    {
        #region Constructor

        /// <summary>
        /// SoftKeyPropertyDialog Constructor
        /// </summary>
        public SoftKeyPropertyDialog()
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
            // The array order is the order the pages appear, and the index returned below counts
            // into it, so reordering or removing a page here also moves which page opens first.
            // With three entries, valid initial indexes are 0 to 2.
            return new Type[]
            {
                typeof(PushButtonPropertyPage),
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
            // Index 0 opens the PushButtonPropertyPage; it must stay below the length of the array
            // above.
            return 0;
        }

        #endregion Protected Method
    }
}
