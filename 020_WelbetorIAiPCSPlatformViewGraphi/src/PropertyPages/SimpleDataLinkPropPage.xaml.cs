/*
 * Lets a designer attach data-link bindings to a graphic element and edit them. The edited object
 * arrives through Components, and its first entry becomes Component; it is either a
 * DataLinkComponent or a FrameworkElement, and the other half of the pair is chosen in the graphic
 * or data-link combo box. On Loaded the controller is given the component and SwitchView picks the
 * panels. DisplayData rebuilds displayData and splits it into plain binding targets, shown as
 * generated label and text box rows, and collection targets, shown in a tree. Focus-loss handlers
 * share textBoxes and hasError to validate each edit and push every row's text through UpdateData
 * to the controller. The advanced view edits one property at a time through the name and value
 * boxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
using System.Windows.Markup;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;

    /// <summary>
    /// The SimpleDataLinkPropPage class - Property-Value Pair
    /// </summary>
    public partial class SimpleDataLinkPropPage : Page, IWpfComponentEditorPage
    {
        /// <summary>
        /// Pairs a binding target attribute with the raw text typed for it, so validation can group
        /// main targets and their sub-items by TargetName without going back to the text boxes.
        /// </summary>
        private struct BindingTargetInfo
        {
            /// <summary>
            /// The attribute carries TargetName, SubItem and DisplayName, which decide the grouping
            /// and the message text.
            /// </summary>
            public BindingTargetAttribute BindingTargetAttrib;
            /// <summary>
            /// Holds the text box content as typed: an empty string means the user left the row
            /// blank, and null means the slot was never filled.
            /// </summary>
            public Object Value;
        }

        /// <summary>
        /// Result codes of the binding target validation.
        /// </summary>
        public enum DataLinkErrorCode
        {
            /// <summary>
            /// No validation error.
            /// </summary>
            OK,
            /// <summary>
            /// The high limit is not greater than the low limit.
            /// </summary>
            HL_LT_LL,
            /// <summary>
            /// The high limit is not defined.
            /// </summary>
            HL_NotDefined,
            /// <summary>
            /// The low limit is not defined.
            /// </summary>
            LL_NotDefined,
            /// <summary>
            /// The main binding target value is not defined.
            /// </summary>
            ValueNotDefined
        }

        #region Fields
        // The current UIElement where this page is located
        private Object component;
        // The category name of this page(Simple Datalink)
        private String categoryName;
        // Collection for storing all display values.
        private ObservableCollection<DataLinkDisplayData> displayData;
        // Collection for storing valid display values.
        private ObservableCollection<DataLinkDisplayData> listViewData;
        // Collection use for display binding target.
        private ObservableCollection<DataLinkDisplayData> collectionTypeBindingTargets;
        // Collection use for display binding target.
        private ObservableCollection<DataLinkDisplayData> bindingTargets;
        // The PropPage controller.
        private SimpleDataLinkPropPageController controller;
        // Collection for storing textboxes.
        private List<TextBox> textBoxes;
        // Flag to determine the page has no error in validation.
        private Boolean hasError;
        // The components associated with this page.  
        private IList<Object> components;
        // Variable used to hold the element of the UIElement collection that will get focus.
        private int wantedTreeViewItemIndex;
        // Collection use to display UIElement in Simple Datalink page.
        private ObservableCollection<UIElement> graphicComponentList;
        // Collection used to display DataLinkComponent in Simple DataLink page.
        private ObservableCollection<DataLinkComponent> dataLinkComponentList;
        // Gets the boolean to indicate the page is loaded.
        private bool pageLoaded;
        // Gets the boolean to indicate the page is advance view mode.
        private bool isAdvanceView;
        // Gets the boolean to indicate the page is Transaction in progress.
        private bool isInTransaction;
        #endregion Fields

        /// <summary>
        /// Constructor
        /// </summary>
        public SimpleDataLinkPropPage()
        {
            // InitializeComponent must run first, because Initialize wires handlers on named XAML
            // elements and looks up XAML resources that exist only after it has run.
            InitializeComponent();
            this.Initialize();
        }

        #region Properties
        /// <summary>
        /// Gets or sets Property Controller
        /// </summary>
        public SimpleDataLinkPropPageController Controller { get { return controller; } set { controller = value; } }

        /// <summary>
        /// Gets or sets GraphicComponentList
        /// </summary>
        public ObservableCollection<UIElement> GraphicComponentList { get { return graphicComponentList; } }

        /// <summary>
        /// Gets or sets DataLinkComponentList
        /// </summary>
        public ObservableCollection<DataLinkComponent> DataLinkComponentList { get { return dataLinkComponentList; } }

        /// <summary>
        /// Gets or sets Selected graphic Component
        /// </summary>
        public int SelectedGraphicComponentIndex
        {
            get
            {
                // Reads the combo box directly, so it returns -1 when nothing is selected.
                return GraphicComponentListCombo.SelectedIndex;
            }
            set
            {
                // Writes straight to the combo box, so the combo raises its own selection events
                // as usual.
                GraphicComponentListCombo.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets Selected graphic Component
        /// </summary>
        public object SelectedGraphicComponent
        {
            get
            {
                // The items are ComponentListContainer objects, and callers reach the UIElement
                // through their Element property.
                return GraphicComponentListCombo.SelectedItem;
            }
            set
            {
                GraphicComponentListCombo.SelectedItem = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected DataLinkComponent
        /// </summary>
        public DataLinkComponent SelectedDataLinkComponent 
        {
            get
            {
                // The as cast gives null both when nothing is selected and when the selected item
                // is not a DataLinkComponent, and SwitchView treats null as nothing selected.
                return DataLinkComponentListCombo.SelectedItem as DataLinkComponent;
            }
            set
            {
                DataLinkComponentListCombo.SelectedItem = value;
            }
        }

        /// <summary>
        /// Gets or sets Collection for storing all display values
        /// </summary>
        public ObservableCollection<DataLinkDisplayData> DisplayDataCollection { get { return displayData; } }

        /// <summary>
        /// Gets and sets the boolean to indicate the page is Transaction in progress.
        /// </summary>
        public Boolean IsInTransaction { get { return isInTransaction; } set { isInTransaction = value; } }
  
        // Graphic properties

        /// <summary>
        /// Gets or sets Graphic Component
        /// </summary>
        public object Component
        {
            get
            {
                return this.component;
            }
            // Storing the value has no side effects; the page reads it only in the Loaded handler
            // and later events, so it must be set before the page loads.
            set
            {
                this.component = value;
            }
        }

        /// <summary>
        /// Gets the category name so that it won't be localized
        /// </summary>
        public String CategoryName
        {
            get
            {
                // Set once in Initialize from a constant and never changed afterwards.
                return this.categoryName;
            }
        }

        #endregion Properties

        /// <summary>
        /// Initialize method to be called by the constructor
        /// </summary>
        private void Initialize()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:Initialize - Entry");

            // Both view-mode flags start cleared, so the simple view is tried first unless
            // PopulateBindingData or SwitchView later forces the advanced view.
            isAdvanceView = false;

            isInTransaction = false;

            // Publishes this instance through a static on PropertyPageManager so other code can
            // reach the page; each newly built page replaces the reference.
            PropertyPageManager.SimplePropPage = this;
            this.categoryName = DataLink.SIMPLE_DATALINK_PROPERTY_PAGE_NAME;
            // The controller gets a back-reference to this page, and every persisting or
            // validating call below goes through it.
            controller = new SimpleDataLinkPropPageController(this);

            // These four collections are created once and afterwards only cleared or refilled, so
            // the data providers and lists bound to them stay attached for the page's lifetime.
            graphicComponentList = new ObservableCollection<UIElement>();
            dataLinkComponentList = new ObservableCollection<DataLinkComponent>();
            collectionTypeBindingTargets = new ObservableCollection<DataLinkDisplayData>();
            bindingTargets = new ObservableCollection<DataLinkDisplayData>();
            textBoxes = new List<TextBox>();

            // Loaded builds the content and Unloaded unhooks the generated text boxes, so a page
            // that is shown again rebuilds from Component.
            this.Loaded += new RoutedEventHandler(SimpleDataLinkPropPage_Loaded);
            this.Unloaded += new RoutedEventHandler(SimpleDataLinkPropPage_Unloaded);
            // Dragging the splitter thumb resizes the left panel; see LeftPanelThumb_DragDelta.
            LeftPanelThumb.DragDelta += new DragDeltaEventHandler(this.LeftPanelThumb_DragDelta);
            advanceViewButton.Click += new RoutedEventHandler(advanceViewButton_Click);

            // Add and Delete act on the property currently held in PropertyNameTextBox.Tag, which
            // selection in SetDataLinkList sets through ChangeDisplayedData.
            AddPropertyButton.Click += new RoutedEventHandler(this.AddPropertyButton_Click);
            SetDataLinkList.SelectionChanged += new SelectionChangedEventHandler(this.SetDataLinkList_SelectionChanged);
            DeletePropertyButton.Click += new RoutedEventHandler(this.DeletePropertyButton_Click);
       
            // Enhancement for PAGE-75: Display Collection Items Inside a Collection
            bindingTargetTreeView.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(bindingTargetTreeView_SelectedItemChanged);
            // The preview mouse handler runs before the tree changes its selection, so a pending
            // edit in a generated text box is validated first and can cancel the click.
            this.bindingTargetTreeView.PreviewMouseDown += new MouseButtonEventHandler(bindingTargetTreeView_PreviewMouseDown);
            // The collection add and delete buttons act on the tree's selected
            // CollectionItemDisplayData.
            AddCollectionItemButton.Click += new RoutedEventHandler(AddCollectionItemButton_Click);
            DeleteCollectionItemButton.Click += new RoutedEventHandler(DeleteCollectionItemButton_Click);

            // The combo boxes bind through these XAML data providers; pointing them at the live
            // collections makes later additions appear without rebinding.
            ObjectDataProvider graphicCompDP = LeftPanel.FindResource("graphicCompList") as ObjectDataProvider;
            graphicCompDP.ObjectInstance = graphicComponentList;

            ObjectDataProvider dataLinkCompDP = LeftPanel.FindResource("dataLinkCompList") as ObjectDataProvider;
            dataLinkCompDP.ObjectInstance = dataLinkComponentList;

            // All visible captions come from the DataLink string table so they can be translated.
            AddPropertyButton.Content = DataLink.ADD_LABEL;
            DeletePropertyButton.Content = DataLink.DELETE_LABEL;
            PropertyNameLabel.Content = DataLink.PROPERTY_LABEL;
            PropertyValueLabel.Content = DataLink.VALUE_LABEL;

            // Enhancement for PAGE-75: Display Collection Items Inside a Collection
            GraphicComponentListLabel.Content = DataLink.GRAPHIC_COMPONENTS;
            DataLinkComponentListLabel.Content = DataLink.DATA_LINK_COMPONENTS;
            AddCollectionItemButton.Content = DataLink.ADD_LABEL;
            DeleteCollectionItemButton.Content = DataLink.DELETE_LABEL;
            // Both collection buttons stay disabled until a tree node that allows adding or
            // deleting is selected.
            AddCollectionItemButton.IsEnabled = false;
            DeleteCollectionItemButton.IsEnabled = false;

            propertyNameColumn.Header = DataLink.PROPERTY_NAME_LABEL;
            propertyValueColumn.Header = DataLink.VALUE_COLUMN_HEADER;

            // This message stays visible until SwitchView finds a selected component and collapses
            // it.
            messageDisplayText.Text = DataLink.DATA_LINK_HAS_NO_GRAPHIC_COMPONENTS;

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:Initialize - Exit");
        }

        /// <summary>
        /// Handles the PreviewMouseDown event of the bindingTargetTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void bindingTargetTreeView_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:bindingTargetTreeView_PreviewMouseDown - Entry");

            // Only a keyboard focus that sits in a text box matters here; focus anywhere else lets
            // the click through untouched.
            TextBox currentFocus = Keyboard.FocusedElement as TextBox;

            // Restricting the check to textBoxes skips the advanced view's name and value boxes,
            // which this page does not validate on focus loss.
            if (currentFocus != null && textBoxes.Contains(currentFocus))
            {
                // The tree is passed as the new focus target; because it is not a page text box,
                // SaveAndValidateInput takes its full update path and saves every row before the
                // selection moves.
                if (!SaveAndValidateInput(currentFocus, this.bindingTargetTreeView))
                {
                    // Marking the mouse-down handled stops the tree from changing its selection,
                    // and hasError makes textBox_LostKeyboardFocus pull focus back into the
                    // failing box.
                    hasError = true;
                    e.Handled = true;
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:bindingTargetTreeView_PreviewMouseDown - Exit");
        }

        /// <summary>
        /// Clear the local references to TextBoxes.
        /// </summary>
        private void ClearTextBoxesList()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ClearTextBoxesList - Entry");

            // Handlers are removed before the list is cleared; without this the old boxes would
            // keep calling into this page after being dropped from the panel.
            if (textBoxes.Count > 0)
            {
                // Remove the event handlers on the text boxes 
                foreach (TextBox box in textBoxes)
                {
                    // A newly created delegate is enough for removal, because delegates compare
                    // equal when they have the same target and method.
                    box.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(textBox_PreviewLostKeyboardFocus);
                    box.LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(textBox_LostKeyboardFocus);
                }

                // Remove the reference to the text boxes in the list so that they can be removed by the framework.
                textBoxes.Clear();
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ClearTextBoxesList - Exit");
        }

        /// <summary>
        /// Event occurs when Simple DataLink page loaded.
        /// </summary>
        private void SimpleDataLinkPropPage_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SimpleDataLinkPropPage_Loaded - Entry");

            // pageLoaded stays false while InitializePage fills the combo boxes, so selection
            // events raised during that fill skip the work that needs a loaded page, such as
            // ChangeDataLinkComponent and PropertyPageManager.SelectedGraphicComponent.
            pageLoaded = false;
            InitializePage();
            // The advanced Add and Delete buttons are enabled only when the value box holds text,
            // so their state is set once the initial content exists.
            SetupAdvanceSettingButtons();
            pageLoaded = true;

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SimpleDataLinkPropPage_Loaded - Exit");
        }

        /// <summary>
        /// Event occurs when Simple DataLink page unloaded.
        /// </summary>
        private void SimpleDataLinkPropPage_Unloaded(object sender, RoutedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SimpleDataLinkPropPage_Unloaded - Entry");

            // Unloading only detaches the generated text boxes; the collections and the controller
            // are kept for a later Loaded.
            ClearTextBoxesList();

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SimpleDataLinkPropPage_Unloaded - Exit");
        }

        /// <summary>
        /// Validates all eligible inputs in the current view.
        /// </summary>
        /// <returns>Indicates if there are any validation errors.</returns>
        private DataLinkErrorCode ValidateCurrentSimpleScreen()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ValidateCurrentSimpleScreen - Entry");

            // Stays OK unless a target fails. Only the first failing target decides the code, its
            // message box and where focus goes.
            DataLinkErrorCode errorCode = DataLinkErrorCode.OK;

            // mainItems maps each TargetName to its row without a SubItem, and subItems maps the
            // same TargetName to the list of its limit or other sub-item rows.
            Dictionary<String, BindingTargetInfo> mainItems = new Dictionary<String, BindingTargetInfo>();
            Dictionary<String, List<BindingTargetInfo>> subItems = new Dictionary<string, List<BindingTargetInfo>>();
            DataLinkComponent selectedDLComp = null;
            TextBox firstTextBox = null;
            TextBox highLimitBox = null;
            TextBox lowLimitBox = null;

            // Every generated text box carries its DataLinkDisplayData in Tag, which
            // DisplayBindingTarget sets.
            foreach (TextBox textbox in textBoxes)
            {
                DataLinkDisplayData data = textbox.Tag as DataLinkDisplayData;

                // Load the items into the dictionaries.
                if (data.BindingTargetAttrib.SubItem == null)
                {
                    BindingTargetInfo info;
                    info.BindingTargetAttrib = data.BindingTargetAttrib;
                    info.Value = textbox.Text;

                    // Dictionary.Add throws on a duplicate key, so each main TargetName may appear
                    // only once among the displayed boxes.
                    mainItems.Add(data.BindingTargetAttrib.TargetName, info);
                    // Holds the most recently seen main box, which is the last one in textBoxes
                    // order, and is the box focused when a main value is missing.
                    firstTextBox = textbox;
                }
                else
                {   
                    // The list for a target is created on its first sub-item, so the sub-items of
                    // the same TargetName collect together in display order.
                    if (!subItems.ContainsKey(data.BindingTargetAttrib.TargetName))
                    {
                        subItems.Add(data.BindingTargetAttrib.TargetName, new List<BindingTargetInfo>());
                    }
                    BindingTargetInfo info;

                    info.BindingTargetAttrib = data.BindingTargetAttrib;
                    info.Value = textbox.Text;

                    subItems[data.BindingTargetAttrib.TargetName].Add(info);

                    // Suffix matching here is exact and case-sensitive. When more than one target
                    // has limits, the last high and low boxes seen are the ones remembered for
                    // focusing.
                    if (data.BindingTargetAttrib.SubItem == DataLinkConstants.HighLimitSuffix)
                    {
                        highLimitBox = textbox;
                    }
                    else if (data.BindingTargetAttrib.SubItem == DataLinkConstants.LowLimitSuffix)
                    {
                        lowLimitBox = textbox;
                    }
                }
            }

            // The data-link side is the page's own component when it is a DataLinkComponent;
            // otherwise it is whatever the data-link combo has selected, which may be null.
            if (component is DataLinkComponent)
            {
                selectedDLComp = component as DataLinkComponent;
            }
            else if (component is FrameworkElement)
            {
                selectedDLComp = this.SelectedDataLinkComponent;
            }

            // Each target with sub-items is checked in turn, and the checks stop at the first
            // target that fails. The code returned is the one set by that target.
            foreach (KeyValuePair<String, List<BindingTargetInfo>> subItemList in subItems)
            {
                if (errorCode != DataLinkErrorCode.OK)
                {
                    break;
                }

                // Check for an unused binding target whose sub-items has been defined.
                if (mainItems[subItemList.Key].Value == null || String.IsNullOrEmpty(mainItems[subItemList.Key].Value.ToString()))
                {
                    // Reached when the main row is blank. The target then fails if any of its
                    // sub-items holds text; for example Value "" with HighLimit "100" gives
                    // ValueNotDefined. A blank main row with blank sub-items passes.
                    bool isDefined = false;
                    foreach (BindingTargetInfo subItem in subItemList.Value)
                    {
                        if (subItem.Value != null && !String.IsNullOrEmpty(subItem.Value.ToString()))
                        {
                            isDefined = true;
                        }
                    }

                    if (isDefined)
                    {
                        // The message names the target by its attribute DisplayName, not by the
                        // label shown next to the box.
                        String errorMessage = String.Format(DataLink.ERROR_MAIN_TARGET_NOT_DEFINED,
                                                            mainItems[subItemList.Key].BindingTargetAttrib.DisplayName);

                        MessageBox.Show(errorMessage, DataLink.DATALINK_VALIDATION);

                        // Setting the code makes the loop stop before the next target.
                        errorCode = DataLinkErrorCode.ValueNotDefined;
         
                        // firstTextBox is null only when no main rows were displayed.
                        if (firstTextBox != null)
                        {
                            firstTextBox.Focus();
                        }
                    }
                }
                else
                {
                    // The main row has text, so the sub-item rules in ValidateSubItems decide the
                    // code, and that method has already shown any message.
                    errorCode = ValidateSubItems(selectedDLComp, mainItems[subItemList.Key], subItemList.Value);

                    // If LowLimit or HighLimit was not defined or an error received, set focus on appropriate property.
                    if (highLimitBox != null && lowLimitBox != null)
                    {
                        // Focus moves only when both limit boxes exist on screen; otherwise the
                        // code is returned without moving focus.
                        if (errorCode == DataLinkErrorCode.LL_NotDefined)
                        {
                            lowLimitBox.Focus();
                        }
                        else if (errorCode == DataLinkErrorCode.HL_NotDefined)
                        {
                            highLimitBox.Focus();
                        }
                        else if (errorCode == DataLinkErrorCode.HL_LT_LL)
                        {
                            // SelectAll lets the user's next keystrokes replace the low limit that
                            // made the pair invalid.
                            lowLimitBox.Focus();
                            lowLimitBox.SelectAll();
                        }
                    }
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ValidateCurrentSimpleScreen - Exit");

            return errorCode;
        }

        /// <summary>
        /// Validates the values of the sub items in a binding target.
        /// </summary>
        /// <returns>The <see cref="DataLinkErrorCode"/>Returns enum <see cref="DataLinkErrorCode"/></returns>
        private DataLinkErrorCode ValidateSubItems(DataLinkComponent dataLinkComponent, BindingTargetInfo mainItem, List<BindingTargetInfo> subItems)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ValidateSubItems - Entry");

            // The code can be set by the completeness check and then replaced by the limit
            // comparison below, so the last check that fails decides it.
            DataLinkErrorCode errorCode = DataLinkErrorCode.OK;
            bool isUndefinedSubItem = false;
            bool hasValidValueSource = false;
            bool isDefinedSubItem = false;

            // Both limits start empty; they are filled only from sub-items with text, so a null
            // Value below means that limit was left blank.
            BindingTargetInfo highLimit = new BindingTargetInfo();
            highLimit.BindingTargetAttrib = null;
            highLimit.Value = null;

            BindingTargetInfo lowLimit = new BindingTargetInfo();
            lowLimit.BindingTargetAttrib = null;
            lowLimit.Value = null;

            // Sorts the sub-items into blank and filled ones and remembers the filled high and low
            // limits.
            foreach (BindingTargetInfo subItem in subItems)
            {
                if (subItem.Value == null || String.IsNullOrEmpty(subItem.Value.ToString()))
                {
                    isUndefinedSubItem = true;
                }
                else
                {
                    isDefinedSubItem = true;

                    if (subItem.BindingTargetAttrib.SubItem == DataLinkConstants.HighLimitSuffix)
                    {
                        highLimit = subItem;
                    }
                    else if (subItem.BindingTargetAttrib.SubItem == DataLinkConstants.LowLimitSuffix)
                    {
                        lowLimit = subItem;
                    }
                }
            }
            // The caller guarantees the main value is non-empty text, so ToString is called on a
            // non-null value here.
            hasValidValueSource = PropertyPageCommon.IsValueAnExpression(dataLinkComponent,
                                                                                mainItem.Value.ToString());

            // && binds tighter than ||. The target fails when the main value is a valid source and
            // any sub-item is blank, or when it is not and the sub-items are a mix of blank and
            // filled. All blank or all filled passes when the source is not valid.
            if (hasValidValueSource && isUndefinedSubItem != false
                || !hasValidValueSource && isUndefinedSubItem != false && isDefinedSubItem != false)
            {
                MessageBox.Show(DataLink.ERROR_SUBITEM_INCOMPLETE, DataLink.DATALINK_VALIDATION);

                // The message has already been shown; the code only tells the caller which box to
                // focus, and the low limit is reported first when both are blank.
                if (lowLimit.Value == null || String.IsNullOrEmpty(lowLimit.Value.ToString()))
                {
                    errorCode = DataLinkErrorCode.LL_NotDefined;
                }
                else
                {
                    errorCode = DataLinkErrorCode.HL_NotDefined;
                }
            }

            //Check HL > LL.
            double hlValue = 0;
            double llValue = 0;
            // The comparison runs only when both limits hold text, and it can still run after the
            // completeness check failed because of some other blank sub-item.
            if (highLimit.Value != null && lowLimit.Value != null)
            {
                try
                {
                    hlValue = Convert.ToDouble(highLimit.Value);
                    llValue = Convert.ToDouble(lowLimit.Value);

                    if (hlValue <= llValue)
                    {
                        MessageBox.Show(DataLink.ERROR_HL_LT_LL, DataLink.DATALINK_VALIDATION);
                        errorCode = DataLinkErrorCode.HL_LT_LL;
                    }
                }
                // If we cannot convert these values to double, allow setting as user
                // may have intended to use expression.
                catch (InvalidCastException)
                {
                    // Text that does not parse as a double, such as "abc", is only traced and
                    // leaves the code unchanged, so a non-numeric limit pair passes this check.
                    Logger.WriteTrace("High Limit not a double");
                }
                catch (FormatException)
                {
                    Logger.WriteTrace("High Limit not a double");
                }
                catch (OverflowException)
                {
                    Logger.WriteTrace("High Limit not a double");
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ValidateSubItems - Exit");
            return errorCode;
        }

        /// <summary>
        /// Handle advance page's delete property event
        /// </summary>
        private void DeletePropertyButton_Click(object sender, RoutedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:DeletePropertyButton_Click - Entry");

            // Tag holds the item chosen in SetDataLinkList through ChangeDisplayedData; null means
            // no property is selected and the click does nothing.
            DataLinkDisplayData data = PropertyNameTextBox.Tag as DataLinkDisplayData;
            if (data != null)
            {
                // Passing null clears the property's value; UpdateData then saves the whole
                // displayData, so the deleted entry drops out of the filtered list.
                UpdateData(data, null);
                ClearAdvanceDisplay();
                data.OldValue = null;   // For AdvancePage validation
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:DeletePropertyButton_Click - Exit");
        }

        /// <summary>
        /// Writes newValue into the item first because controller.SetData takes the whole
        /// displayData collection rather than one item. If the controller throws
        /// DataLinkValidationException, the old value is restored and the reason is shown. Returns
        /// the controller's result, which is false after an exception or when component is neither
        /// type.
        /// </summary>
        private bool UpdateData(DataLinkDisplayData data, Object newValue)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:UpdateData - Entry");

            Boolean changedValue = false;
            Object oldValue = data.Value;
            data.Value = newValue;

            try
            {
                if (component is DataLinkComponent)
                {
                    // On a data-link page the graphic side is the Element of the selected graphic
                    // combo entry, so a graphic component must be selected before values are
                    // saved.
                    changedValue = controller.SetData(component as DataLinkComponent,
                                            (this.SelectedGraphicComponent as ComponentListContainer).Element,
                                            displayData);
                }
                else if (component is FrameworkElement)
                {
                    changedValue = controller.SetData(this.SelectedDataLinkComponent, component as FrameworkElement, displayData);
                }
                // Reapplying the filter after a successful save makes SetDataLinkList show or hide
                // the item according to its new value; on failure the list is left as it was.
                this.RefreshListView();
            }
            catch (DataLinkValidationException ex)
            {
                data.Value = oldValue;
                MessageBox.Show(ex.Message, DataLink.DATALINK_VALIDATION);
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:UpdateData - Exit");

            return changedValue;
        }

        private void SetDataLinkList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetDataLinkList_SelectionChanged - Entry");

            // A selection that only removes items leaves the edit boxes showing the last property.
            if (e.AddedItems.Count > 0)
            {
                DataLinkDisplayData data = e.AddedItems[0] as DataLinkDisplayData;

                ChangeDisplayedData(data);
            }
            // Recomputes the Add and Delete enabled state from the value box text, which
            // ChangeDisplayedData may just have changed.
            SetupAdvanceSettingButtons();

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetDataLinkList_SelectionChanged - Exit");
        }

        private void ChangeDisplayedData(DataLinkDisplayData data)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ChangeDisplayedData - Entry");

            if (data != null)
            {
                // Convert.ToString turns a null value into an empty string, so an unset property
                // shows an empty value box.
                PropertyNameTextBox.Text = data.PropertyName;
                PropertyValueTextBox.Text = Convert.ToString(data.Value);
                // Storing the item in Tag binds the Add and Delete buttons to it until another
                // selection replaces it.
                PropertyNameTextBox.Tag = data;
            }
            else
            {
                // Clearing Tag disables Add and Delete at the handler level even if their buttons
                // are still enabled.
                PropertyNameTextBox.Tag = null;
                ClearAdvanceDisplay();
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ChangeDisplayedData - Exit");
        }

        private void RefreshListView()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:RefreshListView - Entry");

            // GetDefaultView gives one shared view per source collection, so this filter applies
            // to every list bound to listViewData.
            ICollectionView itemsView = CollectionViewSource.GetDefaultView(SetDataLinkList.ItemsSource);
            if (itemsView != null)
            {
                // Assigning a new Filter makes the view re-evaluate every item against
                // SetPropertyDisplay.
                itemsView.Filter = new Predicate<object>(SetPropertyDisplay);
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:RefreshListView - Exit");
        }

        private void AddPropertyButton_Click(object sender, RoutedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:AddPropertyButton_Click - Entry");

            // Nothing happens until a property has been selected into the edit boxes.
            if (PropertyNameTextBox.Tag != null)
            {
                bool valueChanged = true;
                string value = this.PropertyValueTextBox.Text;
                // Only an overflow result blocks saving. Any other result, including text that is
                // not a number, is passed on to the controller as typed.
                if (PropertyPageCommon.IsValidDouble(value) != NumericErrorCode.Overflow)
                {
                    DataLinkDisplayData data = PropertyNameTextBox.Tag as DataLinkDisplayData;
                    valueChanged = UpdateData(data, PropertyValueTextBox.Text);
                }
                else
                {
                    valueChanged = false;
                    // The message shows the full double range so the user sees the accepted
                    // bounds.
                    string message = string.Format(DataLink.ERROR_OVERFLOW, double.MinValue, double.MaxValue);
                    MessageBox.Show(message, DataLink.DATALINK_VALIDATION);
                }

                // On any failure, from the controller or from overflow, focus goes back to the
                // value box with its text selected for retyping.
                if (!valueChanged)
                {
                    this.PropertyValueTextBox.Focus();
                    this.PropertyValueTextBox.SelectAll();
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:AddPropertyButton_Click - Exit");
        }

        /// <summary>
        /// Filter for the list of properties that have a value set.
        /// </summary>
        /// <param name="display">The item to be filtered.</param>
        /// <returns>True if the item is displayed.</returns>
        public bool SetPropertyDisplay(Object display)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetPropertyDisplay - Entry");

            // Items are the DataLinkDisplayData objects from listViewData.
            DataLinkDisplayData data = display as DataLinkDisplayData;

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetPropertyDisplay - Exit");

            // Keeps only ordinary properties, meaning those without a binding target attribute,
            // that have a non-empty value; for example a property whose value is "Red" shows, one
            // whose value is "" does not.
            return (data.BindingTargetAttrib == null && data.Value != null && data.Value.ToString() != "");
        }

        private void OnPropertySelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:OnPropertySelectionChanged - Entry");

            // Stays null when the event only removes items, which clears the edit boxes below.
            DataLinkDisplayData selectedItem = null;
            if (args.AddedItems.Count > 0)
            {
                selectedItem = args.AddedItems[0] as DataLinkDisplayData;
                // Mirrors the choice into SetDataLinkList when the item is listed there; otherwise
                // that list's selection is cleared so the two lists do not disagree.
                if (this.SetDataLinkList.Items.Contains(selectedItem))
                {
                    this.SetDataLinkList.SelectedItem = selectedItem;
                }
                else
                {
                    this.SetDataLinkList.SelectedItem = null;
                }
            }
            ChangeDisplayedData(selectedItem);

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:OnPropertySelectionChanged - Entry");
        }

        /// <summary>
        /// Switch between Simple and Advance view property setting
        /// </summary>
        private void advanceViewButton_Click(object sender, RoutedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:advanceViewButton_Click - Entry");

            // Flipping the flag alone changes nothing on screen; SwitchView applies it to every
            // panel and to the button caption.
            isAdvanceView = !isAdvanceView;
            SwitchView();
            
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:advanceViewButton_Click - Exit");
        }

        private void OnDataLinkComponentSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:OnGraphicComponentSelectionChanged - Entry");

            // The data-link pair is changed only on a graphic-side page after loading, so
            // selections made while InitializePage fills the combo are not sent to
            // PropertyPageCommon.
            if (e.AddedItems.Count > 0 && pageLoaded && component is FrameworkElement)
            {
                DataLinkComponent newSelectedComponent = e.AddedItems[0] as DataLinkComponent;
                DataLinkComponent previousSelectedComponent = null;

                if (e.RemovedItems.Count > 0)
                {
                    // The removed item is the component the graphic was linked to before, and it
                    // is null on the first selection.
                    previousSelectedComponent = e.RemovedItems[0] as DataLinkComponent;
                }

                PropertyPageCommon.ChangeDataLinkComponent(previousSelectedComponent,
                                                            newSelectedComponent,
                                                            component as FrameworkElement);
            }

            // The generated rows and their row definitions are removed so that DisplayData can lay
            // the simple view out again for the new pair.
            ClearAdvanceDisplay();
            displaySimplePanel.Children.Clear();
            displaySimplePanel.RowDefinitions.Clear();

            // Updates the binding data.
            this.DisplayData(component, true);

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:OnGraphicComponentSelectionChanged - Exit");
        }

        private void OnGraphicComponentSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:OnGraphicComponentSelectionChanged - Entry");

            // Before loading, the combo is only being filled, so the shared selection on
            // PropertyPageManager is left alone.
            if (this.pageLoaded)
            {
                if (e.AddedItems.Count > 0)
                {
                    ComponentListContainer newSelectedContainer = e.AddedItems[0] as ComponentListContainer;
                    // Publishes the chosen element for other code that reads
                    // PropertyPageManager.SelectedGraphicComponent.
                    PropertyPageManager.SelectedGraphicComponent = newSelectedContainer.Element;

                    if (e.RemovedItems.Count > 0)
                    {
                        if (e.RemovedItems[0] is ComponentListContainer)
                        {
                            // The element that was just left is passed to RegisterGenericNames
                            // before the page moves on to the new one.
                            PropertyPageCommon.RegisterGenericNames((e.RemovedItems[0] as ComponentListContainer).Element);
                        }
                    }
                }
                else
                {
                    // Cleared when the selection becomes empty, so readers see no current graphic
                    // element.
                    PropertyPageManager.SelectedGraphicComponent = null;
                }
            }

            // Clears the old rows, returns to the simple view and rebuilds displayData for the
            // newly chosen graphic element.
            ClearAdvanceDisplay();
            displaySimplePanel.Children.Clear();
            displaySimplePanel.RowDefinitions.Clear();
            // Switch back to Simple Properties.
            isAdvanceView = false;
            
            // Updates the binding data.
            this.DisplayData(component, true);
            
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:OnGraphicComponentSelectionChanged - Exit");
        }

        private void ClearAdvanceDisplay()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ClearAdvanceDisplay - Entry");

            // Only the text is cleared; PropertyNameTextBox.Tag is left as is, so Add and Delete
            // still target the last selected item.
            this.PropertyNameTextBox.Text = "";
            this.PropertyValueTextBox.Text = "";

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ClearAdvanceDisplay - Exit");
        }

        private void DisplayData(Object element, bool refreshData)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:DisplayData - Entry");

            // Both halves of the pair stay null when element is neither type, or when an existing
            // displayData is reused.
            FrameworkElement framework = null;
            DataLinkComponent dataLink = null;
            if (element is DataLinkComponent)
            {
                // In the case of selecting DataLinkComponent, displayData Already create, no need to refresh again.
                if (this.displayData == null || refreshData)
                {
                    // On a data-link page the graphic half comes from the graphic combo and is
                    // null when nothing is selected there.
                    ComponentListContainer selectedContainer = this.SelectedGraphicComponent as ComponentListContainer;
                    if (selectedContainer != null)
                    {
                        framework = selectedContainer.Element;
                    }
                    dataLink = element as DataLinkComponent;
                }
            }
            else if(element is FrameworkElement)
            {
                if (this.displayData == null || refreshData)
                {
                    // On a graphic page the data-link half comes from the data-link combo and may
                    // be null.
                    framework = element as FrameworkElement;
                    dataLink = this.SelectedDataLinkComponent;
                }
            }

            // With refreshData false and displayData already built, the data is kept and only the
            // panels are re-evaluated.
            if (this.displayData == null || refreshData)
            {
                this.displayData = PropertyPageCommon.GetDisplayData(dataLink, framework, false);
                // The binding lists are refilled before SwitchView reads them, and
                // PopulateBindingData may set isAdvanceView, which SwitchView then applies.
                PopulateBindingData();
                // Rebinds the advanced view's lists to the new displayData.
                SetUpAdvanceView();
            }

            // Always runs, so the visible panels match the current selection even when the data
            // was not rebuilt.
            SwitchView();

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:DisplayData - Exit");
        }

        private void PopulateBindingData()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:PopulateBindingData - Entry");

            // Both lists are cleared and refilled from displayData, so an item never carries over
            // from the previous component.
            this.PopulateBindingTargets();
            this.PopulateCollectionBindingTarget();

            // For example, five ordinary properties and no binding targets give the simple view
            // nothing to show, so the advanced view is forced.
            if (this.displayData != null && this.displayData.Count != 0 &&
                 this.bindingTargets.Count == 0 && this.collectionTypeBindingTargets.Count == 0)
            {
                // Forces display of AdvancePage, incase no content is set on this selected datalink component.
                this.isAdvanceView = true;
            }
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:PopulateBindingData - Exit");
        }

        private void PopulateBindingTargets()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:PopulateBindingTargets - Entry");

            // Cleared first so that a null displayData leaves the list empty rather than stale.
            bindingTargets.Clear();

            if (this.displayData != null)
            {
                foreach (DataLinkDisplayData data in this.displayData)
                {
                    // Collection targets are left out here; they go to the tree through
                    // PopulateCollectionBindingTarget.
                    if (data.BindingTargetAttrib != null && !data.IsCollection)
                    {
                        bindingTargets.Add(data);
                    }
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:PopulateBindingTargets - Exit");
        }

        private void PopulateCollectionBindingTarget()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:PopulateCollectionBindingTarget - Entry");

            collectionTypeBindingTargets.Clear();

            if (this.displayData != null)
            {
                foreach (DataLinkDisplayData data in this.displayData)
                {
                    // Any collection item is taken, whether or not it has a binding target
                    // attribute.
                    if (data.IsCollection)
                    {
                        collectionTypeBindingTargets.Add(data);
                    }
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:PopulateCollectionBindingTarget - Exit");
        }

        private void SwitchView()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SwitchView - Entry");

            // Lets the page show its content even when both combo selections are null.
            bool forceAdvanceView = false;

            //  Auto select advance view when don't have DataLinkComponent in Browse Page.
            if (!DesignerHelper.IsRoot(component) && component is FrameworkElement
                && this.SelectedDataLinkComponent == null && this.DataLinkComponentList.Count > 0)
            {
                // A non-root graphic element that has data-link candidates but none selected opens
                // in the advanced view, where the data-link combo is visible so one can be chosen.
                this.isAdvanceView = true;
                forceAdvanceView = true;
            }

            // Content is shown when either combo has a selection or the advanced view was forced;
            // otherwise only the explanatory message is left.
            if (this.SelectedGraphicComponent != null || this.SelectedDataLinkComponent != null || forceAdvanceView)
            {
                // For DataLinkComponent
                this.messageDisplayText.Visibility = Visibility.Collapsed;
                // Runs first because the left-panel decision below reads the visibility of the
                // graphic and data-link combo panels set here.
                this.SetupComponentsPanel();

                // The toggle button's caption and enabled state depend on isAdvanceView and on the
                // lists filled by PopulateBindingData.
                this.SetupAdvanceViewButton();

                // Part of the enhancement to display the item inside a collection
                if (this.displayData == null || this.displayData.Count == 0)
                {
                    // With no properties at all, neither main panel is shown, though the left
                    // panel below may still be.
                    mainSimplePanel.Visibility = Visibility.Collapsed;
                    mainAdvancePanel.Visibility = Visibility.Collapsed;
                }
                else if (isAdvanceView)
                {
                    mainAdvancePanel.Visibility = Visibility.Visible;
                    mainSimplePanel.Visibility = Visibility.Collapsed;
                }
                else
                {
                    mainAdvancePanel.Visibility = Visibility.Collapsed;
                    mainSimplePanel.Visibility = Visibility.Visible;
                }

                // Decides the side panels separately from the main panels above, so the left panel
                // can stay visible even when displayData is empty.
                if (isAdvanceView)
                {
                    PropertyPanel.Visibility = Visibility.Visible;
                    BindingTargetCollectionPanel.Visibility = Visibility.Collapsed;
                    LeftPanel.Visibility = Visibility.Visible;
                    LeftPanelThumb.Visibility = Visibility.Visible;
                    addDeleteButtonSimplePanel.Visibility = Visibility.Collapsed;
                }
                else
                {
                    PropertyPanel.Visibility = Visibility.Collapsed;
                    // The collection tree is shown only when the component has collection targets.
                    BindingTargetCollectionPanel.Visibility = (collectionTypeBindingTargets.Count > 0) ? Visibility.Visible : Visibility.Collapsed;

                    if (BindingTargetCollectionPanel.Visibility == Visibility.Visible || GraphicComponentsPanel.Visibility == Visibility.Visible
                           ||DataLinkComponentsPanel.Visibility == Visibility.Visible)
                    {
                        LeftPanel.Visibility = Visibility.Visible;
                        LeftPanelThumb.Visibility = Visibility.Visible;
                        // The collection Add and Delete buttons follow the tree panel, so they are
                        // hidden whenever the tree is hidden.
                        addDeleteButtonSimplePanel.Visibility = BindingTargetCollectionPanel.Visibility;
                    }
                    else
                    {
                        LeftPanel.Visibility = Visibility.Collapsed;
                        LeftPanelThumb.Visibility = Visibility.Collapsed;
                    }

                    // Populate the collection of data to the binding target list for the view.
                    this.SetupSimpleView();
                }
            }
            else
            {
                // Nothing is selected, so every content panel and the toggle button are hidden and
                // only the message is shown.
                mainAdvancePanel.Visibility = Visibility.Collapsed;
                mainSimplePanel.Visibility = Visibility.Collapsed;
                PropertyPanel.Visibility = Visibility.Collapsed;
                BindingTargetCollectionPanel.Visibility = Visibility.Collapsed;
                LeftPanel.Visibility = Visibility.Collapsed;
                LeftPanelThumb.Visibility = Visibility.Collapsed;
                advanceViewButton.Visibility = Visibility.Collapsed;
                messageDisplayText.Visibility = Visibility.Visible;
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SwitchView - Exit");
        }

        /// <summary>
        /// Sets up Components panel.
        /// </summary>
        private void SetupComponentsPanel()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetupComponentsPanel - Entry");

            // This margin is the default for data-link pages; graphic pages replace it below.
            BindingTargetCollectionPanel.Margin = new Thickness(9, 7, 9, 0);

            if (component is DataLinkComponent)
            {
                // A page opened on a DataLinkComponent needs a graphic element to pair with, so
                // only the graphic combo is offered.
                DataLinkComponentsPanel.Visibility = Visibility.Collapsed;
                GraphicComponentsPanel.Visibility = Visibility.Visible;
            }
            else if (component is FrameworkElement)
            {
                // A page opened on a graphic element offers the data-link combo only in the
                // advanced view. If component is neither type, both panels keep their previous
                // visibility.
                GraphicComponentsPanel.Visibility = Visibility.Collapsed;
                BindingTargetCollectionPanel.Margin = new Thickness(9, 9, 9, 0);

                if (isAdvanceView)
                {
                    DataLinkComponentsPanel.Visibility = Visibility.Visible;
                }
                else
                {
                    DataLinkComponentsPanel.Visibility = Visibility.Collapsed;
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetupComponentsPanel - Exit");
        }

        /// <summary>
        /// Sets up advanced view button visibility and i18ned content.
        /// </summary>
        private void SetupAdvanceViewButton()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetupAdvanceViewButton - Entry");

            advanceViewButton.Visibility = Visibility.Visible;
            if (isAdvanceView)
            {
                // The caption names the view the button switches to, not the one currently shown.
                advanceViewButton.Content = DataLink.STANDARD_VIEW;
                advanceViewButton.ToolTip = String.Format(DataLink.SWITCH_VIEW_TOOLTIP, DataLink.STANDARD_VIEW_TOOLTIP);
            }
            else
            {
                advanceViewButton.Content = DataLink.ADVANCE_VIEW;
                advanceViewButton.ToolTip = String.Format(DataLink.SWITCH_VIEW_TOOLTIP, DataLink.ADVANCED_VIEW_TOOLTIP);
            }

            // && binds tighter than ||, so the button is disabled when there are no targets of
            // either kind or when displayData is empty. This keeps a page forced into the advanced
            // view by PopulateBindingData from being switched back to an empty simple view.
            if (this.bindingTargets.Count == 0 && this.collectionTypeBindingTargets.Count == 0 ||
                (this.displayData == null || this.displayData.Count == 0))
            {
                advanceViewButton.IsEnabled = false;
            }
            else
            {
                advanceViewButton.IsEnabled = true;
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetupAdvanceViewButton - Exit");
        }

        private void SetupSimpleView()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetupSimpleView - Entry");

            // When any collection targets exist, plain binding targets are not laid out here; the
            // row panel is filled later from the tree selection.
            if (this.collectionTypeBindingTargets.Count > 0)
            {
                // Feeding the provider makes the tree show collectionTypeBindingTargets; if the
                // resource is missing the tree is left as it was.
                ObjectDataProvider dataObjectProvider = this.BindingTargetCollectionPanel.FindResource("bindingTargetListProvider") as ObjectDataProvider;
                if(dataObjectProvider!=null)
                {
                    dataObjectProvider.ObjectInstance = this.collectionTypeBindingTargets;
                }
            }
            else
            {
                // Add controls and populate it with existing data
                this.ClearTextBoxesList();
                // Old handlers and children are removed before PopulateSimpleView appends new
                // rows.
                displaySimplePanel.Children.Clear();
                this.displaySimplePanel.Children.Clear();
                this.PopulateSimpleView();
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetupSimpleView - Exit");
        }

        /// <summary>
        /// Handles the SelectedItemChanged event of the bindingTargetTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedPropertyChangedEventArgs{Object}"/> instance containing the event data.</param>
        private void bindingTargetTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:bindingTargetTreeView_SelectedItemChanged - Entry");

            // Only CollectionItemDisplayData nodes carry editable bindings; for any other node the
            // panel stays empty and both buttons stay disabled.
            CollectionItemDisplayData selectedItem = e.NewValue as CollectionItemDisplayData;

            // The rows of the previously selected node are removed, and their handlers detached,
            // before any new ones are added.
            this.ClearTextBoxesList();
            this.displaySimplePanel.Children.Clear();
            this.displaySimplePanel.RowDefinitions.Clear();

            this.AddCollectionItemButton.IsEnabled = false;
            this.DeleteCollectionItemButton.IsEnabled = false;

            if (selectedItem != null)
            {
                if (selectedItem.BindingCollectionTargetAttrib != null)
                {
                    if (selectedItem.BindingCollectionTargetAttrib.ContentType != null)
                    {
                        // Adding is possible only when the collection attribute names a
                        // ContentType for new items.
                        this.AddCollectionItemButton.IsEnabled = true;
                    }
                }

                if (selectedItem.IsDeletable)
                {
                    this.DeleteCollectionItemButton.IsEnabled = true;
                }

                if (selectedItem.BindingData != null)
                {
                    // The rows are shown without taking focus, so the tree keeps the keyboard
                    // focus after a click.
                    this.DisplayBindingTargets(selectedItem.BindingData, false);
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:bindingTargetTreeView_SelectedItemChanged - Exit");
        }

        private void PopulateSimpleView()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:PopulateSimpleView - Entry");

            // The first main row gets focus so the user can start typing at once.
            this.DisplayBindingTargets(bindingTargets, true);

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:PopulateSimpleView - Exit");
        }

        /// <summary>
        /// Takes in datalink display data and add it to the panel.
        /// </summary>
        /// <param name="dataCollection"> the collection of data to be displayed</param>
        /// <param name="isFirstItemInFocus"> the toggle determines if the first item should get focus</param>
        private void DisplayBindingTargets(ObservableCollection<DataLinkDisplayData> dataCollection, Boolean isFirstItemInFocus)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:DisplayBindingTargets - Entry");

            // This list contains the collection of item that will be added to the panel.
            List<DataLinkDisplayData> treeDataLinks = new List<DataLinkDisplayData>(dataCollection);
            
            // Only the first main row of the whole panel may take focus; after the first pass it
            // is cleared.
            bool focus = isFirstItemInFocus;
            // Parses through the list until all of the items in the list are added.
            while (treeDataLinks.Count > 0)
            {
                // Stays empty if no main row remains, in which case the sub-item pass below
                // matches only items whose TargetName is empty.
                String mainItemName = "";
                // Finds the first remaining main row, meaning one with no SubItem, in collection
                // order.
                foreach (DataLinkDisplayData itemEntry in treeDataLinks)
                {
                    // Process the main item holder first (no sub-item)
                    if (itemEntry.BindingTargetAttrib.SubItem == null)
                    {
                        mainItemName = itemEntry.BindingTargetAttrib.TargetName;
                        DisplayBindingTarget(itemEntry, focus);

                        // remove the entry since it has been added
                        treeDataLinks.Remove(itemEntry);
                        // Breaking right after the removal is required, because changing a List
                        // during foreach makes the next iteration throw InvalidOperationException.
                        break;
                    }
                }

                // reset the focus variable so that the sub-items won't get focused.
                focus = false;

                // Process the sub items.
                for (int i = treeDataLinks.Count - 1; i >= 0; i--)
                {
                    // Walking backwards keeps the unvisited indexes valid while items are removed;
                    // as a result sub-items appear in reverse collection order, so [Value, Value
                    // HighLimit, Value LowLimit] shows Value, then LowLimit, then HighLimit.
                    DataLinkDisplayData item = treeDataLinks[i];

                    // retrieve the sub item with the same main item
                    if (item.BindingTargetAttrib.TargetName == mainItemName)
                    {
                        // focus is false here, so sub-item rows never take focus.
                        DisplayBindingTarget(item, focus);

                        // remove the entry after it has been added
                        treeDataLinks.Remove(item);
                    }
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:DisplayBindingTargets - Exit");
        }

        /// <summary>
        /// Displays a single binding target input.
        /// </summary>
        /// <param name="data">The data to be added.</param>
        /// <param name="hasFocus">Determines if the input box will have a focus.</param>
        private void DisplayBindingTarget(DataLinkDisplayData data, bool hasFocus)
        {
            // Appends one label and text box row to displaySimplePanel and registers the box for
            // validation; the caller is responsible for clearing earlier rows and textBoxes.
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:DisplayBindingTarget - Entry");
         
            String displayName = String.Empty;
            int gridRow = 0;

            // Row definition is done here, because DisplayBindingTarget is called from multiple places.
            RowDefinition rowDefinition = new RowDefinition();
            // Auto height lets each row fit its label and box.
            rowDefinition.Height = new GridLength(1, GridUnitType.Auto);
            displaySimplePanel.RowDefinitions.Add(rowDefinition);
            // The new row is always the last one, so rows appear in call order.
            gridRow = displaySimplePanel.RowDefinitions.Count - 1;

            displayName = this.GetBindingTargetDisplayName(data.BindingTargetAttrib);

            // Add a label
            Label labelItem = new Label();
            // The label text comes from GetBindingTargetDisplayName, which prefers the translated
            // Content, Value and limit labels.
            labelItem.Content = displayName;
            labelItem.Margin = new Thickness(0, 0, 7, 7);

            Grid.SetColumn(labelItem, 0);
            Grid.SetRow(labelItem, gridRow);

            displaySimplePanel.Children.Add(labelItem);

            // Add a textbox
            TextBox boxItem = new TextBox();
            // The box has a fixed height of 23 so rows line up whatever their content.
            boxItem.Height = 23;
            boxItem.Margin = new Thickness(0, 0, 0, 7);
            
            // Only string values are copied into the box; a value of any other type, or null,
            // leaves it empty.
            if (data.Value is String)
            {
                boxItem.Text = data.Value.ToString();
            }
            
            // Setting Target lets the label's access key move focus into this box.
            labelItem.Target = boxItem;

            // Tag is how validation and saving find the DataLinkDisplayData behind the box.
            boxItem.Tag = data;

            boxItem.AllowDrop = true;
            boxItem.VerticalContentAlignment = VerticalAlignment.Center;
            
            // These handlers run validation when focus leaves the box; ClearTextBoxesList removes
            // them.
            boxItem.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(textBox_PreviewLostKeyboardFocus);
            boxItem.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(textBox_LostKeyboardFocus);
            
            Grid.SetColumn(boxItem, 1);
            Grid.SetRow(boxItem, gridRow);

            displaySimplePanel.Children.Add(boxItem);

            if (hasFocus)
            {
                // Focus is requested while the box is being added to the panel.
                boxItem.Focus();
            }

            // Registering the box makes it part of the change detection, full-screen validation
            // and bulk update in SaveAndValidateInput.
            textBoxes.Add(boxItem);

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:DisplayBindingTarget - Exit");
        }

        /// <summary>
        /// Gets the binding target display name.
        /// </summary>
        /// <param name="bindingTargetAttribute">The <see cref="BindingTargetAttribute"/> instance to retrieve the display name from.</param>
        /// <returns>The display name of teh binding target as <see cref="String"/>.</returns>
        private String GetBindingTargetDisplayName(BindingTargetAttribute bindingTargetAttribute)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetupAdvanceView - Entry");

            // All comparisons below ignore case.
            String displayName = String.Empty;
            // A target named as content gets the Content label whatever its SubItem.
            if (String.Compare(bindingTargetAttribute.TargetName, DataLinkConstants.ContentLabel, true) == 0)
            {
                displayName = DataLink.CONTENT_LABEL;
            }
            else if (bindingTargetAttribute.SubItem == null && String.Compare(bindingTargetAttribute.TargetName, DataLinkConstants.ValueLabel, true) == 0)
            {
                displayName = DataLink.VALUE_LABEL;
            }
            else if (bindingTargetAttribute.SubItem != null)
            {
                // Only the high and low limit sub-items get fixed labels; any other sub-item falls
                // through to DisplayName.
                if (String.Compare(bindingTargetAttribute.SubItem, DataLinkConstants.HighLimitSuffix, true) == 0)
                {
                    displayName = DataLink.HIGH_LIMIT_LABEL;
                }
                else if (String.Compare(bindingTargetAttribute.SubItem, DataLinkConstants.LowLimitSuffix, true) == 0)
                {
                    displayName = DataLink.LOW_LIMIT_LABEL;
                }
            }

            // If the display still hasn't been set, use the DisplayName value.
            if (String.IsNullOrEmpty(displayName))
            {
                // For example a target "Speed" with no sub-item shows its own DisplayName.
                displayName = bindingTargetAttribute.DisplayName;
            }

            return displayName;
        }

        /// <summary>
        /// This event is raised after the focus moves into a text box, so if there had been error the focus will have to be pushed back in.
        /// </summary>
        private void textBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // hasError was set by the preview handler or the tree's mouse handler and is reset at
            // the start of each SaveAndValidateInput, so focus is forced back only after a failed
            // validation.
            if (this.hasError)
            {
                (e.Source as TextBox).Focus();
            }
        }


        private void SetUpAdvanceView()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetupAdvanceView - Entry");

            // The property list gets the full displayData; RefreshPropertiesListView then sorts
            // and filters its own view.
            ObjectDataProvider propertyList = mainDockPanel.FindResource("propertyListProvider") as ObjectDataProvider;
            if (propertyList != null)
            {
                propertyList.ObjectInstance = displayData;
                this.RefreshPropertiesListView();
            }

            if (this.displayData != null)
            {
                // A separate copy is needed because the default view belongs to the collection
                // instance: sharing displayData would give both lists the same filter. If
                // displayData is null, listViewData keeps its previous collection.
                this.listViewData = new ObservableCollection<DataLinkDisplayData>();
                foreach (DataLinkDisplayData data in this.displayData)
                {
                    this.listViewData.Add(data);
                }
            }

            ObjectDataProvider listViewProvider = this.mainAdvancePanel.FindResource("SimpleDataLinkListProvider") as ObjectDataProvider;
            if (listViewProvider != null)
            {
                // SetDataLinkList binds to the copy and is filtered by SetPropertyDisplay through
                // RefreshListView.
                listViewProvider.ObjectInstance = this.listViewData;
                this.RefreshListView();
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetupAdvanceView - Exit");
        }

        private void RefreshPropertiesListView()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:RefreshPropertiesListView - Entry");

            // The view is null while the list has no ItemsSource, and then nothing is sorted or
            // selected.
            ICollectionView itemsView = CollectionViewSource.GetDefaultView(propertiesListView.ItemsSource);
            if (itemsView != null)
            {
                SortDescription sortByName = new SortDescription("PropertyName", ListSortDirection.Ascending);

                // Existing sort descriptions are cleared first so repeated calls do not stack
                // duplicate sorts.
                itemsView.SortDescriptions.Clear();
                itemsView.SortDescriptions.Add(sortByName);
                itemsView.Filter = new Predicate<object>(SetTreeViewPropertyDisplay);

                // Select the first item to start off
                propertiesListView.SelectedIndex = 0;
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:RefreshPropertiesListView - Exit");
        }

        private bool SetTreeViewPropertyDisplay(Object display)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetTreeViewPropertyDisplay - Entry");

            // Items are the DataLinkDisplayData objects from displayData.
            DataLinkDisplayData data = display as DataLinkDisplayData;

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SetTreeViewPropertyDisplay - Exit");

            // Lists only ordinary, browsable properties; binding targets and collections have
            // their own editors.
            return !data.IsCollection && data.BindingTargetAttrib == null && data.PropDesc.IsBrowsable;
        }

        private void textBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:textBox_PreviewLostKeyboardFocus - Entry");

            // Source is the generated text box that is losing focus.
            TextBox oldFocus = (e.Source as TextBox);
            // Handling the preview event cancels the focus change, so a box with a bad value keeps
            // the focus.
            if (!this.SaveAndValidateInput(oldFocus, e.NewFocus as UIElement))
            {
                hasError = true;
                e.Handled = true;
            }
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:textBox_PreviewLostKeyboardFocus - Exit");
        }

        /// <param name="oldFocus">The old focus.</param>
        /// <param name="newFocusElement">New focus element.</param>
        private bool SaveAndValidateInput(TextBox oldFocus, UIElement newFocusElement)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SaveAndValidateInput - Entry");

            bool retValue = false;

            TextBox oldTextBox = oldFocus;
            TextBox newTextBox = newFocusElement as TextBox;

            // Cleared on every attempt so an earlier failure does not keep pulling focus back.
            this.hasError = false;

            // The box being left is checked on its own first; if it fails, nothing is saved and
            // its text is selected.
            retValue = this.ValidateDataLink(oldTextBox);

            if (retValue)
            {
                // When the new focus element is not a textbox (tabbed out),
                // or the new focus element is another textbox but not the main textbox,
                // this will execute to update the new value and validate all the textboxes.
                if (newTextBox == null || !textBoxes.Contains(newTextBox))
                {
                    // determine if the values have been changed before executing the 
                    // time consuming process of updating from all the textboxes.
                    Boolean doUpdate = false;

                    // Moving to the tree, another control or outside the page triggers a save, but
                    // only if some box's text differs from its item's value. The value is
                    // formatted with "{0}", so a null value compares as "", and a blank box over
                    // an unset value counts as unchanged.
                    foreach (TextBox textbox in this.textBoxes)
                    {
                        DataLinkDisplayData data = textbox.Tag as DataLinkDisplayData;
                        String oldValue = String.Format("{0}", data.Value);
                        String newValue = textbox.Text;

                        if (!newValue.Equals(oldValue))
                        {
                            doUpdate = true;
                            break;
                        }
                    }

                    if(doUpdate)
                    {
                        // Validates all rows together, since the limit rules span several boxes.
                        if (this.ValidateCurrentSimpleScreen() == DataLinkErrorCode.OK)
                        {
                            // Update all the values from the text boxes to the collection
                            foreach (TextBox textbox in this.textBoxes)
                            {
                                DataLinkDisplayData data = textbox.Tag as DataLinkDisplayData;
                                // Every row's text is written back before the save, because
                                // SetData receives the whole displayData collection.
                                data.Value = textbox.Text;
                            }

                            // UpdateData assigns the left box's text again and persists
                            // everything; its result decides whether focus may leave.
                            retValue = UpdateData(oldTextBox.Tag as DataLinkDisplayData, oldTextBox.Text);
                        }
                        // Error, set focus to the textbox that started this process
                        else
                        {
                            // ValidateCurrentSimpleScreen has already shown the message and moved
                            // focus, so returning false only cancels the focus change.
                            retValue = false;
                        }
                    }
                        // Tab to the other textbox on the same screen - Do not update the data
                }
            }
            else
            {
                // Selecting the text lets the user retype the rejected value.
                oldTextBox.SelectAll();
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:SaveAndValidateInput - Exit");

            return retValue;
        }

        private bool ValidateDataLink(TextBox textBox)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ValidateData - Entry");

            DataLinkDisplayData data = textBox.Tag as DataLinkDisplayData;
            bool doUpdate = false;
            // ValidateInput reports through doUpdate whether the text actually changed, and
            // rejects an overflowing number.
            bool retValue = this.ValidateInput(textBox, out doUpdate);

            if (retValue)
            {
                // The controller is consulted only for changed, non-empty text, so clearing a box
                // is accepted without a controller check.
                if (doUpdate && !String.IsNullOrEmpty(textBox.Text))
                {
                    try
                    {
                        DataLinkComponent selectedDLComp = null;
                        // Picks the data-link half the same way as ValidateCurrentSimpleScreen
                        // does.
                        if (component is DataLinkComponent)
                        {
                            selectedDLComp = component as DataLinkComponent;
                        }
                        else if (component is FrameworkElement)
                        {
                            selectedDLComp = this.SelectedDataLinkComponent;
                        }

                        retValue = controller.ValidateDataLink(selectedDLComp,
                            data.PropertyName, textBox.Text);
                    }
                    catch (DataLinkValidationException ex)
                    {
                        // A DataLinkValidationException from the controller becomes a failed
                        // validation with its message shown.
                        retValue = false;
                        MessageBox.Show(ex.Message, DataLink.DATALINK_VALIDATION);
                    }
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ValidateData - Exit");

            return retValue;
        }

        private bool ValidateInput(TextBox textBox, out bool doUpdate)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ValidateData - Entry");

            bool retVal = true;

            // textBox.Text is never null for a WPF TextBox, so the calls on value below are made
            // on a real string.
            string value = textBox.Text;

            DataLinkDisplayData data = textBox.Tag as DataLinkDisplayData;

            doUpdate = true;

            // The text counts as unchanged when both it and the old value are empty, or when
            // value.Equals matches the old value. That match needs the old value to be a string
            // with the same text, so an int 5 against the text "5" counts as a change.
            if (((data.Value == null || data.Value.ToString() == String.Empty)
                    && String.IsNullOrEmpty(value))
                    || (data.Value != null && value.Equals(data.Value)))
            {
                doUpdate = false;
            }

            // Only changed text is checked for overflow, so an out-of-range value that was already
            // stored is not flagged again.
            if (doUpdate && PropertyPageCommon.IsValidDouble(value) == NumericErrorCode.Overflow)
            {
                doUpdate = false;
                retVal = false;

                // The message states the double range, and retVal false keeps focus in the box.
                string message = string.Format(DataLink.ERROR_OVERFLOW, double.MinValue, double.MaxValue);
                MessageBox.Show(message, DataLink.DATALINK_VALIDATION);
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:ValidateData - Exit");           
            
            return retVal;
        }

        private void InitializePage()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:InitializePage - Entry");

            // Only DataLinkComponent and FrameworkElement components are handed to the controller;
            // any other object, or none, leaves the page as XAML and Initialize set it up.
            if (component is DataLinkComponent)
            {
                // The controller is given the component before SwitchView decides which panels to
                // show.
                controller.MaintainDataLinkComponent(component as DataLinkComponent);

                SwitchView();
            }
            else if (component is FrameworkElement)
            {
                controller.MaintainGraphicComponent(component as FrameworkElement);

                SwitchView();
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:InitializePage - Exit");
        }

        private void LeftPanelThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:LeftPanelThumb_DragDelta - Entry");

            // A NaN Width means the panel is sized automatically, so its current ActualWidth is
            // fixed first to give the drag a number to add to.
            if (Double.IsNaN(LeftPanel.Width))
            {
                this.LeftPanel.Width = LeftPanel.ActualWidth;
            }

            try
            {
                // For example a 200-pixel panel dragged 30 to the left becomes 170. A result below
                // zero is an invalid Width, which WPF rejects with ArgumentException, and that
                // step of the drag is ignored.
                this.LeftPanel.Width += e.HorizontalChange;
            }
            catch (ArgumentException) // Raised when the resulting width is not a valid value.
            {

            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:LeftPanelThumb_DragDelta - Exit");
        }

        private void OnPropertyValueTextChanged(object sender, RoutedEventArgs args)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:OnPropertyValueTextChanged - Entry");

            // Add and Delete follow the value box's text on every change.
            SetupAdvanceSettingButtons();

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage:OnPropertyValueTextChanged - Exit");
        }

        private void SetupAdvanceSettingButtons()
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::SetupAdvanceSettingButtons - Entry");

            // Both buttons are enabled only while the value box holds text.
            if (!string.IsNullOrEmpty(this.PropertyValueTextBox.Text))
            {
                this.AddPropertyButton.IsEnabled = true;
                this.DeletePropertyButton.IsEnabled = true;
            }
            else
            {
                this.AddPropertyButton.IsEnabled = false;
                this.DeletePropertyButton.IsEnabled = false;
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::SetupAdvanceSettingButtons - Exit");
        }

        /// <summary>
        /// Call the controller to add a new CollectionItem to the collection data.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void AddCollectionItemButton_Click(object sender, RoutedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::AddCollectionItemButton_Click - Entry");

            // Null when the tree's selection is not a collection item node.
            CollectionItemDisplayData itemDisplayData = bindingTargetTreeView.SelectedItem as CollectionItemDisplayData;

            bool isAdded = false;

            if (itemDisplayData != null)
            {
                // The graphic half is the page's own element on a graphic page and the graphic
                // combo's selection on a data-link page.
                if (component is FrameworkElement)
                {
                    isAdded = controller.AddNewCollectionData(itemDisplayData, component as FrameworkElement);
                }
                else if (component is DataLinkComponent)
                {
                    isAdded = controller.AddNewCollectionData(itemDisplayData, (this.SelectedGraphicComponent as ComponentListContainer).Element);
                }
            }

            if (isAdded)
            {
                // A successful add rebuilds all display data, which regenerates the tree and loses
                // its selection.
                this.DisplayData(component, true);
            }

            // Tries to reselect the node that was selected before the rebuild, using its
            // PropertyName path.
            SetFocusSecondLevelItemInBindingTargetTreeView(itemDisplayData.PropertyName);
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::AddCollectionItemButton_Click - Exit");
        }

        /// <summary>
        /// Deletes a collection item to the collection data.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void DeleteCollectionItemButton_Click(object sender, RoutedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::DeleteCollectionItemButton_Click - Entry");

            CollectionItemDisplayData itemDisplayData = bindingTargetTreeView.SelectedItem as CollectionItemDisplayData;

            bool isDeleted = false;

            if (itemDisplayData != null)
            {
                // The button is enabled only for deletable nodes; the flag is checked again here
                // before the controller is called.
                if (itemDisplayData.IsDeletable)
                {
                    if (component is FrameworkElement)
                    {
                        // The controller receives displayData along with the node, together with
                        // the data-link and graphic halves of the pair.
                        isDeleted = controller.RemoveCollectionData(itemDisplayData, displayData, SelectedDataLinkComponent, component as FrameworkElement);
                    }
                    else if (component is DataLinkComponent)
                    {
                        isDeleted = controller.RemoveCollectionData(itemDisplayData, displayData, component as DataLinkComponent,
                                                                           (this.SelectedGraphicComponent as ComponentListContainer).Element);
                    }

                    if (isDeleted)
                    {
                        // The tree is rebuilt only after a successful delete.
                        this.DisplayData(component, true);
                        // Focus on the correct item after the deletion.
                        SetFocusSecondLevelItemInBindingTargetTreeView(itemDisplayData.PropertyName);
                    }
                }
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::DeleteCollectionItemButton_Click - Exit");
        }

        // This function is called when a property is added or deleted.
        // After a property is added or deleted, we need to focus on the correct item.
        private void SetFocusSecondLevelItemInBindingTargetTreeView(string selectedItem)
        {
            // Reselects a collection item node after the tree has been rebuilt; the second-level
            // selection may finish later through ItemContainerGenerator_StatusChanged.
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::SetFocusSecondLevelItemInBindingTargetTreeView - Entry");

            // selectedItem = <collection>[<index>].<property>
            if (string.IsNullOrEmpty(selectedItem))
            {
                Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::SetFocusSecondLevelItemInBindingTargetTreeView input parameter is an empty string or null - Exit");
                return;
            }

            // firstLevelData = <collection>[<index>]
            string[] firstLevelData = selectedItem.Split(DataLinkConstants.PropertySeparator.ToCharArray());

            // split <collection>[<index>] into <collection> and <index>
            string[] splitData = firstLevelData[0].Split(DataLinkConstants.PropertyCollectionFrontBracket.ToCharArray());

            // A first segment without an opening bracket, for example "Items" instead of
            // "Items[2]", has no index to select.
            if (splitData.Length < 2)
            {
                Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::SetFocusSecondLevelItemInBindingTargetTreeView first property format is incorrect - Exit");
                return;
            }

            string propertyName = splitData[0];
            string[] splitIndex = splitData[1].Split(DataLinkConstants.PropertyCollectionEndBracket.ToCharArray());

            // Retrieve the wanted item index
            int index = 0;
            try
            {
                // For the documented format "Items[2].Text" the pieces are "Items" and "2", so
                // index is 2; an empty index text throws FormatException and ends the search.
                index = Convert.ToInt32(splitIndex[0]);
            }
            catch (FormatException ex)
            {
                Logger.Instance.Trace("SimpleDataLinkPropPage::SetFocusSecondLevelItemInBindingTargetTreeView index is not numeric - Exit", ex);
                return;
            }

            // Retrieve the current selected property index
            int propertyIndex = 0;
            // Finds the top-level tree item whose PropertyDescriptor DisplayName matches the
            // collection name exactly and with case; if none matches, propertyIndex stays 0 and
            // the first item is used.
            for (int i = 0; i < bindingTargetTreeView.Items.Count; ++i)
            {
                DataLinkDisplayData displayData = bindingTargetTreeView.Items[i] as DataLinkDisplayData;
                if (displayData != null)
                {
                    PropertyDescriptor desc = displayData.PropDesc;
                    if (desc != null)
                    {
                        if (String.Compare(desc.DisplayName, propertyName) == 0)
                        {
                            propertyIndex = i;
                            break;
                        }
                    }
                }
            }

            // ContainerFromIndex returns null while the container has not been generated yet.
            TreeViewItem firstLevelItem = this.bindingTargetTreeView.ItemContainerGenerator.ContainerFromIndex(propertyIndex) as TreeViewItem;
            if (firstLevelItem == null)
            {
                Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::SetFocusSecondLevelItemInBindingTargetTreeView Unsuccessful (first level container is not generated) - Exit");
                return;
            }
            // Set focus and expand the first level container.
            firstLevelItem.IsSelected = true;
            // Expanding makes the item generate its child containers, which may not happen at
            // once.
            firstLevelItem.IsExpanded = true;
            // Finally, focus on the wanted item index.
            TreeViewItem secondLevelWantedItem = firstLevelItem.ItemContainerGenerator.ContainerFromIndex(index) as TreeViewItem;
            if (secondLevelWantedItem != null)
            {
                // The wanted child already exists, so it is selected immediately.
                secondLevelWantedItem.IsSelected = true;
                secondLevelWantedItem.IsExpanded = true;
            }
            else
            {
                // This is the case that the firstLevelItem.ItemContainerGenerator wasn't in the state ContainersGenerated when firstLevelItem is expanded.
                // We need to subscribe to the firstLevelItem.ItemContainerGenerator.StatusChanged and focus the wanted item there. 
                this.wantedTreeViewItemIndex = index;
                // When wantedTreeViewItem is retrieved, this event raised and focus the wanted item to the subscriber.
                firstLevelItem.ItemContainerGenerator.StatusChanged += new EventHandler(this.ItemContainerGenerator_StatusChanged);
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::SetFocusSecondLevelItemInBindingTargetTreeView - Exit");
        }

        private void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
        {
            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::ItemContainerGenerator_StatusChanged - Entry");

            // The sender is the child generator that was subscribed in
            // SetFocusSecondLevelItemInBindingTargetTreeView.
            ItemContainerGenerator itemContainerGenerator = sender as ItemContainerGenerator;
            if (itemContainerGenerator == null)
            {
                Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::ItemContainerGenerator_StatusChanged Second Level Container is still not yet generated - Exit");
                return;
            }

            // If the ContainerFromIndex returns a valid TreeViewItem then everything have generated well.
            // We can focus the wanted item.
            if (itemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                // Uses the index stored when the subscription was made.
                TreeViewItem secondLevelWantedItem = itemContainerGenerator.ContainerFromIndex(this.wantedTreeViewItemIndex) as TreeViewItem;
                if (secondLevelWantedItem == null)
                {
                    Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::ItemContainerGenerator_StatusChanged Unexpected error - Exit");
                    return;
                }
                // Focus on the wanted item.
                secondLevelWantedItem.IsSelected = true;
                secondLevelWantedItem.IsExpanded = true;

                // Don't need to listen anymore.
                itemContainerGenerator.StatusChanged -= new EventHandler(ItemContainerGenerator_StatusChanged);
            }

            Logger.WriteDebugBuildOnly("SimpleDataLinkPropPage::ItemContainerGenerator_StatusChanged - Exit");
        }
        #region IWpfComponentEditorPage Members

        /// <summary>
        /// Gets or sets the components being affected by this page
        /// </summary>
        public IList<Object> Components
        {
            get { return this.components; }
            set
            {
                // Only the first entry becomes Component, so with several selected objects the
                // page edits the first one; an empty list leaves the previous Component unchanged.
                this.components = value;
                
                // Set this.Component with the first item if item count is at least 1
                if (components.Count >= 1)
                {
                    this.Component = components[0];
                }
            }
        }

        #endregion
    }
}
