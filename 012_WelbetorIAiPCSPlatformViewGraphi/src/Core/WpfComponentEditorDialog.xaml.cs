using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>
    /// The property dialog of the designer: one tab per page of the component editor, each page
    /// given the components shown; without pages, a property grid of the components. Edits go
    /// through the components' property descriptors, so they are undoable.
    /// </summary>
    public partial class WpfComponentEditorDialog : Window
    {
        private IList<object> components;
        private WpfComponentEditor componentEditor;
        private bool allowPropertyChange = true;
        private bool isClosing;

        public WpfComponentEditorDialog()
        {
            InitializeComponent();
            buttonOk.Content = Resource.PropertyDialog.PropertyDialog_Label_Ok;
            Title = Resource.PropertyDialog.PropertyDialog_Button_PropertyPage;
        }

        /// <summary>
        /// The components shown; null when nothing is shown.
        /// </summary>
        public IList<object> Components
        {
            get { return components; }
        }

        /// <summary>
        /// The editor whose pages are shown; null for the default page.
        /// </summary>
        public WpfComponentEditor ComponentEditor
        {
            get { return componentEditor; }
        }

        public bool AllowPropertyChange
        {
            get { return allowPropertyChange; }
            set
            {
                allowPropertyChange = value;
                tabControl.IsEnabled = value;
            }
        }

        /// <summary>
        /// True from the moment the dialog starts closing.
        /// </summary>
        public bool IsClosing
        {
            get { return isClosing; }
        }

        /// <summary>
        /// Shows the pages of the editor (the default page when it is null or has none) for the
        /// components.
        /// </summary>
        public void Show(IList<object> components, WpfComponentEditor editor)
        {
            this.components = components;
            this.componentEditor = editor;

            tabControl.Items.Clear();
            if (editor != null)
            {
                foreach (Type pageType in editor.ComponentPages)
                {
                    AddPage(Activator.CreateInstance(pageType));
                }
            }
            if (tabControl.Items.Count == 0)
            {
                AddDefaultPage();
            }

            int initialPage = editor == null ? 0 : (int)editor.InitialPage;
            tabControl.SelectedIndex = initialPage < tabControl.Items.Count ? initialPage : 0;

            Title = components.Count > 1
                ? Resource.PropertyDialog.PropertyDialog_Title_MultipleSelection
                : Resource.PropertyDialog.PropertyDialog_Button_PropertyPage;
            tabControl.IsEnabled = allowPropertyChange;

            if (IsVisible)
            {
                Activate();
            }
            else
            {
                Show();
            }
        }

        /// <summary>
        /// Shows nothing, keeping the dialog open.
        /// </summary>
        public void Reset()
        {
            components = null;
            componentEditor = null;
            tabControl.Items.Clear();
            Title = Resource.PropertyDialog.PropertyDialog_Label_NoElementSelected;
        }

        private void AddPage(object page)
        {
            IWpfComponentEditorPage editorPage = page as IWpfComponentEditorPage;
            if (editorPage == null)
            {
                // Only component editor pages are shown.
                return;
            }
            editorPage.Components = components;

            TabItem tabPage = new TabItem();
            tabPage.Header = editorPage.CategoryName;
            if (page is Page)
            {
                Frame pageFrame = new Frame();
                pageFrame.Content = page;
                tabPage.Content = pageFrame;
            }
            else
            {
                tabPage.Content = page;
            }
            tabControl.Items.Add(tabPage);
        }

        private void AddDefaultPage()
        {
            System.Windows.Forms.PropertyGrid propertyGrid = new System.Windows.Forms.PropertyGrid();
            object[] selectedObjects = new object[components.Count];
            components.CopyTo(selectedObjects, 0);
            propertyGrid.SelectedObjects = selectedObjects;

            WindowsFormsHost host = new WindowsFormsHost();
            host.Child = propertyGrid;

            TabItem tabPage = new TabItem();
            tabPage.Header = Resource.PropertyDialog.PropertyDialog_Label_Attribute;
            tabPage.Content = host;
            tabControl.Items.Add(tabPage);
        }

        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            isClosing = true;
        }

        private void OnButtonOkClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
