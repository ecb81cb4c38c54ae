/*
 * Property editor for a command source's CommandParameter that shows the function link page in a
 * dialog. The overrides give the WpfComponentUITypeEditor base a single
 * FunctionLinkCommandSourceDefaultPropertyPage. They also supply a title and a group-component
 * message from the resource strings, and a check that runs before the dialog opens.
 */
#region Using Directives

using System.ComponentModel;
using System.Windows;

using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.TypeEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.Pages;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.TypeEditor
{
    /// <summary>
    /// UITypeEditor wpf component to provide Function Link selection support fro the CommandSource property.
    /// </summary>
    public class FunctionLinkTypeEditor : WpfComponentUITypeEditor
    {
        #region Constructors

        public FunctionLinkTypeEditor()
            : base()
        {
        }

        #endregion

        #region WpfComponentUITypeEditor

        protected override System.Windows.Controls.Page[] GetComponentEditorPages(object component, PropertyDescriptor propertyDescriptor)
        {
            // A new page instance is created each time pages are requested.
            System.Windows.Controls.Page[] pages = new System.Windows.Controls.Page[1];
            pages[0] = new FunctionLinkCommandSourceDefaultPropertyPage();

            return pages;
        }


        protected override string GetEditorDialogTitle(object component, PropertyDescriptor propertyDescriptor)
        {
            return Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Properties.Resources.EditorDialogTitle;
        }


        protected override string GetGroupComponentNotSupportedMessage(object component, PropertyDescriptor propertyDescriptor)
        {
            return Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Properties.Resources.GroupComponentNotSupportedMessage;
        }

        protected override bool CanShowEditorDialog(object component, PropertyDescriptor propertyDescriptor)
        {
            // Opening is allowed only while the page's static refOwner is null. Otherwise the user
            // sees a message box and false is returned.
            bool canShowEditorDialog = FunctionLinkCommandSourceDefaultPropertyPage.refOwner == null;

            if (!canShowEditorDialog)
            {
                MessageBox.Show(Resources.FuntionLinkTypeEditor_EditorIsAlreadyOpenMessage, Resources.FuntionLinkTypeEditor_EditorIsAlreadyOpenMessageBoxCaption);
            }

            return canShowEditorDialog;
        }

        #endregion
    }
}
