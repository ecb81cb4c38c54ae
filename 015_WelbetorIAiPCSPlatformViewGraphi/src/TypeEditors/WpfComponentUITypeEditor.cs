using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.TypeEditors
{
    /// <summary>
    /// Property-grid editor that edits a property of the selected component(s) in a modal
    /// WpfComponentUITypeEditorDialog holding the WPF property pages the subclass gives. The
    /// pages write the property through PropertiesEditorBase.Update (undoable); the editor then
    /// returns the property's new value.
    /// </summary>
    public abstract class WpfComponentUITypeEditor : UITypeEditor
    {
        /// <summary>
        /// Gives the pages that edit the property.
        /// </summary>
        protected abstract Page[] GetComponentEditorPages(object component, PropertyDescriptor propertyDescriptor);

        /// <summary>
        /// Gives the dialog title; by default the property's display name.
        /// </summary>
        protected virtual string GetEditorDialogTitle(object component, PropertyDescriptor propertyDescriptor)
        {
            return propertyDescriptor.DisplayName;
        }

        /// <summary>
        /// Gives the message shown when several components are selected and the pages can
        /// edit only one.
        /// </summary>
        protected virtual string GetGroupComponentNotSupportedMessage(object component, PropertyDescriptor propertyDescriptor)
        {
            return Resources.UITypeEditor_GroupComponentNotSupportedMessage;
        }

        /// <summary>
        /// Tells whether the dialog may be shown for the component; by default always.
        /// </summary>
        protected virtual bool CanShowEditorDialog(object component, PropertyDescriptor propertyDescriptor)
        {
            return true;
        }

        /// <summary>
        /// Tells whether the pages can edit several selected components at once; by default no.
        /// </summary>
        protected virtual bool GetIsGroupComponentSupported(object component, PropertyDescriptor propertyDescriptor)
        {
            return false;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context == null || context.Instance == null || context.PropertyDescriptor == null)
            {
                return value;
            }

            // A property grid showing several components passes them as an array.
            object[] selectedObjects = context.Instance as object[] ?? new object[] { context.Instance };
            object component = selectedObjects[0];
            PropertyDescriptor propertyDescriptor = context.PropertyDescriptor;

            if (!this.CanShowEditorDialog(component, propertyDescriptor))
            {
                return value;
            }

            Page[] pages = this.GetComponentEditorPages(component, propertyDescriptor);
            foreach (Page page in pages)
            {
                PropertiesEditorBase propertiesEditor = page as PropertiesEditorBase;
                if (propertiesEditor != null)
                {
                    propertiesEditor.SelectedObjects = selectedObjects;
                    propertiesEditor.IsPropertyEditor = true;
                }

                IWpfComponentEditorPage editorPage = page as IWpfComponentEditorPage;
                if (editorPage != null)
                {
                    editorPage.Components = selectedObjects;
                }
            }

            WpfComponentUITypeEditorDialog dialog = new WpfComponentUITypeEditorDialog();
            dialog.Title = this.GetEditorDialogTitle(component, propertyDescriptor);
            dialog.IsGroupComponentSupported = this.GetIsGroupComponentSupported(component, propertyDescriptor);
            dialog.GroupComponentNotSupportedMessage = this.GetGroupComponentNotSupportedMessage(component, propertyDescriptor);
            dialog.ComponentPages = pages;
            dialog.SelectedObjects = selectedObjects;
            dialog.ShowDialog();

            return propertyDescriptor.GetValue(component);
        }
    }
}
