/*
 * Shows and edits the name, data provider and provider argument of one DataLinkComponent, the
 * first of the selected components, and writes edits back through the property descriptors of
 * GeneralPropertyPageController. The constructor fills the provider list, and the Components or
 * Component setter supplies the component. The Loaded handler then fills the controls and lets the
 * controller read the component's descriptors. isPageLoaded is false during that fill, so the
 * values it writes neither mark the page modified nor reach the controller. Text edits are
 * committed when a box loses keyboard focus; a provider choice is committed at once.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using System.Windows.Input;
using System.Collections.Specialized;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using System.Windows.Data;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;

    /// <summary>
    /// Interaction logic for GeneralPropertyPage.xaml
    /// </summary>
    public partial class GeneralPropertyPage :
        System.Windows.Controls.Page, IWpfComponentEditorPage
    {
        private string categoryName;
        private DataLinkComponent component;
        private GeneralPropertyPageController controller;
        private StringCollection dataProviderList;
        private bool isPageLoaded;
        /// <summary>
        /// Turns true on the first text change after loading and is never cleared, so from then on
        /// every focus loss compares the box with the component.
        /// </summary>
        private bool isPageModified;
        private IList<object> components;
        /// <summary>
        /// GeneralPropertyPage constructor
        /// </summary>
        public GeneralPropertyPage()
        {
            InitializeComponent();
            Initialize();
        }


        /// <summary>
        /// This method is used to Intitalize the general property page
        /// </summary>
        private void Initialize()
        {
            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPage::Initialize - Entry");

            categoryName = DataLink.GENERAL_PROPERTY_PAGE_NAME;
            
            dataLinkNameLabel.Content = DataLink.DATA_LINK_NAME;
            dataProviderLabel.Content = DataLink.DATA_PROVIDER;
            dataProviderArgsLabel.Content = DataLink.DATA_PROVIDER_ARGS;

            // This must come before InitializeProviderList, which asks this controller for the
            // provider names; the controller reads the component's descriptors later, on Loaded.
            controller = new GeneralPropertyPageController(this);

            this.Loaded += new RoutedEventHandler(GeneralPropertyPage_Loaded);

            InitializeProviderList();

            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPage::Initialize - Exit");

        }// Initialize()


        /// <summary>
        /// This method is used to handle general property Page_Loaded event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">RD's eventargs</param>
        private void GeneralPropertyPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Cleared first so the values InitializePage writes into the boxes and the combo box
            // are not treated as user edits.
            this.isPageLoaded = false;

            InitializePage();
            // The controller reads the component's property descriptors here, and its Set methods
            // depend on them, so the flag is raised only afterwards.
            controller.Initialize();

            this.isPageLoaded = true;

        }// GeneralPropertyPage_Loaded()


        /// <summary>
        /// This method is used to Intitalize the general property page components
        /// </summary>
        private void InitializePage()
        {
            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPage::InitializePage - Entry");

            componentNameTextBox.PreviewLostKeyboardFocus +=
                                new System.Windows.Input.KeyboardFocusChangedEventHandler(
                                OnTextBox_PreviewLostKeyboardFocus);
            providerArgsTextBox.PreviewLostKeyboardFocus +=
                                new System.Windows.Input.KeyboardFocusChangedEventHandler(
                                OnTextBox_PreviewLostKeyboardFocus);
            
            componentNameTextBox.TextChanged += new TextChangedEventHandler(TextBox_TextChanged);
            providerArgsTextBox.TextChanged += new TextChangedEventHandler(TextBox_TextChanged);

            providerComboBox.SelectionChanged += new SelectionChangedEventHandler(
                                        providerComboBox_SelectionChanged);

            // The component must already be set through Component or Components before Loaded; a
            // null component throws here.
            componentNameTextBox.Text = component.Name;
            providerComboBox.SelectedItem = component.DataProvider;

            // Only a string argument is shown; any other type leaves the box empty.
            if (component.DataProviderArgument is string)
            {
                providerArgsTextBox.Text = component.DataProviderArgument.ToString();
            }
            
            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPage::InitializePage - Exit");

        }// InitializePage()

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Changes made before loading ends, such as those from InitializePage, do not count.
            if (this.isPageLoaded)
            {
                this.isPageModified = true;
            }
        }

        /// <summary>
        /// Provider Combo box selection changed event handel method.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        private void providerComboBox_SelectionChanged(object sender,
            SelectionChangedEventArgs e)
        {
            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPage::providerComboBox_SelectionChanged - Entry");

            // Skips events raised while the page fills itself, and deselections that add no item;
            // the text of the first added item becomes the provider name.
            if (this.isPageLoaded && e.AddedItems.Count > 0)
            {
                controller.SetDataProvider
                    (e.AddedItems[0].ToString());
            }

            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPage::providerComboBox_SelectionChanged - Exit");

        }//providerComboBox_SelectionChanged()


        /// <summary>
        /// This method is used to Initialize the provider list.
        /// </summary>
        private void InitializeProviderList()
        {
            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPage::InitializeProviderList - Entry");
            
            // Holds only the names of provider config items whose Visibility parses as true; a
            // missing or unparsable value counts as hidden.
            dataProviderList = controller.GetDataProviderList();

            Visibility controlVisibility = Visibility.Hidden;

            // With no visible providers, the provider label, combo box, argument label and
            // argument box are all hidden, and the resource is left untouched.
            if (dataProviderList.Count > 0)
            {
                ObjectDataProvider resource = 
                        this.LeftPanel.FindResource("providerList") as ObjectDataProvider;
                // Hands the collection to the providerList ObjectDataProvider found from
                // LeftPanel, so anything bound to that resource sees it.
                resource.ObjectInstance = dataProviderList;

                controlVisibility = Visibility.Visible;
            }

            this.dataProviderLabel.Visibility = controlVisibility;
            this.providerComboBox.Visibility = controlVisibility;
            this.dataProviderArgsLabel.Visibility = controlVisibility;
            this.providerArgsTextBox.Visibility = controlVisibility;

            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPage::InitializeProviderList - Exit");

        }// InitializeProviderList()


        /// <summary>
        /// This method is used to Handle Text Box lost focus event
        /// </summary>
        /// <param name="sender">object instance</param>
        /// <param name="e">routedEventArgs</param>
        private void OnTextBox_PreviewLostKeyboardFocus(
                            object sender, KeyboardFocusChangedEventArgs e)
        {
            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPage::GeneralPropPageTextBox_LostFocus - Entry");


            if (this.isPageModified)
            {

                TextBox lostTextbox = e.Source as TextBox;

                if (lostTextbox == componentNameTextBox)
                {
                    // An unchanged name is not written. SetDataLinkName reports failure when the
                    // component's Name differs from the text after the set.
                    if (lostTextbox.Text != component.Name)
                    {
                        bool nameSet = controller.SetDataLinkName(componentNameTextBox.Text);
                        if (!nameSet)
                        {
                            string inValidMessage = string.Format(DataLink.INVALID_DATALINK_NAME,
                                                            componentNameTextBox.Text);
                            MessageBox.Show(inValidMessage, DataLink.DATALINK_VALIDATION);
                            // Marking the preview focus-loss event handled keeps keyboard focus in
                            // the name box, and SelectAll highlights the rejected text for
                            // retyping.
                            e.Handled = true;
                            lostTextbox.SelectAll();
                        }
                    }

                }
                else if (lostTextbox == providerArgsTextBox)
                {
                    // Format turns a null or non-string argument into an empty string, so an empty
                    // box over such an argument writes nothing.
                    if (lostTextbox.Text != string.Format("{0}", component.DataProviderArgument as string))
                    {
                        // The box text is passed as a string, so an argument that was not a string
                        // is replaced by one.
                        controller.SetDataProviderArguments(providerArgsTextBox.Text);
                    }
                }
            }           

            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPage::GeneralPropPageTextBox_LostFocus - Exit");

        }
        

        #region IWpfComponentEditorPage Members

        /// <summary>
        /// Returns the label set in Initialize from DataLink.GENERAL_PROPERTY_PAGE_NAME.
        /// </summary>
        public string CategoryName
        {
            get 
            {
                return this.categoryName;
            }
        }

        public object Component
        {
            get
            {
                return this.component;
            }
            set
            {
                // Anything that is not a DataLinkComponent is stored as null.
                this.component = value as DataLinkComponent;
            }
        }

        public IList<object> Components
        {
            get
            {
                return components;
            }
            set
            {
                // Only the first item becomes the edited component; an empty list leaves the
                // previous component in place, and a null list throws at Count.
                components = value;
                if (components.Count >= 1)
                {
                    this.Component = components[0];
                }
            }
        }

       
        #endregion
    }  
}
