/*
 * Sets up the bar graph editor dialog by naming the property pages it shows and the one it opens
 * on.
 */
using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    public class BarGraphPropertyDialog : WpfComponentEditor
    {

        #region Constructor

        public BarGraphPropertyDialog()
        {

        }

        #endregion

        #region Public

        protected override Type[] GetComponentEditorPages()
        {
            // Array order sets the page order, and the index returned by
            // GetInitialComponentEditorPageIndex refers to a position in this array.
            Type[] pages = new Type[] { typeof(GeneralPropertyPage), typeof(SeriesDataGraphPropertyPage), typeof(FormatDualAxisGraphPropertyPage), typeof(FontPropertyPage), typeof(DisplayPropertyPage) };
            return pages;
        }

        protected override uint GetInitialComponentEditorPageIndex()
        {
            // Returns 1, which is SeriesDataGraphPropertyPage if the base counts pages from zero;
            // keep it in step when the array is reordered.
            return 1;
        }

        #endregion
    }
}
