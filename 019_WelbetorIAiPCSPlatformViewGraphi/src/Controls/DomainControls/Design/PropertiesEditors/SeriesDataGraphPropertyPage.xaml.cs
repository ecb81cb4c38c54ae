/*
 * Edits the series list of a graph component inside the designer: it reads the component's series
 * collection, shows one series at a time in the editors, and sends each user edit back to the
 * component by reflection. Each write looks up a public method by name on the component's runtime
 * type and invokes it, usually the property updater with (series index, property name, value), or
 * the add, delete and rename methods. The series snapshot, the current index and the inherited
 * isPageInitialized flag are shared by all handlers. The flag is raised while editors are filled
 * in code so that their change handlers do not echo those values back. InitializeProperty has to
 * run before any handler writes, because it stores the type those method lookups use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors
{
    /// <summary>
    /// Interaction logic for SeriesDataGraphPropertyPage.xaml
    /// </summary>
    public partial class SeriesDataGraphPropertyPage
    {
        /// <summary>
        /// Last non-transparent marker colors, saved when a transparent box is ticked so that
        /// unticking can send them back. Both start as White, so unticking without an earlier tick
        /// restores White.
        /// </summary>
        private Color oldForeground = Colors.White;
        private Color oldBackground = Colors.White;

        /// <summary>
        /// type of the graph
        /// </summary>
        private Type graphType;

        /// <summary>
        /// series collection of the graph
        /// </summary>
        private DataCollectionSeries graphSeriesCollection;

        /// <summary>
        /// Property names used on the graph component
        /// </summary>
        private static string propertySeriesCollection = "SeriesCollection";
        /// <summary>
        /// These names are passed verbatim as the second argument of the property update method, so
        /// each must be spelled exactly as the component expects.
        /// </summary>
        private static string propertyDimMarkerSize = "DimMarkerSize";
        private static string propertyDimMarkerBackground = "DimMarkerBackground";
        private static string propertyDimMarkerForeground = "DimMarkerForeground";
        private static string propertyDimMarkerShape = "DimMarkerShape";
        private static string propertyDimMarkerShadow = "DimMarkerShadow";
        private static string propertyDimMarkerVisibility = "DimMarkerVisibility";
        private static string propertySeriesLineStyle = "SeriesLineStyle";
        private static string propertySeriesLineThickness = "SeriesLineThickness";
        private static string propertySeriesLineVisibility = "SeriesLineVisibility";
        private static string propertySeriesLineStroke = "SeriesLineStroke";

        /// <summary>
        /// Method names resolved with Type.GetMethod(string), which finds public methods only. It
        /// returns null when no method has that name and throws AmbiguousMatchException when the
        /// name is overloaded.
        /// </summary>
        private static string methodAddSeries = "AddSeries";
        private static string methodDeleteSeries = "DeleteSeries";
        private static string methodEditSeriesName = "UpdateSeries";
        private static string methodUpdateSeriesProperty = "UpdateSeriesProperty";

        /// <summary>
        /// Zero-based index of the series last selected in cboxSeriesIndex. PopulateGraphSeries
        /// reselects it, and rename and delete act on it rather than on the live selection.
        /// </summary>
        private int currentIndex;

        public SeriesDataGraphPropertyPage()
        {
            this.InitializeComponent();

            //// Set label targets
            this.lblMarkerShape.Target = this.cboxDimMarkerShapes;
            // The size editor is a composite control, so the label targets its inner element to
            // let the access key move focus into the actual input.
            this.lblMarkerSize.Target = this.sizeValue.TargetElement;
            this.lblSeriesIndex.Target = this.cboxSeriesIndex;
            this.lblSeriesName.Target = this.tboxSeriesNames;
            this.txtStyle.Target = this.cboxLineStyles;
            this.txtThickness.Target = this.cboxLineThickness;

            // Starts on the first series. SeriesChanged keeps it in step with the selection, and
            // RemoveSeries moves it back after a delete.
            this.currentIndex = 0;

            //// Populate Line Style combo box items
            this.cboxLineStyles.Items.Clear();
            // The items are the boxed enum values themselves, so SelectedValue = LineStyle.Solid
            // and the (LineStyle) cast in LineStyleChanged both match them directly.
            foreach (object enumValue in Enum.GetValues(typeof(LineStyle)))
            {
                this.cboxLineStyles.Items.Add(enumValue);
            }

            //// Sort Line Style combo box items
            SortDescription sorter = new SortDescription();
            sorter.Direction = ListSortDirection.Ascending;
            this.cboxLineStyles.Items.SortDescriptions.Add(sorter);

            //// Populate Line Thickness combo box items
            this.cboxLineThickness.Items.Clear();
            // Thickness choices 1 through 48 are added as doubles. A double SelectedValue such as
            // 1.0 then matches by value, whereas a boxed int 1 would not equal a boxed 1.0.
            for (double marker = 1; marker <= 48; marker++)
            {
                this.cboxLineThickness.Items.Add(marker);
            }

            //// Populate Dimension Marker Shape combo box items
            this.cboxDimMarkerShapes.Items.Clear();
            // Shapes are wrapped in SelectionItem objects that carry the enum value plus localized
            // text. Code therefore selects a shape through SelectionItem.GetSelectedItem rather
            // than by assigning the enum.
            this.cboxDimMarkerShapes.DisplayMemberPath = SelectionItem.DisplayMemberPath;

            foreach (object markerValue in Enum.GetValues(typeof(DimMarkerShape)))
            {
                this.cboxDimMarkerShapes.Items.Add(new SelectionItem(markerValue, GetLocalizedEnumDisplayName(typeof(DimMarkerShape), markerValue)));
            }

            ////wire events
            this.colorPicker.ColorSelectionChanged += this.GraphColorChanged;
            this.foregroundColorPicker.ColorSelectionChanged += this.ForegroundColorSelectionChanged;
            this.backgroundColorPicker.ColorSelectionChanged += this.BackgroundColorSelectionChanged;
            // The size editor is bounded by the shared marker size limits, so typed or spun values
            // stay inside that range.
            this.sizeValue.MaxValue = Constants.MaxDimMarkerSize;
            this.sizeValue.MinValue = Constants.MinDimMarkerSize;
            this.sizeValue.ButtonClicked += this.SizeButtonClicked;
            this.sizeValue.TextChanged += this.SizeTextChanged;
            // OnLoad repopulates the page each time it is loaded, so the editors reflect the
            // component's current series.
            this.Loaded += this.OnLoad;
            this.Unloaded += this.SeriesDataGraphPropertyPage_Unloaded;
        }

        /// <summary>
        /// Removes the Loaded handler when the page unloads. After this, a later load of the same
        /// instance does not call PopulateGraphSeries through OnLoad.
        /// </summary>
        private void SeriesDataGraphPropertyPage_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= this.OnLoad;
        }

        /// <summary>
        /// Prepares the page for the component in Component. It sets the category title, stores the
        /// runtime type used for every reflective call, and fills the series editors. The rename
        /// button starts disabled, and PopulateGraphSeries re-enables it when at least one series
        /// exists.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();
            // The category title is a resource looked up by the component's type name.
            // ResourceManager.GetString returns null when no resource has that name.
            this.categoryName = Common.Properties.Resources.ResourceManager.GetString(this.Component.GetType().Name, Common.Properties.Resources.Culture);
            this.graphType = this.Component.GetType();
            this.btnEditSeriesName.IsEnabled = false;
            this.isPageInitialized = true;
            // PopulateGraphSeries raises and clears the flag itself. The surrounding assignments
            // only repeat that for this call.
            this.PopulateGraphSeries();
            this.isPageInitialized = false;
        }

        /// <summary>
        /// Rebuilds the series index combo from a fresh snapshot and sets the add, remove and
        /// rename buttons. Labels are one-based while selection is zero-based: three series give
        /// items 1, 2, 3, and currentIndex 1 selects the item labelled 2. Once the page is loaded,
        /// setting SelectedIndex raises SeriesChanged, which loads that series into the editors.
        /// With no series, the editors are reset to defaults instead.
        /// </summary>
        public void PopulateGraphSeries()
        {
            this.isPageInitialized = true;
            this.graphSeriesCollection = this.GetDataCollection();

            // Clearing the items drops the selection to -1. If the page is loaded, SeriesChanged
            // then disables and empties the name box until a series is reselected.
            this.cboxSeriesIndex.Items.Clear();
            if (this.graphSeriesCollection != null)
            {
                int i = 1;
                foreach (Series series in this.graphSeriesCollection)
                {
                    this.cboxSeriesIndex.Items.Add(i++);
                }

                if (this.cboxSeriesIndex.Items.Count > 0)
                {
                    // Adding is blocked once the series count reaches the shared maximum.
                    if (this.cboxSeriesIndex.Items.Count == Constants.MaxSeriesCount)
                    {
                        this.btnAddSeries.IsEnabled = false;
                    }
                    else
                    {
                        this.btnAddSeries.IsEnabled = true;
                    }

                    this.btnRemoveSeries.IsEnabled = true;
                    this.btnEditSeriesName.IsEnabled = true;
                    // After the clear, the selection is -1, so this assignment always counts as a
                    // change and reloads the editors from the selected series.
                    this.cboxSeriesIndex.SelectedIndex = this.currentIndex;
                }
                else
                {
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

            this.isPageInitialized = false;
        }

        /// <summary>
        /// Resets the editors and the sample marker to a neutral state: Diamond, size 1, white
        /// colors, thickness 1.0, Solid line, line not visible. Nothing is sent to the component
        /// here. The color and shape handlers skip writing while the flag is set or while no series
        /// exists.
        /// </summary>
        public void SetDefaultValues()
        {
            // Diamond is the default shape. It has a background, unlike Dot, Asterisk, Plus and X,
            // so the background editors can stay usable.
            this.cboxDimMarkerShapes.SelectedItem = SelectionItem.GetSelectedItem(DimMarkerShape.Diamond, this.cboxDimMarkerShapes);
            this.sizeValue.Value = 1;
            this.UpdateSampleMarker(1);

            this.colorPicker.ColorBrush = new SolidColorBrush(Colors.White);

            this.foregroundColorPicker.ColorBrush = new SolidColorBrush(Colors.White);
            this.backgroundColorPicker.ColorBrush = new SolidColorBrush(Colors.White);
            this.sampleDimMarker.DimMarkerInfo.Foreground = Colors.White;
            this.sampleDimMarker.DimMarkerInfo.Background = Colors.White;
            this.sampleDimMarker.DimMarkerInfo.Shape = DimMarkerShape.Diamond;

            // 1.0 is a double so that it matches the double items added in the constructor.
            this.cboxLineThickness.SelectedValue = 1.0;
            this.cboxLineStyles.SelectedValue = LineStyle.Solid;
            this.chkLineVisibility.IsChecked = false;
        }

        /// <summary>
        /// Reads the SeriesCollection property of the component through the inherited GetProperty
        /// and casts it. A null result is replaced by an empty collection, so callers can read
        /// Count and iterate without a null check.
        /// </summary>
        public DataCollectionSeries GetDataCollection()
        {
            var collection = (DataCollectionSeries)this.GetProperty(propertySeriesCollection);
            if (collection == null)
            {
                collection = new DataCollectionSeries(); 
            }

            return collection;
        }

        /// <summary>
        /// Sends a new marker size for the selected series, then redraws the sample at that size.
        /// The value must be an integer string because Int32.Parse is used. Callers pass
        /// sizeValue.Value.ToString(), so a value of 4.0 gives "4" and parses, while 4.5 gives
        /// "4.5" and throws FormatException. Nothing happens when the component has no series.
        /// </summary>
        public void UpdateDimMarkerSize(string value)
        {
            if (this.graphSeriesCollection.Count > 0)
            {
                double existingMarkerSize = Convert.ToDouble(this.graphSeriesCollection[this.cboxSeriesIndex.SelectedIndex].DimMarkerSize);
                MethodInfo method = this.graphType.GetMethod(methodUpdateSeriesProperty);
                var existingSize = this.graphSeriesCollection[this.cboxSeriesIndex.SelectedIndex].DimMarkerSize;
                int valueSize = Int32.Parse(value);
                object[] parameters = new object[] { this.cboxSeriesIndex.SelectedIndex, propertyDimMarkerSize, valueSize };
                method.Invoke(this.Component, parameters);
                this.UpdateSampleMarker(Int32.Parse(this.sizeValue.Value.ToString()));
            }
        }

        /// <summary>
        /// Resizes and repositions the sample marker. The marker's Size goes into DimMarkerInfo,
        /// and the control takes the resulting ActualMarkerSize as both its height and width. The
        /// converter receives the fraction 0.5, that actual size and the canvas width, and its
        /// single result is applied to both Left and Top.
        /// </summary>
        public void UpdateSampleMarker(int size)
        {
            this.sampleDimMarker.DimMarkerInfo.Size = size;
            this.sampleDimMarker.Height = this.sampleDimMarker.DimMarkerInfo.ActualMarkerSize;
            this.sampleDimMarker.Width = this.sampleDimMarker.DimMarkerInfo.ActualMarkerSize;
            DimMarkerPositionConverter positionConverter = new DimMarkerPositionConverter();
            double markerPosition = (double)positionConverter.Convert(new object[] { .5, this.sampleDimMarker.DimMarkerInfo.ActualMarkerSize, this.cvsSampleDimMarker.Width }, typeof(double), null, null);
            Canvas.SetLeft(this.sampleDimMarker, markerPosition);
            Canvas.SetTop(this.sampleDimMarker, markerPosition);
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "RoutedEventHandler is loosing the scope, so we should not dispose the resource")]
        private void OnLoad(object o, EventArgs e)
        {
            this.PopulateGraphSeries();
        }


        /// <summary>
        /// Loads every value of the newly selected series into the editors and the sample marker.
        /// It first refreshes the snapshot so the values reflect the component's latest state. The
        /// flag stays raised while editors are filled, so LineStyleChanged, LineThicknessChanged,
        /// the color handlers and DimMarkerShapeChanged do not write those values back. It does
        /// nothing until the page is loaded.
        /// </summary>
        private void SeriesChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            double markerSize;

            if (this.IsLoaded)
            {
                if (comboBox.SelectedIndex != -1)
                {
                    this.btnEditSeriesName.IsEnabled = true;
                    this.currentIndex = comboBox.SelectedIndex;
                    this.isPageInitialized = true;
                    this.graphSeriesCollection = this.GetDataCollection();

                    this.tboxSeriesNames.IsEnabled = true;
                    this.tboxSeriesNames.Text = this.graphSeriesCollection[comboBox.SelectedIndex].SeriesName;
                    // The stored stroke must be a SolidColorBrush for this cast to succeed.
                    // GraphColorChanged stores the picker's brush as the stroke.
                    this.colorPicker.ColorBrush = (SolidColorBrush)this.graphSeriesCollection[comboBox.SelectedIndex].SeriesLineStroke; 
                    this.cboxLineThickness.SelectedValue = this.graphSeriesCollection[comboBox.SelectedIndex].SeriesLineThickness;
                    this.cboxLineStyles.SelectedValue = this.graphSeriesCollection[comboBox.SelectedIndex].SeriesLineStyle;
                    this.chkLineVisibility.IsChecked = this.graphSeriesCollection[comboBox.SelectedIndex].SeriesLineVisibility;

                    this.chkMarkerShadow.IsChecked = this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerShadow;
                    this.chkMarkerVisibility.IsChecked = this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerVisibility;
                    // Selecting the shape raises DimMarkerShapeChanged. While the flag is raised,
                    // that handler only enables or disables the size and background editors to
                    // suit the shape.
                    this.cboxDimMarkerShapes.SelectedItem = SelectionItem.GetSelectedItem(this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerShape, this.cboxDimMarkerShapes);
                    this.sizeValue.Value = Convert.ToDouble(this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerSize);
                    this.UpdateSampleMarker(this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerSize);
                    this.foregroundColorPicker.ColorBrush = new SolidColorBrush(this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerForeground);
                    this.backgroundColorPicker.ColorBrush = new SolidColorBrush(this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerBackground);

                    // Update the DimMarker
                    this.sampleDimMarker.DimMarkerInfo.Foreground = this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerForeground;
                    this.sampleDimMarker.DimMarkerInfo.Background = this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerBackground;
                    this.sampleDimMarker.DimMarkerInfo.Shape = this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerShape;

                    ////enable marker foreground
                    Color foreground = this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerForeground;
                    // A transparent foreground is shown as a ticked transparent box with the
                    // picker disabled, the same state IsForegroundClicked leaves behind.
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

                    ////enable marker background
                    if (this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerShape.Equals(DimMarkerShape.Dot) || this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerShape.Equals(DimMarkerShape.Asterisk) || this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerShape.Equals(DimMarkerShape.Plus) || this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerShape.Equals(DimMarkerShape.X))
                    {
                        this.chkBackgroundTransparent.IsEnabled = false;
                        this.backgroundColorPicker.IsEnabled = false;
                    }
                    else
                    {
                        this.chkBackgroundTransparent.IsEnabled = true;

                        // For shapes with a fill, a transparent background ticks the box and
                        // disables the picker, mirroring IsBackgroundClicked.
                        if (this.graphSeriesCollection[comboBox.SelectedIndex].DimMarkerBackground.Equals(Colors.Transparent))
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

                    this.isPageInitialized = false;
                }
                else
                {
                    // A selection of -1 occurs when the index combo is cleared. Disabling the name
                    // box also makes the two name handlers ignore it.
                    this.tboxSeriesNames.IsEnabled = false;
                    this.tboxSeriesNames.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Rejects an empty series name. It marks the event handled, shows a message, and
        /// repopulates the page; repopulating reselects currentIndex, and SeriesChanged then puts
        /// the stored name back. Focus then returns to the name box with its text selected. A null
        /// e is tolerated.
        /// </summary>
        private void SeriesNameChanging(object sender, RoutedEventArgs e)
        {
            if (this.tboxSeriesNames.IsEnabled)
            {
                if (string.IsNullOrEmpty(this.tboxSeriesNames.Text))
                {
                    if (e != null)
                    {
                        e.Handled = true;
                    }

                    MessageBox.Show(Common.Properties.Resources.EmptySeriesNameMessage);
                    this.PopulateGraphSeries();
                    Keyboard.Focus(this.tboxSeriesNames);
                    this.tboxSeriesNames.SelectAll();
                }
            }
        }

        /// <summary>
        /// Writes the typed name to the series at currentIndex with (index, name) arguments. Empty
        /// text is skipped here and left to SeriesNameChanging.
        /// </summary>
        private void SeriesNameChanged(object sender, RoutedEventArgs e)
        {

            if (this.tboxSeriesNames.IsEnabled)
            {
                if (!string.IsNullOrEmpty(this.tboxSeriesNames.Text))
                {
                    MethodInfo method = this.graphType.GetMethod(methodEditSeriesName);
                    object[] parameters = new object[] { this.currentIndex, this.tboxSeriesNames.Text };
                    method.Invoke(this.Component, parameters);
                }
            }
        }

        /// <summary>
        /// Sends the chosen line style for the selected series. The cast works because the items
        /// are the LineStyle values themselves. Programmatic selections made while the flag is
        /// raised are ignored.
        /// </summary>
        private void LineStyleChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (comboBox.SelectedIndex != -1 && !this.isPageInitialized)
            {
                if (this.cboxSeriesIndex.SelectedIndex != -1 && this.graphSeriesCollection.Count > 0)
                {
                    MethodInfo method = this.graphType.GetMethod(methodUpdateSeriesProperty);
                    object[] parameters = new object[] { this.cboxSeriesIndex.SelectedIndex, propertySeriesLineStyle, (LineStyle)comboBox.SelectedItem };
                    method.Invoke(this.Component, parameters);
                }
            }
        }

        /// <summary>
        /// Sends the chosen thickness as a double. Like the line style handler, it ignores
        /// selections made while the flag is raised.
        /// </summary>
        private void LineThicknessChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (comboBox.SelectedIndex != -1 && !this.isPageInitialized)
            {
                if (this.cboxSeriesIndex.SelectedIndex != -1 && this.graphSeriesCollection.Count > 0)
                {
                    MethodInfo method = this.graphType.GetMethod(methodUpdateSeriesProperty);
                    object[] parameters = new object[] { this.cboxSeriesIndex.SelectedIndex, propertySeriesLineThickness, Convert.ToDouble(comboBox.SelectedItem) };
                    method.Invoke(this.Component, parameters);
                }
            }
        }

        private void LineThicknessEntered(object sender, KeyboardFocusChangedEventArgs args)
        {
            ComboBox comboBox = (ComboBox)sender;

            if (!comboBox.IsDropDownOpen)
            {
                if (this.cboxSeriesIndex.SelectedIndex != -1 && this.graphSeriesCollection.Count > 0)
                {
                    string oldValue = this.graphSeriesCollection[this.cboxSeriesIndex.SelectedIndex].SeriesLineThickness.ToString();

                    try
                    {
                        MethodInfo method = this.graphType.GetMethod(methodUpdateSeriesProperty);
                        double lineThickness = Convert.ToDouble(comboBox.Text);

                        if (!oldValue.Equals(comboBox.Text))
                        {
                            object[] parameters = new object[] { this.cboxSeriesIndex.SelectedIndex, propertySeriesLineThickness, lineThickness };
                            // Errors thrown inside an invoked method arrive wrapped in
                            // TargetInvocationException, so the inner exception's message is shown
                            // when there is one. In both failure paths the focus event is marked
                            // handled.
                            try
                            {
                                method.Invoke(this.Component, parameters);
                            }
                            catch (Exception exception)
                            {
                                if (exception.InnerException != null)
                                {
                                    MessageBox.Show(exception.InnerException.Message);
                                }
                                else
                                {
                                    MessageBox.Show(exception.Message);
                                }

                                args.Handled = true;
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message);
                        args.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the line visibility checkbox state as a bool for the selected series.
        /// IsChecked.Value assumes the box is never in the indeterminate state.
        /// </summary>
        private void IsLineVisibleClicked(object sender, RoutedEventArgs e)
        {
            if (this.cboxSeriesIndex.SelectedIndex != -1 && this.graphSeriesCollection.Count > 0)
            {
                MethodInfo method = this.graphType.GetMethod(methodUpdateSeriesProperty);
                bool isVisible = false;
                if (this.chkLineVisibility.IsChecked.Value)
                {
                    isVisible = true;
                }

                object[] parameters = new object[] { this.cboxSeriesIndex.SelectedIndex, propertySeriesLineVisibility, isVisible };
                method.Invoke(this.Component, parameters);
            }
        }

        /// <summary>
        /// Typed size changes are forwarded only after the page has loaded and while a series is
        /// selected.
        /// </summary>
        private void SizeTextChanged(object sender, EventArgs e)
        {
            if (this.IsLoaded && this.cboxSeriesIndex.SelectedIndex != -1)
            {
                this.UpdateDimMarkerSize(this.sizeValue.Value.ToString());
            }
        }

        /// <summary>
        /// Size changes from the editor's buttons take the same path, checking only that a series
        /// is selected.
        /// </summary>
        private void SizeButtonClicked(object sender, EventArgs e)
        {
            if (this.cboxSeriesIndex.SelectedIndex != -1)
            {
                this.UpdateDimMarkerSize(this.sizeValue.Value.ToString());
            }
        }

        /// <summary>
        /// Sends the picked background color as a Color, then updates the sample marker. If the
        /// invoke throws, the sample keeps its previous color.
        /// </summary>
        private void BackgroundColorSelectionChanged(object sender, EventArgs e)
        {
            if (!this.isPageInitialized && this.cboxSeriesIndex.SelectedIndex != -1 && this.graphSeriesCollection.Count > 0)
            {
                SolidColorBrush brush = this.backgroundColorPicker.ColorBrush as SolidColorBrush;
                MethodInfo method = this.graphType.GetMethod(methodUpdateSeriesProperty);
                object[] parameters = new object[] { this.cboxSeriesIndex.SelectedIndex, propertyDimMarkerBackground, brush.Color };
                method.Invoke(this.Component, parameters);
                this.sampleDimMarker.DimMarkerInfo.Background = brush.Color;
            }
        }

        /// <summary>
        /// Same flow as the background handler, but for the marker foreground.
        /// </summary>
        private void ForegroundColorSelectionChanged(object sender, EventArgs e)
        {
            if (!this.isPageInitialized && this.cboxSeriesIndex.SelectedIndex != -1 && this.graphSeriesCollection.Count > 0)
            {
                SolidColorBrush brush = this.foregroundColorPicker.ColorBrush as SolidColorBrush;
                MethodInfo method = this.graphType.GetMethod(methodUpdateSeriesProperty);
                object[] parameters = new object[] { this.cboxSeriesIndex.SelectedIndex, propertyDimMarkerForeground, brush.Color };
                method.Invoke(this.Component, parameters);
                this.sampleDimMarker.DimMarkerInfo.Foreground = brush.Color;
            }
        }

        /// <summary>
        /// The stroke is sent as the picker's brush object, not as a Color. SeriesChanged later
        /// reads it back by casting to SolidColorBrush.
        /// </summary>
        private void GraphColorChanged(object sender, EventArgs e)
        {
            if (!this.isPageInitialized && this.cboxSeriesIndex.SelectedIndex != -1 && this.graphSeriesCollection.Count > 0)
            {
                MethodInfo method = this.graphType.GetMethod(methodUpdateSeriesProperty);
                object[] parameters = new object[] { this.cboxSeriesIndex.SelectedIndex, propertySeriesLineStroke, this.colorPicker.ColorBrush };
                method.Invoke(this.Component, parameters);
            }
        }


        /// <summary>
        /// Matches the editors to the chosen shape and, outside population, writes the shape to the
        /// selected series. The shape is identified by the enum name of the item's value. Dot
        /// disables the size editor, and Dot, Asterisk, Plus and X disable the background editors.
        /// Choosing "Circle", for example, enables both, sets the sample to Circle and sends
        /// (index, "DimMarkerShape", Circle).
        /// </summary>
        public void DimMarkerShapeChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            if (comboBox.SelectedIndex != -1)
            {
                string dimMarkerShape = ((SelectionItem)comboBox.SelectedItem).ItemValue.ToString();
                // Enabling runs even while the flag is raised, so loading a series in
                // SeriesChanged also puts these editors into the right state.
                if (dimMarkerShape.Equals("Dot") || dimMarkerShape.Equals("Asterisk") || dimMarkerShape.Equals("Plus") || dimMarkerShape.Equals("X"))
                {
                    this.backgroundColorPicker.IsEnabled = false;
                    this.chkBackgroundTransparent.IsEnabled = false;
                }
                else
                {
                    this.backgroundColorPicker.IsEnabled = true;
                    this.chkBackgroundTransparent.IsEnabled = true;
                }

                if (dimMarkerShape.Equals("Dot"))
                {
                    this.sizeValue.IsEnabled = false;
                }
                else
                {
                    this.sizeValue.IsEnabled = true;
                }                              

                if (!this.isPageInitialized && this.cboxSeriesIndex.SelectedIndex != -1 && this.graphSeriesCollection.Count > 0)
                {
                    // The switch maps the name back to the enum, and Dot is used for any name not
                    // listed. Choosing Dot also forces the size editor and the sample marker to 1.
                    var shape = DimMarkerShape.Dot;
                    switch (dimMarkerShape)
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
                            this.sizeValue.Value = 1;
                            this.UpdateSampleMarker(1);
                            break;
                    }

                    this.sampleDimMarker.DimMarkerInfo.Shape = shape;
                    MethodInfo method = this.graphType.GetMethod(methodUpdateSeriesProperty);
                    object[] parameters = new object[] { this.cboxSeriesIndex.SelectedIndex, propertyDimMarkerShape, shape };
                    method.Invoke(this.Component, parameters);
                }
            }
        }

        /// <summary>
        /// Sends the marker shadow checkbox state as a bool for the selected series.
        /// </summary>
        private void IsMarkerShadowClicked(object sender, RoutedEventArgs e)
        {
            if (this.cboxSeriesIndex.SelectedIndex != -1 && this.graphSeriesCollection.Count > 0)
            {
                bool isVisible = false;
                if (this.chkMarkerShadow.IsChecked.Value)
                {
                    isVisible = true;
                }

                MethodInfo method = this.graphType.GetMethod(methodUpdateSeriesProperty);
                object[] parameters = new object[] { this.cboxSeriesIndex.SelectedIndex, propertyDimMarkerShadow, isVisible };
                method.Invoke(this.Component, parameters);
            }
        }

        /// <summary>
        /// Sends the marker visibility checkbox state as a bool for the selected series.
        /// </summary>
        private void IsMarkerVisibleClicked(object sender, RoutedEventArgs e)
        {
            if (this.cboxSeriesIndex.SelectedIndex != -1 && this.graphSeriesCollection.Count > 0)
            {
                bool isVisible = false;
                if (this.chkMarkerVisibility.IsChecked.Value)
                {
                    isVisible = true;
                }

                MethodInfo method = this.graphType.GetMethod(methodUpdateSeriesProperty);
                object[] parameters = new object[] { this.cboxSeriesIndex.SelectedIndex, propertyDimMarkerVisibility, isVisible };
                method.Invoke(this.Component, parameters);
            }
        }

        /// <summary>
        /// Adds a series by invoking the component's parameterless add method, with null as the
        /// argument array. The page then repopulates and selects the new last item, which raises
        /// SeriesChanged and moves currentIndex to it. For example, with 2 series an add gives
        /// items 1, 2, 3, selects index 2 and disables the add button.
        /// </summary>
        private void AddSeries(object sender, RoutedEventArgs e)
        {
            MethodInfo addSeriesMethod = this.graphType.GetMethod(methodAddSeries);

            //// Add only if the count is less than maximum series count.
            this.graphSeriesCollection = this.GetDataCollection();            
            // The snapshot is refreshed just before this check, so the count reflects the
            // component and not a stale copy.
            if (this.graphSeriesCollection.Count < 3)
            {
                addSeriesMethod.Invoke(this.Component, null);

                this.PopulateGraphSeries();

                //// Select the last item in the Series List
                this.cboxSeriesIndex.SelectedIndex = this.cboxSeriesIndex.Items.Count - 1;
                this.btnRemoveSeries.IsEnabled = true;
                this.btnEditSeriesName.IsEnabled = true;
            }

            if (this.cboxSeriesIndex.Items.Count == 3)
            {
                this.btnAddSeries.IsEnabled = false;
            }
        }

        /// <summary>
        /// Deletes the series at currentIndex inside a designer transaction. The series' data link
        /// is unregistered and the generic names re-registered before the delete itself, while the
        /// index still refers to that series. Afterwards the index moves back one unless it is
        /// already 0. For example, removing index 2 of 3 selects index 1 of the remaining 2, and
        /// removing index 0 stays at 0. Any exception cancels a transaction that was created and is
        /// shown in a message box.
        /// </summary>
        private void RemoveSeries(object sender, RoutedEventArgs e)
        {
            ITransaction transaction = null;

            if (this.currentIndex >= 0)
            {
                try
                {
                    this.graphSeriesCollection = this.GetDataCollection();

                    if (this.graphSeriesCollection.Count > 0)
                    {
                        IDesignerSurface surface = DesignerManager.Instance.GetDesigner(this.Component);
                        transaction = surface.TransactionManager.CreateTransaction("Delete Series");

                        //// Unregister Data Link
                        if (this.Component is IRequireDataLinkAPI)
                        {
                            IDataLink dataLink = ((IRequireDataLinkAPI)this.Component).DataLinkComponent;
                            dataLink.UnregisterCollectionItemSimpleDataLink(this.Component, propertySeriesCollection, this.currentIndex, true);

                            dataLink.RegisterGenericNames(this.Component);
                        }

                        MethodInfo deleteSeriesMethod = this.graphType.GetMethod(methodDeleteSeries);
                        object[] parameters = new object[] { this.currentIndex };
                        deleteSeriesMethod.Invoke(this.Component, parameters);

                        transaction.Commit();
                        this.btnAddSeries.IsEnabled = true;
                    }

                    if (this.currentIndex > 0)
                    {
                        this.currentIndex--;
                    }

                    // Repopulating also re-enables or disables the remove and rename buttons for
                    // the new count.
                    this.PopulateGraphSeries();
                }
                catch (Exception exception)
                {
                    if (transaction != null)
                    {
                        transaction.Cancel();
                    }

                    MessageBox.Show(exception.Message);
                }
                finally
                {
                    transaction = null;
                }
            }
        }

        /// <summary>
        /// Button form of the rename. It sends (currentIndex, name) and then repopulates so the
        /// editors show the stored result. Null or empty text shows a fixed English message
        /// instead.
        /// </summary>
        private void EditSeriesName(object sender, RoutedEventArgs e)
        {
            if (this.tboxSeriesNames.Text != null && this.tboxSeriesNames.Text != string.Empty)
            {
                MethodInfo method = this.graphType.GetMethod(methodEditSeriesName);
                object[] parameters = new object[] { this.currentIndex, this.tboxSeriesNames.Text };
                method.Invoke(this.Component, parameters);
                this.PopulateGraphSeries();
            }
            else
            {
                MessageBox.Show("Specify a series name");
            }
        }

        /// <summary>
        /// Toggles a transparent marker foreground. When the box is ticked, the current color is
        /// saved before Transparent is sent; an already transparent color is saved as White so that
        /// unticking never restores Transparent. When the box is unticked, the saved color is sent
        /// and shown in the re-enabled picker. For example, Red ticked sends Transparent, and
        /// unticking sends Red again.
        /// </summary>
        private void IsForegroundClicked(object sender, RoutedEventArgs e)
        {
            if (this.cboxSeriesIndex.SelectedIndex != -1 && this.graphSeriesCollection.Count > 0)
            {
                MethodInfo method = this.graphType.GetMethod(methodUpdateSeriesProperty);
                object[] parameters = new object[] { this.cboxSeriesIndex.SelectedIndex, propertyDimMarkerForeground, null };
                if (this.chkForegroundTransparent.IsChecked.Value)
                {
                    //// save the old foreground
                    this.oldForeground = this.graphSeriesCollection[this.cboxSeriesIndex.SelectedIndex].DimMarkerForeground;

                    //// if already inherited set default (white)
                    if (this.oldForeground.Equals(Colors.Transparent))
                    {
                        this.oldForeground = Colors.White;
                    }

                    parameters[2] = Colors.Transparent;
                    this.foregroundColorPicker.IsEnabled = false;
                }
                else
                {
                    parameters[2] = this.oldForeground;
                    this.foregroundColorPicker.IsEnabled = true;
                    this.foregroundColorPicker.ColorBrush = new SolidColorBrush(this.oldForeground);
                }

                method.Invoke(this.Component, parameters);
            }
        }

        /// <summary>
        /// Background version of IsForegroundClicked, with the same save, send and restore steps
        /// applied to oldBackground and the background picker.
        /// </summary>
        private void IsBackgroundClicked(object sender, RoutedEventArgs e)
        {
            if (this.cboxSeriesIndex.SelectedIndex != -1 && this.graphSeriesCollection.Count > 0)
            {
                MethodInfo method = this.graphType.GetMethod(methodUpdateSeriesProperty);
                object[] parameters = new object[] { this.cboxSeriesIndex.SelectedIndex, propertyDimMarkerBackground, null };
                if (this.chkBackgroundTransparent.IsChecked.Value)
                {
                    //// save the old background
                    this.oldBackground = this.graphSeriesCollection[this.cboxSeriesIndex.SelectedIndex].DimMarkerBackground;

                    //// if already inherited set default (white)
                    if (this.oldBackground.Equals(Colors.Transparent))
                    {
                        this.oldBackground = Colors.White;
                    }

                    parameters[2] = Colors.Transparent;
                    this.backgroundColorPicker.IsEnabled = false;
                }
                else
                {
                    parameters[2] = this.oldBackground;
                    this.backgroundColorPicker.IsEnabled = true;
                    this.backgroundColorPicker.ColorBrush = new SolidColorBrush(this.oldBackground);
                }

                method.Invoke(this.Component, parameters);
            }
        }
    }
}
