using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Property dialog of the user-defined line segment graph: its series, its axes and layout
    /// (FormatUserDefinedLineSegmentGraphPropertyPage), font and display.
    /// </summary>
    public class UserDefinedLineSegmentGraphPropertyDialog : WpfComponentEditor
    {
        public UserDefinedLineSegmentGraphPropertyDialog() : base() { }

        protected override Type[] GetComponentEditorPages()
        {
            return new[] { typeof(GeneralPropertyPage),
                typeof(SeriesDataGraphPropertyPage),
                typeof(FormatUserDefinedLineSegmentGraphPropertyPage),
                typeof(FontPropertyPage),
                typeof(DisplayPropertyPage)};
        }

        /// <summary>
        /// Index 1 opens the dialog on SeriesDataGraphPropertyPage.
        /// </summary>
        protected override uint GetInitialComponentEditorPageIndex()
        {
            return 1;
        }
    }
}
