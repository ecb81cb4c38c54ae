using System;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Class of RadarGraph property dialog
    /// </summary>
    public class RadarGraphPropertyDialog : WpfComponentEditor
    {
        /// <summary>
        /// constructor
        /// </summary>
        public RadarGraphPropertyDialog()
        {
        }

        /// <summary>
        /// Get type of pages of ComponentEditorForm.
        /// </summary>
        protected override Type[] GetComponentEditorPages()
        {
            // Array order is the tab order; two element-specific pages sit between General and
            // Font, at indexes 1 and 2.
            Type[] componentEditorPages = new Type[] 
            { 
                typeof(GeneralPropertyPage), 
                typeof(SeriesDataGraphPropertyPage),
                typeof(FormatRadarGraphPropertyPage),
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
            // Index 1 opens the series data page first, not the radar format page at 2. Reordering
            // the array changes which tab opens.
            return 1;
        }
    }
}
