/*
 * Component editor for a process data bar that shows three property pages, general, bar and
 * display, in that order, and opens on index 1, the bar page, since the index is zero-based.
 */
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    public class ProcessDataBarPropertyDialog : WpfComponentEditor
    {
        public ProcessDataBarPropertyDialog()
            : base()
        {
        }


        protected override System.Type[] GetComponentEditorPages()
        {
            return new System.Type[3] { typeof(GeneralPropertyPage), typeof(ProcessDataBarPropertyPage), typeof(DisplayPropertyPage) };
        }

        protected override uint GetInitialComponentEditorPageIndex()
        {
            return 1;
        }
    }
}
