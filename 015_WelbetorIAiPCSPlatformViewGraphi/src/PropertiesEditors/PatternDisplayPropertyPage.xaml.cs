/*
 * Lets the user choose one of a fixed list of pattern brushes and two colors, shows the result on
 * a canvas and writes it back as a brush property of the edited item. The constructor fills the
 * list from named resources and connects both color pickers to one handler. InitializeProperty
 * reads the stored brush through SetPattern, turning it into picker colors and a list selection
 * while isPageInitialized blocks the rebuild in PatternSelected. Later list or color changes go
 * through PatternColorSelectionChanged, which rebuilds the brush in ModifyPattern, shows it and
 * stores it. SolidColor1 and SolidColor carry the foreground and background colors between
 * SetPattern and ModifyPattern.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    using System;
    using System.Windows.Media;

    /// <summary>
    /// Provides handling of the pattern property page.
    /// </summary>
    public partial class PatternDisplayPropertyPage : DisplayPropertiesEditorBase
    {
        /// <summary>
        /// Index 0 holds the foreground color and index 1 the background color; SetPattern resets
        /// them to black and white before reading the stored brush.
        /// </summary>
        private SolidColorBrush[] colors = new SolidColorBrush[2] { Brushes.Black, Brushes.White };

        /// <summary>
        /// Parameterless constructor. Initialize component and initializer.
        /// </summary>
        public PatternDisplayPropertyPage()
            : base()
        {
            this.InitializeComponent();
            this.txtPattern.Target = this.lbxPatterns;
            // The list is filled here, before any handler is attached, because ModifyPattern casts
            // the selected value to FillBrush.
            this.PopulatePatternSelection();

            // Both pickers share one handler, so changing either color rebuilds and stores the
            // whole pattern with the current list selection.
            this.foregroundColorPicker.ColorSelectionChanged += new EventHandler(this.PatternColorSelectionChanged);
            this.backgroundColorPicker.ColorSelectionChanged += new EventHandler(this.PatternColorSelectionChanged);
            this.Loaded += new System.Windows.RoutedEventHandler(this.PatternDisplayPropertyPage_Loaded);
            this.Unloaded += new System.Windows.RoutedEventHandler(this.PatternDisplayPropertyPage_Unloaded);
        }

        /// <summary>
        /// Handles the unloaded event of the page.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        /// <returns>void</returns>
        private void PatternDisplayPropertyPage_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Removes the Loaded handler on unload, so the page does not run its Loaded setup
            // again if it is loaded later.
            this.Loaded -= new System.Windows.RoutedEventHandler(this.PatternDisplayPropertyPage_Loaded);
        }


        /// <summary>
        /// Handles the loaded event of the page.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        /// <returns>void</returns>
        private void PatternDisplayPropertyPage_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Unsubscribes this page's designer_ComponentChanged from the designer's
            // ComponentChanged event; the null check covers a page that has no designer.
            if (this.designer != null)
            {
                this.designer.ComponentChanged -= new Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentChangedEventHandler(this.designer_ComponentChanged);
            }

            this.PopulateStackRadioButtons(this.stackButtons);
            // SetPattern clears the selection when the stored brush is not a pattern, so the first
            // pattern is selected here as a fallback.
            if (this.lbxPatterns.SelectedIndex == -1)
            {
                this.lbxPatterns.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Initializes the property.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();
            this.categoryName = Properties.Resources.PropertyPageLabel_Pattern;
            // The flag is raised only while SetPattern runs, so the selection changes it makes in
            // lbxPatterns do not call PatternColorSelectionChanged and overwrite the stored brush
            // with the value just read.
            this.isPageInitialized = true;
            this.SetPattern();
            this.isPageInitialized = false;
        }

        /// <summary>
        /// Builds the pattern brush from the selected pattern and the chosen colors.
        /// </summary>
        /// <returns>Returns ModifyPattern.</returns>
        private DrawingBrush ModifyPattern()
        {
            // Falling back to the first entry means SelectedValue is not null when it is cast to
            // FillBrush below.
            if (this.lbxPatterns.SelectedIndex == -1)
            {
                this.lbxPatterns.SelectedIndex = 0;
            }

            FillBrush fillBrush = (FillBrush)this.lbxPatterns.SelectedValue;
            // Both casts expect the pickers to hold SolidColorBrush values; any other brush type
            // makes them throw.
            this.SetColorPickerProperties(fillBrush.Style, ((SolidColorBrush)this.foregroundColorPicker.ColorBrush).Color, ((SolidColorBrush)this.backgroundColorPicker.ColorBrush).Color);
            Welbetor.IA.iPCS.Platform.View.Graphic.Common.BrushExtension.iPCSBrushExtension brushExtension = new Welbetor.IA.iPCS.Platform.View.Graphic.Common.BrushExtension.iPCSBrushExtension();
            brushExtension.Style = fillBrush.Style;
            brushExtension.Color2 = this.backgroundColorPicker.ColorName;
            brushExtension.Color1 = this.foregroundColorPicker.ColorName;
            // SolidColor1 is updated only when the foreground name differs from nameBlack, so
            // choosing that color leaves the previous SolidColor1 in place.
            if (!this.foregroundColorPicker.ColorName.Equals(nameBlack))
            {
                this.SolidColor1 = this.foregroundColorPicker.ColorBrush;
            }

            this.SolidColor = this.backgroundColorPicker.ColorBrush;
            // ProvideValue is called with no service provider, and its result is cast to
            // DrawingBrush.
            DrawingBrush pattern = (DrawingBrush)brushExtension.ProvideValue(null);
            return pattern;
        }

        /// <summary>
        /// Sets the pattern.
        /// </summary>
        private void SetPattern()
        {
            bool bSwitchColor = false;
            this.cvsPatternSample.Background = Brushes.White;
            this.colors[0] = Brushes.Black;
            this.colors[1] = Brushes.White;
            if (this.SolidColor1 != null)
            {
                this.colors[0] = this.SolidColor1 as SolidColorBrush;
            }

            if (this.SolidColor != null)
            {
                this.colors[1] = this.SolidColor as SolidColorBrush;
            }

            // Only a DrawingBrush whose drawing is a DrawingGroup and whose first child is not
            // filled with a LinearGradientBrush is treated as a pattern; its colors, preview and
            // list item are taken over. Other stored brushes, or no brush, clear the list
            // selection.
            object oPatternBrush = this.GetBrushProperty(this.SeriesIndex, this.PropertyName);
            if (oPatternBrush != null)
            {
                Brush brush = (Brush)oPatternBrush;
                if (brush.GetType().Equals(typeof(DrawingBrush)))
                {
                    DrawingBrush pattern = (DrawingBrush)brush;
                    if (pattern.Drawing.GetType().Equals(typeof(DrawingGroup)))
                    {
                        DrawingGroup drawingGroup = (DrawingGroup)pattern.Drawing;
                        // The first child of the group is cast to GeometryDrawing, so a group
                        // whose first child is another drawing type throws here.
                        GeometryDrawing colorDefinition = (GeometryDrawing)drawingGroup.Children[0];
                        // A gradient-filled first child changes nothing: the selection stays as it
                        // was and the pickers keep the default or SolidColor values.
                        if (!colorDefinition.Brush.GetType().Equals(typeof(LinearGradientBrush)))
                        {
                            this.colors = this.GetDrawingBrushColors(brush);
                            this.cvsPatternSample.Background = pattern;
                            this.SetSelectedItem(brush, this.lbxPatterns);
                        }
                    }
                    else
                    {
                        this.lbxPatterns.SelectedIndex = -1;
                    }
                }
                else if (brush.GetType().Equals(typeof(GradientBrush)))
                {
                    this.lbxPatterns.SelectedIndex = -1;
                    Color foregroundColor = this.colors[0].Color;
                    if (foregroundColor.Equals(Colors.White))
                    {
                        if (this.colors[1].Color.Equals(Colors.Black))
                        {
                            bSwitchColor = true;
                        }
                    }
                }
                else
                {
                    this.lbxPatterns.SelectedIndex = -1;
                }
            }
            else
            {
                this.lbxPatterns.SelectedIndex = -1;
            }

            // When bSwitchColor is set, colors[1] goes to the foreground picker and colors[0] to
            // the background picker; otherwise the array order is kept.
            if (bSwitchColor)
            {
                this.foregroundColorPicker.ColorBrush = this.colors[1];
                this.backgroundColorPicker.ColorBrush = this.colors[0];
            }
            else
            {
                this.foregroundColorPicker.ColorBrush = this.colors[0];
                this.backgroundColorPicker.ColorBrush = this.colors[1];
            }

            // Same rule as in ModifyPattern: a foreground named nameBlack does not replace
            // SolidColor1.
            if (!this.foregroundColorPicker.ColorName.Equals(nameBlack))
            {
                this.SolidColor1 = this.foregroundColorPicker.ColorBrush;
            }

            this.SolidColor = this.backgroundColorPicker.ColorBrush;
            this.lbxPatterns.ScrollIntoView(this.lbxPatterns.SelectedItem);
        }

        /// <summary>
        /// Pattern selected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The Selection Changed Event Args.</param>
        /// <returns>void.</returns>
        public void PatternSelected(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ListBox patternList = (System.Windows.Controls.ListBox)sender;
            if (patternList.SelectedIndex != -1)
            {
                // During InitializeProperty the flag is set, so selections made while reading the
                // stored brush do not rebuild or write it.
                if (!this.isPageInitialized)
                {
                    this.PatternColorSelectionChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Patterns the color selection changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <returns>void</returns>
        private void PatternColorSelectionChanged(object sender, System.EventArgs e)
        {
            // ModifyPattern also pushes the colors into the pickers and the SolidColor properties
            // before it returns the new brush.
            DrawingBrush pattern = this.ModifyPattern();
            this.cvsPatternSample.Background = pattern;
            this.SetBrushProperty(this.SeriesIndex, this.PropertyName, pattern);
        }

        /// <summary>
        /// Populates the pattern selection.
        /// </summary>
        public void PopulatePatternSelection()
        {
            this.lbxPatterns.Items.Clear();
            Welbetor.IA.iPCS.Platform.View.Graphic.Common.BrushExtension.BrushResources brush = new Welbetor.IA.iPCS.Platform.View.Graphic.Common.BrushExtension.BrushResources();
            brush.InitializeComponent();

            // Loads 53 resources in order: index 0 gives "Pattern_0001" through the four-digit
            // format, and index 52 gives "Pattern_0053", so a list position equals the resource
            // number minus one.
            for (int index = 0; index < 53; index++)
            {
                string patternName = "Pattern_" + string.Format("{0:D4}", index + 1);
                DrawingBrush pattern = (DrawingBrush)brush.FindResource(patternName);
                this.lbxPatterns.Items.Add(new FillBrush(pattern, patternName));
            }
        }
    }
}
