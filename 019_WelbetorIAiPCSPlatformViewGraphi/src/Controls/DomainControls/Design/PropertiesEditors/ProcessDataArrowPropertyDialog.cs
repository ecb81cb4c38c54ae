/*
 * Configures the designer editor for the process data arrow control by giving the
 * WpfComponentEditor base three property page types and the index of the one selected first.
 */
using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    public class ProcessDataArrowPropertyDialog : WpfComponentEditor
    {
        public ProcessDataArrowPropertyDialog() : base() { }

        protected override Type[] GetComponentEditorPages()
        {
            return new[] { typeof(GeneralPropertyPage),
                typeof(ProcessDataArrowPropertyPage),
                typeof(DisplayPropertyPage)};
        }

        /// <summary>
        /// The index points into the array above, so adding or reordering pages there changes which
        /// page opens first.
        /// </summary>
        protected override uint GetInitialComponentEditorPageIndex()
        {
            //This page will be opened when user click on the edit button
            return 1;
        }
    }
}
