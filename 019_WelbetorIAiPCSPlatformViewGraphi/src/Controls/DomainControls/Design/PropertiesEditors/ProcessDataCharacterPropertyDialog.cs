/*
 * A component editor dialog for the process data character element. It lists the property pages to
 * show: general, the character-specific page, font and display. It overrides the initial page
 * index so the dialog opens on ProcessDataCharacterPropertyPage instead of the first, general
 * page.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Default Dialog/Editor class for ProcesDataCharacter.
    /// </summary>
    public class ProcessDataCharacterPropertyDialog : WpfComponentEditor
    {
        #region Overridden methods

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ProcessDataCharacterPropertyDialog()
            : base()
        {
        }

        /// <summary>
        /// Get the pages need to show in Property Editor
        /// </summary>
        protected override Type[] GetComponentEditorPages()
        {
            // The array order is the page order, and the index returned by
            // GetInitialComponentEditorPageIndex points into it.
            Type[] pageTypes = { typeof(GeneralPropertyPage), 
                                 typeof(ProcessDataCharacterPropertyPage),
                                 typeof(FontPropertyPage), 
                                 typeof(DisplayPropertyPage)
                               };
            
            return pageTypes;
        }


        protected override uint GetInitialComponentEditorPageIndex()
        {
            // This is a zero-based index into pageTypes: 1 selects
            // ProcessDataCharacterPropertyPage. Reordering the array changes which page opens
            // first.
            return 1;
        }

        #endregion
    }
}
