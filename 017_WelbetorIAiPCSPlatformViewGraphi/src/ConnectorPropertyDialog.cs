using System;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Property dialog of the connector: the general page and the line page, opening on the line
    /// page as the line dialog does.
    /// </summary>
    public class ConnectorPropertyDialog : WpfComponentEditor
    {
        public ConnectorPropertyDialog()
        {
        }

        protected override Type[] GetComponentEditorPages()
        {
            Type[] editors =
                {
                    typeof (GeneralPropertyPage),
                    typeof (LinePropertyPage),
                };
            return editors;
        }

        protected override uint GetInitialComponentEditorPageIndex()
        {
            // Counting from zero, 1 selects LinePropertyPage.
            return 1;
        }
    }
}
