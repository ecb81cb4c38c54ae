/*
 * Edits the marker appearance (shape, size, shadow and foreground and background colors) of either
 * a single marker component or each series of a two-dimension graph component, and keeps a sample
 * marker preview in step. InitializeProperty chooses the mode from the component's runtime type
 * name. Marker mode reads and writes the component's own properties through GetProperty and
 * Update. Graph mode reads the series collection and writes through methods found by reflection on
 * the component's type, passing the selected series index. The isPageInitialized flag is held true
 * while controls are filled from stored values, so the change handlers that check it do not write
 * those values back.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using IPCSInterface = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Modifies the Two Dimension Graph Property Page
    /// </summary>
    public partial class TwoDimensionGraphPropertyPage : PropertiesEditorBase
    {
        #region Fields

        /// <summary>
        /// Component property names read with GetProperty and written with Update: Type and
        /// SeriesCollection belong to the graph, and Shadow, Foreground, Background, Shape and Size
        /// to the marker component.
        /// </summary>
        private static string propertyType = "Type";
        private static string propertySeriesCollection = "SeriesCollection";
        private static string propertyShadow = "Shadow";
        private static string propertyForeground = "Foreground";
        private static string propertyBackground = "Background";
        private static string propertyShape = "Shape";
        private static string propertySize = "Size";
        /// <summary>
        /// Series field names passed as the second argument to the graph's UpdateSeriesProperty
        /// method, naming which field of the selected series is changed.
        /// </summary>
        private static string propertyDimMarkerSize = "DimMarkerSize";
        private static string propertyDimMarkerBackground = "DimMarkerBackground";
        private static string propertyDimMarkerForeground = "DimMarkerForeground";
        private static string propertyDimMarkerShape = "DimMarkerShape";
        private static string propertyDimMarkerShadow = "DimMarkerShadow";

        /// <summary>
        /// Names of public methods looked up with GetMethod on graphType and invoked on Component;
        /// renaming one of them on the graph class makes GetMethod return null here, with no
        /// compile-time error.
        /// </summary>
        private static string methodAddSeries = "AddSeries";
        private static string methodDeleteSeries = "DeleteSeries";
        /// <summary>
        /// Used by SeriesNameChanged and EditSeriesName with the arguments (series index, new
        /// name).
        /// </summary>
        private static string methodEditSeriesName = "UpdateSeries";
        private static string methodUpdateSeriesProperty = "UpdateSeriesProperty";

        /// <summary>
        /// Compared with the component's short runtime type name, not its full name, to select
        /// marker mode.
        /// </summary>
        private static string nameIPCSMarker = "IPCSMarker";

        /// <summary>
        /// Runtime type of the graph component, set only in graph mode by InitializeProperty; it is
        /// the target of every GetMethod lookup on this page.
        /// </summary>
        private Type graphType;
        /// <summary>
        /// Cached series collection; it is re-read through GetDataCollection before reads that
        /// follow a change made through the component.
        /// </summary>
        private DataCollectionTwoDimensionData graphSeries;
        /// <summary>
        /// Index of the series selected in cboxSeriesNames; PopulateGraphSeries restores it as the
        /// selection, and RemoveSeries moves it back by one after a deletion.
        /// </summary>
        private int currentIndex;
        /// <summary>
        /// True when the component is the marker type; decides whether edits go to the component's
        /// own properties or to the selected series.
        /// </summary>
        private bool isMarker;
        /// <summary>
        /// Colors saved when a Transparent box is checked, so unchecking can restore them;
        /// SetOldColor turns a transparent value into White before saving, and both start as White.
        /// </summary>
        private Color oldForeground = Colors.White;
        private Color oldBackground = Colors.White;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TwoDimensionGraphPropertyPage"/> class.
        /// </summary>
        public TwoDimensionGraphPropertyPage()
        {
            // Pointing each label at its input control lets the label's access key move focus to
            // that control.
            this.InitializeComponent();
            this.lblSeries.Target = this.cboxSeriesNames;
            this.lblSeriesName.Target = this.tboxSeriesNames;
            this.lblShape.Target = this.cboxDimMarkerShapes;
            this.lblSize.Target = this.sizeValue.TargetElement;
            this.currentIndex = 0;

            // attach the event handlers for the buttons
            this.foregroundColorPicker.ColorSelectionChanged += this.ForegroundColorSelectionChanged;
            this.backgroundColorPicker.ColorSelectionChanged += this.BackgroundColorSelectionChanged;
            // The size box is limited to the marker size range from Constants; both typing and the
            // box's buttons end in UpdateDimMarkerSize.
            this.sizeValue.MaxValue = Constants.MaxDimMarkerSize;
            this.sizeValue.MinValue = Constants.MinDimMarkerSize;
            this.sizeValue.ButtonClicked += this.SizeButtonClicked;
            this.sizeValue.TextChanged += this.SizeTextChanged;
            // In graph mode the series list is filled again on each load, after InitializeProperty
            // may already have filled it.
            this.Loaded += this.OnLoad;

            // detach
            this.Unloaded += TwoDimensionGraphPropertyPage_Unloaded;
        }

        /// <summary>
        /// Unsubscribes OnLoad when the page leaves the visual tree, so a later reload of the same
        /// instance does not repopulate the series; the other handlers stay attached.
        /// </summary>
        private void TwoDimensionGraphPropertyPage_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= this.OnLoad;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Gets the Graph Series.
        /// </summary>
        public void PopulateGraphSeries()
        {
            // Combo items are 1-based series numbers, not names: a graph with two series shows 1
            // and 2 at indexes 0 and 1, which match the collection indexes used everywhere else.
            this.graphSeries = this.GetDataCollection();
            this.cboxSeriesNames.Items.Clear();
            if (this.graphSeries != null)
            {
                int i = 1;
                foreach (TwoDimensionData data in this.graphSeries)
                {
                    this.cboxSeriesNames.Items.Add(i++);
                }

                if (this.cboxSeriesNames.Items.Count > 0)
                {
                    // Add is disabled once the count reaches Constants.MaxSeriesCount and enabled
                    // below it.
                    if (this.cboxSeriesNames.Items.Count == Constants.MaxSeriesCount)
                    {
                        this.btnAddSeries.IsEnabled = false;
                    }
                    else
                    {
                        this.btnAddSeries.IsEnabled = true;
                    }

                    this.btnRemoveSeries.IsEnabled = true;
                    this.btnEditSeriesName.IsEnabled = true;
                    // Reselects the series remembered in currentIndex, for example the previous
                    // neighbour after RemoveSeries stepped it back.
                    this.cboxSeriesNames.SelectedIndex = this.currentIndex;
                }
                else
                {
                    // With no series only Add is available, and the editors show the values from
                    // SetDefaultValues.
                    this.btnAddSeries.IsEnabled = true;
                    this.btnRemoveSeries.IsEnabled = false;
                    this.btnEditSeriesName.IsEnabled = false;
                    this.SetDefaultValues();
                }
            }
            else
            {
                this.btnAddSeries.IsEnabled = true;
                this.btnRemoveSeries.IsEnabled = false;
                this.btnEditSeriesName.IsEnabled = false;
                this.SetDefaultValues();
            }
        }

        /// <summary>
        /// Gets the Default Values of the fields
        /// </summary>
        public void SetDefaultValues()
        {
            // Resets the shape list, size box, color pickers and preview to a white Dot of size 1,
            // the same size DimMarkerShapeChanged forces for Dot. Whether these values also reach
            // the component depends on the change handlers and on isPageInitialized at the time.
            this.cboxDimMarkerShapes.SelectedItem =
                SelectionItem.GetSelectedItem(DimMarkerShape.Dot, this.cboxDimMarkerShapes);
            this.sizeValue.Value = 1;
            this.UpdateSampleMarker(1);

            this.foregroundColorPicker.ColorBrush = new SolidColorBrush(Colors.White);
            this.backgroundColorPicker.ColorBrush = new SolidColorBrush(Colors.White);
            this.sampleDimMarker.DimMarkerInfo.Foreground = Colors.White;
            this.sampleDimMarker.DimMarkerInfo.Background = Colors.White;
            this.sampleDimMarker.DimMarkerInfo.Shape = DimMarkerShape.Dot;
        }

        /// <summary>
        /// Initializes the values of the property page.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();

            // A type named exactly IPCSMarker is edited as one marker; any other component type is
            // edited as a graph with series.
            if (this.Component.GetType().Name.Equals(nameIPCSMarker))
            {
                this.categoryName = IPCSInterface.PropertyPageLabel_Marker;
                this.isMarker = true;
            }
            else
            {
                // The category label is looked up in resources by the type name for
                // IPCSInterface.Culture; ResourceManager.GetString yields null when no resource
                // has that name.
                this.categoryName =
                   IPCSInterface.ResourceManager.GetString(this.Component.GetType().Name, IPCSInterface.Culture);
                this.graphType = this.Component.GetType();
                this.btnEditSeriesName.IsEnabled = false;
            }

            // Held true while controls are filled, so the size, shape and color handlers that
            // check this flag do not write the loaded values back; cleared at the end of this
            // method.
            this.isPageInitialized = true;

            // Dim Marker Shape
            this.cboxDimMarkerShapes.Items.Clear();
            // The shape list is rebuilt from every DimMarkerShape value, each wrapped in a
            // SelectionItem holding the enum value and its localized name;
            // SelectionItem.GetSelectedItem later finds items by that value.
            this.cboxDimMarkerShapes.DisplayMemberPath = SelectionItem.DisplayMemberPath;
            foreach (object shape in Enum.GetValues(typeof(DimMarkerShape)))
            {
                this.cboxDimMarkerShapes.Items.Add(
                    new SelectionItem(
                    shape, GetLocalizedEnumDisplayName(typeof(DimMarkerShape), shape)));
            }

            // Marker mode hides the series and type controls and loads shadow, shape, size and
            // colors from the component's own properties.
            if (this.isMarker)
            {
                this.gridSeries.Visibility = Visibility.Collapsed;
                this.cboxSeriesNames.Visibility = Visibility.Collapsed;
                this.grpType.Visibility = Visibility.Collapsed;

                this.chkMarkerShadow.IsChecked = Convert.ToBoolean(this.GetProperty(propertyShadow));
                // The shape is round-tripped through its string form and GetShape, which maps any
                // unlisted name to Dot.
                this.cboxDimMarkerShapes.SelectedItem =
                    SelectionItem.GetSelectedItem(
                    this.GetShape(this.GetProperty(propertyShape).ToString()), this.cboxDimMarkerShapes);
                this.sizeValue.Value = Convert.ToDouble(this.GetProperty(propertySize));
                // The size must be a whole number here: a Value of 3 formats as "3" and parses,
                // while a value such as 2.5 would make int.Parse throw FormatException.
                this.UpdateSampleMarker(int.Parse(this.sizeValue.Value.ToString()));

                // Unboxing casts: the Foreground and Background properties must hold Color values.
                Color foreground = (Color)this.GetProperty(propertyForeground);
                Color background = (Color)this.GetProperty(propertyBackground);

                this.foregroundColorPicker.ColorBrush = new SolidColorBrush(foreground);
                this.backgroundColorPicker.ColorBrush = new SolidColorBrush(background);
                // Sets the Transparent check boxes and picker enablement from these colors; in
                // marker mode SetTransparent reads the shape from the component.
                this.SetTransparent(foreground, background);

                this.sampleDimMarker.DimMarkerInfo.Foreground = foreground;
                this.sampleDimMarker.DimMarkerInfo.Background = background;
                this.sampleDimMarker.DimMarkerInfo.Shape = this.GetShape(this.GetProperty(propertyShape).ToString());
            }
            else
            {
                // Graph mode fills the series list first, then mirrors the Type property into the
                // radio buttons; any value other than Refresh checks Retain.
                this.PopulateGraphSeries();            
                object type = this.GetProperty(propertyType);
                if (type.Equals(TwoDimensionGraphType.Refresh))
                {
                    this.rbRefresh.IsChecked = true;
                } 
                else
                {
                    this.rbRetain.IsChecked = true;
                }
            }

            this.isPageInitialized = false;
        }

        /// <summary>
        /// Gets the data collection.
        /// </summary>
        /// <returns>the data collection</returns>
        public DataCollectionTwoDimensionData GetDataCollection()
        {
            // Direct cast of the SeriesCollection property: a value of another type throws
            // InvalidCastException, while null becomes a new empty collection, so callers can read
            // Count without a null check. The empty collection is not stored on the component.
            DataCollectionTwoDimensionData data =
                    (DataCollectionTwoDimensionData)this.GetProperty(propertySeriesCollection);
            if (data == null)
            {
                data = new DataCollectionTwoDimensionData();
            }

            return data;
        }

        /// <summary>
        /// Updates the Size of the Dim Marker.
        /// </summary>
        /// <param name="value">the value.</param>
        public void UpdateDimMarkerSize(string value)
        {
            // Marker mode writes the size to the component's Size property; graph mode writes it
            // to the selected series as DimMarkerSize. With no series nothing is written, but the
            // preview still follows the box. The value must parse as an int.
            if (this.isMarker)
            {
                this.Update(propertySize, int.Parse(value));
            }
            else if (this.graphSeries.Count > 0)
            {
                MethodInfo updateSeriesProperty = this.graphType.GetMethod(methodUpdateSeriesProperty);
                object newValue = int.Parse(value);
                // Argument order is (series index, property name, boxed value), the same order
                // used by every UpdateSeriesProperty call on this page.
                object[] parameters = new object[3] { this.cboxSeriesNames.SelectedIndex, propertyDimMarkerSize, newValue };
                updateSeriesProperty.Invoke(this.Component, parameters);
            }

            // The preview reads sizeValue.Value again rather than using the value argument.
            this.UpdateSampleMarker(int.Parse(this.sizeValue.Value.ToString()));
        }

        /// <summary>
        /// Updates the sample marker.
        /// </summary>
        /// <param name="size">The size.</param>
        public void UpdateSampleMarker(int size)
        {
            // The marker size is stored in DimMarkerInfo, and the element is then made square at
            // the ActualMarkerSize that DimMarkerInfo reports.
            this.sampleDimMarker.DimMarkerInfo.Size = size;
            this.sampleDimMarker.Height = this.sampleDimMarker.DimMarkerInfo.ActualMarkerSize;
            this.sampleDimMarker.Width = this.sampleDimMarker.DimMarkerInfo.ActualMarkerSize;

            // The converter receives 0.5, the actual marker size and the canvas width; the single
            // result is used for both Left and Top, so the canvas width also drives the vertical
            // position.
            DimMarkerPositionConverter converter = new DimMarkerPositionConverter();
            double tempPosition = (double)converter.Convert(
                new object[] { 0.5, this.sampleDimMarker.DimMarkerInfo.ActualMarkerSize, this.cvsSampleDimMarker.Width },
                typeof(double),
                null,
                null);
            Canvas.SetLeft(this.sampleDimMarker, tempPosition);
            Canvas.SetTop(this.sampleDimMarker, tempPosition);
        }

        #endregion

        #region Event Handlers

        private void OnLoad(object o, EventArgs e)
        {
            if (!this.isMarker)
            {
                this.PopulateGraphSeries();
            }
        }

        /// <summary>
        /// The graph type is taken from the sender's name with "rb" removed: rbRefresh gives
        /// Refresh, rbRetain gives Retain, and any other name falls back to Refresh. The sender
        /// must be a RadioButton, and renaming the buttons changes which branch runs.
        /// </summary>
        private void GraphTypeChanged(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            string temp = rb.Name.Replace("rb", string.Empty);
            switch (temp)
            {
                case "Refresh":
                    this.Update(propertyType, TwoDimensionGraphType.Refresh);
                    break;
                case "Retain":
                    this.Update(propertyType, TwoDimensionGraphType.Retain);
                    break;
                default:
                    this.Update(propertyType, TwoDimensionGraphType.Refresh);
                    break;
            }
        }

        /// <summary>
        /// Typed changes are written only after load and outside the filling done by
        /// InitializeProperty and SeriesChanged, so programmatic Value assignments are not written
        /// back.
        /// </summary>
        private void SizeTextChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded && !this.isPageInitialized)
            {
                this.UpdateDimMarkerSize(this.sizeValue.Value.ToString());
            }
        }

        /// <summary>
        /// Button clicks write without checking isPageInitialized or IsLoaded.
        /// </summary>
        private void SizeButtonClicked(object sender, EventArgs e)
        {
            this.UpdateDimMarkerSize(this.sizeValue.Value.ToString());
        }

        private void BackgroundColorSelectionChanged(object sender, EventArgs e)
        {
            // the event is fired due to the datatemplate
            if (!this.isPageInitialized)
            {
                // The written Color comes from the picker's brush, which must be a SolidColorBrush
                // for this as-cast to yield a value.
                SolidColorBrush scb = this.backgroundColorPicker.ColorBrush as SolidColorBrush;
                if (this.isMarker)
                {
                    this.Update(propertyBackground, scb.Color);
                }
                else if (this.graphSeries.Count > 0)
                {
                    MethodInfo updateSeriesProperty = this.graphType.GetMethod(methodUpdateSeriesProperty);
                    object[] parameters = new object[3] { this.cboxSeriesNames.SelectedIndex, propertyDimMarkerBackground, scb.Color };
                    updateSeriesProperty.Invoke(this.Component, parameters);
                }

                // The preview background follows the picker even when there is no series to write
                // to.
                this.sampleDimMarker.DimMarkerInfo.Background = scb.Color;
            }
        }

        private void ForegroundColorSelectionChanged(object sender, EventArgs e)
        {
            // the event is fired due to the datatemplate
            if (!this.isPageInitialized)
            {
                // Same flow as BackgroundColorSelectionChanged, using the Foreground and
                // DimMarkerForeground names.
                SolidColorBrush scb = this.foregroundColorPicker.ColorBrush as SolidColorBrush;
                if (this.isMarker)
                {
                    this.Update(propertyForeground, scb.Color);
                }
                else if (this.graphSeries.Count > 0)
                {
                    MethodInfo updateSeriesProperty = this.graphType.GetMethod(methodUpdateSeriesProperty);
                    object[] parameters = new object[3] { this.cboxSeriesNames.SelectedIndex, propertyDimMarkerForeground, scb.Color };
                    updateSeriesProperty.Invoke(this.Component, parameters);
                }

                this.sampleDimMarker.DimMarkerInfo.Foreground = scb.Color;
            }
        }

        /// <summary>
        /// Changed the Series in the ComboBox.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        public void SeriesChanged(object sender, SelectionChangedEventArgs e)
        {
            // Loads every editor from the chosen series. isPageInitialized is held true meanwhile,
            // so the size, shape and color handlers triggered by these assignments do not write
            // the same values back through UpdateSeriesProperty.
            ComboBox cbox = (ComboBox)sender;

            // Selections before the page is loaded are ignored; OnLoad repopulates the list and
            // reselects currentIndex afterwards.
            if (this.IsLoaded)
            {
                if (cbox.SelectedIndex != -1)
                {
                    this.btnEditSeriesName.IsEnabled = true;
                    this.currentIndex = cbox.SelectedIndex;
                    this.isPageInitialized = true;
                    
                    // Re-read so the editors show edits made through the component since the last
                    // read.
                    this.graphSeries = this.GetDataCollection();
                    this.tboxSeriesNames.IsEnabled = true;
                    this.tboxSeriesNames.Text = this.graphSeries[cbox.SelectedIndex].SeriesName;
                    this.cboxDimMarkerShapes.SelectedItem =
                        SelectionItem.GetSelectedItem(
                        this.graphSeries[cbox.SelectedIndex].DimMarkerShape, this.cboxDimMarkerShapes);
                    this.chkMarkerShadow.IsChecked = this.graphSeries[this.currentIndex].DimMarkerShadow;
                    this.sizeValue.Value = Convert.ToDouble(this.graphSeries[this.currentIndex].DimMarkerSize);
                    this.UpdateSampleMarker(this.graphSeries[cbox.SelectedIndex].DimMarkerSize);
                    this.foregroundColorPicker.ColorBrush = new SolidColorBrush(this.graphSeries[cbox.SelectedIndex].DimMarkerForeground);
                    this.backgroundColorPicker.ColorBrush = new SolidColorBrush(this.graphSeries[cbox.SelectedIndex].DimMarkerBackground);
                    // Runs after the pickers are filled so it can disable them; it reads the shape
                    // from graphSeries at currentIndex, which was just set to this selection.
                    this.SetTransparent(
                        this.graphSeries[cbox.SelectedIndex].DimMarkerForeground,
                        this.graphSeries[cbox.SelectedIndex].DimMarkerBackground);

                    this.sampleDimMarker.DimMarkerInfo.Foreground = this.graphSeries[cbox.SelectedIndex].DimMarkerForeground;
                    this.sampleDimMarker.DimMarkerInfo.Background = this.graphSeries[cbox.SelectedIndex].DimMarkerBackground;
                    this.sampleDimMarker.DimMarkerInfo.Shape = this.graphSeries[cbox.SelectedIndex].DimMarkerShape;
                    this.isPageInitialized = false;
                }
                else
                {
                    // A selection of -1, for example after PopulateGraphSeries clears the items,
                    // empties and disables the name box.
                    this.tboxSeriesNames.IsEnabled = false;
                    this.tboxSeriesNames.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Rejects an empty name when the box loses focus: the event is marked handled, a message
        /// is shown, the series list is repopulated, and focus returns to the box with its text
        /// selected.
        /// </summary>
        private void SeriesNameChanging(object sender, RoutedEventArgs e)
        {
            // event is fired due to focus lost
            if (this.tboxSeriesNames.IsEnabled && string.IsNullOrEmpty(this.tboxSeriesNames.Text))
            {
                if (e != null)
                {
                    e.Handled = true;
                }

                MessageBox.Show(IPCSInterface.EmptySeriesNameMessage);
                this.PopulateGraphSeries();
                Keyboard.Focus(this.tboxSeriesNames);
                this.tboxSeriesNames.SelectAll();
            }
        }

        /// <summary>
        /// A non-empty name is written on focus loss to the series at currentIndex with the
        /// arguments (index, name); unlike EditSeriesName, the list is not repopulated.
        /// </summary>
        private void SeriesNameChanged(object sender, RoutedEventArgs e)
        {
            // event is fired due to focus lost
            if (this.tboxSeriesNames.IsEnabled && !string.IsNullOrEmpty(this.tboxSeriesNames.Text))
            {
                MethodInfo editSeriesName = this.graphType.GetMethod(methodEditSeriesName);
                object[] parameters = new object[2] { this.currentIndex, this.tboxSeriesNames.Text };
                editSeriesName.Invoke(this.Component, parameters);
            }
        }

        /// <summary>
        /// Changed the Dim Marker Shape in the ComboBox.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        public void DimMarkerShapeChanged(object sender, SelectionChangedEventArgs e)
        {
            // Enablement is updated on every selection, programmatic ones included. For Dot,
            // Asterisk, Plus and X the background picker and its Transparent box are disabled, the
            // same four shapes SetTransparent treats this way; only Dot also disables the size
            // box.
            ComboBox cbox = (ComboBox)sender;
            if (cbox.SelectedIndex != -1)
            {
                // The comparison uses the enum member name of the selected item, for example
                // DimMarkerShape.X gives "X".
                string temp = ((SelectionItem)(cbox.SelectedItem)).ItemValue.ToString();
                if (temp.Equals("Dot") || temp.Equals("Asterisk") || temp.Equals("Plus") || temp.Equals("X"))
                {
                    this.backgroundColorPicker.IsEnabled = false;
                    this.chkBackgroundTransparent.IsEnabled = false;
                }
                else
                {
                    this.backgroundColorPicker.IsEnabled = true;
                    this.chkBackgroundTransparent.IsEnabled = true;
                }

                if (temp.Equals("Dot"))
                {
                    this.sizeValue.IsEnabled = false;
                }
                else
                {
                    this.sizeValue.IsEnabled = true;
                }

                // event is fired due to the datatemplate
                if (!this.isPageInitialized)
                {
                    // Shape changes are written only when they come from the user, not while
                    // isPageInitialized is set.
                    DimMarkerShape shape = this.GetShape(temp);
                    if (this.isMarker)
                    {
                        this.Update(propertyShape, shape);
                        // After the shape is written, the preview background is read back from the
                        // component rather than taken from the picker.
                        this.sampleDimMarker.DimMarkerInfo.Background = (Color)this.GetProperty(propertyBackground);
                    }
                    else if (this.graphSeries.Count > 0)
                    {
                        MethodInfo updateSeriesProperty = this.graphType.GetMethod(methodUpdateSeriesProperty);
                        object[] parameters = new object[3] { this.cboxSeriesNames.SelectedIndex, propertyDimMarkerShape, shape };
                        updateSeriesProperty.Invoke(this.Component, parameters);

                        // to get the updated background value
                        this.graphSeries = this.GetDataCollection();
                        // The read uses currentIndex while the write used the combo's
                        // SelectedIndex; SeriesChanged keeps the two equal.
                        this.sampleDimMarker.DimMarkerInfo.Background =
                            this.graphSeries[this.currentIndex].DimMarkerBackground;
                    }

                    // Choosing Dot resets the size box and the preview to 1; the size box is
                    // disabled for Dot above, so the value stays at 1.
                    if (shape.Equals(DimMarkerShape.Dot))
                    {
                        this.sizeValue.Value = 1;
                        this.UpdateSampleMarker(1);
                    }

                    this.sampleDimMarker.DimMarkerInfo.Shape = shape;
                }
            }
        }

        /// <summary>
        /// Writes the check state to the Shadow property or to the selected series'
        /// DimMarkerShadow; unlike the color and shape handlers, this one has no isPageInitialized
        /// check.
        /// </summary>
        private void IsMarkerShadowClicked(object sender, RoutedEventArgs e)
        {
            bool check = false;
            if (this.chkMarkerShadow.IsChecked.Value == true)
            {
                check = true;
            }

            if (this.isMarker)
            {
                this.Update(propertyShadow, check);
            }
            else if (this.graphSeries.Count > 0)
            {
                MethodInfo updateSeriesProperty = this.graphType.GetMethod(methodUpdateSeriesProperty);
                object[] parameters = new object[3] { this.cboxSeriesNames.SelectedIndex, propertyDimMarkerShadow, check };
                updateSeriesProperty.Invoke(this.Component, parameters);
            }
        }

        /// <summary>
        /// Gets the shape.
        /// </summary>
        /// <param name="shapeName">Name of the shape.</param>
        /// <returns>The dim marker shape.</returns>
        public DimMarkerShape GetShape(string shapeName)
        {
            // Maps a member name to DimMarkerShape by exact, case-sensitive match; any other
            // string, null included, leaves the initial Dot. For example "Circle" gives Circle,
            // but "circle" gives Dot.
            DimMarkerShape shape = DimMarkerShape.Dot;
            switch (shapeName)
            {
                case "Asterisk":
                    shape = DimMarkerShape.Asterisk;
                    break;
                case "Circle":
                    shape = DimMarkerShape.Circle;
                    break;
                case "Diamond":
                    shape = DimMarkerShape.Diamond;
                    break;
                case "Plus":
                    shape = DimMarkerShape.Plus;
                    break;
                case "Square":
                    shape = DimMarkerShape.Square;
                    break;
                case "Triangle":
                    shape = DimMarkerShape.Triangle;
                    break;
                case "X":
                    shape = DimMarkerShape.X;
                    break;
                case "Dot":
                    shape = DimMarkerShape.Dot;
                    break;
            }

            return shape;
        }

        /// <summary>
        /// Appends a series by invoking the graph's parameterless AddSeries, then repopulates the
        /// list and selects the new item. The limit here is the literal 3, checked against the
        /// collection before adding and against the combo count afterwards to disable the button.
        /// </summary>
        private void AddSeries(object sender, RoutedEventArgs e)
        {
            MethodInfo addSeries = this.graphType.GetMethod(methodAddSeries);
            this.graphSeries = this.GetDataCollection();
            if (this.graphSeries.Count < 3)
            {
                addSeries.Invoke(this.Component, null);
                this.PopulateGraphSeries();
                // The last index is the series just added: with two existing series, the new one
                // is at index 2.
                this.cboxSeriesNames.SelectedIndex = this.cboxSeriesNames.Items.Count - 1;
                this.btnRemoveSeries.IsEnabled = true;
                this.btnEditSeriesName.IsEnabled = true;
            }

            if (this.cboxSeriesNames.Items.Count == 3)
            {
                this.btnAddSeries.IsEnabled = false;
            }
        }

        /// <summary>
        /// Deletes the series at currentIndex inside a designer transaction. When the component
        /// supports the data-link API, that series' data link is unregistered and generic names are
        /// registered again; then DeleteSeries(index) runs and the transaction commits. Any
        /// exception cancels the transaction if it was created and shows the message.
        /// </summary>
        private void RemoveSeries(object sender, RoutedEventArgs e)
        {
            if (this.currentIndex >= 0)
            {
                ITransaction transaction = null;
                try
                {
                    this.graphSeries = this.GetDataCollection();
                    if (this.graphSeries.Count > 0)
                    {
                        IDesignerSurface designer = DesignerManager.Instance.GetDesigner(this.Component);
                        transaction = designer.TransactionManager.CreateTransaction("Delete Series of TwoDimensionGraph");
                        IDataLink dataLinkComponent;
                        if (this.Component is IRequireDataLinkAPI)
                        {
                            dataLinkComponent = ((IRequireDataLinkAPI)this.Component).DataLinkComponent;
                            dataLinkComponent.UnregisterCollectionItemSimpleDataLink(this.Component, propertySeriesCollection, currentIndex, true);
                            dataLinkComponent.RegisterGenericNames(this.Component);
                        }
                        MethodInfo deleteSeries = this.graphType.GetMethod(methodDeleteSeries);
                        Object[] parameters = new object[] { this.currentIndex };
                        deleteSeries.Invoke(this.Component, parameters);
                        transaction.Commit();
                        this.btnAddSeries.IsEnabled = true;
                    }

                    // The selection moves to the previous series, while removing index 0 keeps
                    // index 0, which is now the series that followed it. With three series,
                    // removing index 2 leaves currentIndex at 1.
                    if (this.currentIndex > 0)
                    {
                        this.currentIndex--;
                    }

                    this.PopulateGraphSeries();
                }
                catch(Exception ex)
                {
                    if (transaction != null)
                    {
                        transaction.Cancel();
                    }
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    transaction = null;
                }
            }
        }

        /// <summary>
        /// Button path for renaming: the same write as SeriesNameChanged followed by a list
        /// refresh; an empty box shows the message instead.
        /// </summary>
        private void EditSeriesName(object sender, RoutedEventArgs e)
        {
            // This takes the text of the series name box and writes it as the series name.
            if (this.tboxSeriesNames.Text != null && this.tboxSeriesNames.Text != string.Empty)
            {
                MethodInfo editSeriesName = this.graphType.GetMethod(methodEditSeriesName);
                object[] parameters = new object[2] { this.currentIndex, this.tboxSeriesNames.Text };
                editSeriesName.Invoke(this.Component, parameters);
                this.PopulateGraphSeries();
            }
            else
            {
                MessageBox.Show(IPCSInterface.EmptySeriesNameMessage);
            }
        }

        /// <summary>
        /// Checking Transparent saves the current color in oldForeground (White if it is already
        /// transparent) and writes Transparent; unchecking writes oldForeground back. The picker
        /// and preview then follow: disabled and transparent, or enabled with the restored color.
        /// </summary>
        private void IsForegroundClicked(object sender, RoutedEventArgs e)
        {
            if (this.isMarker)
            {
                if (this.chkForegroundTransparent.IsChecked.Value == true)
                {
                    this.oldForeground = this.SetOldColor((Color)this.GetProperty(propertyForeground));
                    this.Update(propertyForeground, Colors.Transparent);
                }
                else
                {
                    // oldForeground starts as White, so unchecking before the box was ever checked
                    // writes White.
                    this.Update(propertyForeground, this.oldForeground);
                }
            }
            else if (this.graphSeries.Count > 0)
            {
                // get the old values
                MethodInfo updateSeriesProperty = this.graphType.GetMethod(methodUpdateSeriesProperty);
                // The value slot is filled below according to the check box.
                object[] parameters = new object[3] { this.cboxSeriesNames.SelectedIndex, propertyDimMarkerForeground, null };
                if (this.chkForegroundTransparent.IsChecked.Value == true)
                {
                    // Reads the cached graphSeries, so the saved color is the one loaded by the
                    // last GetDataCollection call.
                    this.oldForeground =
                        this.SetOldColor(this.graphSeries[this.cboxSeriesNames.SelectedIndex].DimMarkerForeground);
                    parameters[2] = Colors.Transparent;
                }
                else
                {
                    parameters[2] = this.oldForeground;
                }

                updateSeriesProperty.Invoke(this.Component, parameters);
            }

            // Color Picker
            if (this.chkForegroundTransparent.IsChecked.Value == true)
            {
                this.foregroundColorPicker.IsEnabled = false;
                this.foregroundColorPicker.ColorBrush = Brushes.Transparent;
                this.sampleDimMarker.DimMarkerInfo.Foreground = Colors.Transparent;
            }
            else
            {
                this.foregroundColorPicker.IsEnabled = true;
                this.foregroundColorPicker.ColorBrush = new SolidColorBrush(this.oldForeground);
                this.sampleDimMarker.DimMarkerInfo.Foreground = this.oldForeground;
            }
        }

        /// <summary>
        /// Background counterpart of IsForegroundClicked, using oldBackground; its check box is
        /// disabled for Dot, Asterisk, Plus and X, so this runs only for the other shapes.
        /// </summary>
        private void IsBackgroundClicked(object sender, RoutedEventArgs e)
        {
            if (this.isMarker)
            {
                if (this.chkBackgroundTransparent.IsChecked.Value == true)
                {
                    this.oldBackground = this.SetOldColor((Color)this.GetProperty(propertyBackground));
                    this.Update(propertyBackground, Colors.Transparent);
                }
                else
                {
                    this.Update(propertyBackground, this.oldBackground);
                }
            }
            else if (this.graphSeries.Count > 0)
            {
                // get the old values
                MethodInfo updateSeriesProperty = this.graphType.GetMethod(methodUpdateSeriesProperty);
                object[] parameters = new object[3] { this.cboxSeriesNames.SelectedIndex, propertyDimMarkerBackground, null };
                if (this.chkBackgroundTransparent.IsChecked.Value == true)
                {
                    this.oldBackground =
                        this.SetOldColor(this.graphSeries[this.cboxSeriesNames.SelectedIndex].DimMarkerBackground);
                    parameters[2] = Colors.Transparent;
                }
                else
                {
                    parameters[2] = this.oldBackground;
                }

                updateSeriesProperty.Invoke(this.Component, parameters);
            }

            // Color Picker
            if (this.chkBackgroundTransparent.IsChecked.Value == true)
            {
                this.backgroundColorPicker.IsEnabled = false;
                this.backgroundColorPicker.ColorBrush = Brushes.Transparent;
                this.sampleDimMarker.DimMarkerInfo.Background = Colors.Transparent;
            }
            else
            {
                this.backgroundColorPicker.IsEnabled = true;
                this.backgroundColorPicker.ColorBrush = new SolidColorBrush(this.oldBackground);
                this.sampleDimMarker.DimMarkerInfo.Background = this.oldBackground;
            }
        }

        /// <summary>
        /// Sets the old color.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <returns>The old color.</returns>
        public Color SetOldColor(Color color)
        {
            // Returns the color to remember for a later restore: only the exact Colors.Transparent
            // value is replaced by White, and any other color is returned unchanged.
            if (color.Equals(Colors.Transparent))
            {
                return Colors.White;
            }
            else
            {
                return color;
            }
        }

        /// <summary>
        /// Sets the transparent.
        /// </summary>
        /// <param name="foreground">The foreground.</param>
        /// <param name="background">The background.</param>
        public void SetTransparent(Color foreground, Color background)
        {
            // A Transparent foreground checks its box and disables the picker; any other
            // foreground unchecks the box and enables the picker.
            if (foreground.Equals(Colors.Transparent))
            {
                this.chkForegroundTransparent.IsChecked = true;
                this.foregroundColorPicker.IsEnabled = false;
            }
            else
            {
                this.chkForegroundTransparent.IsChecked = false;
                this.foregroundColorPicker.IsEnabled = true;
            }

            // The shape decides whether background editing applies; in graph mode it comes from
            // the cached graphSeries at currentIndex, so the collection must be loaded and
            // currentIndex valid before this is called.
            DimMarkerShape sampleShape = DimMarkerShape.Dot;
            if (this.isMarker)
            {
                // Unboxing cast: in marker mode the Shape property must hold a DimMarkerShape.
                sampleShape = (DimMarkerShape)this.GetProperty(propertyShape);
            }
            else
            {
                sampleShape = this.graphSeries[currentIndex].DimMarkerShape;
            }

            // For these four shapes the background controls are disabled and the check box state
            // is left as it was; for the others the background color decides the box and the
            // picker.
            if (sampleShape.Equals(DimMarkerShape.Dot) ||
                sampleShape.Equals(DimMarkerShape.Asterisk) ||
                sampleShape.Equals(DimMarkerShape.Plus) ||
                sampleShape.Equals(DimMarkerShape.X))
            {
                this.chkBackgroundTransparent.IsEnabled = false;
                this.backgroundColorPicker.IsEnabled = false;
            }
            else
            {
                this.chkBackgroundTransparent.IsEnabled = true;
                if (background.Equals(Colors.Transparent))
                {
                    this.chkBackgroundTransparent.IsChecked = true;
                    this.backgroundColorPicker.IsEnabled = false;
                }
                else
                {
                    this.chkBackgroundTransparent.IsChecked = false;
                    this.backgroundColorPicker.IsEnabled = true;
                }
            }
        }
        #endregion
    }
}
