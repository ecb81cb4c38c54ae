using System;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Class of ProcessDataCircle property dialog
    /// </summary>
    public class ProcessDataCirclePropertyDialog : WpfComponentEditor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProcessDataCirclePropertyDialog()
        {
        }

        /// <summary>
        /// Get type of pages of ComponentEditorForm.
        /// </summary>
        protected override Type[] GetComponentEditorPages()
        {
            // Array order is the tab order, so the initial page index below points into this array
            // and must change with it.
            Type[] componentEditorPages = new Type[] 
            { 
                typeof(GeneralPropertyPage), 
                typeof(DisplayPropertyPage),
            };
            return componentEditorPages;
        }

        /// <summary>
        /// Get NO. of first page.
        /// </summary>
        protected override uint GetInitialComponentEditorPageIndex()
        {
            // Index 0 opens the General page, the only choice besides Display since this element
            // has no element-specific page.
            return 0;
        }

    }
}
