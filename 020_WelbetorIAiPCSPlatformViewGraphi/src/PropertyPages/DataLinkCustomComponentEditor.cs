/*
 * Supplies the designer's component editor for data link components: the four property page types
 * in tab order, and the page to start on, given by its position in that list.
 */
using System;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    /// <summary>
    /// Custom editor for DataLinkComponent.
    /// </summary>
    public class DataLinkCustomComponentEditor : WpfComponentEditor
    {
        protected override Type[] GetComponentEditorPages()
        {
            return new Type[] 
            { 
                typeof(GeneralPropertyPage),
                typeof(SimpleDataLinkPropPage),
                typeof(AdvanceDataLinkPropPage),
                typeof(ConditionalModifyPropPage)
            };
        }

        /// <summary>
        /// Zero points at GeneralPropertyPage, the first type in the array above.
        /// </summary>
        protected override uint GetInitialComponentEditorPageIndex()
        {
            return 0;
        }
    }
}
