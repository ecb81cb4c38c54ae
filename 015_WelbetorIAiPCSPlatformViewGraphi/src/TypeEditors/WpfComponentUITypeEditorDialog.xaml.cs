namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.TypeEditors
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Common;  
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements;

    /// <summary>
    /// Interaction logic for WpfComponentUITypeEditorDialog.xaml
    /// </summary>
    public partial class WpfComponentUITypeEditorDialog : ToolWindow
    {
         #region Fields
        
        /// <summary>
        /// Text for the message shown when several objects are selected but group editing isn't
        /// supported.
        /// </summary>
        public static readonly DependencyProperty GroupComponentNotSupportedMessageProperty = DependencyProperty.Register("GroupComponentNotSupportedMessage",
                                                                                                                            typeof(string),
                                                                                                                            typeof(WpfComponentUITypeEditorDialog),
                                                                                                                            new FrameworkPropertyMetadata(String.Empty));

        public static readonly DependencyProperty IsGroupComponentSupportedProperty = DependencyProperty.Register("IsGroupComponentSupported",
                                                                                                                    typeof(bool),
                                                                                                                    typeof(WpfComponentUITypeEditorDialog),
                                                                                                                    new FrameworkPropertyMetadata(false,
                                                                                                                                                  new PropertyChangedCallback(OnIsGroupComponentSupportedChanged)));
        
        /// <summary>
        /// This is never set directly. Its value comes only from the coerce callback, which the two
        /// property-changed handlers re-run.
        /// </summary>
        internal static readonly DependencyProperty IsGroupComponentNotSupportedMessageDisplayedProperty = DependencyProperty.Register("IsGroupComponentNotSupportedMessageDisplayed",
                                                                                                                                        typeof(bool),
                                                                                                                                        typeof(WpfComponentUITypeEditorDialog),
                                                                                                                                        new FrameworkPropertyMetadata(false,
                                                                                                                                                                      null,  
                                                                                                                                                                      new CoerceValueCallback(CoerceIsGroupComponentNotSupportedMessageDisplayed)));

        public static readonly DependencyProperty SelectedObjectsProperty = DependencyProperty.Register("SelectedObjects",
                                                                                                         typeof(object[]),
                                                                                                         typeof(WpfComponentUITypeEditorDialog),
                                                                                                         new FrameworkPropertyMetadata(null,
                                                                                                                                       new PropertyChangedCallback(OnSelectedObjectsChanged)));

        private Page[] componentPages;
        private uint initialComponentEditorPageIndex;
        private double minWidth;
        private double minHeight;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="WpfComponentUITypeEditorDialog"/>.
        /// </summary>
        public WpfComponentUITypeEditorDialog()
        {
            // Initialize UI for control
            InitializeComponent();
            // Attempt to set our owner window
            SetDialogOwnerWindow();
        }

        #endregion Constructors

        #region Properties
        
        /// <summary>
        /// Gets or sets the message to be displayed when a user attempts to edit the properties of multiple selected components, when the components do not 
        /// support editing properties in groups.
        /// </summary>
        public string GroupComponentNotSupportedMessage
        {
            get { return (string)GetValue(GroupComponentNotSupportedMessageProperty); }
            set { SetValue(GroupComponentNotSupportedMessageProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the property dialog supports editing properties for multiple selected components.
        /// </summary>
        public bool IsGroupComponentSupported
        {
            get { return (bool)GetValue(IsGroupComponentSupportedProperty); }
            set { SetValue(IsGroupComponentSupportedProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether a message is displayed when a user attempts to edit the properties for multiple selected components and multiple editing is not supported.
        /// </summary>
        internal bool IsGroupComponentNotSupportedMessageDisplayed 
        {
            get { return (bool)GetValue(IsGroupComponentNotSupportedMessageDisplayedProperty); }
            set { SetValue(IsGroupComponentNotSupportedMessageDisplayedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected objects to be displayed.
        /// </summary>
        public object[] SelectedObjects
        {
            get { return (object[])GetValue(SelectedObjectsProperty); }
            set { SetValue(SelectedObjectsProperty, value); }
        }
        
        #endregion Properties

        #region Events Handlerse

        /// <summary>
        /// Handle if the selected objects on this type editor changes via this dependency property.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnSelectedObjectsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Changing the selection re-evaluates whether the "not supported" message shows.
            WpfComponentUITypeEditorDialog wpf = d as WpfComponentUITypeEditorDialog;

            // Trigger the update of dependency property IsGroupComponentNotSupportedMessageDisplayed.
            wpf.CoerceValue(WpfComponentUITypeEditorDialog.IsGroupComponentNotSupportedMessageDisplayedProperty);
        }

        /// <summary>
        /// Handle if the support of Group Component for this type editor changes via this dependency property.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnIsGroupComponentSupportedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WpfComponentUITypeEditorDialog wpf = d as WpfComponentUITypeEditorDialog;

            // Trigger the update of dependency property IsGroupComponentNotSupportedMessageDisplayed.
            wpf.CoerceValue(WpfComponentUITypeEditorDialog.IsGroupComponentNotSupportedMessageDisplayedProperty);
        }

        /// <summary>
        /// CoerceValueCallback for the DependencyProperty IsGroupComponentNotSupportedMessageDisplayed.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="baseValue"></param>
        /// <returns></returns>
        public static object CoerceIsGroupComponentNotSupportedMessageDisplayed(DependencyObject d, object baseValue)
        {
            // Ignores baseValue. The result is true only when group editing is off and more than
            // one object is selected; null or a single object gives false.
            WpfComponentUITypeEditorDialog wpf = d as WpfComponentUITypeEditorDialog;
            
            // If the components do not support multiple editing and they are not the same type of component edit selection
            if (!wpf.IsGroupComponentSupported && wpf.SelectedObjects != null && wpf.SelectedObjects.Length > 1)
            {
                // Set not supported message to visible.
                baseValue = true;
            }
            else
            {
                // Set not supported message to collapsed.
                baseValue = false;
            }

            return baseValue;
        }

        /// <summary>
        /// Descriptive
        /// </summary>
        private void SetDialogOwnerWindow()
        {
            // Owner is set only when a main window exists. Without one, the dialog opens unowned.
            if (Application.Current != null && Application.Current.MainWindow != null)
            {
                // Attempt to set the owner window for this dialog
                this.Owner = Application.Current.MainWindow;
            }
        }

        /// <summary>
        /// Gets or sets the WPF pages that will be displayed in the Component Type Editor window.
        /// </summary>
        public Page[] ComponentPages
        {
            get { return this.componentPages; }
            set { this.componentPages = value; }
        }

        /// <summary>
        /// Gets or sets the index of the initial component editor page to be displayed.
        /// </summary>
        public uint InitialComponentEditorPageIndex
        {
            get { return this.initialComponentEditorPageIndex; }
            set { this.initialComponentEditorPageIndex = value; }
        }
        #endregion Properties

        #region Event Handlers
        
        /// <summary>
        /// Handles the Window 'Loaded' event. Display UI if required data has been provided.
        /// </summary>
        /// <param name="sender">Object that generated this event.</param>
        /// <param name="e">Event-specific arguments.</param>
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // Without selected objects, no pages are built and the size stays as it was.
            if (this.SelectedObjects != null && this.SelectedObjects.Length > 0)
            {
                this.UpdateDisplay();
                // Sizing runs after the pages are added, because it uses the largest page minimum
                // collected by AddNewPageToPropertyDialog.
                this.UpdateDialogSize();
            }
        }

        /// <summary>
        /// Handles the Window 'Closed' event. Save pending changes and clean up UI.
        /// </summary>
        /// <param name="sender">Object that generated this event.</param>
        /// <param name="e">Event-specific arguments.</param>
        private void OnWindowClosed(object sender, EventArgs e)
        {
            // Saving must happen before clearing, because SavePendingChanges finds the pages
            // through the tab items that ClearPropertyPages removes.
            SavePendingChanges();
            ClearPropertyPages();
        }

        /// <summary>
        /// Saves any pending changes on all wpf pages.
        /// </summary>
        private void SavePendingChanges()
        {
            if (tabControl.Items.Count > 0)
            {
                // Only tabs holding a Frame whose content implements ISupportUITypeEditor are
                // saved; other tabs are skipped.
                foreach (TabItem tabPage in tabControl.Items)
                {
                    // Retrieve the Frame with the page content.
                    Frame frame = tabPage.Content as Frame;

                    // Retrieve the pag class from the frame content.
                    if (frame != null)
                    {
                        ISupportUITypeEditor pageObject = frame.Content as ISupportUITypeEditor;

                        // Save the pending changes from this page.
                        if (pageObject != null)
                        {
                            try
                            {
                                // One failing page does not stop the rest from saving.
                                pageObject.SavePendingChanges();
                            }
                            catch(Exception)
                            {
                                // Ignore any exceptions, tab page may not be initialized.
                            }
                        }
                    }
                }
            }
        }

        #endregion Event Handlers

        #region Methods
        /// <summary>
        /// Descriptive
        /// </summary>
        private void UpdateDisplay()
        {
            // Clear any property pages
            ClearPropertyPages();

            // Check if we can display any property pages
            if (CanDisplayPropertyPages())
            {
                // Attempt to add any property pages
                DisplayPropertyPages();
            }
        }

        /// <summary>
        /// Descriptive
        /// </summary>
        private bool CanDisplayPropertyPages()
        {
            // Whether we can display property pages is based on whether we support group components or 
            // there is only one selected object, or non
            return (this.IsGroupComponentSupported || this.SelectedObjects.Length <= 1);
        }

        /// <summary>
        /// Descriptive.
        /// </summary>
        private void UpdateDialogSize()
        {
            // New width = 40 (button row height) + widest page MinWidth + the space around the tab
            // control. For example, 40 + 300 + 16 = 356. It never shrinks below the current Width.
            this.Width = Math.Max(this.Width, secondGridRow.Height.Value + this.minWidth + (this.ActualWidth - this.tabControl.ActualWidth));
            this.Height = Math.Max(this.Height, secondGridRow.Height.Value + this.minHeight + (this.ActualHeight - this.tabControl.ActualHeight));
        }

        /// <summary>
        /// Attempts to display all ComponentEditorPages retrieved from the Component.
        /// </summary>
        private void DisplayPropertyPages()
        {
            // Check if we have any component pages
            if ((this.componentPages != null) && (this.componentPages.Length > 0))
            {
                // Pages that don't implement IWpfComponentEditorPage are skipped, so the tab count
                // can be less than the number of pages.
                IWpfComponentEditorPage wpfComponentEditorPage;
                
                // Add each property page
                foreach (Page componentPage in this.componentPages)
                {
                    // Verify that the page is an IWpfComponentEditorPage
                    wpfComponentEditorPage = componentPage as IWpfComponentEditorPage;
                    if (wpfComponentEditorPage != null)
                    {
                        // Add this page to our dialog
                        AddNewPageToPropertyDialog(componentPage);
                    }
                }

                // With no valid pages the tab control stays empty and no tab is selected.
                if (tabControl.Items.Count > 0)
                {
                    // display the initial tab 
                    DisplayInitialSelectedTabIndex();
                }
            }
        }

        /// <summary>
        /// Clears all WpfComponentEditorPages.
        /// </summary>
        private void ClearPropertyPages()
        {
            // Clear any items in our main tab control
            tabControl.Items.Clear();
        }

        private void DisplayInitialSelectedTabIndex()
        {
            int componentEditorPagesCount = tabControl.Items.Count;
            int initialPageIndex = 0;
            
            // An index past the last tab falls back to the first tab rather than throwing.
            if( initialComponentEditorPageIndex < componentEditorPagesCount )
                initialPageIndex = (int)initialComponentEditorPageIndex;

            tabControl.SelectedIndex = initialPageIndex;

        }

        /// <summary>
        /// Descriptive
        /// </summary>
        /// <param name="page"></param>
        private void AddNewPageToPropertyDialog(Page page)
        {
            // Cast the page
            IWpfComponentEditorPage wpfCompentEditorPage = page as IWpfComponentEditorPage;

            // Create a new frame for our page
            Frame pageFrame = new Frame();
            
            // Set the page as the frame content
            pageFrame.Content = page;
            
            // Create a new tab page
            TabItem tabPage = new TabItem();
            
            // Set the page frame as our tab page content
            tabPage.Content = pageFrame;
            
            // Get the category name
            try
            {
                // If reading CategoryName throws, the tab is still added, just without a header.
                tabPage.Header = wpfCompentEditorPage.CategoryName;
            }
            catch (Exception)
            {
                // Ignore invalid category.
            }

            // Add it to our tabs
            tabControl.Items.Add(tabPage);

            // Update our maximum minimum size data
            this.minWidth = Math.Max(this.minWidth, page.MinWidth);
            // minWidth and minHeight only ever grow, even when pages are cleared and re-added, so
            // they keep the largest minimum seen over the dialog's lifetime.
            this.minHeight = Math.Max(this.minHeight, page.MinHeight);
        }

        /// <summary>
        /// The close button click.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="e">Event-specific arguments.</param>
        private void OnButtonCloseClick(object sender, RoutedEventArgs e)
        {
           this.Close();
        }
        #endregion Methods
    }
}
