/*
 * Hosts a WPF editor page that links properties of a graphic element to a data-link component. It
 * offers a standard view with X and Y axis boxes plus a last-position pair, and an advanced view
 * with a property list and a scale-conversion panel. Construction wires buttons and resources, and
 * Loaded subscribes the focus handlers and asks the controller to prepare the edited object. Combo
 * selection changes rebuild the rows through DisplayData, SwitchView and PopulateSimpleView. Edits
 * are checked when a text box is about to lose focus. UpdateData then writes them into the shared
 * row, hands the whole row set to the controller, and undoes them on a validation exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using _Constants = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConstants;
using _Prop = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties.DataLink;
using _Exception = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
using System.ComponentModel;
using System.Windows.Input;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    /// <summary>
    /// Interaction logic for AdvanceDataLinkPropPage.xaml
    /// </summary>
    public partial class AdvanceDataLinkPropPage : Page, IWpfComponentEditorPage
    {
        /// <summary>
        /// Fallback colours shown in the two colour pickers when a Brush or Color row has no
        /// TransformFrom or TransformTo yet. ChangeDisplayedData applies them, so an unset range
        /// appears as white to black.
        /// </summary>
        private static readonly System.Windows.Media.SolidColorBrush DefaultTransformFromBrush = Brushes.White;
        private static readonly System.Windows.Media.SolidColorBrush DefaultTransformToBrush = Brushes.Black;

        /// <summary>
        /// The object the page edits, either a DataLinkComponent or a FrameworkElement. Most
        /// methods branch on its runtime type to decide which combo supplies the other half of the
        /// data-link/graphic pair. It is set directly or as the first item of Components.
        /// </summary>
        private object component;
        private string categoryName;
        /// <summary>
        /// Rows for every linkable property of the current data-link/graphic pair, produced by
        /// PropertyPageCommon.GetDisplayData. UpdateData edits the rows in place and passes the
        /// whole collection to controller.SetData. The same row objects are therefore shared with
        /// listViewData and with the simple-view group box tags.
        /// </summary>
        private ObservableCollection<DataLinkDisplayData> displayData;
        /// <summary>
        /// A second collection holding the same row objects as displayData, rebuilt by
        /// SetUpAdvanceView and bound to SetDataLinkList. SetPropertyDisplay narrows it to the rows
        /// that already carry a value.
        /// </summary>
        private ObservableCollection<DataLinkDisplayData> listViewData;
        private AdvanceDataLinkPropPageController controller;
        /// <summary>
        /// True while the advanced view is shown. The view button flips it, SwitchView forces it on
        /// when a root element with data links has no data-link selection, and a graphic selection
        /// change forces it off.
        /// </summary>
        private bool isAdvanceView;
        /// <summary>
        /// False while InitializePage runs, so combo selection events raised during setup do not
        /// swap data-link components or change PropertyPageManager.SelectedGraphicComponent.
        /// </summary>
        private bool pageLoaded;
        /// <summary>
        /// Set by the preview lost-focus handler of the six axis boxes when validation fails. The
        /// plain lost-focus handler reads it and puts focus back on the box that raised the event.
        /// </summary>
        private bool hasError;
        private IList<Object> components;
        /// <summary>
        /// Bound to the data-link combo through the dataLinkCompList resource in Initialize, so
        /// items added to this collection show up as choices without further wiring.
        /// </summary>
        private ObservableCollection<DataLinkComponent> dataLinkComponentList;
        /// <summary>
        /// Bound the same way to the graphic combo through graphicCompList. The combo's items are
        /// read back as ComponentListContainer and their Element is used as the graphic.
        /// </summary>
        private ObservableCollection<UIElement> graphicComponentList;
        private bool isInTransaction;
        /// <summary>
        /// Starts true. UpdateLastMovePosition clears it while it replays the last-position
        /// handlers, so a position pushed in from outside is not raised again as
        /// LastPositionManuallyUpdated.
        /// </summary>
        private bool isLastPositionManuallyUpdated = true;
        /// <summary>
        /// Text of the X last-position box after its last successful parse or display, kept in
        /// fixed-point 'F' form; the Y field below plays the same role for the Y box.
        /// </summary>
        private string xAxisLastPositionLastValue = "";
        private string yAxisLastPositionLastValue = "";

        /// <summary>
        /// Backing delegate for SetButtonClicked. The explicit add/remove accessors forward to it,
        /// and both FireSetButtonClicked overloads check it for null before invoking it.
        /// </summary>
        private event EventHandler<AdvanceDataLinkLastMoveEventArgs> setButtonClickedEvent;

        /// <summary>
        /// Raised when last-position set mode is entered or left. The args carry whether the mode
        /// is now on, plus a start point that is (NaN, NaN) when the two last-position boxes do not
        /// hold usable numbers.
        /// </summary>
        public event EventHandler<AdvanceDataLinkLastMoveEventArgs> SetButtonClicked
        {
            add { setButtonClickedEvent += value; }
            remove { setButtonClickedEvent -= value; }
        }

        /// <summary>
        /// Backing delegate for LastPositionManuallyUpdated, invoked only through
        /// FireLastPositionManuallyUpdated.
        /// </summary>
        private event EventHandler<AdvanceDataLinkLastMoveEventArgs> lastPositionManuallyUpdatedEvent;

        /// <summary>
        /// Raised after a user edit of either last-position box parses, with both coordinates
        /// rounded to two decimals. It is suppressed while UpdateLastMovePosition replays the
        /// handlers.
        /// </summary>
        public event EventHandler<AdvanceDataLinkLastMoveEventArgs> LastPositionManuallyUpdated
        {
            add { lastPositionManuallyUpdatedEvent += value; }
            remove { lastPositionManuallyUpdatedEvent -= value; }
        }

        /// <summary>
        /// InitializeComponent must run first, because Initialize looks up XAML resources and sets
        /// text on named controls that exist only after that call.
        /// </summary>
        public AdvanceDataLinkPropPage()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        public object Component
        {
            get { return component; }
            set { component = value; }
        }

        public string CategoryName
        {
            get
            {
                return categoryName;
            }
        }

        public ObservableCollection<DataLinkComponent> DataLinkComponentList
        {
            get
            {
                return dataLinkComponentList;
            }
        }

        public ObservableCollection<UIElement> GraphicComponentList
        {
            get
            {
                return graphicComponentList;
            }
        }

        /// <summary>
        /// Reads and writes the data-link combo directly. The getter yields null when nothing is
        /// selected or the item is not a DataLinkComponent, and the view logic treats that as
        /// having no data-link selection.
        /// </summary>
        public DataLinkComponent SelectedDataLinkComponent
        {
            get
            {
                return DataLinkComponentListCombo.SelectedItem as DataLinkComponent;
            }
            set
            {
                DataLinkComponentListCombo.SelectedItem = value;
            }
        }

        /// <summary>
        /// Callers cast items in the graphic combo to ComponentListContainer and take its Element
        /// as the graphic to edit.
        /// </summary>
        public Object SelectedGraphicComponent
        {
            get
            {
                return GraphicComponentListCombo.SelectedItem;
            }
            set
            {
                GraphicComponentListCombo.SelectedItem = value;
            }
        }

        public Int32 SelectedGraphicComponentIndex
        {
            get
            {
                return GraphicComponentListCombo.SelectedIndex;
            }
            set
            {
                GraphicComponentListCombo.SelectedIndex = value;
            }
        }

        public ObservableCollection<DataLinkDisplayData> DisplayDataCollection
        {
            get
            {
                return displayData;
            }
        }

        /// <summary>
        /// Setting the list also makes its first item the edited Component. An empty list leaves
        /// Component as it was.
        /// </summary>
        public IList<Object> Components
        {
            get
            {
                return components;
            }
            set
            {
                this.components = value;
                if (this.components.Count >= 1)
                {
                    this.Component = this.components[0];
                }
            }
        }

        public Boolean IsInTransaction
        {
            get
            {
                return isInTransaction;
            }
            set
            {
                isInTransaction = value;
            }
        }

        /// <summary>
        /// Sets up initial object data.
        /// </summary>
        private void Initialize()
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:Initialize - Entry");
            // Only builds state and wiring. Nothing is displayed until Loaded calls InitializePage
            // and a combo selection drives DisplayData.
            isAdvanceView = false;
            isInTransaction = false;
            categoryName = _Prop.ADVANCE_DATALINK_PROPERTY_PAGE_NAME;
            // The controller is created with this page. Later it is asked to maintain the edited
            // object, compute offsets, validate entries and apply links.
            controller = new AdvanceDataLinkPropPageController(this);
            graphicComponentList = new ObservableCollection<UIElement>();
            dataLinkComponentList = new ObservableCollection<DataLinkComponent>();

            //Property grid box binding to combo box datalink observable collection of dynamic objects
            System.Windows.Data.ObjectDataProvider componentsDataProvider = LeftPanel.FindResource("dataLinkCompList") as ObjectDataProvider;
            // Setting ObjectInstance points the combo's source at the fresh collection. The
            // collections must be created before this point, or the combos would bind to null.
            componentsDataProvider.ObjectInstance = dataLinkComponentList;

            //Property grid box binding to combo box graphic observable collection of dynamic objects
            System.Windows.Data.ObjectDataProvider graphicCompDataProvider = LeftPanel.FindResource("graphicCompList") as ObjectDataProvider;
            graphicCompDataProvider.ObjectInstance = graphicComponentList;

            //Loading page        
            this.Loaded += new System.Windows.RoutedEventHandler(this.AdvanceDataLinkPropPage_Loaded);
            // Loaded subscribes the text-box focus handlers and Unloaded removes the same ones, so
            // loading the page again does not stack duplicate handlers.
            this.Unloaded += new System.Windows.RoutedEventHandler(this.AdvanceDataLinkPropPage_Unloaded);

            //Initialize Left Panel and adjust size
            LeftPanelThumb.DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(this.LeftPanelThumb_DragDelta);

            //Bind event to Advance Setting Button
            advanceViewButton.Click += new RoutedEventHandler(this.advanceViewButton_Click);
            // Add, Delete and the list selection drive the scale-conversion panel, while the set
            // button toggles last-position set mode.
            AddPropertyButton.Click += new RoutedEventHandler(this.AddPropertyButton_Click);
            SetDataLinkList.SelectionChanged += new SelectionChangedEventHandler(this.SetDataLinkList_SelectionChanged);
            DeletePropertyButton.Click += new RoutedEventHandler(this.DeletePropertyButton_Click);
            setLastPositionButton.Click += new RoutedEventHandler(this.SetLastPositionButton_Click);

            // Publishes this instance as PropertyPageManager.AdvancePropPage.
            PropertyPageManager.AdvancePropPage = this;

            //Text declaration
            DataLinkComponentListLabel.Content = _Prop.DATA_LINK_COMPONENTS;
            // Captions come from the _Prop string resources. Group box headers are wrapped in new
            // Label objects instead of being set as plain strings.
            GraphicComponentListLabel.Content = _Prop.GRAPHIC_COMPONENTS;
            AddPropertyButton.Content = _Prop.ADD_LABEL;
            DeletePropertyButton.Content = _Prop.DELETE_LABEL;
            Label simpleScreenXAxisGroupBox = new Label();
            simpleScreenXAxisGroupBox.Content = _Prop.X_AXIS;
            xAxisGroupBox.Header = simpleScreenXAxisGroupBox;
            xAxisValueLabel.Content = _Prop.VALUE_LABEL;
            xAxisLowLimitLabel.Content = _Prop.LOW_LIMIT_LABEL;
            xAxisHighLimitLabel.Content = _Prop.HIGH_LIMIT_LABEL;
            Label simpleScreenYAxisGroupBox = new Label();
            simpleScreenYAxisGroupBox.Content = _Prop.Y_AXIS;
            yAxisGroupBox.Header = simpleScreenYAxisGroupBox;
            yAxisValueLabel.Content = _Prop.VALUE_LABEL;
            yAxisLowLimitLabel.Content = _Prop.LOW_LIMIT_LABEL;
            yAxisHighLimitLabel.Content = _Prop.HIGH_LIMIT_LABEL;
            Label simpleScreenLastPositionGroupBox = new Label();
            simpleScreenLastPositionGroupBox.Content = _Prop.LAST_MOVE_LABEL;
            lastPositionGroupBox.Header = simpleScreenLastPositionGroupBox;
            xAxisLastPositionLabel.Content = _Prop.X_COORDINATE;
            yAxisLastPositionLabel.Content = _Prop.Y_COORDINATE;
            setLastPositionButton.Content = _Prop.SET_LABEL;
            Label advanceScreenInputGroupBox = new Label();
            advanceScreenInputGroupBox.Content = _Prop.SCALE_CONVERSION;
            advanceInputGroupBox.Header = advanceScreenInputGroupBox;
            advanceInputPropertyLabel.Content = _Prop.PROPERTY_LABEL;
            advanceInputValueLabel.Content = _Prop.VALUE_LABEL;
            advanceInputHighLimitLabel.Content = _Prop.HIGH_LIMIT_LABEL;
            advanceInputLowLimitLabel.Content = _Prop.LOW_LIMIT_LABEL;
            advanceInputTransformFromLabel.Content = _Prop.MOVE_FROM;
            advanceInputTransformToLabel.Content = _Prop.MOVE_TO;
            propertyNameColumn.Header = _Prop.PROPERTY_NAME_LABEL;
            propertyValueColumn.Header = _Prop.VALUE_COLUMN_HEADER;
            lowLimitColumn.Header = _Prop.LOW_LIMIT_COLUMN_HEADER;
            highLimitColumn.Header = _Prop.HIGH_LIMIT_COLUMN_HEADER;
            moveFromColumn.Header = _Prop.MOVE_FROM;
            moveToColumn.Header = _Prop.MOVE_TO;
            // SwitchView shows this message in place of both panels when there is neither a
            // graphic nor a data-link selection.
            messageDisplayText.Text = _Prop.DATA_LINK_HAS_NO_GRAPHIC_COMPONENTS;

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:Initialize - Exit");
        }

        /// <summary>
        /// Used to unsubscribed controls that is used to update the display.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdvanceDataLinkPropPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removes exactly the handlers InitializePage adds. Delegate removal matches on target
            // and method, so a freshly created delegate works for the unsubscribe.
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:AdvanceDataLinkPropPage_Unloaded - Entry");
            this.xAxisValueTextBox.LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_LostKeyboardFocus);
            this.xAxisLowLimitTextBox.LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_LostKeyboardFocus);
            this.xAxisHighLimitTextBox.LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_LostKeyboardFocus);
            this.yAxisValueTextBox.LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_LostKeyboardFocus);
            this.yAxisLowLimitTextBox.LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_LostKeyboardFocus);
            this.yAxisHighLimitTextBox.LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_LostKeyboardFocus);

            this.xAxisValueTextBox.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_PreviewLostKeyboardFocus);
            this.xAxisLowLimitTextBox.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_PreviewLostKeyboardFocus);
            this.xAxisHighLimitTextBox.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_PreviewLostKeyboardFocus);
            this.yAxisValueTextBox.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_PreviewLostKeyboardFocus);
            this.yAxisLowLimitTextBox.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_PreviewLostKeyboardFocus);
            this.yAxisHighLimitTextBox.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_PreviewLostKeyboardFocus);
            this.xAxisLastPositionTextBox.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnXAxisLastPositionTextBox_PreviewLostKeyboardFocus);
            this.yAxisLastPositionTextBox.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnYAxisLastPositionTextBox_PreviewLostKeyboardFocus);

            this.advanceInputValueTextBox.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnAdvanceViewTextBox_PreviewLostKeyboardFocus);
            this.advanceInputLowLimitTextBox.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnAdvanceViewTextBox_PreviewLostKeyboardFocus);
            this.advanceInputHighLimitTextBox.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnAdvanceViewTextBox_PreviewLostKeyboardFocus);
            this.advanceInputTransformFromTextBox.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnAdvanceViewTextBox_PreviewLostKeyboardFocus);
            this.advanceInputTransformToTextBox.PreviewLostKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnAdvanceViewTextBox_PreviewLostKeyboardFocus);

            // Leaving the page with set mode on would leave listeners in that mode. So the mode is
            // closed here and SetButtonClicked is raised with false.
            this.ResetLastPositionButton();

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:AdvanceDataLinkPropPage_Unloaded - Exit");
        }

        /// <summary>
        /// Event handler for Delete button. Set's value in advance settings panel to null 
        /// and updates the appropriate value in list view panel to null.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeletePropertyButton_Click(object sender, RoutedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:DeletePropertyButton_Click - Entry");

            // Delete works on the row loaded into the scale-conversion panel. Tag stays null until
            // ChangeDisplayedData has run, so the button does nothing before a row is picked.
            if (advanceInputGroupBox.Tag != null)
            {
                // Only Value is set to null; the other fields are whatever a new
                // DataLinkDisplayData holds. UpdateData copies Value, limits and transforms from
                // this object onto the selected row.
                DataLinkDisplayData deleteData = new DataLinkDisplayData();
                deleteData.Value = null;
                DataLinkDisplayData selectedData = advanceInputGroupBox.Tag as DataLinkDisplayData;
                // Exceptions are not rethrown here, so a validation failure only shows its message
                // and returns false. The panel is cleared only when controller.SetData reports
                // true.
                if (UpdateData(selectedData, deleteData, false))
                {
                    this.ClearAdvanceDisplay();
                }
            }
            
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:DeletePropertyButton_Click - Exit");
        }

        /// <summary>
        /// Event handler for Add button. Updates values from the advance settings panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddPropertyButton_Click(object sender, RoutedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:AddPropertyButton_Click - Entry");

            // Add first runs ValidateAdvanceDataLink on the panel contents. It then commits with
            // rethrowException true, so a controller validation error comes back here to move
            // focus.
            if (advanceInputGroupBox.Tag != null)
            {
                DataLinkDisplayData addData = this.CreateDataFromAdvanceScreen();
                DataLinkDisplayData selectedData = advanceInputGroupBox.Tag as DataLinkDisplayData;
                if (ValidateAdvanceDataLink(addData))
                {
                    try
                    {
                        UpdateData(selectedData, addData, true);
                    }
                    catch (_Exception.DataLinkValidationException ex)
                    {
                        // A high-below-low error puts the caret on the low limit. Any other
                        // controller error is placed on the value box, with its text selected for
                        // correction.
                        if (ex.Message == _Prop.ERROR_HL_LT_LL)
                        {
                            advanceInputLowLimitTextBox.Focus();
                            advanceInputLowLimitTextBox.SelectAll();
                        }
                        else
                        {
                            advanceInputValueTextBox.Focus();
                            advanceInputValueTextBox.SelectAll();
                        }
                    }
                }
                else
                {
                    // ValidateAdvanceDataLink has already shown its message. Focus goes to the low
                    // limit if it is empty, otherwise to the high limit.
                    if (string.IsNullOrEmpty(advanceInputLowLimitTextBox.Text))
                    {
                        advanceInputLowLimitTextBox.Focus();
                        advanceInputLowLimitTextBox.SelectAll();
                    }
                    else
                    {
                        advanceInputHighLimitTextBox.Focus();
                        advanceInputHighLimitTextBox.SelectAll();
                    }
                }
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:AddPropertyButton_Click - Exit");
        }

        /// <summary>
        /// Event handler for selection changes on property set data link list view.
        /// Sets the advance settings panel with the appropriate value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetDataLinkList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetDataLinkList_SelectionChanged - Entry");

            // Only the first added row is shown. When the selection is cleared nothing is loaded,
            // but the Add/Delete state is still refreshed from whatever the panel holds.
            if (e.AddedItems.Count > 0)
            {
                DataLinkDisplayData data = e.AddedItems[0] as DataLinkDisplayData;
                this.ChangeDisplayedData(data);
            }
            this.SetupAdvanceSettingButtons();
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetDataLinkList_SelectionChanged - Exit");
        }

        /// <summary>
        /// Event handler for the property browser selection changed. Enables the advance 
        /// setting panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnPropertySelectionChanged(Object sender, SelectionChangedEventArgs args)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:OnPropertySelectionChanged - Entry");

            DataLinkDisplayData data = null;
            if (args.AddedItems.Count > 0)
            {
                data = args.AddedItems[0] as DataLinkDisplayData;
                this.ChangeDisplayedData(data);
                // Keeps SetDataLinkList in step with the property list. That list shows only rows
                // with a value, so picking a property that is not yet linked clears its selection
                // instead of selecting a missing item.
                if (this.SetDataLinkList.Items.Contains(data))
                {
                    this.SetDataLinkList.SelectedItem = data;
                }
                else
                {
                    this.SetDataLinkList.SelectedItem = null;
                }
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:OnPropertySelectionChanged - Exit");
        }

        /// <summary>
        /// Enables the advance settings panel and sets controls on the panel.
        /// </summary>
        /// <param name="data"></param>
        private void ChangeDisplayedData(DataLinkDisplayData data)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ChangeDisplayedData - Entry");

            // Fills the scale-conversion panel from a row and remembers the row in
            // advanceInputGroupBox.Tag. Add, Delete and CreateDataFromAdvanceScreen read it back
            // as the row being edited.
            advanceInputPropertyTextBox.Text = data.PropertyName;
            advanceInputValueTextBox.Text = System.Convert.ToString(data.Value);
            advanceInputLowLimitTextBox.Text = System.Convert.ToString(data.LowLimit);
            advanceInputHighLimitTextBox.Text = System.Convert.ToString(data.HighLimit);
            // Brush and Color properties are edited with colour pickers, other types with text
            // boxes. The visibility chosen here is also the state SetupAdvanceSettingButtons
            // checks when deciding whether the two transform fields are required.
            if (data.PropDesc.PropertyType == typeof(Brush) || data.PropDesc.PropertyType == typeof(Color))
            {
                transformFromColorPicker.Visibility = Visibility.Visible;
                transformToColorPicker.Visibility = Visibility.Visible;
                advanceInputTransformFromTextBox.Visibility = Visibility.Hidden;
                advanceInputTransformToTextBox.Visibility = Visibility.Hidden;

                // Null falls back to white. A Brush row uses the stored brush as is, while a Color
                // row stores a Color that must be wrapped in a SolidColorBrush for the picker.
                if (data.TransformFrom == null)
                {
                    transformFromColorPicker.ColorBrush = DefaultTransformFromBrush;
                }
                else if (data.PropDesc.PropertyType == typeof(Brush))
                {
                    transformFromColorPicker.ColorBrush = data.TransformFrom as Brush;
                }
                else
                {
                    transformFromColorPicker.ColorBrush = new SolidColorBrush((Color)data.TransformFrom);
                }

                // Same three cases for the end colour, with black as the fallback.
                if (data.TransformTo == null)
                {
                    transformToColorPicker.ColorBrush = DefaultTransformToBrush;
                }
                else if (data.PropDesc.PropertyType == typeof(Brush))
                {
                    transformToColorPicker.ColorBrush = data.TransformTo as Brush;
                }
                else
                {
                    transformToColorPicker.ColorBrush = new SolidColorBrush((Color)data.TransformTo);
                }
            }
            else
            {
                transformFromColorPicker.Visibility = Visibility.Hidden;
                transformToColorPicker.Visibility = Visibility.Hidden;
                advanceInputTransformFromTextBox.Visibility = Visibility.Visible;
                advanceInputTransformToTextBox.Visibility = Visibility.Visible;

                // Convert.ToString turns a null transform into an empty string, which leaves the
                // box blank.
                advanceInputTransformFromTextBox.Text = System.Convert.ToString(data.TransformFrom);
                advanceInputTransformToTextBox.Text = System.Convert.ToString(data.TransformTo);
            }
            // Set after the controls, so Tag refers to a row only once that row's values are on
            // screen.
            advanceInputGroupBox.Tag = data;

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ChangeDisplayedData - Exit");
        }

        /// <summary>
        /// Event handler for the simple screen textbox lost focus event.
        /// Performs validation and updates the data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnYAxisLastPositionTextBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:OnYAxisLastPositionTextBox_PreviewLostKeyboardFocus - Entry");

            // Handles both focus loss on the Y last-position box and the replay from
            // UpdateLastMovePosition, where e is null. Both boxes are parsed because the raised
            // event carries the full point.
            DataLinkDisplayData yAxisData = this.yAxisGroupBox.Tag as DataLinkDisplayData;
            Double xLastPosition = 0d;
            Double yLastPosition = 0d;
            Boolean isValidated = true;

            try
            {
                xLastPosition = Math.Round(System.Convert.ToDouble(xAxisLastPositionTextBox.Text), 2);
                yLastPosition = Math.Round(System.Convert.ToDouble(yAxisLastPositionTextBox.Text), 2);

                // Only the Y box is rewritten here, in rounded 'F' form; typing 12.3456, for
                // example, shows 12.35 afterwards.
                this.yAxisLastPositionLastValue = yLastPosition.ToString("F");
                this.yAxisLastPositionTextBox.Text = this.yAxisLastPositionLastValue;

                // Skipped while UpdateLastMovePosition pushes in a position, so an outside update
                // is not echoed back.
                if (this.isLastPositionManuallyUpdated)
                {
                    this.FireLastPositionManuallyUpdated(this, new Point(xLastPosition, yLastPosition));
                }
            }
            catch (FormatException ex)
            {
                String errorMessage = String.Format(_Prop.ERROR_NON_NUMERIC, this.yAxisLastPositionTextBox.Text);
                MessageBox.Show(errorMessage, _Prop.DATALINK_VALIDATION);
                isValidated = false;
            }
            catch (OverflowException ex)
            {
                // Values beyond the double range are reported with the full range in the message.
                String errorMessage = String.Format(_Prop.ERROR_OVERFLOW, Double.MinValue, Double.MaxValue);
                MessageBox.Show(errorMessage, _Prop.DATALINK_VALIDATION);
                isValidated = false;
            }

            if (isValidated)
            {
                // The row is updated only when the Y axis already has a linked value and the new
                // position differs from the stored end point. A stored TransformTo of 80 and a box
                // reading 80.00 cause no update.
                if (yAxisData.Value != null && 
                    !String.IsNullOrEmpty(this.yAxisLastPositionTextBox.Text) &&
                    (yAxisData.TransformTo == null || yLastPosition != System.Convert.ToDouble(yAxisData.TransformTo)))
                {
                    DataLinkDisplayData data = this.CreateDataFromSimpleScreen(false);
                    this.UpdateData(yAxisData, data, false);
                }
            }
            else
            {
                // Marking the preview event handled keeps focus in the box so the entry can be
                // corrected. The null check covers the call from UpdateLastMovePosition.
                if (e != null)
                {
                    e.Handled = true;
                }
                this.yAxisLastPositionTextBox.SelectAll();
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:OnYAxisLastPositionTextBox_PreviewLostKeyboardFocus - Exit");
        }

        private void OnXAxisLastPositionTextBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:OnXAxisLastPositionTextBox_PreviewLostKeyboardFocus - Entry");

            // Mirror of the Y handler for the X box. It parses both boxes and raises the same
            // event, but rewrites only the X text and commits through
            // CreateDataFromSimpleScreen(true) onto the row tagged on xAxisGroupBox.
            DataLinkDisplayData xAxisData = this.xAxisGroupBox.Tag as DataLinkDisplayData;
            Double xLastPosition = 0d;
            Double yLastPosition = 0d;
            Boolean isValidated = true;

            try
            {
                xLastPosition = Math.Round(System.Convert.ToDouble(this.xAxisLastPositionTextBox.Text), 2);
                yLastPosition = Math.Round(System.Convert.ToDouble(this.yAxisLastPositionTextBox.Text), 2);

                this.xAxisLastPositionLastValue = xLastPosition.ToString("F");
                this.xAxisLastPositionTextBox.Text = this.xAxisLastPositionLastValue;

                if (this.isLastPositionManuallyUpdated)
                {
                    this.FireLastPositionManuallyUpdated(this, new Point(xLastPosition, yLastPosition));
                }
            }
            catch (FormatException ex)
            {
                String errorMessage = String.Format(_Prop.ERROR_NON_NUMERIC, this.xAxisLastPositionTextBox.Text);
                MessageBox.Show(errorMessage, _Prop.DATALINK_VALIDATION);
                isValidated = false;
            }
            catch (OverflowException ex)
            {
                String errorMessage = String.Format(_Prop.ERROR_OVERFLOW, Double.MinValue, Double.MaxValue);
                MessageBox.Show(errorMessage, _Prop.DATALINK_VALIDATION);
                isValidated = false;
            }

            if (isValidated)
            {
                // Same guard as for Y: it skips when X has no value yet or when the rounded
                // position already equals TransformTo.
                if (xAxisData.Value != null &&
                    !String.IsNullOrEmpty(this.xAxisLastPositionTextBox.Text) &&
                    (xAxisData.TransformTo == null || xLastPosition != System.Convert.ToDouble(xAxisData.TransformTo)))
                {
                    DataLinkDisplayData data = this.CreateDataFromSimpleScreen(true);
                    this.UpdateData(xAxisData, data, false);
                }
            }
            else
            {
                if (e != null)
                {
                    e.Handled = true;
                }
                this.xAxisLastPositionTextBox.SelectAll();
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:OnXAxisLastPositionTextBox_PreviewLostKeyboardFocus - Exit");
        }

        /// <summary>
        /// Validates and updates changes on the simple screen view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSimpleViewTextBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:OnSimpleViewTextBox_PreviewLostKeyboardFocus - Entry");

            // e.Source is the axis box losing focus. hasError is reset first so a failure left
            // over from another box does not pull focus back.
            TextBox textBox = e.Source as TextBox;

            hasError = false;
            // This first check covers only the box being left: overflow and, when its axis changed
            // and has a value, the controller's own rule check.
            if (!this.ValidateDataLink(textBox))
            {
                // Marking the preview handled keeps focus here, and hasError makes the following
                // LostKeyboardFocus handler refocus the box.
                e.Handled = true;
                //There are time where the tabbing order is not complying so had to manually set it
                textBox.SelectAll();
                hasError = true;
            }
            else
            {
                IInputElement newFocus = e.NewFocus;

                // While focus moves between the six axis boxes nothing is committed, so value, low
                // and high limit can all be filled before the pair is validated as a whole. The
                // commit runs only when focus leaves the group.
                if (newFocus != this.xAxisHighLimitTextBox && newFocus != this.xAxisLowLimitTextBox && newFocus != this.xAxisValueTextBox &&
                    newFocus != this.yAxisHighLimitTextBox && newFocus != this.yAxisLowLimitTextBox && newFocus != this.yAxisValueTextBox)
                {
                    bool updateXAxis = false;
                    bool updateYAxis = false;
                    // Both axes are compared against their tagged rows. Only an axis that differs
                    // gets a new row; the other stays null, which ValidateAdvanceDataLink accepts.
                    if (this.IsSimpleScreenDataChanged(out updateXAxis, out updateYAxis))
                    {
                        DataLinkDisplayData xAxisData = null;
                        DataLinkDisplayData yAxisData = null;
                        if (updateXAxis)
                        {
                            xAxisData = this.CreateDataFromSimpleScreen(true);
                        }
                        if (updateYAxis)
                        {
                            yAxisData = this.CreateDataFromSimpleScreen(false);
                        }

                        // Cross-field rules, such as limits given in pairs, are checked here. On
                        // failure, focus has already been moved to the offending box.
                        if (!this.ValidateDataLinkFromStandardScreen(xAxisData, yAxisData))
                        {
                            e.Handled = true;
                            //There are time where the tabbing order is not complying so had to manually set it
                            hasError = true;
                        }
                        else
                        {
                            DataLinkDisplayData selectedData = null;

                            // Each changed axis is written to its own tagged row. Because
                            // rethrowException is false, UpdateData shows controller errors and
                            // does not rethrow them.
                            if (updateXAxis)
                            {
                                selectedData = this.xAxisGroupBox.Tag as DataLinkDisplayData;
                                this.UpdateData(selectedData, xAxisData, false);
                            }
                            if (updateYAxis)
                            {
                                selectedData = this.yAxisGroupBox.Tag as DataLinkDisplayData;
                                this.UpdateData(selectedData, yAxisData, false);
                            }
                        }
                    }
                }
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:OnSimpleViewTextBox_PreviewLostKeyboardFocus - Exit");
        }

        /// <summary>
        /// Creates a new DataLinkDisplayData based on the simple view textboxes.
        /// </summary>
        /// <returns></returns>
        private DataLinkDisplayData CreateDataFromSimpleScreen(bool xAxis)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:CreateDataFromSimpleScreen - Entry");

            DataLinkDisplayData data = new DataLinkDisplayData();
            FrameworkElement component = null;

            // The graphic comes from the graphic combo when it has a selection, otherwise from the
            // edited object if that is a FrameworkElement. In any other case it stays null.
            if (this.SelectedGraphicComponent != null)
            {
                component = (this.SelectedGraphicComponent as ComponentListContainer).Element;
            }
            else if (this.component is FrameworkElement)
            {
                component = this.component as FrameworkElement;
            }

            // NaN means no point attribute applies, so the Canvas attached position is used
            // further down.
            Point attributePoint = new Point(Double.NaN, Double.NaN);

            if (xAxis)
            {
                DataLinkDisplayData xAxisData = this.xAxisGroupBox.Tag as DataLinkDisplayData;
                // A row with a DefaultADLAttrib describes a Point-typed property, and its current
                // value replaces Canvas.Left/Top as the starting coordinate. A point of (40, 25),
                // for example, gives TransformFrom 40 for X and 25 for Y.
                if (xAxisData != null && xAxisData.DefaultADLAttrib != null)
                {
                    attributePoint = (Point)xAxisData.PropDesc.GetValue(component);
                }
                data.Value = this.xAxisValueTextBox.Text;
                data.HighLimit = this.xAxisHighLimitTextBox.Text;
                data.LowLimit = this.xAxisLowLimitTextBox.Text;
                if (Double.IsNaN(attributePoint.X))
                {
                    data.TransformFrom = Canvas.GetLeft(component);
                }
                else
                {
                    data.TransformFrom = attributePoint.X;
                }
                data.TransformTo = Convert.ToDouble(xAxisLastPositionTextBox.Text);
            }
            else
            {
                DataLinkDisplayData yAxisData = this.yAxisGroupBox.Tag as DataLinkDisplayData;
                if (yAxisData != null && yAxisData.DefaultADLAttrib != null)
                {
                    attributePoint = (Point)yAxisData.PropDesc.GetValue(component);
                }
                data.Value = this.yAxisValueTextBox.Text;
                data.HighLimit = this.yAxisHighLimitTextBox.Text;
                data.LowLimit = this.yAxisLowLimitTextBox.Text;
                if (Double.IsNaN(attributePoint.Y))
                {
                    data.TransformFrom = Canvas.GetTop(component);
                }
                else
                {
                    data.TransformFrom = attributePoint.Y;
                }
                data.TransformTo = Convert.ToDouble(this.yAxisLastPositionTextBox.Text);
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:CreateDataFromSimpleScreen - Exit");
            return data;
        }

        /// <summary>
        /// Creates a new DataLinkDisplayData based on the advance view textboxes.
        /// </summary>
        /// <returns></returns>
        private DataLinkDisplayData CreateDataFromAdvanceScreen()
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:CreateDataFromAdvanceScreen - Entry");

            // Requires a row in advanceInputGroupBox.Tag, since that row's property type decides
            // where the transform values come from.
            DataLinkDisplayData advancedData = this.advanceInputGroupBox.Tag as DataLinkDisplayData;
            DataLinkDisplayData data = new DataLinkDisplayData();
            data.Value = this.advanceInputValueTextBox.Text;
            data.LowLimit = this.advanceInputLowLimitTextBox.Text;
            data.HighLimit = this.advanceInputHighLimitTextBox.Text;
            // Brush rows take the picker brushes as they are, and Color rows take the Color of
            // each picker's SolidColorBrush. Other rows keep the transform text unparsed.
            if (advancedData.PropDesc.PropertyType == typeof(Brush))
            {
                data.TransformFrom = this.transformFromColorPicker.ColorBrush;
                data.TransformTo = this.transformToColorPicker.ColorBrush;
            }
            else if (advancedData.PropDesc.PropertyType == typeof(Color))
            {
                data.TransformFrom = (this.transformFromColorPicker.ColorBrush as SolidColorBrush).Color;
                data.TransformTo = (this.transformToColorPicker.ColorBrush as SolidColorBrush).Color;
            }
            else
            {
                data.TransformFrom = this.advanceInputTransformFromTextBox.Text;
                data.TransformTo = this.advanceInputTransformToTextBox.Text;
            }
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:CreateDataFromAdvanceScreen - Exit");
            return data;
        }

        /// <summary>
        /// Sets the simple view screen parameters based on the selected graphic components.
        /// </summary>
        /// <param name="data"></param>
        private void DisplayDataOnSimpleScreen(DataLinkDisplayData data)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:DisplayDataOnSimpleScreen - Entry");

            // Fills one axis of the standard view from a row. The element comes from the edited
            // object first and from the graphic combo second.
            FrameworkElement element = null;
            if (this.component is FrameworkElement)
            {
                element = this.component as FrameworkElement;
            }
            else
            {
                element = (this.SelectedGraphicComponent as ComponentListContainer).Element;
            }

            if (data.PropertyName == "Canvas.Left")
            {
                this.xAxisValueTextBox.Text = System.Convert.ToString(data.Value);
                this.xAxisHighLimitTextBox.Text = System.Convert.ToString(data.HighLimit);
                this.xAxisLowLimitTextBox.Text = System.Convert.ToString(data.LowLimit);
                // With both an end point and an offset stored, the last position is recomputed
                // from the live layout: Canvas.Left 100, ActualWidth 50 and OffSet 0.5 give
                // 125.00.
                if (data.TransformTo != null && data.OffSet != null)
                {
                    Double xLastPosition = Math.Round(Canvas.GetLeft(element) + element.ActualWidth * Convert.ToDouble(data.OffSet), 2);
                    xAxisLastPositionTextBox.Text = xLastPosition.ToString("F");
                }
                else if (String.IsNullOrEmpty(xAxisLastPositionTextBox.Text))
                {
                    xAxisLastPositionTextBox.Text = Canvas.GetLeft(element).ToString("F");
                }
                // The shown text is remembered as the last good value.
                xAxisLastPositionLastValue = xAxisLastPositionTextBox.Text;
            }
            else if (data.PropertyName == "Canvas.Top")
            {
                this.yAxisValueTextBox.Text = System.Convert.ToString(data.Value);
                this.yAxisHighLimitTextBox.Text = System.Convert.ToString(data.HighLimit);
                this.yAxisLowLimitTextBox.Text = System.Convert.ToString(data.LowLimit);
                if (data.TransformTo != null && data.OffSet != null)
                {
                    Double yLastPosition = Math.Round(Canvas.GetTop(element) + element.ActualHeight * Convert.ToDouble(data.OffSet), 2);
                    yAxisLastPositionTextBox.Text = yLastPosition.ToString("F");
                }
                else if (String.IsNullOrEmpty(yAxisLastPositionTextBox.Text))
                {
                    yAxisLastPositionTextBox.Text = Canvas.GetTop(element).ToString("F");
                }
                yAxisLastPositionLastValue = yAxisLastPositionTextBox.Text;
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:DisplayDataOnSimpleScreen - Exit");
        }

        /// <summary>
        /// Sets the advance view screen parameters based on the selected graphic components.
        /// </summary>
        /// <param name="data"></param>
        private void DisplayDataOnAdvanceScreen(DataLinkDisplayData data)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:DisplayDataOnAdvanceScreen - Entry");

            // Copies a row to the scale-conversion boxes as text. Unlike ChangeDisplayedData, it
            // neither switches to colour pickers nor sets Tag.
            this.advanceInputPropertyTextBox.Text = data.PropertyName;
            this.advanceInputValueTextBox.Text = System.Convert.ToString(data.Value);
            this.advanceInputLowLimitTextBox.Text = System.Convert.ToString(data.LowLimit);
            this.advanceInputHighLimitTextBox.Text = System.Convert.ToString(data.HighLimit);
            this.advanceInputTransformFromTextBox.Text = System.Convert.ToString(data.TransformFrom);
            this.advanceInputTransformToTextBox.Text = System.Convert.ToString(data.TransformTo);

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:DisplayDataOnAdvanceScreen - Exit");
        }

        private void AdvanceDataLinkPropPage_Loaded(object sender, RoutedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:AdvanceDataLinkPropPage_Loaded - Entry");

            // pageLoaded is false only while InitializePage runs, so selection events raised as
            // the page sets itself up skip their side effects.
            pageLoaded = false;
            InitializePage();
            pageLoaded = true;

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:AdvanceDataLinkPropPage_Loaded - Exit");
        }

        private void OnDataLinkComponentSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ComponentListCombo_SelectionChanged - Entry");

            // A data-link swap is applied only after load and only when a graphic element is being
            // edited. The previously selected component, if any, is passed to PropertyPageCommon
            // together with the new one.
            if (e.AddedItems.Count > 0 && pageLoaded && this.component is FrameworkElement)
            {
                DataLinkComponent newComponent = e.AddedItems[0] as DataLinkComponent;
                DataLinkComponent oldComponent = null;
                if (e.RemovedItems.Count > 0)
                {
                    oldComponent = e.RemovedItems[0] as DataLinkComponent;
                }
                PropertyPageCommon.ChangeDataLinkComponent(oldComponent, newComponent, this.component as FrameworkElement);
            }
            // Whichever branch ran, the panel is cleared and the rows are rebuilt for the new
            // pair.
            this.ClearAdvanceDisplay();
            this.DisplayData(this.component, true);

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ComponentListCombo_SelectionChanged - Exit");
        }

        private void OnGraphicComponentSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ComponentListCombo_SelectionChanged - Entry");

            if (pageLoaded)
            {
                // The chosen graphic is published to PropertyPageManager, and the one being left
                // is handed to PropertyPageCommon.RegisterGenericNames. A cleared selection
                // publishes null.
                if (e.AddedItems.Count > 0)
                {
                    ComponentListContainer selectedComponent = e.AddedItems[0] as ComponentListContainer;
                    PropertyPageManager.SelectedGraphicComponent = selectedComponent.Element;
                    if (e.RemovedItems.Count > 0 && e.RemovedItems[0] is ComponentListContainer)
                    {
                        PropertyPageCommon.RegisterGenericNames((e.RemovedItems[0] as ComponentListContainer).Element);
                    }
                }
                else
                {
                    PropertyPageManager.SelectedGraphicComponent = null;
                }

                // Emptying the last-position boxes matters because PopulateSimpleView keeps a
                // non-empty box. Without this, the previous graphic's position would carry over.
                this.ClearLastPositionDisplay();
                this.ResetLastPositionButton();
            }

            // A new graphic always starts in the standard view, with freshly built rows.
            this.ClearAdvanceDisplay();
            isAdvanceView = false;
            this.DisplayData(this.component, true);

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ComponentListCombo_SelectionChanged - Exit");
        }

        private void ClearAdvanceDisplay()
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ClearAdvanceDisplay - Entry");

            // Only the text boxes are blanked. advanceInputGroupBox.Tag and the colour pickers
            // keep the previous row and colours.
            advanceInputHighLimitTextBox.Text = "";
            advanceInputLowLimitTextBox.Text = "";
            advanceInputTransformFromTextBox.Text = "";
            advanceInputTransformToTextBox.Text = "";
            advanceInputValueTextBox.Text = "";
            advanceInputPropertyTextBox.Text = "";

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ClearAdvanceDisplay - Exit");
        }

        /// <summary>
        /// Determines the view (simple screen view or advance screen view) to use.
        /// Sets all components necessary for the view.
        /// </summary>
        /// <param name="element"></param>
        private void DisplayData(Object element, Boolean refreshData)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:DisplayData - Entry");

            // When editing a data-link component, the graphic comes from the graphic combo, or
            // null if none is selected. When editing a graphic, the data link comes from the
            // data-link combo. Any other object leaves both null.
            FrameworkElement graphicComponent = null;
            DataLinkComponent dataLinkComponent = null;

            if (element is DataLinkComponent)
            {
                ComponentListContainer datalinkComp = this.SelectedGraphicComponent as ComponentListContainer;
                if (datalinkComp != null)
                {
                    graphicComponent = datalinkComp.Element;
                }
                dataLinkComponent = element as DataLinkComponent;
            }
            else if (element is FrameworkElement)
            {
                graphicComponent = element as FrameworkElement;
                dataLinkComponent = this.SelectedDataLinkComponent;
            }

            // Rows are rebuilt when none exist or when the caller asks for it. The view toggle
            // passes false, so the current row objects are kept.
            if (displayData == null || refreshData)
            {
                displayData = PropertyPageCommon.GetDisplayData(dataLinkComponent, graphicComponent,true);
                this.SetUpAdvanceView();
            }
            // SwitchView runs every time, even without a rebuild, because the chosen view may have
            // changed.
            this.SwitchView(graphicComponent);

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:DisplayData - Exit");
        }

        private void SwitchView(FrameworkElement graphicComponent)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SwitchView - Entry");

            // Root case: the edited graphic itself is shown, no data link is selected, but some
            // exist. The advanced view is then forced on, and the page shows content even though
            // neither combo has a selection.
            bool isRootWithDataLink = false;
            if (this.component == graphicComponent && this.SelectedDataLinkComponent == null && this.DataLinkComponentList.Count > 0)
            {
                this.isAdvanceView = true;
                isRootWithDataLink = true;
            }

            if (this.SelectedGraphicComponent != null || this.SelectedDataLinkComponent != null || isRootWithDataLink)
            {
                this.messageDisplayText.Visibility = Visibility.Hidden;
                this.SetupComponentsPanel();
                this.SetupAdvanceViewButton();
                // With no rows both main panels stay hidden; SetupAdvanceViewButton has already
                // disabled the toggle in that case.
                if (displayData == null || displayData.Count == 0)
                {
                    this.mainSimplePanel.Visibility = Visibility.Hidden;
                    this.mainAdvancePanel.Visibility = Visibility.Hidden;
                }
                else if (isAdvanceView)
                {
                    this.mainAdvancePanel.Visibility = Visibility.Visible;
                    this.mainSimplePanel.Visibility = Visibility.Hidden;
                }
                else
                {
                    this.mainAdvancePanel.Visibility = Visibility.Hidden;
                    this.mainSimplePanel.Visibility = Visibility.Visible;
                }

                // The standard view hides the property list. Its left panel stays visible for the
                // root element or a data-link component and is hidden for any other
                // FrameworkElement before the axis boxes are filled.
                if (isAdvanceView)
                {
                    this.PropertyPanel.Visibility = Visibility.Visible;
                    this.LeftPanel.Visibility = Visibility.Visible;
                    this.LeftPanelThumb.Visibility = Visibility.Visible;
                }
                else
                {
                    this.PropertyPanel.Visibility = Visibility.Hidden;
                    if (DesignerHelper.IsRoot(component) || (component is DataLinkComponent))
                    {
                        LeftPanel.Visibility = Visibility.Visible;
                        LeftPanelThumb.Visibility = Visibility.Visible;
                    }
                    else if (component is FrameworkElement)
                    {
                        LeftPanel.Visibility = Visibility.Hidden;
                        LeftPanelThumb.Visibility = Visibility.Hidden;
                    }
                    this.PopulateSimpleView(graphicComponent);
                }
            }
            else
            {
                // No selection at all: everything is hidden, including the toggle, and only the
                // explanatory message remains.
                this.mainAdvancePanel.Visibility = Visibility.Hidden;
                this.mainSimplePanel.Visibility = Visibility.Hidden;
                this.PropertyPanel.Visibility = Visibility.Hidden;
                LeftPanel.Visibility = Visibility.Hidden;
                LeftPanelThumb.Visibility = Visibility.Hidden;
                this.advanceViewButton.Visibility = Visibility.Hidden;
                this.messageDisplayText.Visibility = Visibility.Visible;
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SwitchView - Exit");
        }

        /// <summary>
        /// Sets up the Data Link Component and Graphic Component Panel.
        /// </summary>
        private void SetupComponentsPanel()
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetupComponentsPanel - Entry");

            // Editing a data-link component shows the graphic combo panel. Editing a graphic shows
            // the data-link combo panel, but only in the advanced view.
            if (this.component is DataLinkComponent)
            {
                this.DataLinkComponentsPanel.Visibility = Visibility.Hidden;
                this.GraphicComponentsPanel.Visibility = Visibility.Visible;
            }
            else if (this.component is FrameworkElement)
            {
                this.GraphicComponentsPanel.Visibility = Visibility.Hidden;
                if (isAdvanceView)
                {
                    this.DataLinkComponentsPanel.Visibility = Visibility.Visible;
                }
                else
                {
                    this.DataLinkComponentsPanel.Visibility = Visibility.Hidden;
                }
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetupComponentsPanel - Exit");
        }

        /// <summary>
        /// Setup buttons for advance view button.
        /// </summary>
        private void SetupAdvanceViewButton()
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetupAdvanceViewButton - Entry");

            // The caption names the view the button switches to, so in the advanced view it offers
            // the standard view.
            this.advanceViewButton.Visibility = Visibility.Visible;
            if (isAdvanceView)
            {
                this.advanceViewButton.Content = _Prop.STANDARD_VIEW;
                this.advanceViewButton.ToolTip = string.Format(_Prop.SWITCH_VIEW_TOOLTIP, _Prop.STANDARD_VIEW_TOOLTIP);
            }
            else
            {
                this.advanceViewButton.Content = _Prop.ADVANCE_VIEW;
                this.advanceViewButton.ToolTip = string.Format(_Prop.SWITCH_VIEW_TOOLTIP, _Prop.ADVANCED_VIEW_TOOLTIP);
            }

            // With no rows there is nothing to show in either view, so the toggle is disabled.
            if (displayData == null || displayData.Count == 0)
            {
                advanceViewButton.IsEnabled = false;
            }
            else
            {
                advanceViewButton.IsEnabled = true;
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetupAdvanceViewButton - Exit");
        }

        /// <summary>
        /// Populates the main panel of the simple view screen.
        /// </summary>
        /// <param name="display"></param>
        private void PopulateSimpleView(FrameworkElement element)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:PopulateSimpleView - Entry");

            // Needs both an element and rows; if either is missing, the boxes keep their previous
            // text.
            if (element != null && displayData != null)
            {
                Double width = element.ActualWidth;
                Double height = element.ActualHeight;
                // An element that has not been laid out reports ActualWidth/ActualHeight 0, so the
                // ADL minimum sizes stand in and an offset still moves the last position.
                if (width == 0d)
                {
                    width = _Constants.ADL_MINWIDTH;
                }
                if (height == 0d)
                {
                    height = _Constants.ADL_MINHEIGHT;
                }
                foreach (DataLinkDisplayData data in displayData)
                {
                    if (data.PropertyName == "Canvas.Left")
                    {
                        // A Canvas.Left row binds the X axis. The row becomes the group box Tag
                        // that DataHasChanged and UpdateData use, and its TransformFrom is
                        // refreshed to the element's current left.
                        this.xAxisGroupBox.Tag = data;
                        data.TransformFrom = Canvas.GetLeft(element);
                        this.xAxisValueTextBox.Text = System.Convert.ToString(data.Value);
                        this.xAxisHighLimitTextBox.Text = System.Convert.ToString(data.HighLimit);
                        this.xAxisLowLimitTextBox.Text = System.Convert.ToString(data.LowLimit);
                        // An offset makes the last position follow the element: left 100, width 50
                        // and OffSet 0.25 give 112.50. Without one, a non-empty box is kept, and
                        // an empty box shows TransformTo or, when no end point exists, the current
                        // left.
                        if (data.OffSet != null)
                        {
                            Double xLastPosition = Math.Round(Canvas.GetLeft(element) + width * Convert.ToDouble(data.OffSet), 2);
                            xAxisLastPositionTextBox.Text = xLastPosition.ToString("F");
                        }
                        else if (String.IsNullOrEmpty(xAxisLastPositionTextBox.Text))
                        {
                            if (data.TransformTo == null)
                            {
                                xAxisLastPositionTextBox.Text = Canvas.GetLeft(element).ToString("F");
                            }
                            else
                            {
                                // The {0:F2} format applies only when TransformTo holds a number;
                                // a string value is written as it is.
                                xAxisLastPositionTextBox.Text = string.Format("{0:F2}", data.TransformTo);
                            }
                        }
                        xAxisLastPositionLastValue = xAxisLastPositionTextBox.Text;
                    }
                    else if (data.PropertyName == "Canvas.Top")
                    {
                        // Canvas.Top is handled the same way for the Y axis, with the height used
                        // for the offset.
                        this.yAxisGroupBox.Tag = data;
                        data.TransformFrom = Canvas.GetTop(element);
                        this.yAxisValueTextBox.Text = System.Convert.ToString(data.Value);
                        this.yAxisHighLimitTextBox.Text = System.Convert.ToString(data.HighLimit);
                        this.yAxisLowLimitTextBox.Text = System.Convert.ToString(data.LowLimit);
                        if (data.OffSet != null)
                        {
                            Double yLastPosition = Math.Round(Canvas.GetTop(element) + height * Convert.ToDouble(data.OffSet), 2);
                            yAxisLastPositionTextBox.Text = yLastPosition.ToString("F");
                        }
                        else if (String.IsNullOrEmpty(yAxisLastPositionTextBox.Text))
                        {
                            if (data.TransformTo == null)
                            {
                                yAxisLastPositionTextBox.Text = Canvas.GetTop(element).ToString("F");
                            }
                            else
                            {
                                yAxisLastPositionTextBox.Text = string.Format("{0:F2}", data.TransformTo);
                            }
                        }

                        yAxisLastPositionLastValue = yAxisLastPositionTextBox.Text;
                    }
                    else
                    {
                        // A row with a DefaultADLAttrib is a Point property split into XAxisData
                        // and YAxisData sub-rows. These take over both group boxes, even if Canvas
                        // rows were bound earlier in the loop.
                        if (data.DefaultADLAttrib != null)
                        {
                            // The property's current point becomes the starting position of both
                            // sub-rows.
                            Point point = (Point)data.PropDesc.GetValue(element);

                            this.xAxisGroupBox.Tag = data.XAxisData;
                            data.XAxisData.TransformFrom = point.X;
                            this.xAxisValueTextBox.Text = System.Convert.ToString(data.XAxisData.Value);
                            this.xAxisHighLimitTextBox.Text = System.Convert.ToString(data.XAxisData.HighLimit);
                            this.xAxisLowLimitTextBox.Text = System.Convert.ToString(data.XAxisData.LowLimit);
                            if (data.XAxisData.OffSet != null)
                            {
                                // A NaN offset means the stored end point is shown unchanged,
                                // instead of being derived from the point and the element size.
                                if (Double.IsNaN(Convert.ToDouble(data.XAxisData.OffSet)))
                                {
                                    xAxisLastPositionTextBox.Text = string.Format("{0:F2}", data.XAxisData.TransformTo);
                                }
                                else
                                {
                                    // For example, point.X 40, width 60 and OffSet 0.5 give 70.00.
                                    Double xLastPosition = Math.Round(point.X + width * Convert.ToDouble(data.XAxisData.OffSet), 2);
                                    xAxisLastPositionTextBox.Text = xLastPosition.ToString("F");
                                }
                            }
                            else if (String.IsNullOrEmpty(xAxisLastPositionTextBox.Text))
                            {
                                if (data.XAxisData.TransformTo == null)
                                {
                                    xAxisLastPositionTextBox.Text = string.Format("{0:F2}", point.X);
                                }
                                else
                                {
                                    xAxisLastPositionTextBox.Text = string.Format("{0:F2}", data.XAxisData.TransformTo);
                                }
                            }
                            xAxisLastPositionLastValue = xAxisLastPositionTextBox.Text;

                            this.yAxisGroupBox.Tag = data.YAxisData;
                            data.YAxisData.TransformFrom = point.Y;
                            this.yAxisValueTextBox.Text = System.Convert.ToString(data.YAxisData.Value);
                            this.yAxisHighLimitTextBox.Text = System.Convert.ToString(data.YAxisData.HighLimit);
                            this.yAxisLowLimitTextBox.Text = System.Convert.ToString(data.YAxisData.LowLimit);
                            if (data.YAxisData.OffSet != null)
                            {
                                if (Double.IsNaN(Convert.ToDouble(data.YAxisData.OffSet)))
                                {
                                    yAxisLastPositionTextBox.Text = string.Format("{0:F2}", data.YAxisData.TransformTo);
                                }
                                else
                                {
                                    Double yLastPosition = Math.Round(point.Y + height * Convert.ToDouble(data.YAxisData.OffSet), 2);
                                    yAxisLastPositionTextBox.Text = yLastPosition.ToString("F");
                                }
                            }
                            else if (String.IsNullOrEmpty(yAxisLastPositionTextBox.Text))
                            {
                                if (data.YAxisData.TransformTo == null)
                                {
                                    yAxisLastPositionTextBox.Text = string.Format("{0:F2}", point.Y);
                                }
                                else
                                {
                                    yAxisLastPositionTextBox.Text = string.Format("{0:F2}", data.YAxisData.TransformTo);
                                }
                            }
                            yAxisLastPositionLastValue = yAxisLastPositionTextBox.Text;

                            // Only the first point-attribute row is used. The loop stops here, so
                            // rows after it, Canvas rows included, are not visited.
                            break;
                        }
                    }
                }
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:PopulateSimpleView - Exit");
        }

        /// <summary>
        /// Sets up the Data Link Display
        /// </summary>
        private void SetUpAdvanceView()
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetupAdvancedView - Entry");

            // Rebinds the property list to the current rows; the rebinding is skipped when the
            // resource is not found.
            ObjectDataProvider provider = this.mainDockPanel.FindResource("propertyListProvider") as ObjectDataProvider;
            if (provider != null)
            {
                provider.ObjectInstance = displayData;
                this.RefreshPropertiesListView();
            }

            if (displayData != null)
            {
                // listViewData is a separate collection over the same row objects, so filtering
                // SetDataLinkList does not affect the property list. When displayData is null, the
                // previous listViewData stays bound.
                listViewData = new ObservableCollection<DataLinkDisplayData>();
                foreach (DataLinkDisplayData data in displayData)
                {
                    listViewData.Add(data);
                }
            }

            ObjectDataProvider dataLinkListProvider = this.mainAdvancePanel.FindResource("AdvanceDataLinkListProvider") as ObjectDataProvider;
            if (dataLinkListProvider != null)
            {
                // SetDataLinkList is bound through this provider and then filtered by
                // SetPropertyDisplay.
                dataLinkListProvider.ObjectInstance = listViewData;
                this.RefreshListView();
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetupAdvancedView - Exit");
        }

        /// <summary>
        /// Updated the collection filter view for properties list view box.
        /// </summary>
        private void RefreshPropertiesListView()
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:RefreshPropertiesTreeView - Entry");

            // Works on the default collection view of the list's source, which every binding to
            // that same collection shares.
            ICollectionView dataView = System.Windows.Data.CollectionViewSource.GetDefaultView(propertiesListView.ItemsSource);
            if (dataView != null)
            {
                SortDescription description = new SortDescription("PropertyName", ListSortDirection.Ascending);
                // Clearing first stops repeated refreshes from piling up identical sort
                // descriptions.
                dataView.SortDescriptions.Clear();
                dataView.SortDescriptions.Add(description);

                // Assigning Filter re-filters the view, and selecting index 0 then picks the first
                // visible property after sorting.
                dataView.Filter = SetPropertyListViewDisplay;
                this.propertiesListView.SelectedIndex = 0;
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:RefreshPropertiesTreeView - Exit");
        }

        private bool SetPropertyListViewDisplay(object display)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetPropertyListViewDisplay - Entry");

            DataLinkDisplayData data = display as DataLinkDisplayData;

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetPropertyListViewDisplay - Exit");

            // Hides the rows edited in the standard view (Canvas.Top, Canvas.Left and point
            // attributes) and properties marked not browsable.
            return data.PropertyName != "Canvas.Top" && data.PropertyName != "Canvas.Left"
                && data.PropDesc.IsBrowsable && data.DefaultADLAttrib == null;
        }

        /// <summary>
        /// Subscribes the controls that are used to update the display.
        /// </summary>

        private void InitializePage()
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:InitializePage - Entry");

            //Event handlers for real time update
            this.xAxisValueTextBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_LostKeyboardFocus);
            // These handlers match the ones Unloaded removes. Each load therefore adds them
            // exactly once.
            this.xAxisLowLimitTextBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_LostKeyboardFocus);
            this.xAxisHighLimitTextBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_LostKeyboardFocus);
            this.yAxisValueTextBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_LostKeyboardFocus);
            this.yAxisLowLimitTextBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_LostKeyboardFocus);
            this.yAxisHighLimitTextBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_LostKeyboardFocus);

            this.xAxisValueTextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_PreviewLostKeyboardFocus);
            this.xAxisLowLimitTextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_PreviewLostKeyboardFocus);
            this.xAxisHighLimitTextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_PreviewLostKeyboardFocus);
            this.yAxisValueTextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_PreviewLostKeyboardFocus);
            this.yAxisLowLimitTextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_PreviewLostKeyboardFocus);
            this.yAxisHighLimitTextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnSimpleViewTextBox_PreviewLostKeyboardFocus);
            this.xAxisLastPositionTextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnXAxisLastPositionTextBox_PreviewLostKeyboardFocus);
            this.yAxisLastPositionTextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnYAxisLastPositionTextBox_PreviewLostKeyboardFocus);

            this.advanceInputValueTextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnAdvanceViewTextBox_PreviewLostKeyboardFocus);
            this.advanceInputLowLimitTextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnAdvanceViewTextBox_PreviewLostKeyboardFocus);
            this.advanceInputHighLimitTextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnAdvanceViewTextBox_PreviewLostKeyboardFocus);
            this.advanceInputTransformFromTextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnAdvanceViewTextBox_PreviewLostKeyboardFocus);
            this.advanceInputTransformToTextBox.PreviewLostKeyboardFocus += new KeyboardFocusChangedEventHandler(OnAdvanceViewTextBox_PreviewLostKeyboardFocus);

            // The controller prepares the edited object according to its type before the view is
            // chosen. A data-link component starts with no graphic, so SwitchView gets null.
            if (this.component is DataLinkComponent)
            {
                controller.MaintainDataLinkComponent(this.component as DataLinkComponent);
                SwitchView(null);
            }
            else if (this.component is FrameworkElement)
            {
                controller.MaintainGraphicComponent(this.component as FrameworkElement);
                SwitchView(this.component as FrameworkElement);
            }
            // Initial focus goes to the X value box, and the Add/Delete state is computed from the
            // current panel text.
            this.xAxisValueTextBox.Focus();
            this.SetupAdvanceSettingButtons();

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:InitializePage - Exit");
        }
        private void OnSimpleViewTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // hasError was set by the preview handler that ran just before, for the same focus
            // change; refocusing the source undoes the move.
            if (hasError)
            {
                (e.Source as TextBox).Focus();
            }
        }

        /// <summary>
        /// Event for the left panel called thumb. Used to move and resize the left panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeftPanelThumb_DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:LeftPanelThumb_DragDelta - Entry");

            // An Auto width is NaN, so it is seeded from the rendered width before the drag delta
            // is added: 200 plus a drag of 15 gives 215.
            if (double.IsNaN(this.LeftPanel.Width))
            {
                this.LeftPanel.Width = this.LeftPanel.ActualWidth;
            }

            try
            {
                // A drag that would make the width negative is rejected by WPF with
                // ArgumentException. The exception is caught, so the panel keeps its last width.
                this.LeftPanel.Width = this.LeftPanel.Width + e.HorizontalChange;
            }
            catch (System.ArgumentException ex)
            {

            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:LeftPanelThumb_DragDelta - Exit");
        }

        /// <summary>
        /// Event handler for advance view button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void advanceViewButton_Click(object sender, RoutedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:advanceViewButton_Click - Entry");

            // Toggles the view, closes any open set mode, and redisplays without rebuilding the
            // rows.
            isAdvanceView = !isAdvanceView;
            this.ResetLastPositionButton();
            this.DisplayData(this.component, false);

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:advanceViewButton_Click - Exit");
        }

        /// <summary>
        /// Commits new values into an existing row and asks the controller to apply the whole row
        /// set. It returns SetData's result, or false when a DataLinkValidationException is caught
        /// and not rethrown; the flag lets callers have the exception come back to them.
        /// </summary>
        private bool UpdateData(DataLinkDisplayData data, DataLinkDisplayData newValue, Boolean rethrowException)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:UpdateData - Entry");

            bool isDataLinked = false;
            DataLinkDisplayData defaultValue = new DataLinkDisplayData();
            FrameworkElement component = null;
            DataLinkComponent dataLinkComponent = null;

            // Snapshot of the row before editing, so a rejected change can be undone field by
            // field.
            defaultValue.Value = data.Value;
            defaultValue.LowLimit = data.LowLimit;
            defaultValue.HighLimit = data.HighLimit;
            defaultValue.TransformFrom = data.TransformFrom;
            defaultValue.TransformTo = data.TransformTo;
            defaultValue.OffSet = data.OffSet;
            // The row itself is changed, not a copy. It is the same object held in displayData, so
            // SetData sees the new values. OffSet is not taken from newValue; SetOffSet sets it.
            data.Value = newValue.Value;
            data.LowLimit = newValue.LowLimit;
            data.HighLimit = newValue.HighLimit;
            data.TransformFrom = newValue.TransformFrom;
            data.TransformTo = newValue.TransformTo;

            // Pair resolution as in DisplayData: editing a data-link component takes the graphic
            // from the graphic combo, and editing a graphic takes the data link from the data-link
            // combo.
            if (this.component is DataLinkComponent)
            {
                component = (this.SelectedGraphicComponent as ComponentListContainer).Element;
                dataLinkComponent = this.component as DataLinkComponent;
            }
            else if (this.component is FrameworkElement)
            {
                component = this.component as FrameworkElement;
                dataLinkComponent = this.SelectedDataLinkComponent;
            }

            // SetOffSet sees the new values before SetData applies the rows.
            controller.SetOffSet(data, component);

            try
            {
                isDataLinked = controller.SetData(dataLinkComponent, component, displayData);
                // RefreshListView re-filters SetDataLinkList, so a row that gained or lost its
                // value appears or disappears.
                this.RefreshListView();
            }
            catch (_Exception.DataLinkValidationException ex)
            {
                // Restores the five edited fields and recomputes the offset, which leaves the row
                // as it was before the call. The controller's message is then shown.
                data.Value = defaultValue.Value;
                data.LowLimit = defaultValue.LowLimit;
                data.HighLimit = defaultValue.HighLimit;
                data.TransformFrom = defaultValue.TransformFrom;
                data.TransformTo = defaultValue.TransformTo;

                controller.SetOffSet(data, component);
                MessageBox.Show(ex.Message, _Prop.DATALINK_VALIDATION);
                // A bare throw keeps the original stack. Add relies on this to choose which box
                // gets focus.
                if (rethrowException)
                {
                    throw;
                }
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:UpdateData - Exit");
            return isDataLinked;
        }

        /// <summary>
        /// Updated the collection filter view for properties list view box.
        /// </summary>
        private void RefreshListView()
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:RefreshListView - Entry");

            // Setting Filter again, even to the same method, makes the view re-evaluate every row.
            ICollectionView dataView = System.Windows.Data.CollectionViewSource.GetDefaultView(SetDataLinkList.ItemsSource);
            if (dataView != null)
            {
                dataView.Filter = SetPropertyDisplay;
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:RefreshListView - Exit");
        }

        public bool SetPropertyDisplay(object display)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetPropertyDisplay - Entry");

            DataLinkDisplayData data = display as DataLinkDisplayData;

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetPropertyDisplay - Exit");

            // Shows only linked rows of the advanced kind: a value whose string form is not empty,
            // no point attribute, and not Canvas.Top or Canvas.Left.
            return (data.Value != null && data.Value.ToString() != "") && data.DefaultADLAttrib == null
                && data.PropertyName != "Canvas.Top" && data.PropertyName != "Canvas.Left";
        }

        /// <summary>
        /// Event handler for the textchanged event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnPropertyValueTextChanged(Object sender, RoutedEventArgs args)
        {
            // Any edit of the bound value text re-evaluates whether Add and Delete are available.
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:OnPropertyValueTextChanged - Entry");

            //Event for when property (value) is changed
            this.SetupAdvanceSettingButtons();

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:OnPropertyValueTextChanged - Exit");
        }

        /// <summary>
        /// Sets up the advance setting panel buttons like enabling/disabling.
        /// </summary>
        private void SetupAdvanceSettingButtons()
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetupAdvanceSettingButtons - Entry");

            // No value means nothing to add or delete. With a value, Delete is allowed, and Add
            // also needs both transform boxes filled when they are the visible editors. When the
            // colour pickers are shown instead, Add is not held back by the transform fields.
            if (!String.IsNullOrEmpty(this.advanceInputValueTextBox.Text))
            {
                Boolean isEnabled = true;
                //Do not remove (.Visibility == Visibility.Visible)
                //This is to determine whether the texboxes are visible or not from the UI. This is done because
                //we do not know the state as to what happens when the colour picker is still visible to the user.
                //The state is based on the type. If the type is colour it will have colourpicker visible, as for 
                //the others they will be have visible textboxes and hidden colour pickers.
                if (this.advanceInputTransformFromTextBox.Visibility == Visibility.Visible && this.advanceInputTransformToTextBox.Visibility == Visibility.Visible)
                {
                    if (String.IsNullOrEmpty(this.advanceInputTransformFromTextBox.Text) || String.IsNullOrEmpty(this.advanceInputTransformToTextBox.Text))
                    {
                        isEnabled = false;
                    }
                }

                this.AddPropertyButton.IsEnabled = isEnabled;
                this.DeletePropertyButton.IsEnabled = true;
            }
            else
            {
                this.AddPropertyButton.IsEnabled = false;
                this.DeletePropertyButton.IsEnabled = false;
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SetupAdvanceSettingButtons - Exit");
        }

        private void FireSetButtonClicked(object source, Boolean isSettingLastPosition)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:FireSetButtonClicked - Entry");

            if (this.setButtonClickedEvent != null)
            {
                // (NaN, NaN) tells listeners that no starting position is known.
                Point initialLastPosition = new Point(Double.NaN, Double.NaN);
                this.setButtonClickedEvent(source, new AdvanceDataLinkLastMoveEventArgs(isSettingLastPosition, initialLastPosition));
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:FireSetButtonClicked - Exit");
        }

        /// <summary>
        /// Variant used when both last-position boxes parse; that point is passed as the start.
        /// </summary>
        private void FireSetButtonClicked(object source, Boolean isSettingLastPosition, Point initialLastPosition)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:FireSetButtonClicked2 - Entry");

            if (this.setButtonClickedEvent != null)
            {
                this.setButtonClickedEvent(source, new AdvanceDataLinkLastMoveEventArgs(isSettingLastPosition, initialLastPosition));
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:FireSetButtonClicked2 - Exit");
        }

        private void FireLastPositionManuallyUpdated(object source, Point lastPosition)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:FireLastPositionManuallyUpdated - Entry");

            if (this.lastPositionManuallyUpdatedEvent != null)
            {
                // The flag in the args is always true for this event.
                this.lastPositionManuallyUpdatedEvent(source, new AdvanceDataLinkLastMoveEventArgs(true, lastPosition));
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:FireLastPositionManuallyUpdated - Exit");
        }

        private void SetLastPositionButton_Click(object sender, RoutedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SettingLastPositionButton_Click - Entry");

            // The button caption doubles as the mode flag: the set label means set mode is off,
            // and any other caption means it is on.
            if (this.setLastPositionButton.Content != null)
            {
                if (this.setLastPositionButton.Content.Equals(_Prop.SET_LABEL))
                {
                    Point initialLastPosition = new Point();

                    if (String.IsNullOrEmpty(this.xAxisLastPositionTextBox.Text) || String.IsNullOrEmpty(this.yAxisLastPositionTextBox.Text))
                    {
                        this.FireSetButtonClicked(this, true);
                    }
                    else
                    {
                        try
                        {
                            initialLastPosition.X = Convert.ToDouble(this.xAxisLastPositionTextBox.Text);
                            initialLastPosition.Y = Convert.ToDouble(this.yAxisLastPositionTextBox.Text);

                            this.FireSetButtonClicked(this, true, initialLastPosition);
                        }
                        catch (FormatException ex)
                        {
                            this.FireSetButtonClicked(this, true);
                        }
                    }

                    // The caption switches after listeners have been told, so a second click takes
                    // the else branch and leaves set mode.
                    this.setLastPositionButton.Content = _Prop.EXIT_SET_LABEL;
                }
                else
                {
                    FireSetButtonClicked(this, false);
                    this.setLastPositionButton.Content = _Prop.SET_LABEL;
                }
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SettingLastPositionButton_Click - Exit");
        }

        public void UpdateLastMovePosition(Point lastMovePosition)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:UpdateLastMovePosition - Entry");

            // Writes the point in 'F' form, then runs both last-position handlers with a null
            // event. Typed input gets the same parsing, rounding and row update, X first and then
            // Y.
            this.xAxisLastPositionTextBox.Text = lastMovePosition.X.ToString("F");
            this.yAxisLastPositionTextBox.Text = lastMovePosition.Y.ToString("F");

            // Cleared around the replay so LastPositionManuallyUpdated is not raised for a
            // position that came from outside, and restored afterwards.
            this.isLastPositionManuallyUpdated = false;

            this.OnXAxisLastPositionTextBox_PreviewLostKeyboardFocus(this, null);
            this.OnYAxisLastPositionTextBox_PreviewLostKeyboardFocus(this, null);

            this.isLastPositionManuallyUpdated = true;

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:UpdateLastMovePosition - Exit");
        }

        private void ResetLastPositionButton()
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ResetLastPositionButton - Entry");

            // Acts only when set mode is on; called while the mode is off, it does nothing.
            if (this.setLastPositionButton.Content != null && this.setLastPositionButton.Content.Equals(_Prop.EXIT_SET_LABEL))
            {
                this.FireSetButtonClicked(this, false);
                this.setLastPositionButton.Content = _Prop.SET_LABEL;
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ResetLastPositionButton - Exit");
        }

        private void ClearLastPositionDisplay()
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ClearLastPositionDisplay - Entry");

            // Blank boxes let PopulateSimpleView refill them from the newly selected element.
            this.xAxisLastPositionTextBox.Text = "";
            this.yAxisLastPositionTextBox.Text = "";

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ClearLastPositionDisplay - Exit");
        }

        private bool ValidateDataLinkFromStandardScreen(DataLinkDisplayData xAxisData, DataLinkDisplayData yAxisData)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ValidateDataLinkFromStandardScreen - Entry");

            // X is checked first, and Y only if X passes. A null axis row counts as valid, so an
            // unchanged axis passes.
            bool result = false;
            result = this.ValidateAdvanceDataLink(xAxisData);
            if (result)
            {
                result = this.ValidateAdvanceDataLink(yAxisData);
                if (!result)
                {
                    // Focus goes to the first empty box of the failing axis, in the order value,
                    // low, high, and to the high limit when none is empty.
                    if (String.IsNullOrEmpty(this.yAxisValueTextBox.Text))
                    {
                        this.yAxisValueTextBox.Focus();
                    }
                    else if (String.IsNullOrEmpty(this.yAxisLowLimitTextBox.Text))
                    {
                        this.yAxisLowLimitTextBox.Focus();
                    }
                    else
                    {
                        this.yAxisHighLimitTextBox.Focus();
                    }
                }
            }
            else
            {
                if (String.IsNullOrEmpty(this.xAxisValueTextBox.Text))
                {
                    this.xAxisValueTextBox.Focus();
                }
                else if (String.IsNullOrEmpty(this.xAxisLowLimitTextBox.Text))
                {
                    this.xAxisLowLimitTextBox.Focus();
                }
                else
                {
                    this.xAxisHighLimitTextBox.Focus();
                }
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ValidateDataLinkFromStandardScreen - Exit");

            return result;
        }

        private bool ValidateAdvanceDataLink(DataLinkDisplayData data)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ValidateAdvanceDataLink - Entry");

            DataLinkComponent dataLinkComponent = null;
            Boolean result = true;

            // Null means the axis was not changed, so it passes.
            if (data != null)
            {
                Boolean highLimitIsEmpty = false;
                Boolean lowLimitIsEmpty = false;
                if (this.component is DataLinkComponent)
                {
                    dataLinkComponent = this.component as DataLinkComponent;
                }
                else if (this.component is FrameworkElement)
                {
                    dataLinkComponent = this.SelectedDataLinkComponent;
                }

                // A limit counts as empty when it is null or when its string form is empty.
                if (data.HighLimit == null || String.IsNullOrEmpty(data.HighLimit.ToString()))
                {
                    highLimitIsEmpty = true;
                }
                if (data.LowLimit == null || String.IsNullOrEmpty(data.LowLimit.ToString()))
                {
                    lowLimitIsEmpty = true;
                }

                if (data.Value != null && !String.IsNullOrEmpty(data.Value.ToString()))
                {
                    Boolean isValueAnExpression = PropertyPageCommon.IsValueAnExpression(dataLinkComponent, data.Value.ToString());
                    // ^ binds tighter than &&, so the second clause reads as not an expression and
                    // exactly one limit given. An expression value needs both limits, and a plain
                    // value needs both or neither. A plain value with low 0 and an empty high
                    // fails, for example.
                    if ((isValueAnExpression && (highLimitIsEmpty || lowLimitIsEmpty)) ||
                        !isValueAnExpression && highLimitIsEmpty ^ lowLimitIsEmpty)
                    {
                        MessageBox.Show(_Prop.ERROR_HH_LL_INCOMPLETE, _Prop.DATALINK_VALIDATION);
                        result = false;
                    }
                }
                else
                {
                    // Without a value no limit may be set; an empty value with high 100 fails.
                    if (!highLimitIsEmpty || !lowLimitIsEmpty)
                    {
                        string message = String.Format(_Prop.ERROR_MAIN_TARGET_NOT_DEFINED, _Prop.VALUE_COLUMN_HEADER);
                        MessageBox.Show(message, _Prop.DATALINK_VALIDATION);
                        result = false;
                    }
                }
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ValidateAdvanceDataLink - Exit");
            return result;
        }

        private void OnAdvanceViewTextBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:OnAdvanceViewTextBox_PreviewLostKeyboardFocus - Entry");

            TextBox textBox = e.Source as TextBox;
            string value = textBox.Text;
            // Empty text is accepted here; the value and limit rules run on Add.
            if (!string.IsNullOrEmpty(value))
            {
                NumericErrorCode isValid = PropertyPageCommon.IsValidDouble(value);
                if (isValid != NumericErrorCode.Valid)
                {
                    string errorMessage = "";
                    bool isMsgBox = false;
                    // Transform boxes must be numeric. Value and limit boxes may hold non-numeric
                    // text, so for them only overflow counts as an error.
                    if (textBox == advanceInputTransformFromTextBox || textBox == advanceInputTransformToTextBox)
                    {
                        if (isValid == NumericErrorCode.Format)
                        {
                            errorMessage = String.Format(_Prop.ERROR_NON_NUMERIC, value);
                            isMsgBox = true;
                        }
                    }
                    if (!isMsgBox)
                    {
                        if (isValid == NumericErrorCode.Overflow)
                        {
                            errorMessage = String.Format(_Prop.ERROR_OVERFLOW, Double.MinValue, Double.MaxValue);
                            isMsgBox = true;
                        }
                    }

                    // The handled event keeps focus on the box, and the text is selected for
                    // correction.
                    if (isMsgBox)
                    {
                        MessageBox.Show(errorMessage, _Prop.DATALINK_VALIDATION);
			e.Handled = true;
			//There are time where the tabbing order is not complying so had to manually set it
                        textBox.SelectAll();
                    }
                }
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:OnAdvanceViewTextBox_PreviewLostKeyboardFocus - Exit");
        }

        private bool ValidateDataLink(TextBox textBox)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ValidateData - Entry");

            bool result = false;
            bool updateXAxisData = false;
            bool updateYAxisData = false;
            // ValidateInput rejects only overflow on a changed box and reports which axis changed.
            result = this.ValidateInput(textBox, out updateXAxisData, out updateYAxisData);
            if (result)
            {
                // Empty text or an unchanged box passes here. Clearing a field is judged later, by
                // the group check that runs when focus leaves the axis boxes.
                if (!String.IsNullOrEmpty(textBox.Text))
                {
                    if (updateXAxisData || updateYAxisData)
                    {
                        // The controller check runs only when the changed axis has a value.
                        // CreateDataFromSimpleScreen gets the axis flag, so a Y change builds a Y
                        // row.
                        if ((updateXAxisData && !String.IsNullOrEmpty(this.xAxisValueTextBox.Text)) ||
                        (updateYAxisData && !String.IsNullOrEmpty(this.yAxisValueTextBox.Text)))
                        {
                            try
                            {
                                DataLinkComponent dataLinkComponent = null;
                                DataLinkDisplayData data = this.CreateDataFromSimpleScreen(updateXAxisData);
                                if (this.component is DataLinkComponent)
                                {
                                    dataLinkComponent = this.component as DataLinkComponent;
                                }
                                else if (this.component is FrameworkElement)
                                {
                                    dataLinkComponent = this.SelectedDataLinkComponent;
                                }

                                result = controller.ValidateDataLink(dataLinkComponent, data);
                            }
                            catch (Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions.DataLinkValidationException ex)
                            {
                                result = false;
                                MessageBox.Show(ex.Message, _Prop.DATALINK_VALIDATION);
                            }
                        }
                    }
                }
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ValidateData - Exit");
            return result;
        }

        private bool ValidateInput(TextBox textBox, out bool updateXAxisData, out bool updateYAxisData)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ValidateInput - Entry");

            bool result = true;
            // Unchanged text is valid without checks. Changed text fails only on overflow, so
            // non-numeric entries go on to the controller.
            if (DataHasChanged(textBox, out updateXAxisData, out updateYAxisData))
            {
                if (PropertyPageCommon.IsValidDouble(textBox.Text) == NumericErrorCode.Overflow)
                {
                    result = false;
                    string message = String.Format(_Prop.ERROR_OVERFLOW, Double.MinValue, Double.MaxValue);
                    MessageBox.Show(message, _Prop.DATALINK_VALIDATION);
                }
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:ValidateInput - Exit");
            return result;
        }

        private bool DataHasChanged(TextBox textBox, out bool updateXAxisData, out bool updateYAxisData)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SaveData - Entry");

            DataLinkDisplayData xAxisData = null;
            updateXAxisData = false;
            updateYAxisData = false;

            // Maps the box to its axis row through the group box Tag and compares just that field.
            // A box outside the six axis boxes reports no change.
            if (textBox == this.xAxisValueTextBox)
            {
                xAxisData = this.xAxisGroupBox.Tag as DataLinkDisplayData;

                updateXAxisData = !this.CompareData(xAxisData.Value, this.xAxisValueTextBox.Text);
            }
            else if (textBox == this.xAxisLowLimitTextBox)
            {
                xAxisData = this.xAxisGroupBox.Tag as DataLinkDisplayData;

                updateXAxisData = !this.CompareData(xAxisData.LowLimit, this.xAxisLowLimitTextBox.Text);
            }
            else if (textBox == this.xAxisHighLimitTextBox)
            {
                xAxisData = this.xAxisGroupBox.Tag as DataLinkDisplayData;

                updateXAxisData = !this.CompareData(xAxisData.HighLimit, this.xAxisHighLimitTextBox.Text);
            }
            else if (textBox == this.yAxisValueTextBox)
            {
                xAxisData = this.yAxisGroupBox.Tag as DataLinkDisplayData;

                updateYAxisData = !this.CompareData(xAxisData.Value, this.yAxisValueTextBox.Text);
            }
            else if (textBox == this.yAxisLowLimitTextBox)
            {
                xAxisData = this.yAxisGroupBox.Tag as DataLinkDisplayData;

                updateYAxisData = !this.CompareData(xAxisData.LowLimit, this.yAxisLowLimitTextBox.Text);
            }
            else if (textBox == this.yAxisHighLimitTextBox)
            {
                xAxisData = this.yAxisGroupBox.Tag as DataLinkDisplayData;

                updateYAxisData = !this.CompareData(xAxisData.HighLimit, this.yAxisHighLimitTextBox.Text);
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SaveData - Exit");
            return updateXAxisData || updateYAxisData;
        }

        private bool IsSimpleScreenDataChanged(out bool updateXAxisData, out bool updateYAxisData)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SimpleScreenDataHasChanged - Entry");
            // Unlike DataHasChanged, this checks all three fields of both axes, stopping per axis
            // at the first difference. Both group box tags must be set.
            DataLinkDisplayData xAxisData = this.xAxisGroupBox.Tag as DataLinkDisplayData;

            updateXAxisData = !this.CompareData(xAxisData.Value, this.xAxisValueTextBox.Text);
            if (!updateXAxisData)
            {
                updateXAxisData = !this.CompareData(xAxisData.LowLimit, this.xAxisLowLimitTextBox.Text);
            }
            if (!updateXAxisData)
            {
                updateXAxisData = !this.CompareData(xAxisData.HighLimit, this.xAxisHighLimitTextBox.Text);
            }

            xAxisData = this.yAxisGroupBox.Tag as DataLinkDisplayData;

            updateYAxisData = !this.CompareData(xAxisData.Value, this.yAxisValueTextBox.Text);
            if (!updateYAxisData)
            {
                updateYAxisData = !this.CompareData(xAxisData.LowLimit, this.yAxisLowLimitTextBox.Text);
            }
            if (!updateYAxisData)
            {
                updateYAxisData = !this.CompareData(xAxisData.HighLimit, this.yAxisHighLimitTextBox.Text);
            }

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:SimpleScreenDataHasChanged - Exit");
            return updateXAxisData || updateYAxisData;
        }

        private bool CompareData(object data, object newData)
        {
            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:CompareData - Entry");

            // Both sides are compared as formatted strings, with null formatting as empty. A null
            // value equals an empty box and a stored 5.0 equals "5", but 5.5 and "5.50" differ.
            String value = string.Format("{0}", data);
            String newValue = string.Format("{0}", newData);

            Logger.WriteDebugBuildOnly("AdvanceDataLinkPropPage:CompareData - Exit");
            return newValue.Equals(value);
        }
    }
}
