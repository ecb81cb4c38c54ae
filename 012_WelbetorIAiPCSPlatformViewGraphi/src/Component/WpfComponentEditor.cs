using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Forms.Integration;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Implements the IComponentEditor interface used to interact with an 
    /// editor session for a visual design-time element in a System.Collections.Generic.System.Windows.Window.
    /// </summary>
    public abstract class WpfComponentEditor : ComponentEditor, IWpfComponentEditor
    {
        private List<Type> listComponentPages = new List<Type>();
        private uint initialPageIndex;

        ///<summary>Get list of ALL editor pages available for this editor, 
        ///it will be your responsibility to sort this list and show only these pages that you need</summary>
        protected abstract Type[] GetComponentEditorPages();

        ///<summary>Get
        ///this page will be opened after open editor</summary>
        protected abstract uint GetInitialComponentEditorPageIndex();

        public WpfComponentEditor()
        {
            ResetPageList();
        }

        /// <summary>
        /// Displays an editor for the specified system.Windows.window, which is an editor session for a design-time component in a WPF window.
        /// </summary>
        /// <param name="context">A component that provides the context for the System.Collections.Generic.System.Windows.Window</param>
        /// <param name="component">The document component to edit.</param>
        public override bool EditComponent(ITypeDescriptorContext context, object component)
        {
            // Pages are rebuilt on every edit so a dialog opened earlier cannot leave a changed
            // InitialPage or page list behind.
            ResetPageList();

            // Build Property dialog service object
            List<object> selectedComponent = new List<object>();
            selectedComponent.Add(component);
            IDesignerSurface designerSurface = DesignerManager.Instance.GetDesigner(component);
            // Assumes the component belongs to a designer surface that registers an
            // IPropertyDialogService; either lookup returning null would throw here.
            IPropertyDialogService propertyDialogService = designerSurface.ServiceManager.
                LookUpService<IPropertyDialogService>();

            // Open dialog
            //Add filter to Open dialog, let it get IComponentEditor
            propertyDialogService.OpenPropertyDialog(selectedComponent, this);
            // Always reports the edit as handled, whether or not the dialog changed anything.
            return true;
        }

        public List<Type> ComponentPages
        {
            get { return listComponentPages; }
        }

        public uint InitialPage
        {
            get { return initialPageIndex; }
            set
            {
                initialPageIndex = value;
            }
        }
        /// <summary>
        /// Called from the base constructor, so overrides of the two abstract methods run before
        /// the derived constructor body and must not depend on derived fields.
        /// </summary>
        private void ResetPageList()
        {
            initialPageIndex = GetInitialComponentEditorPageIndex();
            listComponentPages.Clear();
            Type[] editorPages = GetComponentEditorPages();
            foreach (Type page in editorPages)
            {
                listComponentPages.Add(page);
            }
        }
    }
}
