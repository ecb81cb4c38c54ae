using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Navigation;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.BrushExtension;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using System.Reflection;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    /// <summary>
    /// Provides the ability to edit a display property
    /// </summary>
    public class DisplayPropertiesEditorBase : PropertiesEditorBase
    {
        #region Constants

        /// <summary>
        /// Constant value for the Transparent radiobutton index
        /// </summary>
        private const int IndexTransparent = 0;

        /// <summary>
        /// Constant value for the SolidColor radiobutton index
        /// </summary>
        private const int IndexSolidColor = 1;

        /// <summary>
        /// Constant value for the Gradient radiobutton index
        /// </summary>
        private const int IndexGradient = 2;

        /// <summary>
        /// Constant value for the Pattern radiobutton index
        /// </summary>
        private const int IndexPattern = 3;

        /// <summary>
        /// Constant value for the Texture radiobutton index
        /// </summary>
        private const int IndexTexture = 4;

        /// <summary>
        /// Constant value for the Picture radiobutton index
        /// </summary>
        private const int IndexPicture = 5;

        #endregion Constants

        #region Private Fields and Enums

        /// <summary>
        /// Display property editing for the current display property
        /// </summary>
        private DisplayPropertiesEditorBase page;

        /// <summary>
        /// Stack panel for changing editors for the display property
        /// </summary>
        private StackPanel stack;

        /// <summary>
        /// Collection of display radiobuttons representing the transparent, solidcolor, gradient,
        /// pattern, texture, and picture display types
        /// </summary>
        private RadioButton[] radiobuttons;

        /// <summary>
        /// Color 1 of the gradient or drawing brush
        /// </summary>
        private Brush solidColor;

        /// <summary>
        /// Color 2 of the gradient or drawing brush
        /// </summary>
        private Brush solidColor1;

        /// <summary>
        /// Property name of the border or text shadow color
        /// </summary>
        private static string propertyBorderColor = "BorderColor";

        /// <summary>
        /// Property name of the border or text shadow color
        /// </summary>
        private static string propertyTextShadowColor = "TextShadowColor";

        #endregion Private Fields and Enums

        #region Protected Fields

        /// <summary>
        /// Color picker component
        /// </summary>
        protected static string nameColorPicker = "ColorPicker";

        /// <summary>
        /// Process data arrow component
        /// </summary>
        protected static string nameProcessDataArrow = "ProcessDataArrow";

        /// <summary>
        /// Push button component
        /// </summary>
        protected static string namePushButton = "PushButton";

        /// <summary>
        /// Property name of the text color
        /// </summary>
        protected static string propertyTextColor = "TextColor";

        /// <summary>
        /// Property name of the bar series collection
        /// </summary>
        protected static string propertySeriesCollection = "SeriesCollection";

        /// <summary>
        /// Property name of the background color
        /// </summary>
        protected static string propertyBackground = "Background";

        /// <summary>
        /// Property name of the fill style
        /// </summary>
        protected static string propertyFillStyle = "FillStyle";

        /// <summary>
        /// Property name of the color 1
        /// </summary>
        protected static string propertyColor1 = "Color1";

        /// <summary>
        /// Property name of the color 2
        /// </summary>
        protected static string propertyColor2 = "Color2";

        /// <summary>
        /// Name of the color black in markup extension of drawing brush
        /// </summary>
        protected static string nameBlack = "Black";

        /// <summary>
        /// Name of the color white in markup extension of drawing brush
        /// </summary>
        protected static string nameWhite = "White";

        #endregion Protected Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the DisplayPropertiesEditorBase class
        /// </summary>
        public DisplayPropertiesEditorBase()
        {
            this.Loaded += new RoutedEventHandler(DisplayPropertiesEditorBase_Loaded);
            this.Unloaded += new RoutedEventHandler(DisplayPropertiesEditorBase_Unloaded);
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// Remove the PropertiesEditorBase_Loaded and DisplayPropertiesEditorBase_Unloaded
        /// events when page is unloaded
        /// </summary>
        /// <param name="sender">Target causing the event</param>
        /// <param name="e">Event arguments</param>
        private void DisplayPropertiesEditorBase_Unloaded(object sender, RoutedEventArgs e)
        {
            // This removes PropertiesEditorBase_Loaded, not DisplayPropertiesEditorBase_Loaded,
            // which was the handler added in the constructor.
            this.Loaded -= new RoutedEventHandler(PropertiesEditorBase_Loaded);
            this.Unloaded -= new RoutedEventHandler(DisplayPropertiesEditorBase_Unloaded);
        }

        /// <summary>
        /// Remove the event handler for the ComponentChanged event when the edited
        /// component is a soft key
        /// </summary>
        /// <param name="sender">Target causing the event</param>
        /// <param name="e">Event arguments</param>
        private void DisplayPropertiesEditorBase_Loaded(object sender, RoutedEventArgs e)
        {
            // While a soft key is being edited, this editor stops listening for designer
            // ComponentChanged events.
            if (designer != null && IsSoftKey())
            {
                designer.ComponentChanged -= new ComponentChangedEventHandler(designer_ComponentChanged);
            }
        }

        /// <summary>
        /// Loads the display page for either the transparent, solidcolor, gradient, pattern, texture,
        /// or picture display types
        /// </summary>
        /// <param name="sender">Target causing the event</param>
        /// <param name="e">Event arguments</param>
        public void LoadDisplayPage(object sender, RoutedEventArgs e)
        {
            // An index of -1 sends the new sub-page down the non-series path, to a soft key or the
            // component's own property.
            Frame frame = LoadDisplayPageFrame(RadioButtonCollection, -1);

            // Child 0 is taken to be the fixed header. Whatever sub-page frame sits at index 1 is
            // replaced.
            if (StackDisplay.Children.Count > 1)
            {
                StackDisplay.Children.RemoveAt(1);
            }

            StackDisplay.Children.Insert(1, frame);
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// Populates an object's Line Style and Line Thickness comboboxes with the possible
        /// line style and thickness values
        /// </summary>
        /// <param name="styleCombobox">Combobox displaying the line style</param>
        /// <param name="thicknessCombobox">Combobox displaying the line thickness</param>
        public void PopulateBorderSelection(ComboBox styleCombobox, ComboBox thicknessCombobox)
        {
            // Line Style
            styleCombobox.Items.Clear();

            foreach (object item in Enum.GetValues(typeof(Platform.View.Graphic.Components.Common.Data.LineStyle)))
            {
                styleCombobox.Items.Add(item);
            }

            SortDescription description = new SortDescription();
            description.Direction = ListSortDirection.Ascending;
            // The SortDescription has no property name, so the items are sorted by their own
            // values, in ascending order.
            styleCombobox.Items.SortDescriptions.Add(description);

            // Line Thickness
            thicknessCombobox.Items.Clear();

            // Thicknesses run from 1 up to MaxBorderThickness in whole steps. For example, a
            // maximum of 5 gives 1, 2, 3, 4 and 5.
            for (double index = 1; index <= Data.Constants.MaxBorderThickness; index++)
            {
                thicknessCombobox.Items.Add(index);
            }
        }

        /// <summary>
        /// Gets or sets the stack display panel of the display property editor
        /// </summary>
        public StackPanel StackDisplay
        {
            get
            {
                return stack;
            }
            set
            {
                stack = value;
            }
        }

        /// <summary>
        /// Gets or sets the display radio buttons collection of the display property editor
        /// </summary>
        public RadioButton[] RadioButtonCollection
        {
            get
            {
                return radiobuttons;
            }
            set
            {
                radiobuttons = value;
            }
        }

        /// <summary>
        /// Gets or sets the solid color of the gradient or drawing brush
        /// </summary>
        public Brush SolidColor
        {
            get
            {
                return solidColor;
            }
            set
            {
                solidColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the second solid color of the gradient or drawing brush
        /// </summary>
        public Brush SolidColor1
        {
            get
            {
                return solidColor1;
            }
            set
            {
                solidColor1 = value;
            }
        }

        /// <summary>
        /// Changes displays the target display type radiobuttons at the specified stack panel
        /// using the RadioButtonCollection property values
        /// </summary>
        /// <param name="panel">Target display stack panel to change</param>
        public void PopulateStackRadioButtons(StackPanel panel)
        {
            if (panel.Children.Count > 1)
            {
                // The first six children are taken to be the six type radio buttons, so they are
                // cleared as a block. With more than one child but fewer than six, RemoveRange
                // throws ArgumentException.
                panel.Children.RemoveRange(0, 6);
            }

            foreach (RadioButton radiobutton in RadioButtonCollection)
            {
                // A WPF element can have only one logical parent, so each button is detached from
                // its old panel before it is added here. The cast assumes that parent is always a
                // StackPanel.
                if (radiobutton.Parent != null)
                {
                    ((StackPanel)radiobutton.Parent).Children.Remove(radiobutton);
                }

                panel.Children.Add(radiobutton);
            }
        }

        /// <summary>
        /// Populates the specified combobox with items based on the given series index and
        /// if the combobox should contain color types
        /// </summary>
        /// <param name="combobox">Combobox to populate</param>
        /// <param name="seriesIndex">Index of the target bar component series</param>
        /// <param name="includeColorType">Determine if the display property editor displays color properties</param>
        public void PopulateColorItems(ComboBox combobox, int seriesIndex, bool includeColorType)
        {
            // Get color properties from each component
            if (seriesIndex != -1)
            {
                // Get series collection's background property
                combobox.Items.Add(new SelectionItem(DisplayPropertiesEditorBase.propertyBackground, PropertiesEditorBase.GetLocalizedPropertyDisplayName(Component, DisplayPropertiesEditorBase.propertyBackground)));

                // A series offers only Background, plus BorderColor when colour types are
                // included.
                if (includeColorType)
                {
                    combobox.Items.Add(new SelectionItem(DisplayPropertiesEditorBase.propertyBorderColor, PropertiesEditorBase.GetLocalizedPropertyDisplayName(Component, DisplayPropertiesEditorBase.propertyBorderColor)));
                }
            }
            else
            {
                foreach (PropertyDescriptor prop in propertiesCollection)
                {
                    // A Color property is offered only when includeColorType is true.
                    // TextShadowColor is left out unless this is the property editor.
                    if (includeColorType && prop.PropertyType.Equals(typeof(Color)) && prop.IsBrowsable && !prop.IsReadOnly)
                    {
                        AddColorItems(combobox, prop, DisplayPropertiesEditorBase.propertyTextShadowColor);
                    }

                    if (prop.PropertyType.Equals(typeof(Brush)) && prop.IsBrowsable && !prop.IsReadOnly)
                    {
                        AddColorItems(combobox, prop, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Adds colors to the combobox based on the given property descriptor and exclude property name
        /// </summary>
        /// <param name="combobox">Combobox to modify</param>
        /// <param name="property">Property collection</param>
        /// <param name="excludePropertyName">Property name to exclude</param>
        public void AddColorItems(ComboBox combobox, PropertyDescriptor property, string excludePropertyName)
        {
            string localizedDisplayName = PropertiesEditorBase.GetLocalizedPropertyDisplayName(Component, property.Name);

            if (IsPropertyEditor || string.IsNullOrEmpty(excludePropertyName))
            {
                combobox.Items.Add(new SelectionItem(property.Name, localizedDisplayName));
            }
            else
            {
                // This compares the DisplayName against the excluded name, while the item that
                // gets added uses the property's Name.
                if (!property.DisplayName.Equals(excludePropertyName))
                {
                    combobox.Items.Add(new SelectionItem(property.Name, localizedDisplayName));
                }

            }
        }

        /// <summary>
        /// Gets the target brush property based on the specified bar style series index
        /// and brush property name
        /// </summary>
        /// <param name="seriesIndex">Index of the target series</param>
        /// <param name="brushPropertyName">Name of the target brush property</param>
        /// <returns>Selected brush property</returns>
        public object GetBrushProperty(int seriesIndex, string brushPropertyName)
        {
            object brushProperty = null;

            if (seriesIndex != -1)
            {
                DataCollection<Series> series = (DataCollection<Series>)GetProperty(propertySeriesCollection);

                if (series.Count > 0)
                {
                    // The series is selected by the SeriesIndex property, not by the seriesIndex
                    // argument. The argument is used only to choose the bar-chart path over the
                    // others.
                    brushProperty = BarStyle.GetBackground(series[SeriesIndex]);
                }
            }
            else
            {
                object softKeyComponent = GetSoftKeyPushButton();

                if (softKeyComponent != null)
                {
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(softKeyComponent);
                    // Find returns null when the soft key has no property of that name, and the
                    // GetValue call then throws.
                    brushProperty = properties.Find(brushPropertyName, false).GetValue(softKeyComponent);
                }
                else
                {
                    brushProperty = GetProperty(brushPropertyName);
                }
            }

            return brushProperty;
        }

        /// <summary>
        /// Sets the property name of the DisplayPropertyEditorBase page
        /// </summary>
        /// <param name="combobox">Combobox containing the selected item choice value</param>
        public void SetPropertyName(ComboBox combobox)
        {
            // Throws if nothing is selected or the item is not a SelectionItem.
            PropertyName = ((SelectionItem)combobox.SelectedItem).ItemValue.ToString();
        }

        /// <summary>
        /// Gets the color bursh of the solid color brush colors
        /// </summary>
        /// <param name="brush">Brush element to access</param>
        /// <returns>Solid color brush array</returns>
        public SolidColorBrush[] GetDrawingBrushColors(Brush brush)
        {
            // These black and white defaults are returned unchanged when the Drawing is not a
            // DrawingGroup.
            var solidColors = new SolidColorBrush[] { Brushes.Black, Brushes.White };

            DrawingBrush drawingBrush = (DrawingBrush)brush;

            // Get colors when the brush is a drawing group
            if (drawingBrush.Drawing.GetType().Equals(typeof(DrawingGroup)))
            {
                DrawingGroup drawingGroup = (DrawingGroup)drawingBrush.Drawing;
                // The first child is read as the fill drawing. A brush made by the pattern
                // extension is expected to hold a fill drawing followed by an outline drawing.
                GeometryDrawing geometryDrawingFill = (GeometryDrawing)drawingGroup.Children[0];

                // A gradient fill gives colour 1 and colour 2 from its first two stops. Otherwise,
                // colour 2 is the background and colour 1 is taken from the outline pen.
                if (geometryDrawingFill.Brush.GetType().Equals(typeof(LinearGradientBrush)))
                {
                    LinearGradientBrush linearGradientBrush = (LinearGradientBrush)geometryDrawingFill.Brush;
                    solidColors[0] = new SolidColorBrush(linearGradientBrush.GradientStops[0].Color);
                    solidColors[1] = new SolidColorBrush(linearGradientBrush.GradientStops[1].Color);
                }
                else
                {
                    SolidColorBrush foreground = (SolidColorBrush)geometryDrawingFill.Pen.Brush;

                    // Set the background color
                    if (foreground.Color.Equals(Colors.Transparent))
                    {
                        solidColors[1] = (SolidColorBrush)geometryDrawingFill.Brush;
                    }
                    else
                    {
                        solidColors[1] = (SolidColorBrush)geometryDrawingFill.Pen.Brush;
                    }

                    // Outline drawing, second child. A DrawingGroup with only one child throws
                    // here on the non-gradient path.
                    GeometryDrawing geometryDrawingOutline = (GeometryDrawing)drawingGroup.Children[1];
                    solidColors[0] = (SolidColorBrush)geometryDrawingOutline.Pen.Brush;
                }
            }

            return solidColors;
        }

        /// <summary>
        /// Gets the solid color brush colors of the gradient brush given the target
        /// brush element
        /// </summary>
        /// <param name="brush">Brush element to access</param>
        /// <returns>Solid color brush array</returns>
        public SolidColorBrush[] GetGradientBrushColors(Brush brush)
        {
            SolidColorBrush[] solidColors = new SolidColorBrush[] { Brushes.Black, Brushes.White };
            GradientBrush brushStyle = (GradientBrush)brush;
            // The brush must have at least two gradient stops, or indexing throws. Only the first
            // two stops are read.
            solidColors[0] = new SolidColorBrush(brushStyle.GradientStops[0].Color);
            solidColors[1] = new SolidColorBrush(brushStyle.GradientStops[1].Color);

            return solidColors;
        }

        /// <summary>
        /// Sets the specified brush property based on the bar style series index and
        /// the target brush property name
        /// </summary>
        /// <param name="seriesIndex">Index of the target series</param>
        /// <param name="brushPropertyName">Name of the target brush property</param>
        /// <param name="brush">Brush whose brush property is to be changed</param>
        public void SetBrushProperty(int seriesIndex, string brushPropertyName, Brush brush)
        {
            if (seriesIndex != -1)
            {
                DataCollection<Series> series = (DataCollection<Series>)GetProperty(propertySeriesCollection);

                if (series.Count > 0)
                {
                    // Writes to the series at SeriesIndex. When the collection is empty, nothing
                    // is written and no error is raised.
                    BarStyle.SetBackground(series[SeriesIndex], brush);
                }
            }
            else
            {
                Update(brushPropertyName, brush);
            }
        }

        /// <summary>
        /// Sets the fill type of the radiobutton fill authoring page given the targert
        /// property value and bar style series index
        /// </summary>
        /// <param name="radiobutton">radiobutton to update</param>
        /// <param name="seriesIndex">Index of the target series</param>
        public void SetFillType(RadioButton[] radiobutton, int seriesIndex)
        {
            // Default brush is transparent
            Brush brush = null;
            Color color = Colors.White;
            Type type = typeof(Brush);

            // Set the color properties from each component
            if (seriesIndex != -1)
            {
                DataCollection<Series> series = (DataCollection<Series>)GetProperty(propertySeriesCollection);

                // With no series yet, the editor shows white for either the background or the
                // border.
                if (series.Count > 0)
                {
                    if (PropertyName.Equals(DisplayPropertiesEditorBase.propertyBackground))
                    {
                        brush = BarStyle.GetBackground(series[SeriesIndex]);
                    }
                    else
                    {
                        // Anything other than Background on a series is treated as the border
                        // colour, which is a Color and not a Brush.
                        type = typeof(Color);
                        color = BarStyle.GetBorderColor(series[SeriesIndex]);
                    }
                }
                else
                {
                    if (PropertyName.Equals(DisplayPropertiesEditorBase.propertyBackground))
                    {
                        brush = Brushes.White;
                    }
                    else
                    {
                        type = typeof(Color);
                        color = Colors.White;
                    }
                }
            }
            else
            {
                object softKeyComponent = GetSoftKeyPushButton();

                if (softKeyComponent != null)
                {
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(softKeyComponent);
                    // Soft key properties are always read as Brush values here, so a Color-typed
                    // property would fail this cast.
                    brush = (Brush)properties.Find(PropertyName, false).GetValue(softKeyComponent);
                }
                else
                {
                    property = propertiesCollection.Find(PropertyName, false);

                    // If the property name is not found on the component, brush stays null and the
                    // Transparent button is chosen, or Gradient for a ColorPicker.
                    if (property != null)
                    {
                        if (property.PropertyType.Equals(typeof(Brush)))
                        {
                            brush = (Brush)GetProperty(PropertyName);
                        }
                        else
                        {
                            type = typeof(Color);
                            color = (Color)GetProperty(PropertyName);
                        }
                    }
                }
            }

            // If brush type
            if (type.Equals(typeof(Brush)))
            {
                if (brush != null)
                {
                    if (brush.GetType().Equals(typeof(SolidColorBrush)))
                    {
                        SolidColorBrush solidColorBrush = (SolidColorBrush)brush;

                        if (solidColorBrush.Color.Equals(Colors.Transparent))
                        {
                            radiobutton[IndexTransparent].IsChecked = true;
                        }
                        else
                        {
                            radiobutton[IndexSolidColor].IsChecked = true;
                        }
                    }
                    else if (brush.GetType().Equals(typeof(LinearGradientBrush)) || brush.GetType().Equals(typeof(RadialGradientBrush)))
                    {
                        radiobutton[IndexGradient].IsChecked = true;
                    }
                    else if (brush.GetType().Equals(typeof(DrawingBrush)))
                    {
                        DrawingBrush drawingBrush = (DrawingBrush)brush;

                        // A DrawingBrush without a DrawingGroup is treated as a picture. A group
                        // with a gradient fill counts as a gradient; any other group counts as a
                        // pattern.
                        if (drawingBrush.Drawing.GetType().Equals(typeof(DrawingGroup)))
                        {
                            DrawingGroup drawingGroup = (DrawingGroup)drawingBrush.Drawing;
                            GeometryDrawing geometryDrawingFill = (GeometryDrawing)drawingGroup.Children[0];

                            if (geometryDrawingFill.Brush.GetType().Equals(typeof(LinearGradientBrush)))
                            {
                                radiobutton[IndexGradient].IsChecked = true;
                            }
                            else
                            {
                                radiobutton[IndexPattern].IsChecked = true;
                            }
                        }
                        else
                        {
                            radiobutton[IndexPicture].IsChecked = true;
                        }
                    }
                    else
                    {
                        // Every brush type not handled above is cast to ImageBrush. Any other kind
                        // of brush, such as a VisualBrush, throws InvalidCastException.
                        ImageBrush imageBrush = (ImageBrush)brush;

                        if (imageBrush.ImageSource != null)
                        {
                            string texture = imageBrush.ImageSource.ToString();

                            // An image counts as a texture when its source path contains the
                            // textures directory or IsTexture accepts it. Any other image counts
                            // as a picture.
                            if (texture.Contains(GetTexturesDirectory()) || IsTexture(texture))
                            {
                                radiobutton[IndexTexture].IsChecked = true;
                            }
                            else
                            {
                                radiobutton[IndexPicture].IsChecked = true;
                            }
                        }
                        else
                        {
                            radiobutton[IndexPicture].IsChecked = true;
                        }
                    }
                }
                else
                {
                    // Special case for ColorPicker where a gradient brush is prefilled
                    if (Component.GetType().Name.Equals(nameColorPicker))
                    {
                        radiobutton[IndexGradient].IsChecked = true;
                    }
                    else
                    {
                        radiobutton[IndexTransparent].IsChecked = true;
                    }
                }

                // Solid Color is never disabled, so it does not need re-enabling here. The other
                // buttons are re-enabled because an earlier Color property may have disabled them.
                radiobutton[IndexTransparent].IsEnabled = true;
                radiobutton[IndexGradient].IsEnabled = true;
                radiobutton[IndexPattern].IsEnabled = true;
                radiobutton[IndexPicture].IsEnabled = true;
                radiobutton[IndexTexture].IsEnabled = true;
            }
            else
            {
                if (color.Equals(Colors.Transparent))
                {
                    radiobutton[IndexTransparent].IsChecked = true;
                }
                else
                {
                    radiobutton[IndexSolidColor].IsChecked = true;
                }

                // Color properties can hold only a single colour, so only Transparent and Solid
                // Color stay selectable.
                radiobutton[IndexGradient].IsEnabled = false;
                radiobutton[IndexPattern].IsEnabled = false;
                radiobutton[IndexPicture].IsEnabled = false;
                radiobutton[IndexTexture].IsEnabled = false;
            }
        }

        /// <summary>
        /// Creates a new Frame with the specified page as content
        /// </summary>
        /// <param name="page">Target display page</param>
        /// <returns>Resulting frame</returns>
        public Frame CreateFrame(object page)
        {
            Frame frame = new Frame();
            // The content must be a Page, or this cast throws.
            frame.Content = (Page)page;
            frame.NavigationUIVisibility = NavigationUIVisibility.Hidden;

            return frame;
        }

        /// <summary>
        /// Sets the bar style properties based on the specified series index and transparent value
        /// </summary>
        /// <param name="isTransparent">Determines if the target display brush is transparent</param>
        public void SetBarStyleOnClick(bool isTransparent)
        {
            DataCollection<Series> series = (DataCollection<Series>)GetProperty(propertySeriesCollection);

            if (series.Count > 0)
            {
                if (PropertyName.Equals(DisplayPropertiesEditorBase.propertyBackground))
                {
                    if (isTransparent)
                    {
                        // On a series background, transparent is stored as a null brush. On a
                        // border, it is stored as Colors.Transparent.
                        BarStyle.SetBackground(series[SeriesIndex], null);
                    }
                    else
                    {
                        BarStyle.SetBackground(series[SeriesIndex], SolidColor);
                    }
                }
                else
                {
                    if (isTransparent)
                    {
                        BarStyle.SetBorderColor(series[SeriesIndex], Colors.Transparent);
                    }
                    else
                    {
                        // The cast with as gives null if SolidColor is not a SolidColorBrush, and
                        // reading .Color then throws.
                        SolidColorBrush solidSolidColor = SolidColor as SolidColorBrush;
                        BarStyle.SetBorderColor(series[SeriesIndex], solidSolidColor.Color);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the push button fill of the display property editor based on whether the display brush is transparent
        /// </summary>
        /// <param name="pushButton">Target object to change</param>
        /// <param name="isTransparent">Determines if the target display brush is transparent</param>
        public void SetPushButtonFillOnClick(object pushButton, bool isTransparent)
        {
            if (isTransparent)
            {
                TypeDescriptor.GetProperties(pushButton).Find(PropertyName, false).SetValue(pushButton, null);
            }
            else
            {
                TypeDescriptor.GetProperties(pushButton).Find(PropertyName, false).SetValue(pushButton, SolidColor);
            }
        }

        /// <summary>
        /// Sets the color properties of the display property editor based on whether the display brush is transparent
        /// </summary>
        /// <param name="isTransparent">Determines if the target display brush is transparent</param>
        public void SetColorPropertyOnClick(bool isTransparent)
        {
            property = propertiesCollection.Find(PropertyName, false);

            if (property != null)
            {
                if (property.PropertyType.Equals(typeof(Brush)))
                {
                    // Clears the ColorPicker's pattern fields so they do not override the plain
                    // brush that follows. Components that are not a ColorPicker are left alone.
                    SetColorPickerProperties(string.Empty, Colors.Transparent, Colors.Transparent);

                    if (isTransparent)
                    {
                        // For Brush properties, transparent is written as null rather than as a
                        // transparent brush.
                        Update(PropertyName, null);
                    }
                    else
                    {
                        Update(PropertyName, SolidColor);
                    }
                }
                else
                {
                    if (isTransparent)
                    {
                        Update(PropertyName, Colors.Transparent);
                    }
                    else
                    {
                        SolidColorBrush solidSolidColor = SolidColor as SolidColorBrush;
                        Update(PropertyName, solidSolidColor.Color);
                    }
                }
            }
        }

        /// <summary>
        /// Loads a frame based on the display type
        /// </summary>
        /// <param name="radiobutton">Collection of radio buttons containing the display type</param>
        /// <param name="seriesIndex">Index of the target series</param>
        /// <returns>Display type frame</returns>
        public Frame LoadDisplayPageFrame(RadioButton[] radiobutton, int seriesIndex)
        {
            object displayPage = null;

            // Get the editing page if it already exists
            if (this.page != null && this.page.PropertyName.Equals(PropertyName))
            {
                this.SolidColor = this.page.SolidColor;
                this.SolidColor1 = this.page.SolidColor1;
            }
            else if (Component.GetType().Name.Equals(namePushButton))
            {
                SolidColor = Brushes.DarkGray;
            }
            else
            {
                // Reset the color
                SolidColor = Brushes.White;
            }

            // Display the target page
            if (radiobutton[IndexSolidColor].IsChecked.Value)
            {
                displayPage = Activator.CreateInstance(typeof(SolidColorDisplayPropertyPage));

                // The value is written back only after the page is initialized. This keeps the
                // first load, which just reflects the current value, from overwriting the
                // element's brush or colour.
                if (!isPageInitialized)
                {
                    if (SeriesIndex != -1)
                    {
                        SetBarStyleOnClick(false);
                    }
                    else
                    {
                        // Get the soft key push button
                        object softKeyComponent = GetSoftKeyPushButton();

                        if (softKeyComponent != null)
                        {
                            SetPushButtonFillOnClick(softKeyComponent, false);
                        }
                        else
                        {
                            SetColorPropertyOnClick(false);
                        }
                    }
                }
            }
            else if (radiobutton[IndexTransparent].IsChecked.Value)
            {
                displayPage = Activator.CreateInstance(typeof(SolidColorDisplayPropertyPage));

                if (!isPageInitialized)
                {
                    if (SeriesIndex != -1)
                    {
                        SetBarStyleOnClick(true);
                    }
                    else
                    {
                        // Get the soft key push button
                        object softKeyComponent = GetSoftKeyPushButton();

                        if (softKeyComponent != null)
                        {
                            SetPushButtonFillOnClick(softKeyComponent, true);
                        }
                        else
                        {
                            SetColorPropertyOnClick(true);
                        }
                    }
                }
            }
            else if (radiobutton[IndexPattern].IsChecked.Value)
            {
                displayPage = Activator.CreateInstance(typeof(PatternDisplayPropertyPage));
            }
            else if (radiobutton[IndexGradient].IsChecked.Value)
            {
                displayPage = Activator.CreateInstance(typeof(GradientDisplayPropertyPage));
            }
            else if (radiobutton[IndexPicture].IsChecked.Value)
            {
                displayPage = Activator.CreateInstance(typeof(PictureDisplayPropertyPage));
            }
            else if (radiobutton[IndexTexture].IsChecked.Value)
            {
                displayPage = Activator.CreateInstance(typeof(TextureDisplayPropertyPage));
            }

            // The new sub-page receives this editor's state so it can write to the same component,
            // property and series. It also shares the same stack panel and radio buttons, so it
            // can swap itself for another sub-page.
            this.page = (DisplayPropertiesEditorBase)displayPage;

            // Set the target display page to the editors class
            page.SeriesIndex = seriesIndex;
            page.IsPropertyEditor = this.IsPropertyEditor;
            page.StackDisplay = StackDisplay;
            page.RadioButtonCollection = RadioButtonCollection;
            page.SelectedObjects = SelectedObjects;
            page.SolidColor = this.SolidColor;
            page.SolidColor1 = this.SolidColor1;
            page.PropertyName = this.PropertyName;
            page.Component = this.Component;
            return CreateFrame(page);
        }

        /// <summary>
        /// Creates a dummy image preview using an "x" when no item is selected in listbox items
        /// </summary>
        /// <returns>"x" value placeholder preview of the list box item</returns>
        public DrawingBrush CreateDummyImage()
        {
            // Draws a large, red, half-transparent "x", which is stretched to fill the preview
            // area.
            FormattedText text = new FormattedText(
            "x",
            CultureInfo.GetCultureInfo("en-us"),
            FlowDirection.LeftToRight,
            new Typeface(new FontFamily("System"), FontStyles.Oblique, FontWeights.ExtraBold, FontStretches.Normal),
            96,
            Brushes.Red);


            DrawingBrush drawingBrush = new DrawingBrush();
            GeometryDrawing geometryDrawing = new GeometryDrawing();
            geometryDrawing.Geometry = text.BuildGeometry(new Point(0, 0));
            geometryDrawing.Brush = Brushes.Red;
            drawingBrush.Drawing = geometryDrawing;
            drawingBrush.Stretch = System.Windows.Media.Stretch.Fill;
            drawingBrush.AlignmentX = System.Windows.Media.AlignmentX.Center;
            drawingBrush.AlignmentY = System.Windows.Media.AlignmentY.Center;
            drawingBrush.Opacity = 0.5;

            return drawingBrush;
        }

        /// <summary>
        /// Gets the listbox item given the target listbox and style string
        /// </summary>
        /// <param name="style">Target item style string</param>
        /// <param name="listbox">Listbox to retrieve item</param>
        /// <returns>Listbox item</returns>
        public FillBrush GetFillBrushStyle(string style, ListBox listbox)
        {
            FillBrush fillBrushComponent = new FillBrush();

            for (int index = 0; index < listbox.Items.Count; index++)
            {
                FillBrush item = (FillBrush)listbox.Items[index];

                // There is no break, so when several items share a style the last match wins. With
                // no match, a new FillBrush is returned, and it is not one of the list's items.
                if (item.Style.Equals(style))
                {
                    fillBrushComponent = item;
                }
            }

            return fillBrushComponent;
        }

        /// <summary>
        /// Sets the selected listbox item at the given target brush
        /// </summary>
        /// <param name="brush">Target brush</param>
        /// <param name="listbox">Target listbox</param>
        public void SetSelectedItem(Brush brush, ListBox listbox)
        {
            // A ColorPicker with a FillStyle selects its list item by that style, not by parsing
            // the brush.
            if (this.Component.GetType().Name.Equals(nameColorPicker) && GetProperty(propertyFillStyle).ToString() != string.Empty)
            {
                listbox.SelectedItem = GetFillBrushStyle(GetProperty(propertyFillStyle).ToString(), listbox);
            }
            else
            {
                // Get the brush style
                string markupStyle = iPCSBrushExtension.GetMarkupExtension(brush);

                // An empty markup string means the brush has no pattern style, so the list
                // selection is cleared.
                if (markupStyle.Length > 0)
                {
                    // Takes the text between the first "=" and the first "," of the markup
                    // extension as the style name. For example, "{X Style=Dots, Color1=Black}"
                    // gives "Dots". If there is no comma, or the comma comes before the "=", the
                    // length is negative and Substring throws.
                    string style = markupStyle.Substring(markupStyle.IndexOf("=") + 1, (markupStyle.IndexOf(",") - markupStyle.IndexOf("=") - 1));

                    // Set the listbox's selected item
                    listbox.SelectedItem = GetFillBrushStyle(style, listbox);
                }
                else
                {
                    // No brush was selected
                    listbox.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Sets the ColorPicker property values
        /// </summary>
        /// <param name="style">Text property for the FillStyle</param>
        /// <param name="color1">Color property for Color1</param>
        /// <param name="color2">Color property for Color2</param>
        public void SetColorPickerProperties(string style, Color color1, Color color2)
        {
            if (Component.GetType().Name.Equals(DisplayPropertiesEditorBase.nameColorPicker))
            {
                // All three values are written only when the component is a ColorPicker.
                Update(propertyFillStyle, style);
                Update(propertyColor1, color1);
                Update(propertyColor2, color2);
            }
        }

        #endregion Methods
    }
}
