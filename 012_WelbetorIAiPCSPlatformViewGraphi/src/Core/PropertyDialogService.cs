/*
 * Keeps one shared property-editor dialog in step with the designer's current selection. Once a
 * designer surface is assigned, a selection change, or the surface becoming visible again, runs
 * UpdatePropertyDialog. That method works out whether properties may be changed and refreshes a
 * dialog that is already open, but never creates one. The OpenPropertyDialog overloads route by
 * count: a single component goes through its EditorAttribute, and several go to a
 * DefaultComponentEditor. The three-argument overload creates or reuses the static dialog, raising
 * Closed for the old content and then Opening for the new content before showing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    public class PropertyDialogService : IPropertyDialogService, IDesignerExtensionService
    {
        /// <summary>
        /// Static, so every instance of this service shares it; it stays null until the
        /// three-argument OpenPropertyDialog creates it, and OnClosedDialog sets it back to null.
        /// </summary>
        private static WpfComponentEditorDialog dialog;

        private IDesignerSurface designer;
        private ISelectionService selection;

        private bool isEnabled = true;
        /// <summary>
        /// Tracks whether OnClosedDialog is attached to the current dialog, so repeated opens do
        /// not subscribe it twice; it is cleared on close so a newly created dialog gets its own
        /// subscription.
        /// </summary>
        private bool isRegisteredToDialog;

        public event EditorDialogEventHandler EditorDialogOpening;
        public event EditorDialogEventHandler EditorDialogClosed;
        public event IsEnabledChangedEventHandler IsEnabledChanged;

        public PropertyDialogService()
        {

        }

        public IDesignerSurface Designer
        {
            get { return designer; }
            // Assignment goes through OnDesignerAdded, so the designer can be set only once; a
            // second assignment throws.
            set { OnDesignerAdded(value); }
        }

        public Type ServiceType
        {
            get { return typeof(IPropertyDialogService); }
        }

        public bool IsDialogValidating
        {
            // True only while a dialog exists and holds keyboard focus.
            get { return dialog == null ? false : dialog.IsKeyboardFocusWithin; }
        }

        public bool IsEnabled
        {
            get { return isEnabled; }

            set
            {
                // Returning early means IsEnabledChanged fires only on a real change of value.
                if (isEnabled == value)
                {
                    return;
                }

                isEnabled = value;

                if (dialog != null)
                {
                    dialog.AllowPropertyChange = isEnabled;
                }

                NotifyIsEnabledChanged();
            }
        }

        /// <summary>
        /// The value must not be null, because its Surface and ServiceManager are read right after
        /// it is stored.
        /// </summary>
        private void OnDesignerAdded(IDesignerSurface designer)
        {
            if (this.designer != null)
            {
                throw new InvalidOperationException("Designer has already existed.");
            }

            this.designer = designer;
            designer.Surface.IsVisibleChanged += Surface_IsVisibleChanged;

            selection = designer.ServiceManager.LookUpService<ISelectionService>();
            selection.SelectionChanged += selection_SelectionChanged;
        }

        private void Surface_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            bool isVisible = (bool)args.NewValue;

            // Skips the refresh when no dialog exists or the dialog is in the middle of closing.
            if (isVisible && dialog != null && !dialog.IsClosing)
            {
                UpdatePropertyDialog();
            }
        }

        private void selection_SelectionChanged(object sender, DesignerEventArgs args)
        {
            UpdatePropertyDialog();
        }

        private void UpdatePropertyDialog()
        {
            IList<UIElement> selectedComponents = selection.GetSelectedComponent();

            // If root canvas is ComponentContainer, it cannot be edited.
            if (selectedComponents.Contains(designer.RootCanvas) && designer.RootCanvas is IComponentContainer)
            {
                // For example, if the root canvas is an IComponentContainer and is selected
                // together with two other elements, the whole dialog becomes read-only.
                IsEnabled = false;
            }
            else
            {
                IsEnabled = true;
            }

            // Open property dialog if exist Dialog.
            if (dialog != null)
            {
                // Open dialog if selecting one component or more.
                if (selectedComponents.Count > 0)
                {
                    // Copies the selected UIElements into a List of object, because that is the
                    // type the OpenPropertyDialog overloads take.
                    List<object> components = new List<object>();

                    foreach (UIElement component in selectedComponents)
                    {
                        components.Add(component);
                    }

                    OpenPropertyDialog(components);
                }
                else
                {
                    // An empty selection clears the dialog's content but leaves the window open.
                    dialog.Reset();
                }

                // Reapplied after showing, because the three-argument overload sets
                // AllowPropertyChange only when it creates the dialog.
                dialog.AllowPropertyChange = IsEnabled;
            }
        }

        public void OpenPropertyDialog(object component)
        {
            // Exist Attribute
            AttributeCollection attribute = TypeDescriptor.GetAttributes(component);
            // Reads the EditorAttribute from the component's TypeDescriptor attributes; the result
            // is null when no such attribute is present.
            EditorAttribute editor = attribute[typeof(EditorAttribute)] as EditorAttribute;
            
            // Editor is not set? Set Defalut Editor.
            if (editor == null)
            {
                List<object> components = new List<object>();
                components.Add(component);

                // With no attribute, the dialog is shown with a null editor.
                OpenPropertyDialog(components, null);

                return;
            }

            // Search Editor.
            Type editorType = Type.GetType(editor.EditorTypeName);
            // Creates the named editor through its parameterless constructor; if it is not a
            // ComponentEditor, the 'as' cast yields null and the next check throws.
            ComponentEditor componentEditor = Activator.CreateInstance(editorType) as ComponentEditor;

            if (componentEditor == null)
            {
                throw new NotSupportedException("The Editor of this Component is not derived from 'ComponentEditor'.");
            }

            // The custom editor handles editing by itself, so in this case the shared dialog is
            // neither opened nor notified.
            componentEditor.EditComponent(component);
        }

        public void OpenPropertyDialog(IList<object> components)
        {
            int selectedNum = components.Count;

            switch (selectedNum)
            {
                case 0:
                    // An empty list does nothing, and no event is raised.
                    break;

                // Selected Only One.
                case 1:
                    OpenPropertyDialog(components[0]);
                    break;

                // Selected More than one.
                default:
                    // Several components are always edited with DefaultComponentEditor, whatever
                    // attributes they carry.
                    DefaultComponentEditor editor = new DefaultComponentEditor();
                    OpenPropertyDialog(components, editor);
                    break;
            }
        }

        public void OpenPropertyDialog(IList<object> components, WpfComponentEditor editor)
        {
            // There does not exist dialog.
            if (dialog == null)
            {
                // Show new Dialog.
                dialog = new WpfComponentEditorDialog();
                dialog.AllowPropertyChange = IsEnabled;
            }

            // The components that are being displayed and components' attributes are same as selected compontents.
            else if (AreSameComponents(components))
            {
                // Only the component sets are compared, not the editor, so the same set with a
                // different editor is not shown again and raises no events.
                return;
            }

            // The components that are being displayed and components' attibutes are different from selected compontents.
            // 'Closed' the exist dialog before showing the new dialog. 
            else
            {
                // The old content is reported as closed even though the same window is reused for
                // the new content.
                NotifyDialogClosed(dialog.Components, dialog.ComponentEditor);
            }

            // Register Dialog.
            if (isRegisteredToDialog == false)
            {
                dialog.Closed += OnClosedDialog;
                isRegisteredToDialog = true;
            }

            // Opening is raised before Show, so handlers learn about the new set before it is
            // displayed.
            NotifyDialogOpening(components, editor);

            // Display Dialog.
            dialog.Show(components, editor);
        }

        private void OnClosedDialog(object sender, EventArgs args)
        {
            isRegisteredToDialog = false;

            if (dialog != null)
            {
                NotifyDialogClosed(dialog.Components, dialog.ComponentEditor);
            }

            // Once the dialog is null, selection changes stop refreshing it until an explicit
            // OpenPropertyDialog call creates a new one.
            dialog = null;
        }

        private void NotifyDialogOpening(IList<object> components, WpfComponentEditor editor)
        {
            if (EditorDialogOpening != null)
            {
                EditorDialogOpening(this, new ComponentEditorEventArgs(components, editor));
            }
        }

        private void NotifyDialogClosed(IList<object> components, WpfComponentEditor editor)
        {
            if (EditorDialogClosed != null)
            {
                EditorDialogClosed(this, new ComponentEditorEventArgs(components, editor));
            }
        }

        private void NotifyIsEnabledChanged()
        {
            if (IsEnabledChanged != null)
            {
                IsEnabledChanged(this, new DesignerEventArgs(designer));
            }
        }

        private bool AreSameComponents(IList<object> components)
        {
            IList<object> shownComponents = dialog.Components;

            // Return false because the property page is not being displayed yet.
            if (shownComponents == null)
            {
                return false;
            }

            // Return false because the number of components are not same.
            if (shownComponents.Count != components.Count)
            {
                return false;
            }

            // The check ignores order and multiplicity: shown {A,B} against new {B,A} returns
            // true, and shown {A,B} against new {A,A} also returns true, because the counts match
            // and A is contained.
            foreach (object component in components)
            {
                if (!shownComponents.Contains(component))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
