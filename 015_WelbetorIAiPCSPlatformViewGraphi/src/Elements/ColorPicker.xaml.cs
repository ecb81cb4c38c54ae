/*
 * A WPF user control that lets the user pick a fill brush from a preset list, a favorites combo
 * box, an automatic black choice, a Windows Forms color dialog or a fill-effects dialog, and keeps
 * a readable name for the current brush. Each selection path assigns ColorBrush, and its change
 * callback OnColorBrushChanged works out colorName and displayColorName from the brush and raises
 * PropertyChanged for DisplayColorName. Most handlers also close the popup, clear FillStyle,
 * Color1 and Color2 through ResetProperties, and raise ColorSelectionChanged. While DisplayPopup
 * pre-selects the current color in both lists it sets isInitialized, so the selection handlers
 * ignore those changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;
using MessageBox = System.Windows.MessageBox;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements
{
    /// <summary>
    /// A colorpicker is used to choose from a set of pre-defined colors or choose another color
    /// </summary>
    public partial class ColorPicker : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Metadata default for ColorBrush; the change callback does not run for a default value,
        /// so the constructor sets the name fields to White by hand to match it.
        /// </summary>
        public static readonly Brush DefaultColor = Brushes.White;
        /// <summary>
        /// Raised after a user choice, with the sender and args of the list, combo box or button
        /// that caused it rather than this control.
        /// </summary>
        public event EventHandler ColorSelectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Resource keys for translated names are this prefix plus the invariant name, e.g.
        /// "Color_" + "White" gives "Color_White".
        /// </summary>
        private static string colorPrefix = "Color_";
        private static string colorNameWhite = "White";
        /// <summary>
        /// OnColorBrushChanged keeps colorName and displayColorName in step with every change of
        /// this value.
        /// </summary>
        public static readonly DependencyProperty ColorBrushProperty
                = DependencyProperty.Register("ColorBrush", typeof(Brush), typeof(ColorPicker),
                                              new FrameworkPropertyMetadata(DefaultColor, OnColorBrushChanged));

        /// <summary>
        /// Read when the popup opens to show or collapse the fill effects button.
        /// </summary>
        public static readonly DependencyProperty FillEffectsEnabledProperty =
            DependencyProperty.Register("FillEffectsEnabled", typeof(bool), typeof(ColorPicker),
                                        new FrameworkPropertyMetadata(false));

        /// <summary>
        /// FillStyle, Color1 and Color2 are only written here by ResetProperties, which sets them
        /// back to these defaults whenever a plain color is chosen.
        /// </summary>
        public static readonly DependencyProperty FillStyleProperty =
            DependencyProperty.Register("FillStyle", typeof(string), typeof(ColorPicker),
                                        new FrameworkPropertyMetadata(string.Empty));

        public static readonly DependencyProperty Color1Property = DependencyProperty.Register("Color1", typeof(System.Windows.Media.Color), typeof(ColorPicker),
                                                                                               new FrameworkPropertyMetadata(System.Windows.Media.Colors.Transparent));

        public static readonly DependencyProperty Color2Property = DependencyProperty.Register("Color2", typeof(System.Windows.Media.Color), typeof(ColorPicker),
                                                                                                new FrameworkPropertyMetadata(System.Windows.Media.Colors.Transparent));

        /// <summary>
        /// Taken from ComponentConstants in the constructor and shown by DisplayMoreColors.
        /// </summary>
        private System.Windows.Forms.ColorDialog colorDialog;

        /// <summary>
        /// True only while DisplayPopup pre-selects the current color, so that ColorBrushSelected
        /// and OnFavoriteColorSelectionChanged return early.
        /// </summary>
        private bool isInitialized = false;
        /// <summary>
        /// Holds the invariant name (a known color name or the brush's color text), while
        /// displayColorName holds the translated text shown to the user.
        /// </summary>
        private string colorName;
        private string displayColorName;


        public ColorPicker()
        {
            InitializeComponent();
            favoriteColorList.ItemsSource = new FavoriteColorsList();
            colorDialog = ComponentConstants.ColorPickerDialog;
            colorName = colorNameWhite;
            displayColorName = GetTranslatedColorName(colorNameWhite);
        }

        /// <summary>
        /// Get translated color name.
        /// </summary>
        /// <param name="colorName">Name of the color.</param>
        /// <returns>translated string</returns>
        public string GetTranslatedColorName(string colorName)
        {
            // Stays empty if a resource lookup exception is caught below, which then leads to the
            // fallback.
            string localColorName = string.Empty;
            try
            {
                localColorName = Properties.Resources.ResourceManager.GetString(colorPrefix + colorName, Properties.Resources.Culture);
            }
            catch (ArgumentNullException)
            {
                //No action
            }
            catch (InvalidOperationException)
            {
                //No action
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                //No action
            }

            // When no translation is found the input name is returned as is, e.g. "Orchid" with no
            // "Color_Orchid" resource returns "Orchid"; for a null or empty input the lookup
            // result itself is returned.
            if (string.IsNullOrEmpty(localColorName) && !string.IsNullOrEmpty(colorName))
            {
                localColorName = colorName;
            }
            return localColorName;
        }


        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }


        /// <summary>
        /// Opens the color popup after syncing its controls with the current brush.
        /// </summary>
        private void DisplayPopup(object sender, RoutedEventArgs e)
        {
            if (FillEffectsEnabled)
            {
                btnFillEffects.Visibility = Visibility.Visible;
            }
            else
            {
                btnFillEffects.Visibility = Visibility.Collapsed;
            }

            // The flag brackets both programmatic selections so the selection handlers do not
            // treat them as user choices and reassign the brush.
            isInitialized = true;
            lboxColorPicker.SelectedItem = GetBrush(ColorBrush);

            // Non-solid brushes arrive here as null and give index -1, so no favorite is selected.
            favoriteColorList.SelectedIndex = GetSelectedIndex(this.ColorBrush as SolidColorBrush);
            isInitialized = false;
            colorPopup.Width = this.Width;
            colorPopup.IsOpen = true;
            // With StaysOpen false a click outside the popup closes it.
            colorPopup.StaysOpen = false;
        }

        /// <summary>
        /// Returns the index of the first favorite whose Color equals the brush color, or -1 for a
        /// null brush or no match.
        /// </summary>
        private int GetSelectedIndex(SolidColorBrush colorBrush)
        {
            if (colorBrush == null)
            {
                return -1;
            }
            foreach (FavoriteColor favoriteColor in favoriteColorList.Items)
            {
                if (favoriteColor.Color == colorBrush.Color)
                {
                    return favoriteColorList.Items.IndexOf(favoriteColor);
                }
            }
            return -1;
        }

        public Brush ColorBrush
        {
            get
            {
                return (Brush)GetValue(ColorBrushProperty);
            }
            set
            {
                // Setting the value runs OnColorBrushChanged before this setter continues.
                SetValue(ColorBrushProperty, value);
                // This is raised after SetValue because OnColorBrushChanged has already updated
                // displayColorName by then. OnColorBrushChanged also raises it for other changes.
                OnPropertyChanged("DisplayColorName");
            }
        }

        public bool FillEffectsEnabled
        {
            get { return (bool)GetValue(FillEffectsEnabledProperty); }
            set { SetValue(FillEffectsEnabledProperty, value); }
        }

        public string FillStyle
        {
            get { return (string)GetValue(FillStyleProperty); }
            set { SetValue(FillStyleProperty, value); }
        }

        public System.Windows.Media.Color Color1
        {
            get { return (System.Windows.Media.Color)(GetValue(Color1Property)); }
            set { SetValue(Color1Property, value); }
        }

        public System.Windows.Media.Color Color2
        {
            get { return (System.Windows.Media.Color)(GetValue(Color2Property)); }
            set { SetValue(Color2Property, value); }
        }


        /// <summary>
        /// Derives both names for the new brush: first by matching a preset in the list, then by
        /// the exact runtime type of the brush, so subclasses of the listed brush types fall
        /// through every branch.
        /// </summary>
        private static void OnColorBrushChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ColorPicker cPicker = (ColorPicker)obj;
            if (cPicker.ColorBrush != null)
            {
                var fillColor = cPicker.GetBrush(cPicker.ColorBrush);
                // GetBrush returns an item with a null DisplayBrush when no preset matches.
                if (fillColor.DisplayBrush != null)
                {
                    cPicker.colorName = fillColor.ColorName;
                    cPicker.displayColorName = fillColor.LocalColorName;
                }
                else
                {
                    if (cPicker.ColorBrush.GetType().Equals(typeof(SolidColorBrush)))
                    {
                        var solidColor = cPicker.ColorBrush as SolidColorBrush;
                        System.Drawing.ColorConverter converter = new System.Drawing.ColorConverter();
                        // WPF color text has the form "#AARRGGBB", which the System.Drawing
                        // converter parses.
                        var color = (System.Drawing.Color)converter.ConvertFrom(solidColor.Color.ToString()); 

                        if (color.IsKnownColor)
                        {
                            cPicker.colorName = color.Name;
                            cPicker.displayColorName = cPicker.GetTranslatedColorName(color.Name);

                        }
                        else
                        {
                            // For a color the converter does not report as known, the color text
                            // itself serves as both the invariant and the displayed name.
                            cPicker.colorName = solidColor.Color.ToString();
                            cPicker.displayColorName = cPicker.colorName;
                        }
                        // Clearing the preset selection raises ColorBrushSelected, which returns
                        // early because SelectedIndex is -1.
                        cPicker.lboxColorPicker.SelectedIndex = -1;
                    }
                    else if (cPicker.ColorBrush.GetType().Equals(typeof(LinearGradientBrush)))
                    {
                        // The gradient, drawing and image branches only change displayColorName;
                        // colorName keeps whatever value it held before.
                        cPicker.displayColorName = cPicker.GetTranslatedColorName("LinearGradient");
                    }
                    else if (cPicker.ColorBrush.GetType().Equals(typeof(RadialGradientBrush)))
                    {
                        cPicker.displayColorName = cPicker.GetTranslatedColorName("RadialGradient");
                    }
                    else if (cPicker.ColorBrush.GetType().Equals(typeof(DrawingBrush)))//Path Gradient
                    {
                        DrawingBrush drawingBrush = (DrawingBrush)cPicker.ColorBrush;
                        if (drawingBrush.Drawing.GetType().Equals(typeof(DrawingGroup)))
                        {
                            DrawingGroup drawingGroup = (DrawingGroup)drawingBrush.Drawing;

                            // Requires a drawing group with at least two children whose second
                            // child is a GeometryDrawing; its brush type picks the label.
                            GeometryDrawing geometryDrawings = (GeometryDrawing)drawingGroup.Children[1];

                            if(geometryDrawings.Brush.GetType().Equals(typeof(LinearGradientBrush)))//path gradient
                            {
                                cPicker.displayColorName = cPicker.GetTranslatedColorName("PathGradient");
                            }
                            else//pattern
                            {
                                cPicker.displayColorName = cPicker.GetTranslatedColorName("Pattern");
                            }
                        }
                        else
                        {
                            // A drawing brush whose drawing is not a group is labelled as a
                            // picture.
                            cPicker.displayColorName = cPicker.GetTranslatedColorName("Picture");
                        }
                    }
                    else if (cPicker.ColorBrush.GetType().Equals(typeof(ImageBrush)))
                    {
                        var image = (ImageBrush)cPicker.ColorBrush;
                        //for texture 
                        if (image.ImageSource != null)
                        {
                            var imageSource = image.ImageSource.ToString();
                            // A source inside the textures directory or one that IsTexture accepts
                            // is labelled as a texture; an ImageBrush with no source leaves
                            // displayColorName unchanged.
                            if (imageSource.Contains(Design.PropertiesEditors.PropertiesEditorBase.GetTexturesDirectory()) ||
                                Design.PropertiesEditors.PropertiesEditorBase.IsTexture(imageSource))
                            {
                                cPicker.displayColorName = cPicker.GetTranslatedColorName("Texture");
                            }
                            else //for picture
                            {
                                cPicker.displayColorName = cPicker.GetTranslatedColorName("Picture");
                            }
                        }
                    }
                    // The brush is not a preset, so any preset selection is cleared.
                    cPicker.lboxColorPicker.SelectedIndex = -1;
                }
            }
            else
            {
                // A null brush gives the translated "Transparent" text for both fields, so here
                // colorName is not an invariant name.
                cPicker.colorName = cPicker.GetTranslatedColorName("Transparent");
                cPicker.displayColorName = cPicker.colorName;
            }
            // Raised for every change, including ones the ColorBrush setter does not cover.
            cPicker.OnPropertyChanged("DisplayColorName");
        }

        /// <summary>
        /// Clears the fill-effect settings so they do not linger after a plain color replaces the
        /// fill.
        /// </summary>
        public void ResetProperties()
        {
            FillStyle = string.Empty;
            Color1 = System.Windows.Media.Colors.Transparent;
            Color2 = System.Windows.Media.Colors.Transparent;
        }


        /// <summary>
        /// Returns Color Name.
        /// </summary>
        public string ColorName
        {
            get
            {
                return colorName;
            }
        }

        /// <summary>
        /// Returns Display Color Name.
        /// </summary>
        public string DisplayColorName
        {
            get
            {
                return displayColorName;
            }
        }

        /// <summary>
        /// Event listener when color brush is selected
        /// </summary>
        /// <param name="sender">object that generates the event</param>
        /// <param name="e">event parameters</param>
        private void ColorBrushSelected(object sender, SelectionChangedEventArgs e)
        {
            // Works only on user clicks: SelectedIndex -1 comes from the change callback clearing
            // the list and isInitialized from DisplayPopup.
            ListBox lb = (ListBox)sender;
            if (lb.SelectedIndex != -1 && !isInitialized)
            {
                FillColorBrush fill = (FillColorBrush)lb.SelectedValue;         
                // Assigning the brush runs the change callback first; the two lines after it then
                // set the names from the chosen preset again.
                ColorBrush = fill.DisplayBrush;
                this.colorName = fill.ColorName;
                this.displayColorName = fill.LocalColorName;
                colorPopup.IsOpen = false;
                ResetProperties();
                if (ColorSelectionChanged != null)
                {
                    ColorSelectionChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Event listener for automatic color
        /// </summary>
        /// <param name="sender">object that generates the event</param>
        /// <param name="e">event parameters</param>
        private void SetAutomaticColor(object sender, RoutedEventArgs e)
        {
            // The automatic color is black; the change callback names it from the preset list if
            // black is there, otherwise through the known-color conversion.
            ColorBrush = Brushes.Black;
            colorPopup.IsOpen = false;
            ResetProperties();
            if (ColorSelectionChanged != null)
            {
                ColorSelectionChanged(sender, e);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Event listener for fill effect
        /// </summary>
        /// <param name="sender">object that generates the event</param>
        /// <param name="e">event parameters</param>
        private void DisplayFillEffects(object sender, RoutedEventArgs e)
        {
            // The popup is closed before the modal dialog is shown.
            colorPopup.IsOpen = false;
            FillEffectsDialog fillEffectsDialog = new FillEffectsDialog();
            // Whatever brush the dialog returns is assigned as is; unlike the other handlers this
            // one does not call ResetProperties, so FillStyle, Color1 and Color2 are left
            // untouched.
            ColorBrush = fillEffectsDialog.ShowDialog(this);
            if (ColorSelectionChanged != null)
            {
                ColorSelectionChanged(sender, e);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Event listener for more colors
        /// </summary>
        /// <param name="sender">object that generates the event</param>
        /// <param name="e">event parameters</param>
        private void DisplayMoreColors(object sender, RoutedEventArgs e)
        {
            colorPopup.IsOpen = false;            

            // The brush is changed and the event raised only when the dialog returns OK.
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                System.Windows.Media.Color gwColor = new System.Windows.Media.Color();

                //Set color name for the color selected
                if (colorDialog.Color.IsKnownColor)
                {
                    System.Windows.Media.Color tempColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(colorDialog.Color.Name);
                    gwColor = tempColor;
                }
                else
                {
                    System.Windows.Media.Color tempColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#" + colorDialog.Color.Name);
                    gwColor = tempColor;
                }
                ColorBrush = new SolidColorBrush(gwColor);
                ResetProperties();
                if (ColorSelectionChanged != null)
                {
                    ColorSelectionChanged(sender, e);
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Scans every preset without stopping, so the last item whose solid color equals the brush
        /// color wins; non-solid brushes and unmatched colors give a new empty FillColorBrush.
        /// </summary>
        private FillColorBrush GetBrush(System.Windows.Media.Brush brush)
        {
            FillColorBrush fill = new FillColorBrush();
            SolidColorBrush solidBrush = brush as SolidColorBrush;
            if (solidBrush != null)
            {
                for (int i = 0; i < lboxColorPicker.Items.Count; i++)
                {
                    FillColorBrush selected = (FillColorBrush)lboxColorPicker.Items[i];
                    if (selected.DisplayBrush.Color.Equals(solidBrush.Color))
                    {
                        fill = selected;
                    }
                }
            }
            return fill;
        }

        private void OnFavoriteColorSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores events from other senders and the pre-selection done by DisplayPopup.
            if (!(sender is ComboBox) || isInitialized)
            {
                return;
            }

            ComboBox cbo = sender as ComboBox;
            if (cbo.SelectedIndex == -1)
            {
                return;
            }

            // The favorites combo box yields a Color as its selected value, not a brush.
            System.Windows.Media.Color selectedColor = (System.Windows.Media.Color)cbo.SelectedValue;
            SolidColorBrush brush = new SolidColorBrush(selectedColor);
            FillColorBrush fill = new FillColorBrush(brush, GetColorName(selectedColor));
            colorName = fill.ColorName;
            displayColorName = fill.LocalColorName;
            // Assigning the brush runs the change callback, which derives both names again from
            // the new brush after the two lines above.
            ColorBrush = fill.DisplayBrush;
            colorPopup.IsOpen = false;
            ResetProperties();
            if (ColorSelectionChanged != null)
            {
                ColorSelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// Turns a WPF color into a name: its "#AARRGGBB" text is parsed by System.Drawing, and a
        /// named color returns its name while any other color returns the text itself.
        /// </summary>
        public static string GetColorName(System.Windows.Media.Color color)
        {
            string colorName = color.ToString();
            System.Drawing.ColorConverter converter = new System.Drawing.ColorConverter();
            System.Drawing.Color systemColor = (System.Drawing.Color)converter.ConvertFrom(colorName);
            
            //Checks if the system color is known to use the color name
            if (systemColor.IsNamedColor)
            {
                colorName = systemColor.Name;
            }
            return colorName;
        }
    }
}
