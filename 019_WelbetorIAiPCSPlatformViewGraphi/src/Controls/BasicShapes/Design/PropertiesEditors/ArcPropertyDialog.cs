/*
 * Sets up the arc's component editor: it lists three property pages in display order and makes the
 * editor open on the last of them.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors {
    using System;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
    
    public class ArcPropertyDialog : WpfComponentEditor {
        public ArcPropertyDialog() {
        }

        protected override Type[] GetComponentEditorPages() {
            Type[] propertyPageTypes =  {
                                          typeof(GeneralPropertyPage),
                                          typeof(LinePropertyPage),
                                          typeof(ArcPropertyPage)
                                          };
            return propertyPageTypes;
        }
        /// <summary>
        /// The index is zero-based into the array above, so 2 selects ArcPropertyPage; reordering
        /// that array changes which page opens first.
        /// </summary>
        protected override uint GetInitialComponentEditorPageIndex() {
            return 2;
        }
    }
}
