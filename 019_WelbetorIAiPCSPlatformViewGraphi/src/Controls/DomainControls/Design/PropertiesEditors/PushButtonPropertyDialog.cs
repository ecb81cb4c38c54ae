using System;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Class of PushButton propety dialog.
    /// </summary>
    public class PushButtonPropertyDialog : WpfComponentEditor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PushButtonPropertyDialog()
        {
        }

        /// <summary>
        /// Get type of pages of ComponentEditorForm.
        /// </summary>
        protected override Type[] GetComponentEditorPages()
        {
            // Array order is the tab order; the index returned below counts from the start of this
            // array, with General at 0.
            Type[] componentEditorPages = new Type[] 
            { 
                typeof(GeneralPropertyPage), 
                typeof(PushButtonPropertyPage),
                typeof(FontPropertyPage),
                typeof(DisplayPropertyPage),
            };
            return componentEditorPages;
        }

        /// <summary>
        /// Get NO. of first page.
        /// </summary>
        protected override uint GetInitialComponentEditorPageIndex()
        {
            // Index 1 opens the push-button page first, skipping General. Inserting a page before
            // it would shift which tab opens.
            return 1;
        }

    }
}
