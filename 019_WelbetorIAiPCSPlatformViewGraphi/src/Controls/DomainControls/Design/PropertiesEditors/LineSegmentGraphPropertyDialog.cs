/*
 * Configures the designer editor for this graph control by giving the WpfComponentEditor base its
 * property page types and choosing which of them is selected first.
 */
using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    public class LineSegmentGraphPropertyDialog : WpfComponentEditor
    {
        public LineSegmentGraphPropertyDialog() : base() { }

        protected override Type[] GetComponentEditorPages()
        {
            // Array position matters here, because the initial index below points into this list,
            // so reordering it changes which page opens first.
            return new[] { typeof(GeneralPropertyPage),
                typeof(SeriesDataGraphPropertyPage),
                typeof(FormatDualAxisGraphPropertyPage),              
                typeof(FontPropertyPage),
                typeof(DisplayPropertyPage)};
        }

        protected override uint GetInitialComponentEditorPageIndex()
        {
            //This page will be opened when user click on the edit button
            return 1;
        }
    }
}
