/*
 * Decides which data link property pages the modifiers dialog offers for the selected component or
 * components, and whether the dialog may open at all. Both decisions use one flags value.
 * GetSuppressedAttribute reads it from a SuppressDataLinkPropertyPageAttribute on the component's
 * type, or on the hosted control's type for a WindowsFormsHostEx. CanShowEditorDialog runs its own
 * check and shows a message box when it refuses. GetComponentEditorPages builds a fresh page for
 * each tab that is not suppressed and not barred for groups and collections.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;

    /// <summary>
    /// Type editor for DataLinkModifiers
    /// </summary>
    public class DataLinkModifiersTypeEditor : Components.Common.Design.TypeEditors.WpfComponentUITypeEditor
    {
        /// <summary>
        /// When implemented in a derived class, gets the dialog property pages. 
        /// </summary>
        /// <param name="component">Selected DataLinkComponent(s).</param>
        /// <param name="propertyDescriptor">The DataLinkModifiers property.</param>
        /// <returns>The property pages to show in the dialog. Null to cancel property dialog.</returns>
        protected override Page[] GetComponentEditorPages(object component, System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            Logger.WriteDebugBuildOnly("DataLinkModifiersTypeEditor::GetComponentEditorPages - Entry");

            System.Type componentType = component.GetType();
            List<Page> pageList = new List<Page>();

            SupressDataLinkPropertyPage suppressedPage = SupressDataLinkPropertyPage.None;
            // A group or a collection of selected elements can get only the conditional page; the
            // simple and command pages below are built only for a single element.
            bool isGroup = Builder.Designer.DesignerHelper.IsGroup(component);
            bool isScatter = component is System.Collections.ICollection;

            // A component that is not a FrameworkElement keeps None, so none of its tabs are
            // suppressed.
            if (component is FrameworkElement)
            {
                suppressedPage = this.GetSuppressedAttribute(component as FrameworkElement);
            }

            // The GeneralTab flag controls SimpleDataLinkPropPage here, not GeneralPropertyPage.
            // For example, flags GeneralTab | CommandTab on a single element leave only
            // ConditionalModifyPropPage in the list.
            if ((suppressedPage & SupressDataLinkPropertyPage.GeneralTab) != SupressDataLinkPropertyPage.GeneralTab &&
                !isGroup && !isScatter)
            {
                SimpleDataLinkPropPage page = new SimpleDataLinkPropPage();
                pageList.Add(page);
            }

            if ((suppressedPage & SupressDataLinkPropertyPage.CommandTab) != SupressDataLinkPropertyPage.CommandTab &&
                !isGroup && !isScatter)
            {
                AdvanceDataLinkPropPage page = new AdvanceDataLinkPropPage();
                pageList.Add(page);

            }

            // This page has no group or collection test, so it is the only page a multi-selection
            // can get.
            if ((suppressedPage & SupressDataLinkPropertyPage.ConditionalTab) != SupressDataLinkPropertyPage.ConditionalTab)
            {
                ConditionalModifyPropPage page = new ConditionalModifyPropPage();
                pageList.Add(page);
            }

            Logger.WriteDebugBuildOnly("DataLinkModifiersTypeEditor::GetComponentEditorPages - Entry");
            // An element with all three flags yields an empty array; CanShowEditorDialog refuses
            // such an element separately.
            return pageList.ToArray();
        }

        protected override string GetGroupComponentNotSupportedMessage(object component, System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            Logger.WriteDebugBuildOnly("DataLinkModifiersTypeEditor::GetGroupComponentNotSupportedMessage");
            return DataLink.MULTIPLE_GRAPHIC_COMPONENTS;
        }

        protected override string GetEditorDialogTitle(object component, System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            Logger.WriteDebugBuildOnly("DataLinkModifiersTypeEditor::GetEditorDialogTitle");
            return DataLink.DATALINK_MODIFIERS_EDITOR_WINDOW_TITLE;
        }

        protected override bool CanShowEditorDialog(object component, System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            Logger.WriteDebugBuildOnly("DataLinkModifiersTypeEditor::CanShowEditorDialog - Entry");
            bool returnValue = true;
            string errorMessage = string.Empty;

            SupressDataLinkPropertyPage suppressedPage = SupressDataLinkPropertyPage.None;

            // Property dialog is already open
            if (PropertyPageManager.IsPropertyDialogOpen)
            {
                // An open property dialog blocks this one; the message joins the all-tabs text and
                // the close-dialog text with a blank line between them.
                returnValue = false;
                errorMessage = string.Format("{0}\r\n\r\n{1}",
                    DataLink.COMPONENT_SUPPRESSES_ALL_TABS, DataLink.CLOSE_PROPERTY_DIALOG_MESSAGE);
            }
            else
            {

                // For a list, the dialog opens if any element leaves the conditional tab
                // unsuppressed, since that is the only page a multi-selection gets; an empty list
                // gives false. Each element must be a FrameworkElement, or the foreach cast
                // throws.
                if (component is System.Collections.IList)
                {
                    var elementCollection = component as System.Collections.IList; 
                    returnValue = false;

                    foreach (FrameworkElement element in elementCollection)
                    {
                        suppressedPage = this.GetSuppressedAttribute(element);
                        if ((suppressedPage & SupressDataLinkPropertyPage.ConditionalTab) !=
                            SupressDataLinkPropertyPage.ConditionalTab)
                        {
                            returnValue = true;
                            break;
                        }                        
                    }
                }
                else if (component is FrameworkElement)
                {
                    // A single element is refused only when all three flags are set; any one
                    // unsuppressed tab lets the dialog open.
                    suppressedPage = this.GetSuppressedAttribute(component as FrameworkElement);
                    if ((suppressedPage & SupressDataLinkPropertyPage.GeneralTab) ==
                        SupressDataLinkPropertyPage.GeneralTab &&
                        (suppressedPage & SupressDataLinkPropertyPage.CommandTab) ==
                        SupressDataLinkPropertyPage.CommandTab &&
                        (suppressedPage & SupressDataLinkPropertyPage.ConditionalTab) ==
                        SupressDataLinkPropertyPage.ConditionalTab
                        )
                    {
                        returnValue = false;
                    }
                }

                // This is set on every path here but shown only when returnValue ended false; a
                // component that is neither a list nor a FrameworkElement always passes.
                errorMessage = DataLink.COMPONENT_SUPPRESSES_ALL_TABS;
            }

            if (!returnValue)
            {
                MessageBox.Show(errorMessage, DataLink.DATALINK_MODIFIERS_EDITOR_WINDOW_TITLE);
            }

            Logger.WriteDebugBuildOnly("DataLinkModifiersTypeEditor::CanShowEditorDialog - Entry");
            return returnValue;
        }

        private SupressDataLinkPropertyPage GetSuppressedAttribute(FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("DataLinkModifiersTypeEditor::GetSuppressedAttribute - Entry");

            SupressDataLinkPropertyPage suppressedPage = SupressDataLinkPropertyPage.None;

            // Starts from the element's own type and switches to the hosted control's type only
            // when a WindowsFormsHostEx has a non-null Control; otherwise the host's own type is
            // inspected.
            System.Type componentType = element.GetType();

            // WindowsFormsHostEx need to check the attribute of the control
            if (element is WindowsFormsHostEx)
            {
                var formsHost = element as WindowsFormsHostEx;
                if (formsHost.Control != null)
                {
                    componentType = formsHost.Control.GetType();
                }
            }

            // GetCustomAttributes(false) skips inherited attributes, so a flag declared only on a
            // base class is not seen; the first matching attribute wins, and no match returns
            // None.
            foreach (System.Attribute attr in componentType.GetCustomAttributes(false))
            {
                if (attr is SuppressDataLinkPropertyPageAttribute)
                {
                    suppressedPage = (attr as SuppressDataLinkPropertyPageAttribute).SuppressedPage;
                    break;
                }
            }

            Logger.WriteDebugBuildOnly("DataLinkModifiersTypeEditor::GetSuppressedAttribute - Exit");
            return suppressedPage;
        }

        protected override bool GetIsGroupComponentSupported(object component, System.ComponentModel.PropertyDescriptor propertyDescriptor)
        {
            return true;
        }
    }
}
