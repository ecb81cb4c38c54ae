/*
 * Runs the "Line" property page, which edits a drawing component's stroke settings: colour,
 * transparency, thickness, dash style, arrow heads, round corners and the disjoint flag.
 * InitializeProperty reads the component's current values through GetProperty and shows them in
 * the controls, hiding groups that do not apply to the component's type. While it runs,
 * isPageInitialized is true, so the selection handlers do not send values back. Afterwards each
 * handler passes the changed value to Update by property name and, for visual settings, calls
 * UpdateLineSample. UpdateLineSample rebuilds a preview line with arrow heads on the cvsSampleLine
 * canvas.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors
{
    /// <summary>
    /// Interaction logic for LinePropertyPage.xaml
    /// </summary>
    public partial class LinePropertyPage : PropertiesEditorBase
    {
        /// <summary>
        /// Property names passed to GetProperty and Update; the names must match the component's
        /// property names exactly.
        /// </summary>
        private static String propertyStrokeThickness = "StrokeThickness";
        private static String propertyArrowStartStyle = "ArrowStartStyle";
        private static String propertyArrowEndStyle = "ArrowEndStyle";
        private static String propertyArrowSameStyle = "ArrowSameStyle";
        private static String propertyArrowSize = "ArrowSize";
        private static String propertyStroke = "Stroke";
        /// <summary>
        /// Compared with the component's type name, or its base type's name, to decide which groups
        /// of controls apply.
        /// </summary>
        private static String nameIPCSPathShape = "IPCSPathShape";
        private static String nameIPCSPolyLine = "IPCSPolyLine";
        private static String nameIPCSEllipse = "IPCSEllipse";
        private static String nameIPCSCircle = "IPCSCircle";
        private static String nameIPCSSector = "IPCSSector";
        private static String propertyLineStyle = "LineStyle";
        private static String propertyDisjoint = "Disjoint";
        private static String propertyRoundCorner = "RoundCorner";
        /// <summary>
        /// Compared with the enum ToString of the arrow-head combo items in UpdateLineSample, so
        /// they must match the enum member names.
        /// </summary>
        private static String circleArrowHead = "Circle";
        private static String SquareArrowHead = "Square";
        private static String smallArrowSize = "Small";

        /// <summary>
        /// Stroke to restore when the transparency box is unchecked; TransparentClicked saves the
        /// current stroke here before switching to transparent, and until then it holds the default
        /// stroke.
        /// </summary>
        private Brush oldStroke = Constants.DefaultBrushStroke;

        /// <summary>
        /// Preview paths; UpdateLineSample replaces all three with new instances on every call.
        /// </summary>
        private Path pathLineSample;
        private Path pathArrowEndSample;
        private Path pathArrowStartSample;

        /// <summary>
        /// Constructor for LinePropertyPage
        /// </summary>
        public LinePropertyPage()
        {
            this.InitializeComponent();
            // Links each label to its control, so the label's access key moves focus to that
            // control.
            this.lblStyle.Target = this.cboxLineStyles;
            this.lblThickness.Target = this.lineThicknessValue.tbxValue;
            this.lblArrowStartStyles.Target = this.cboxArrowStartStyles;
            this.lblArrowEndStyles.Target = this.cboxArrowEndStyles;
            this.txtColor.Target = this.strokeColorPicker.btnPicker;
            this.lblArrowHeadSize.Target = this.cboxArrowSize;
            this.txtRoundCorner.Target = this.cboxRoundCorner;
            // Must run before InitializeProperty, which selects items that only exist once the
            // combos are filled.
            this.PopulateChoices();
            this.lineThicknessValue.MaxValue = Constants.MaxLineThickness;
            this.lineThicknessValue.MinValue = Constants.MinLineThickness;
            this.lineThicknessValue.ButtonClicked += this.LineThicknessValueButtonClicked;
            this.lineThicknessValue.TextChanged += this.LineThicknessValueTextChanged;
            this.strokeColorPicker.ColorSelectionChanged += this.StrokeColorPickerSelectionChanged;
        }

        /// <summary>
        /// Initialize properties.
        /// </summary>
        public override void InitializeProperty()
        {
            base.InitializeProperty();

            // categoryName is inherited state; setting it here labels the page as the Line
            // category.
            categoryName = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.PropertyPageLabel_Line;

            // Blocks the selection and colour handlers from writing back while the controls are
            // loaded from the component; it is cleared at the end of this method.
            this.isPageInitialized = true;

            // check if the property editor is for a path shape
            if (Component.GetType().BaseType.Name.Equals(nameIPCSPathShape))
            {
                // check if the property editor is for a polyline
                if (Component.GetType().Name.Equals(nameIPCSPolyLine))
                {
                    // Only a polyline has the Disjoint and RoundCorner properties in this branch,
                    // so they are read only here.
                    this.chkDisjoint.IsChecked = (bool)this.GetProperty(propertyDisjoint);
                    this.cboxRoundCorner.SelectedItem = SelectionItem.GetSelectedItem((RoundCorner)this.GetProperty(propertyRoundCorner), this.cboxRoundCorner);

                    //check if the polyline is disjoint
                    if (chkDisjoint.IsChecked.Value == true)
                    {
                        this.grpRoundCorner.IsEnabled = false;
                        this.cboxRoundCorner.IsEnabled = false;
                    }
                    else
                    {
                        this.grpRoundCorner.IsEnabled = true;
                        this.cboxRoundCorner.IsEnabled = true;
                    }
                }
                else
                {
                    // hide the grpRoundCorner and chkDisjoint panel
                    this.grpRoundCorner.Visibility = Visibility.Collapsed;
                    // Other path shapes still show arrows but neither disjoint nor round-corner
                    // options.
                    this.chkDisjoint.Visibility = Visibility.Collapsed;
                }
                // The arrow-type combos hold raw ArrowHeadType values, so the enum can be assigned
                // directly. The size combo holds SelectionItem wrappers, so it goes through
                // SelectionItem.GetSelectedItem.
                this.cboxArrowEndStyles.SelectedItem = (ArrowHeadType)this.GetProperty(propertyArrowEndStyle);
                this.cboxArrowStartStyles.SelectedItem = (ArrowHeadType)this.GetProperty(propertyArrowStartStyle);
                this.chkSameType.IsChecked = (bool)this.GetProperty(propertyArrowSameStyle);
                this.cboxArrowSize.SelectedItem = SelectionItem.GetSelectedItem((ArrowHeadSize)this.GetProperty(propertyArrowSize), this.cboxArrowSize);
            }
            else
            {
                //check if the property editor is for a circle, ellipse or sector
                if (Component.GetType().Name.Equals(nameIPCSCircle) || Component.GetType().Name.Equals(nameIPCSEllipse) || Component.GetType().Name.Equals(nameIPCSSector))
                {
                    this.grpRoundCorner.Visibility = Visibility.Collapsed;
                }
                else
                {
                    this.cboxRoundCorner.SelectedItem = SelectionItem.GetSelectedItem((RoundCorner)this.GetProperty(propertyRoundCorner), this.cboxRoundCorner);
                }

                // hide the grpArrow and disjoint panel
                this.cboxArrowEndStyles.SelectedItem = ArrowHeadType.None;
                this.cboxArrowStartStyles.SelectedItem = ArrowHeadType.None;
                this.cboxArrowSize.SelectedItem = SelectionItem.GetSelectedItem(ArrowHeadSize.Small, this.cboxArrowSize);

                this.grpArrow.Visibility = Visibility.Collapsed;
                this.chkDisjoint.Visibility = Visibility.Collapsed;
            }

            // StrokeThickness may be null. In that case the thickness control keeps its current
            // value rather than being set to zero.
            if (this.GetProperty(propertyStrokeThickness) != null)
            {
                this.lineThicknessValue.Value = Convert.ToDouble(this.GetProperty(propertyStrokeThickness));
            }

            // A null stroke is allowed; it is handled below as transparent.
            Brush brush = (Brush)this.GetProperty(propertyStroke);
            this.strokeColorPicker.ColorBrush = brush;

            if (this.GetProperty(propertyLineStyle) != null)
            {
                this.cboxLineStyles.SelectedItem = (LineStyle)this.GetProperty(propertyLineStyle);
            }

            // Must follow the thickness load so that the hairline box reflects the loaded value.
            this.CheckLineThickness();

            // check if the stroke is a solid color brush
            if (brush != null)
            {
                // The exact type is compared, so only a SolidColorBrush can count as transparent.
                // For example, a gradient brush leaves the box unchecked and the picker enabled.
                if (brush.GetType().Equals(typeof(SolidColorBrush)))
                {
                    // check if the brush's color is not transparent, then uncheck the transparency checkbox
                    if (!(((SolidColorBrush)brush).Color.Equals(System.Windows.Media.Colors.Transparent)))
                    {
                        this.chkLineTransparent.IsChecked = false;
                        this.strokeColorPicker.IsEnabled = true;
                    }
                    else
                    {
                        this.chkLineTransparent.IsChecked = true;
                        this.strokeColorPicker.IsEnabled = false;
                    }
                }
                else
                {
                    this.chkLineTransparent.IsChecked = false;
                    this.strokeColorPicker.IsEnabled = true;
                }
            }
            else
            {
                // No stroke at all is shown the same way as a transparent one.
                this.chkLineTransparent.IsChecked = true;
                this.strokeColorPicker.IsEnabled = false;
            }

            // For default properties, the arrow group is shown and loaded from stored values
            // whatever the component type, overriding the hiding done above.
            if (IsDefaultProperties)
            {
                this.grpArrow.Visibility = Visibility.Visible;
                this.cboxArrowEndStyles.SelectedItem = (ArrowHeadType)this.GetProperty(propertyArrowEndStyle);
                this.cboxArrowStartStyles.SelectedItem = (ArrowHeadType)this.GetProperty(propertyArrowStartStyle);
                this.chkSameType.IsChecked = (bool)this.GetProperty(propertyArrowSameStyle);
                this.cboxArrowSize.SelectedItem = SelectionItem.GetSelectedItem((ArrowHeadSize)this.GetProperty(propertyArrowSize), this.cboxArrowSize);
            }

            // Drawn while isPageInitialized is still true; the flag is cleared only after the
            // preview exists.
            this.UpdateLineSample();
            this.isPageInitialized = false;
        }

        /// <summary>
        /// Update line sample
        /// </summary>
        public void UpdateLineSample()
        {
            // New Path objects are built on each call, and the canvas is cleared below, so old
            // previews never pile up.
            this.pathLineSample = new Path();
            this.pathArrowEndSample = new Path();
            this.pathArrowStartSample = new Path();
            // Uses the picker's brush rather than the component's stroke, so the preview follows
            // the picker.
            this.UpdateSampleBrush(this.strokeColorPicker.ColorBrush);
            this.pathLineSample.StrokeThickness = this.lineThicknessValue.Value;
            this.pathLineSample.Opacity = 1;

            this.pathArrowEndSample.Opacity = 1;
            this.pathArrowStartSample.Opacity = 1;

            PathGeometry lineSampleGeometry = new PathGeometry();
            PathFigure figSampleLine = new PathFigure();

            LineSegment segSampleLine = new LineSegment();

            // Update the sample location, if thickness greater than 30 move the line down by 10
            if (this.lineThicknessValue.Value > 30)
            {
                segSampleLine.Point = new Point(145, 70);
                figSampleLine.StartPoint = new Point(45, 70);
            }
            else
            {
                segSampleLine.Point = new Point(145, 60);
                figSampleLine.StartPoint = new Point(45, 60);
            }

            figSampleLine.IsClosed = false;
            figSampleLine.IsFilled = false;
            figSampleLine.Segments.Add(segSampleLine);
            lineSampleGeometry.Figures.Add(figSampleLine);
            this.pathLineSample.Data = lineSampleGeometry;

            // Must come after pathLineSample has its thickness, because DrawLine passes the
            // current thickness to the dash converter.
            this.DrawLine((LineStyle)this.cboxLineStyles.SelectedItem);

            Point start;
            Point end;
            PathGeometry startGeo;
            PathGeometry endGeo;
            double thickness;

            // Don't adjust the thickness if:
            // 1) Thickness less than 30
            // 2) Both sides have square arrow heads
            // 3) Both sides have circle arrow heads
            // 4) Arrow size is NOT small
            // Otherwise, adjust the thickness to 30 so that the arrow will not be malformed
            if (lineThicknessValue.Value < 30 || (cboxArrowEndStyles.SelectedItem.ToString() == SquareArrowHead && cboxArrowStartStyles.SelectedItem.ToString() == SquareArrowHead) || (cboxArrowEndStyles.SelectedItem.ToString() == circleArrowHead && cboxArrowStartStyles.SelectedItem.ToString() == circleArrowHead) || cboxArrowSize.SelectedItem.ToString() != smallArrowSize)
            {
                thickness = this.lineThicknessValue.Value;
            }
            else
            {
                thickness = 30;
            }

            // Returns the start and end arrow geometries together with new start and end points
            // for the line, computed from the sample geometry and the chosen thickness.
            ArrowHeadElement.GetArrowHeads((ArrowHeadType)this.cboxArrowStartStyles.SelectedItem, (ArrowHeadType)this.cboxArrowEndStyles.SelectedItem, (ArrowHeadSize)((SelectionItem)this.cboxArrowSize.SelectedItem).ItemValue, thickness, lineSampleGeometry, 100, false, out startGeo, out endGeo, out start, out end);

            // set the new start and end point for the line
            figSampleLine.StartPoint = start;
            segSampleLine.Point = end;

            this.pathArrowEndSample.Data = endGeo;
            this.pathArrowStartSample.Data = startGeo;

            // Removes every earlier child. The children are re-added start arrow, line, end arrow,
            // and later children draw on top of earlier ones.
            this.cvsSampleLine.Children.RemoveRange(0, this.cvsSampleLine.Children.Count);
            this.cvsSampleLine.Children.Add(this.pathArrowStartSample);
            this.cvsSampleLine.Children.Add(this.pathLineSample);
            this.cvsSampleLine.Children.Add(this.pathArrowEndSample);
        }

        /// <summary>
        /// Draw line
        /// </summary>
        /// <param name="style">LineStyle</param>
        public void DrawLine(LineStyle style)
        {
            // The converter turns the style and thickness into a dash pattern; the thickness is
            // included so the dashes scale with the line width.
            LineStyleConverter converter = new LineStyleConverter();
            object[] parameters = { style, this.lineThicknessValue.Value };

            this.pathLineSample.StrokeDashArray = (DoubleCollection)converter.Convert(parameters, typeof(DoubleCollection), null, null);
        }

        /// <summary>
        /// Update the sample brush
        /// </summary>
        /// <param name="brush">Brush</param>
        public void UpdateSampleBrush(Brush brush)
        {
            // When the picker's colour name is "Black", the preview uses white for stroke and
            // fill, and the brush argument is ignored.
            if (this.strokeColorPicker.ColorName.Equals("Black"))
            {
                this.pathLineSample.Stroke = Brushes.White;
                this.pathArrowEndSample.Stroke = Brushes.White;
                this.pathArrowStartSample.Stroke = Brushes.White;
                this.pathLineSample.Fill = Brushes.White;
                this.pathArrowEndSample.Fill = Brushes.White;
                this.pathArrowStartSample.Fill = Brushes.White;
            }
            else
            {
                // The same brush is used for both stroke and fill, so filled arrow heads match the
                // line.
                this.pathLineSample.Stroke = brush;
                this.pathArrowEndSample.Stroke = brush;
                this.pathArrowStartSample.Stroke = brush;
                this.pathLineSample.Fill = brush;
                this.pathArrowEndSample.Fill = brush;
                this.pathArrowStartSample.Fill = brush;
            }
        }

        /// <summary>
        /// Populate choices.
        /// </summary>
        public void PopulateChoices()
        {
            this.cboxLineStyles.Items.Clear();

            // Line styles and arrow types are added as raw enum values. This lets handlers cast
            // SelectedItem straight to the enum and compare its ToString with the arrow-head name
            // fields.
            foreach (object item in Enum.GetValues(typeof(LineStyle)))
            {
                this.cboxLineStyles.Items.Add(item);
            }

            this.cboxArrowStartStyles.Items.Clear();
            this.cboxArrowEndStyles.Items.Clear();

            foreach (object item in Enum.GetValues(typeof(ArrowHeadType)))
            {
                this.cboxArrowEndStyles.Items.Add(item);
                this.cboxArrowStartStyles.Items.Add(item);
            }

            this.cboxArrowSize.Items.Clear();
            // Size and round-corner items are SelectionItem wrappers showing a localized name
            // through DisplayMemberPath, so handlers read ItemValue to get the enum back.
            this.cboxArrowSize.DisplayMemberPath = SelectionItem.DisplayMemberPath;

            foreach (Object item in Enum.GetValues(typeof(ArrowHeadSize)))
            {
                this.cboxArrowSize.Items.Add(new SelectionItem(item, GetLocalizedEnumDisplayName(typeof(ArrowHeadSize), item)));
            }

            this.cboxRoundCorner.Items.Clear();
            this.cboxRoundCorner.DisplayMemberPath = SelectionItem.DisplayMemberPath;

            foreach (Object item in Enum.GetValues(typeof(RoundCorner)))
            {
                this.cboxRoundCorner.Items.Add(new SelectionItem(item, GetLocalizedEnumDisplayName(typeof(RoundCorner), item)));
            }
        }

        /// <summary>
        /// Treats a thickness of exactly 1 as a hairline: the box is checked and the numeric
        /// control disabled. Example: 1 checks the box, while 1.5 or 2 unchecks it.
        /// </summary>
        private void CheckLineThickness()
        {
            // Update the checkbox state depending on the thickness state
            if (this.lineThicknessValue.Value == 1)
            {
                this.chkHairline.IsChecked = true;
                this.lineThicknessValue.IsEnabled = false;
            }
            else
            {
                this.chkHairline.IsChecked = false;
                this.lineThicknessValue.IsEnabled = true;
            }
        }

        private void StrokeColorPickerSelectionChanged(object sender, EventArgs e)
        {
            // Ignored while InitializeProperty is loading the picker, so loading does not write
            // the stroke back.
            if (!this.isPageInitialized)
            {
                this.Update(propertyStroke, this.strokeColorPicker.ColorBrush);
                this.UpdateLineSample();
            }
        }

        private void LineThicknessValueTextChanged(object sender, EventArgs e)
        {
            // Guarded by IsLoaded instead of isPageInitialized, so text changes before the page is
            // loaded are not pushed to the component.
            if (this.IsLoaded)
            {
                this.CheckLineThickness();
                // UpdateNumericUpDownValue is inherited; it is given the control and the
                // StrokeThickness name.
                this.UpdateNumericUpDownValue(this.lineThicknessValue, propertyStrokeThickness);
                this.UpdateLineSample();
            }
        }

        /// <summary>
        /// Runs on the up/down buttons with no initialization guard, writing the control's value
        /// directly as the thickness.
        /// </summary>
        private void LineThicknessValueButtonClicked(object sender, EventArgs e)
        {
            this.CheckLineThickness();
            this.Update(propertyStrokeThickness, this.lineThicknessValue.Value);
            this.UpdateLineSample();
        }

        private void ArrowStartStyleChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // get the selected item
            ComboBox cb = (ComboBox)sender;

            // validate that the item is not empty
            if (cb.SelectedIndex != -1 && !this.isPageInitialized)
            {
                // Update the arrow head styles
                this.Update(propertyArrowStartStyle, cb.SelectedItem);

                // check if the both arrows should have the same value
                if (this.chkSameType.IsChecked.Value == true)
                {
                    // change the other to the same value
                    this.cboxArrowEndStyles.SelectedItem = (ArrowHeadType)this.GetProperty(propertyArrowEndStyle);
                }

                this.UpdateLineSample();
            }
        }

        private void ArrowEndStyleChanged(object sender, SelectionChangedEventArgs e)
        {
            // get the selected item
            ComboBox cb = (ComboBox)sender;

            // validate that the item is not empty
            if (cb.SelectedIndex != -1 && !this.isPageInitialized)
            {
                // Update the arrow head styles
                this.Update(propertyArrowEndStyle, cb.SelectedItem);

                // check if the both arrows should have the same value
                if (this.chkSameType.IsChecked.Value == true)
                {
                    // change the other to the same value
                    this.cboxArrowStartStyles.SelectedItem = (ArrowHeadType)this.GetProperty(propertyArrowStartStyle);
                }

                this.UpdateLineSample();
            }
        }

        private void ArrowSizeChanged(object sender, SelectionChangedEventArgs e)
        {
            // get the selected item
            ComboBox cb = (ComboBox)sender;

            // validate that the item is not empty
            if (cb.SelectedIndex != -1 && !this.isPageInitialized)
            {
                // Update arrow head size
                this.Update(propertyArrowSize, ((SelectionItem)cb.SelectedItem).ItemValue);
                this.UpdateLineSample();
            }
        }

        private void RoundCornerChanged(object sender, SelectionChangedEventArgs e)
        {
            // get the selected item
            ComboBox cb = (ComboBox)sender;

            // validate that the item is not empty
            if (cb.SelectedIndex != -1 && !this.isPageInitialized)
            {
                // Update round corner
                this.Update(propertyRoundCorner, ((SelectionItem)cb.SelectedItem).ItemValue);
            }
        }

        private void LineStyleChanged(object sender, SelectionChangedEventArgs e)
        {
            // get the selected item
            ComboBox cb = (ComboBox)sender;

            // validate that the item is not empty
            if (cb.SelectedIndex != -1 && !this.isPageInitialized)
            {
                // Update line style
                this.Update(propertyLineStyle, cb.SelectedItem);
                this.UpdateLineSample();
            }
        }

        private void IsSameStyleClicked(object sender, RoutedEventArgs e)
        {
            // Check if the checkbox is checked
            if (this.chkSameType.IsChecked.Value == true)
            {
                this.Update(propertyArrowSameStyle, true);
                this.cboxArrowEndStyles.SelectedItem = (ArrowHeadType)this.GetProperty(propertyArrowEndStyle);
            }
            else
            {
                this.Update(propertyArrowSameStyle, false);
            }
        }

        private void TransparentClicked(object sender, RoutedEventArgs e)
        {
            // check if the transparent checkbox is checked
            if (this.chkLineTransparent.IsChecked.Value == true)
            {
                // The current stroke is kept before it is replaced, so unchecking the box can
                // restore it.
                this.oldStroke = (Brush)this.GetProperty(propertyStroke);
                this.strokeColorPicker.IsEnabled = false;
                // update the stroke to transparent
                this.Update(propertyStroke, System.Windows.Media.Brushes.Transparent);
                // Only the preview brush is refreshed here, not the whole sample.
                this.UpdateSampleBrush(Brushes.Transparent);
            }
            else
            {
                // Restores the stroke saved when the box was checked, or the default stroke if it
                // was never checked on this page.
                this.strokeColorPicker.ColorBrush = this.oldStroke;
                this.strokeColorPicker.IsEnabled = true;
                // update the stroke to selected color 
                this.Update(propertyStroke, this.strokeColorPicker.ColorBrush);
                this.UpdateSampleBrush(this.strokeColorPicker.ColorBrush);
            }
        }

        private void HairlineClicked(object sender, RoutedEventArgs e)
        {
            // check if it's hair line
            if (this.chkHairline.IsChecked.Value == true)
            {
                // disable lineThicknessValue component
                this.lineThicknessValue.IsEnabled = false;
                // Setting the control to 1 keeps it in step with the hairline rule in
                // CheckLineThickness; the value is also written as a double.
                this.lineThicknessValue.Value = 1;
                this.Update(propertyStrokeThickness, 1d);
                this.UpdateLineSample();
            }
            else
            {
                // enable lineThicknessValue component
                this.lineThicknessValue.IsEnabled = true;
            }
        }

        private void DisjointClicked(object sender, RoutedEventArgs e)
        {
            // check if the disjoint checkbox is checked
            if (this.chkDisjoint.IsChecked.Value == true)
            {
                // Matches the rule in InitializeProperty: while disjoint is on, round-corner
                // controls are disabled but their value is left unchanged.
                this.grpRoundCorner.IsEnabled = false;
                this.cboxRoundCorner.IsEnabled = false;

                this.Update(propertyDisjoint, true);
            }
            else
            {
                this.grpRoundCorner.IsEnabled = true;
                this.cboxRoundCorner.IsEnabled = true;

                this.Update(propertyDisjoint, false);
            }
        }
    }
}
