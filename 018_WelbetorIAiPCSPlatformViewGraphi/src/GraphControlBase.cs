/*
 * Holds the layout and look shared by graph controls as dependency properties, so styles, bindings
 * and the control template can read them, and a change re-arranges or repaints the control. The
 * positions and sizes of the title, drawing area and legend affect both arrange and render; most
 * of the other properties affect render only. The static constructor points the control at its
 * default style and gives it a fixed default size. When a template is applied, the title part is
 * looked up and its SizeChanged event feeds the two read-only TextActual properties, so they
 * follow the title's rendered size after each layout pass that changes it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Domain Control <br/>
    /// Base class of the graphs: the layout of the title, drawing area and legend inside the
    /// control (moved and resized by the edit adorners), the axis look, and the edit mode.
    /// The template part "PART_Title" reports the title's rendered size.
    /// </summary>
    public class GraphControlBase : DomainControlBase
    {
        /// <summary>
        /// Name of the template part that shows the title.
        /// </summary>
        private const string TitlePartName = "PART_Title";

        /// <summary>
        /// Minimum number of data definitions of a series.
        /// </summary>
        protected static readonly int MinimumDataDefinitionCount = Constants.MinDataDefinitionCount;

        /// <summary>
        /// Maximum number of data definitions of a series.
        /// </summary>
        protected static readonly int MaximumDataDefinitionCount = Constants.MaxDataDefinitionCount;

        /// <summary>
        /// RegisterReadOnly hands back a key instead of a public identifier; because the key is
        /// private, only this class can write the value, through SetValue with the key. Calling
        /// SetValue with the public TextActualWidthProperty throws in WPF. The value stays at 0
        /// until a template with the title part has been applied.
        /// </summary>
        private static readonly DependencyPropertyKey TextActualWidthPropertyKey = DependencyProperty.RegisterReadOnly(
            "TextActualWidth", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(0d));

        /// <summary>
        /// Same pattern as the width key; the height also stays at 0 when the template has no title
        /// part.
        /// </summary>
        private static readonly DependencyPropertyKey TextActualHeightPropertyKey = DependencyProperty.RegisterReadOnly(
            "TextActualHeight", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(0d));

        /// <summary>
        /// Public identifier taken from the key, so outside code and bindings can read the value or
        /// listen for its changes but cannot set it.
        /// </summary>
        public static readonly DependencyProperty TextActualWidthProperty = TextActualWidthPropertyKey.DependencyProperty;

        public static readonly DependencyProperty TextActualHeightProperty = TextActualHeightPropertyKey.DependencyProperty;

        /// <summary>
        /// No metadata options are set, so changing this flag neither re-arranges nor repaints the
        /// control; it defaults to false.
        /// </summary>
        public static readonly DependencyProperty AllowValueChangedEventProperty = DependencyProperty.Register(
            "AllowValueChangedEvent", typeof(bool), typeof(GraphControlBase), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// AffectsRender makes a change of mode repaint the control, so the template can switch
        /// between its move and point-editing looks; the default mode is MoveControl.
        /// </summary>
        public static readonly DependencyProperty EditModeProperty = DependencyProperty.Register(
            "EditMode", typeof(BasicShapeEditMode), typeof(GraphControlBase), new FrameworkPropertyMetadata(BasicShapeEditMode.MoveControl, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Only AffectsRender is set here, so the metadata alone does not invalidate arrange when
        /// the flag flips; defaults to false.
        /// </summary>
        public static readonly DependencyProperty ShowGraphAreaOnlyProperty = DependencyProperty.Register(
            "ShowGraphAreaOnly", typeof(bool), typeof(GraphControlBase), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// This and the next seven location and size properties carry AffectsArrange and
        /// AffectsRender, so each new value re-runs arrange and repaints, and the area follows at
        /// once when its position is changed. No validation or coerce callback is registered, so
        /// any double, negative or NaN included, is stored as given.
        /// </summary>
        public static readonly DependencyProperty GraphAreaLocationXProperty = DependencyProperty.Register(
            "GraphAreaLocationX", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(Constants.DefaultGraphAreaLocationX, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty GraphAreaLocationYProperty = DependencyProperty.Register(
            "GraphAreaLocationY", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(Constants.DefaultGraphAreaLocationY, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Width and height share Constants.DefaultGraphAreaSize as their default, so a new drawing
        /// area starts square until one of them is set.
        /// </summary>
        public static readonly DependencyProperty GraphAreaWidthProperty = DependencyProperty.Register(
            "GraphAreaWidth", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(Constants.DefaultGraphAreaSize, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty GraphAreaHeightProperty = DependencyProperty.Register(
            "GraphAreaHeight", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(Constants.DefaultGraphAreaSize, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The legend's rectangle has its own four properties, independent of the drawing area's,
        /// so the two can be placed and sized separately or overlap.
        /// </summary>
        public static readonly DependencyProperty LegendLocationXProperty = DependencyProperty.Register(
            "LegendLocationX", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(Constants.DefaultLegendLocationX, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty LegendLocationYProperty = DependencyProperty.Register(
            "LegendLocationY", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(Constants.DefaultLegendLocationY, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty LegendWidthProperty = DependencyProperty.Register(
            "LegendWidth", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(Constants.DefaultLegendWidth, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty LegendHeightProperty = DependencyProperty.Register(
            "LegendHeight", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(Constants.DefaultLegendHeight, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// A Visibility rather than a bool, so the template can use it as is; changing it only
        /// repaints.
        /// </summary>
        public static readonly DependencyProperty LegendVisibilityProperty = DependencyProperty.Register(
            "LegendVisibility", typeof(Visibility), typeof(GraphControlBase), new FrameworkPropertyMetadata(Visibility.Visible, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Only the title's position is stored; its size is not set here but measured from the
        /// title part into TextActualWidth and TextActualHeight.
        /// </summary>
        public static readonly DependencyProperty TextLocationXProperty = DependencyProperty.Register(
            "TextLocationX", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(Constants.DefaultTextLocationX, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty TextLocationYProperty = DependencyProperty.Register(
            "TextLocationY", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(Constants.DefaultTextLocationY, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Changing the title text repaints; the title part's new size then reaches TextActualWidth
        /// and TextActualHeight through its SizeChanged event.
        /// </summary>
        public static readonly DependencyProperty TextContentProperty = DependencyProperty.Register(
            "TextContent", typeof(string), typeof(GraphControlBase), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty TextVisibilityProperty = DependencyProperty.Register(
            "TextVisibility", typeof(Visibility), typeof(GraphControlBase), new FrameworkPropertyMetadata(Visibility.Visible, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Defaults to ShowGridLines.None, so a new graph shows no grid lines until this is set.
        /// </summary>
        public static readonly DependencyProperty ShowGridLinesProperty = DependencyProperty.Register(
            "ShowGridLines", typeof(ShowGridLines), typeof(GraphControlBase), new FrameworkPropertyMetadata(ShowGridLines.None, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Defaults to 1; no coercion is registered, so the value is stored as given.
        /// </summary>
        public static readonly DependencyProperty AxisOpacityProperty = DependencyProperty.Register(
            "AxisOpacity", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(1d, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// SystemFonts.MessageFontFamily is read once, when this static field is initialized; a
        /// later change of the system font does not change this default.
        /// </summary>
        public static readonly DependencyProperty AxisLabelFontFamilyProperty = DependencyProperty.Register(
            "AxisLabelFontFamily", typeof(FontFamily), typeof(GraphControlBase), new FrameworkPropertyMetadata(SystemFonts.MessageFontFamily, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// As with the font family, the system message font size is captured once as the default.
        /// </summary>
        public static readonly DependencyProperty AxisLabelFontSizeProperty = DependencyProperty.Register(
            "AxisLabelFontSize", typeof(double), typeof(GraphControlBase), new FrameworkPropertyMetadata(SystemFonts.MessageFontSize, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty AxisLabelFontStretchProperty = DependencyProperty.Register(
            "AxisLabelFontStretch", typeof(FontStretch), typeof(GraphControlBase), new FrameworkPropertyMetadata(FontStretches.Normal, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty AxisLabelFontStyleProperty = DependencyProperty.Register(
            "AxisLabelFontStyle", typeof(FontStyle), typeof(GraphControlBase), new FrameworkPropertyMetadata(FontStyles.Normal, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty AxisLabelFontWeightProperty = DependencyProperty.Register(
            "AxisLabelFontWeight", typeof(FontWeight), typeof(GraphControlBase), new FrameworkPropertyMetadata(FontWeights.Normal, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// A null default means the axis labels have no text decorations until a collection is set.
        /// </summary>
        public static readonly DependencyProperty AxisLabelTextDecorationsProperty = DependencyProperty.Register(
            "AxisLabelTextDecorations", typeof(TextDecorationCollection), typeof(GraphControlBase), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The title part of the current template, kept so its SizeChanged handler can be detached
        /// when a new template replaces it; null while the template has no suitable part.
        /// </summary>
        private FrameworkElement titleElement;

        /// <summary>
        /// Runs once for the type, before the first instance is created, so the overrides below
        /// hold for every GraphControlBase and for derived types that do not override the same
        /// metadata themselves.
        /// </summary>
        static GraphControlBase()
        {
            // Makes WPF look up the theme style keyed by this type; without it the style of
            // DomainControlBase would be used.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GraphControlBase), new FrameworkPropertyMetadata(typeof(GraphControlBase)));
            // FrameworkElement's default width is NaN, which sizes to content; this gives the
            // graph a fixed default width, while an explicitly set Width still takes precedence.
            WidthProperty.OverrideMetadata(typeof(GraphControlBase), new FrameworkPropertyMetadata(Constants.DefaultGraphControlSize));
            HeightProperty.OverrideMetadata(typeof(GraphControlBase), new FrameworkPropertyMetadata(Constants.DefaultGraphControlSize));
        }

        /// <summary>
        /// Edit mode of the graph in the designer: moving its areas, or editing points.
        /// </summary>
        public BasicShapeEditMode EditMode
        {
            get { return (BasicShapeEditMode)this.GetValue(EditModeProperty); }
            // Styles, bindings and animations write through the dependency property, bypassing
            // this setter, so no logic may be added to these wrappers.
            set { this.SetValue(EditModeProperty, value); }
        }

        /// <summary>
        /// When true only the drawing area is shown and it fills the control.
        /// </summary>
        public bool ShowGraphAreaOnly
        {
            get { return (bool)this.GetValue(ShowGraphAreaOnlyProperty); }
            set { this.SetValue(ShowGraphAreaOnlyProperty, value); }
        }

        /// <summary>
        /// Left of the drawing area inside the control.
        /// </summary>
        public double GraphAreaLocationX
        {
            get { return (double)this.GetValue(GraphAreaLocationXProperty); }
            set { this.SetValue(GraphAreaLocationXProperty, value); }
        }

        /// <summary>
        /// Top of the drawing area inside the control.
        /// </summary>
        public double GraphAreaLocationY
        {
            get { return (double)this.GetValue(GraphAreaLocationYProperty); }
            set { this.SetValue(GraphAreaLocationYProperty, value); }
        }

        /// <summary>
        /// Width of the drawing area.
        /// </summary>
        public double GraphAreaWidth
        {
            get { return (double)this.GetValue(GraphAreaWidthProperty); }
            set { this.SetValue(GraphAreaWidthProperty, value); }
        }

        /// <summary>
        /// Height of the drawing area.
        /// </summary>
        public double GraphAreaHeight
        {
            get { return (double)this.GetValue(GraphAreaHeightProperty); }
            set { this.SetValue(GraphAreaHeightProperty, value); }
        }

        /// <summary>
        /// Left of the legend inside the control.
        /// </summary>
        public double LegendLocationX
        {
            get { return (double)this.GetValue(LegendLocationXProperty); }
            set { this.SetValue(LegendLocationXProperty, value); }
        }

        /// <summary>
        /// Top of the legend inside the control.
        /// </summary>
        public double LegendLocationY
        {
            get { return (double)this.GetValue(LegendLocationYProperty); }
            set { this.SetValue(LegendLocationYProperty, value); }
        }

        /// <summary>
        /// Width of the legend.
        /// </summary>
        public double LegendWidth
        {
            get { return (double)this.GetValue(LegendWidthProperty); }
            set { this.SetValue(LegendWidthProperty, value); }
        }

        /// <summary>
        /// Height of the legend.
        /// </summary>
        public double LegendHeight
        {
            get { return (double)this.GetValue(LegendHeightProperty); }
            set { this.SetValue(LegendHeightProperty, value); }
        }

        /// <summary>
        /// Whether the legend is shown.
        /// </summary>
        public Visibility LegendVisibility
        {
            get { return (Visibility)this.GetValue(LegendVisibilityProperty); }
            set { this.SetValue(LegendVisibilityProperty, value); }
        }

        /// <summary>
        /// Left of the title inside the control.
        /// </summary>
        public double TextLocationX
        {
            get { return (double)this.GetValue(TextLocationXProperty); }
            set { this.SetValue(TextLocationXProperty, value); }
        }

        /// <summary>
        /// Top of the title inside the control.
        /// </summary>
        public double TextLocationY
        {
            get { return (double)this.GetValue(TextLocationYProperty); }
            set { this.SetValue(TextLocationYProperty, value); }
        }

        /// <summary>
        /// Title of the graph.
        /// </summary>
        public string TextContent
        {
            get { return (string)this.GetValue(TextContentProperty); }
            set { this.SetValue(TextContentProperty, value); }
        }

        /// <summary>
        /// Whether the title is shown.
        /// </summary>
        public Visibility TextVisibility
        {
            get { return (Visibility)this.GetValue(TextVisibilityProperty); }
            set { this.SetValue(TextVisibilityProperty, value); }
        }

        /// <summary>
        /// Which grid lines the drawing area shows.
        /// </summary>
        public ShowGridLines ShowGridLines
        {
            get { return (ShowGridLines)this.GetValue(ShowGridLinesProperty); }
            set { this.SetValue(ShowGridLinesProperty, value); }
        }

        /// <summary>
        /// Opacity of the axes.
        /// </summary>
        public double AxisOpacity
        {
            get { return (double)this.GetValue(AxisOpacityProperty); }
            set { this.SetValue(AxisOpacityProperty, value); }
        }

        /// <summary>
        /// Font family of the axis labels.
        /// </summary>
        public FontFamily AxisLabelFontFamily
        {
            get { return (FontFamily)this.GetValue(AxisLabelFontFamilyProperty); }
            set { this.SetValue(AxisLabelFontFamilyProperty, value); }
        }

        /// <summary>
        /// Font size of the axis labels.
        /// </summary>
        public double AxisLabelFontSize
        {
            get { return (double)this.GetValue(AxisLabelFontSizeProperty); }
            set { this.SetValue(AxisLabelFontSizeProperty, value); }
        }

        /// <summary>
        /// Font stretch of the axis labels.
        /// </summary>
        public FontStretch AxisLabelFontStretch
        {
            get { return (FontStretch)this.GetValue(AxisLabelFontStretchProperty); }
            set { this.SetValue(AxisLabelFontStretchProperty, value); }
        }

        /// <summary>
        /// Font style of the axis labels.
        /// </summary>
        public FontStyle AxisLabelFontStyle
        {
            get { return (FontStyle)this.GetValue(AxisLabelFontStyleProperty); }
            set { this.SetValue(AxisLabelFontStyleProperty, value); }
        }

        /// <summary>
        /// Font weight of the axis labels.
        /// </summary>
        public FontWeight AxisLabelFontWeight
        {
            get { return (FontWeight)this.GetValue(AxisLabelFontWeightProperty); }
            set { this.SetValue(AxisLabelFontWeightProperty, value); }
        }

        /// <summary>
        /// Text decorations of the axis labels.
        /// </summary>
        public TextDecorationCollection AxisLabelTextDecorations
        {
            get { return (TextDecorationCollection)this.GetValue(AxisLabelTextDecorationsProperty); }
            set { this.SetValue(AxisLabelTextDecorationsProperty, value); }
        }

        /// <summary>
        /// Rendered width of the title.
        /// </summary>
        public double TextActualWidth
        {
            // No setter: the value is written only by UpdateTitleSize, through the private key.
            get { return (double)this.GetValue(TextActualWidthProperty); }
        }

        /// <summary>
        /// Rendered height of the title.
        /// </summary>
        public double TextActualHeight
        {
            get { return (double)this.GetValue(TextActualHeightProperty); }
        }

        /// <summary>
        /// Whether a change of a data value raises (Preview)ValueChanged at run time.
        /// </summary>
        public bool AllowValueChangedEvent
        {
            get { return (bool)this.GetValue(AllowValueChangedEventProperty); }
            set { this.SetValue(AllowValueChangedEventProperty, value); }
        }

        /// <summary>
        /// A control can be re-templated, so this can run more than once; the handler is therefore
        /// detached from the previous title part before the new one is looked up, so a discarded
        /// element no longer updates the sizes.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (this.titleElement != null)
            {
                this.titleElement.SizeChanged -= this.TitleElement_SizeChanged;
            }

            // The as cast yields null when the part is missing or not a FrameworkElement; in that
            // case TextActualWidth and TextActualHeight keep whatever values they last had.
            this.titleElement = this.GetTemplateChild(TitlePartName) as FrameworkElement;
            if (this.titleElement != null)
            {
                this.titleElement.SizeChanged += this.TitleElement_SizeChanged;
                // Pushes the current size at once, because SizeChanged fires only on a later
                // change; at this point the part is often not yet measured and reports 0, and the
                // first layout pass then raises SizeChanged with the real size.
                this.UpdateTitleSize();
            }
        }

        /// <summary>
        /// Raised after layout whenever the title part's rendered size changes, for example after
        /// its text or font changes.
        /// </summary>
        private void TitleElement_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.UpdateTitleSize();
        }

        /// <summary>
        /// titleElement is never null here: the only callers are OnApplyTemplate, after its null
        /// check, and the handler, which is attached only to a non-null element. For a title
        /// rendered at 120 by 20, TextActualWidth becomes 120 and TextActualHeight becomes 20.
        /// </summary>
        private void UpdateTitleSize()
        {
            // Two separate writes, each raising its own change notification, so listeners see the
            // new width before the height has been updated.
            this.SetValue(TextActualWidthPropertyKey, this.titleElement.ActualWidth);
            this.SetValue(TextActualHeightPropertyKey, this.titleElement.ActualHeight);
        }
    }
}
