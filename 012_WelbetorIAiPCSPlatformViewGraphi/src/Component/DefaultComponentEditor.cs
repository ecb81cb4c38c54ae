using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Default system.Windows.window PropertyDialog designer editor.
    /// It provides a property dialog used to configure properties for the system.Windows.window
    /// </summary>
    public class DefaultComponentEditor : WpfComponentEditor
    {
        /// <summary>
        /// Setup editor pages.
        /// </summary>
        /// <returns>Returns array of special system.Windows.Window property pages.</returns>
        protected override System.Type[] GetComponentEditorPages()
        {
            // No custom pages, so the dialog gets an empty ComponentPages list.
            Type[] arrayOfEditorPages = new Type[0];
            return arrayOfEditorPages;
        }

        /// <summary>
        /// Setup initial editor page index.
        /// </summary>
        /// <returns>Return initial property page to edit.</returns>
        protected override uint GetInitialComponentEditorPageIndex()
        {
            // Index 0 is returned even though the page list is empty.
            return 0;
        }
    }
}
