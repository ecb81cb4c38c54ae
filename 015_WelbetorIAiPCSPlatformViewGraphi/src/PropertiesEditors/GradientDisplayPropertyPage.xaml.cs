/*
 * Edits a gradient brush property on a designer component. The page lists sixteen gradient brushes
 * loaded from BrushResources, pairs them with two color pickers and shows the result on a sample
 * canvas. InitializeProperty calls SetGradient, which reads the current brush through
 * GetBrushProperty, selects the matching list item and fills the pickers, swapping them for some
 * brush kinds. isPageInitialized stays true during that call, so selection changes are not written
 * back. Afterwards a list selection or a picker change rebuilds a brush in GetGradientBrush from
 * the item's style and both colors, shows it and stores it with SetBrushProperty. ImageFile is a
 * small holder for a path string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.BrushExtension;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    /// <summary>
    /// Interaction logic for GradientDisplayPropertyPage.xaml
    /// </summary>
    public partial class GradientDisplayPropertyPage : DisplayPropertiesEditorBase
    {
        #region [ Constants ]

        /// <summary>
        /// List indexes that SetGradient checks to decide whether stored colors are shown swapped:
        /// a LinearGradientBrush is reversed only at index 5, and a drawing-brush linear gradient
        /// is reversed at every index except 14.
        /// </summary>
        private const int LinearGradientToggleItemIndex = 5;
        private const int PathGradientToggleItemIndex = 14;

        /// <summary>
        /// From this index on, GetGradientBrush passes the pickers' colors to the brush in swapped
        /// order; with sixteen items that covers indexes 11 to 15.
        /// </summary>
        private const int PathGradientItemStartIndex = 11;
        #endregion
        
        #region [ Constructors ]

        /// <summary>
        /// Initializes a new instance of the <see cref="GradientDisplayPropertyPage" /> class.
        /// </summary>
        public GradientDisplayPropertyPage()
        {
            InitializeComponent();
            this.txtGradient.Target = this.lbxGradients;
            PopulateGradientSelection();
            // Both pickers share one handler, so changing either color rebuilds and stores the
            // whole brush.
            this.color1ColorPicker.ColorSelectionChanged += new EventHandler(GradientColorSelectionChanged);
            this.color2ColorPicker.ColorSelectionChanged += new EventHandler(GradientColorSelectionChanged);
            this.Loaded += new RoutedEventHandler(GradientDisplayPropertyPage_Loaded);
            this.Unloaded += new RoutedEventHandler(GradientDisplayPropertyPage_Unloaded);
        }

        private void GradientDisplayPropertyPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing the Loaded handler here means it runs only until the page is first
            // unloaded; a later reload does not repopulate the stack buttons.
            this.Loaded -= new RoutedEventHandler(GradientDisplayPropertyPage_Loaded);
        }

        private void GradientDisplayPropertyPage_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.designer != null)
            {
                this.designer.ComponentChanged -= new ComponentChangedEventHandler(designer_ComponentChanged);
            }
            PopulateStackRadioButtons(stackButtons);
            // Falls back to the first gradient when nothing is selected, for example after
            // SetGradient cleared the selection for a brush it could not match.
            if(lbxGradients.SelectedIndex == -1)
                lbxGradients.SelectedIndex = 0;
        }

        #endregion
        #region [ DisplayPropertiesEditorBase overrides ]

        /// <summary>
        /// This method is called by the parent control when initializing the property page.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();
            this.categoryName = Properties.Resources.PropertyPageLabel_Gradient;
            // Held true only around SetGradient, so the selection it makes while matching the
            // stored brush is not applied back to the component by GradientSelected.
            this.isPageInitialized = true;
            SetGradient();
            this.isPageInitialized = false;
        }

        #endregion
        #region [ Event Handling ]

        /// <summary>
        /// Handles the SelectionChanged event of the lbxGradients control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void GradientSelected(object sender, SelectionChangedEventArgs e)
        {
            ListBox list = (ListBox)sender;

            //Apply the selected gradient unless the page is being initialized
            if (list.SelectedIndex != -1 && !this.isPageInitialized)
                GradientColorSelectionChanged(sender, e);
        }

        /// <summary>
        /// Handles the ColorSelectionChanged event of the color1ColorPicker or color2ColorPicker controls.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void GradientColorSelectionChanged(object sender, EventArgs e)
        {
            // Builds the brush from the selected item and both pickers, then updates the preview
            // and the component property in that order.
            Brush selectedGradientBrush = GetGradientBrush();

            this.cvsGradientSample.Background = selectedGradientBrush;

            SetBrushProperty(this.SeriesIndex, this.PropertyName, selectedGradientBrush);
        }

        #endregion

        #region [ Method ]

        /// <summary>
        /// Fills the gradient list with the gradient brushes taken from the brush resources.
        /// </summary>
        public void PopulateGradientSelection()
        {
            lbxGradients.Items.Clear();

            BrushResources brushResources = new BrushResources();
            brushResources.InitializeComponent();
            for (int item = 0; item < 16; item++)
            {
                // D4 pads with zeros, so item 0 gives Gradient_0001 and item 15 gives
                // Gradient_0016; FindResource throws if a key is missing, and a resource that is
                // not a Brush becomes null through the as cast.
                string key = string.Format(CultureInfo.InvariantCulture, "Gradient_{0:D4}", item + 1);
                Brush brush = brushResources.FindResource(key) as Brush;
                // Each FillBrush pairs the brush with its key; GetGradientBrush later reads the
                // selected item's Style from it.
                lbxGradients.Items.Add(new FillBrush(brush, key));
            }
        }

        /// <summary>
        /// Gets the gradient brush.
        /// </summary>
        /// <returns>Brush for the selected gradient.</returns>
        private Brush GetGradientBrush()
        {
            // Guarantees a selected item so the FillBrush cast below has a value to work with.
            if (lbxGradients.SelectedIndex == -1)
            {
                lbxGradients.SelectedIndex = 0;
            }
            
                FillBrush brush = (FillBrush)lbxGradients.SelectedValue;

                // Both pickers must currently hold SolidColorBrush values, otherwise these casts
                // throw.
                SetColorPickerProperties(brush.Style, ((SolidColorBrush)this.color1ColorPicker.ColorBrush).Color, ((SolidColorBrush)this.color2ColorPicker.ColorBrush).Color);

                iPCSBrushExtension brushExt = new iPCSBrushExtension();
                brushExt.Style = brush.Style;

                
                // Example: with picker 1 red and picker 2 blue, index 12 yields Color1 blue and
                // Color2 red, while index 3 yields Color1 red and Color2 blue.
                if (this.lbxGradients.SelectedIndex >= PathGradientItemStartIndex)
                {
                    brushExt.Color1 = this.color2ColorPicker.ColorName;
                    brushExt.Color2 = this.color1ColorPicker.ColorName;
                }
                else
                {
                    brushExt.Color1 = this.color1ColorPicker.ColorName;
                    brushExt.Color2 = this.color2ColorPicker.ColorName;
                }

                // SolidColor and SolidColor1 are overwritten only when the pickers differ from the
                // black and white defaults, so default colors never replace stored ones;
                // SetGradient reads these values back on the next initialization.
                if (this.color2ColorPicker.ColorName != nameBlack)
                { this.SolidColor = this.color2ColorPicker.ColorBrush; }

                if (this.color1ColorPicker.ColorName != nameWhite)
                { this.SolidColor1 = this.color1ColorPicker.ColorBrush; }

                // ProvideValue is called with no service provider, and its result is cast to
                // Brush.
                Brush fillBrush = (Brush)brushExt.ProvideValue(null);

                return fillBrush;
            
        }

        /// <summary>
        /// Assigns the correct values to the gradient items
        /// </summary>
        private void SetGradient()
        {
            bool isReverse = false;

            this.cvsGradientSample.Background = Brushes.White;

            // Starts from white and black, then replaces each with a stored color; SolidColor is
            // ignored when it is white.
            this.colors[0] = Brushes.White;
            this.colors[1] = Brushes.Black;

            //set the colors based on what the gradient initially looks like and store the orginal color
            if (this.SolidColor1 != null)
            {
                // The as cast stores null if SolidColor1 is not a SolidColorBrush.
                this.colors[0] = this.SolidColor1 as SolidColorBrush;
            }

            if (this.SolidColor != null)
            {
                SolidColorBrush solidcolor = this.SolidColor as SolidColorBrush;
                Color colorOne = solidcolor.Color;
                // SolidColor must be a SolidColorBrush here, otherwise solidcolor is null and
                // reading Color throws.
                if (!colorOne.Equals(Colors.White))
                    this.colors[1] = this.SolidColor as SolidColorBrush;             
            }

            object brushObject = this.GetBrushProperty(this.SeriesIndex, this.PropertyName);
            if (brushObject != null)
            {
                Brush brush = (Brush)brushObject;
                // Exact type checks, so subclasses of DrawingBrush are not matched; only a
                // DrawingGroup whose first child is a GeometryDrawing is handled, and an empty
                // group or a different first child throws.
                if (brush.GetType().Equals(typeof(DrawingBrush)))
                {
                    DrawingBrush drawingbrush = (DrawingBrush)brush;
                    if (drawingbrush.Drawing.GetType().Equals(typeof(DrawingGroup)))
                    {
                        DrawingGroup drawinggroup = (DrawingGroup)drawingbrush.Drawing;
                        GeometryDrawing geoDrawing = (GeometryDrawing)drawinggroup.Children[0];
                        SetSelectedItem(brush, lbxGradients);

                        if (geoDrawing.Brush.GetType().Equals(typeof(LinearGradientBrush)))
                        {
                            // For a linear gradient inside the drawing, the stored colors replace
                            // the defaults and are shown reversed unless the matched item is at
                            // index 14.
                            this.colors = this.GetDrawingBrushColors(brush);
                            this.cvsGradientSample.Background = brush;
                            // This reads the selection SetSelectedItem above made for this brush.
                            if (this.lbxGradients.SelectedIndex != PathGradientToggleItemIndex)
                                isReverse = true;
                        }
                        else if (this.colors[0].Color == Colors.Black && colors[1].Color == Colors.White)
                        { isReverse = true; }
                    }
                    else
                    {
                        // A DrawingBrush without a DrawingGroup is treated as none of the listed
                        // gradients, so the selection is cleared.
                        this.lbxGradients.SelectedIndex = -1;
                    }
                }
                else if (brush.GetType().BaseType.Equals(typeof(GradientBrush)))
                {
                    // Only brushes whose direct base type is GradientBrush reach here, such as
                    // LinearGradientBrush and RadialGradientBrush.
                    this.colors = this.GetGradientBrushColors(brush);
                    this.cvsGradientSample.Background = brush;
                    SetSelectedItem(brush, lbxGradients);
                    // The && binds before the ||, so every RadialGradientBrush is reversed, while
                    // a LinearGradientBrush is reversed only at index 5.
                    if (this.lbxGradients.SelectedIndex == LinearGradientToggleItemIndex && brush.GetType().Equals(typeof(LinearGradientBrush)) || brush.GetType().Equals(typeof(RadialGradientBrush)))
                    { isReverse = true; }
                }
                else
                    this.lbxGradients.SelectedIndex = -1;
            }
            else
                this.lbxGradients.SelectedIndex = -1;

            //assign the color values to the picker, flip if need be.
            if (isReverse)
            {
                // Example: with colors holding A then B, reversing puts B in picker 1 and A in
                // picker 2.
                this.color1ColorPicker.ColorBrush = this.colors[1];
                this.color2ColorPicker.ColorBrush = this.colors[0];
            }
            else
            {
                this.color1ColorPicker.ColorBrush = this.colors[0];
                this.color2ColorPicker.ColorBrush = this.colors[1];
            }

            // Same default-skipping rule as GetGradientBrush, applied after the pickers have been
            // filled.
            if (this.color2ColorPicker.ColorName != nameBlack)
            { this.SolidColor = this.color2ColorPicker.ColorBrush; }

            if (this.color1ColorPicker.ColorName != nameWhite)
            { this.SolidColor1 = this.color1ColorPicker.ColorBrush; }

            // Brings the matched gradient into view in the list.
            lbxGradients.ScrollIntoView(lbxGradients.SelectedItem);
        }
        #endregion

        #region [ Fields ]

        /// <summary>
        /// Holds the two colors in picker order before any reversal; SetGradient resets both
        /// entries and may replace the array with colors read from the stored brush.
        /// </summary>
        private SolidColorBrush[] colors = new SolidColorBrush[] {Brushes.White, Brushes.Black};

        #endregion
    }

    /// <summary>
    /// Defines an image file.
    /// </summary>
    public class ImageFile
    {
        private string source;

        /// <summary>
        /// Intializes a new instance of ImageFile class.
        /// </summary>
        public ImageFile()
        {
        }

        /// <summary>
        /// Intializes a new instance of ImageFile class.
        /// </summary>
        /// <param name="path">The path of image file.</param>
        public ImageFile(string path)
        {
            // Source has no setter, so this constructor is the only way to give it a value; the
            // parameterless constructor leaves it null.
            this.source = path;
        }

        #region [ Method ]

        /// <summary>
        /// Returns source string.
        /// </summary>
        /// <returns>source string.</returns>
        public override string ToString()
        {
            // Returns null for an ImageFile created without a path.
            return this.Source;
        }

        #endregion


        #region [ Properties ]

        /// <summary>
        /// Gets source property.
        /// </summary>
        public string Source
        {
            get { return this.source; }
        }

        #endregion

    }
}
