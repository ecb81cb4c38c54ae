namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors;

    /// <summary>
    ///     Process data bar display control, displayed data linearly.
    /// </summary>
    [ComponentInfo(typeof(ProcessDataBar), "DataBar", "DataBarDesc", "Icons\\DataBarNormalImage.xaml")]
    [System.Drawing.ToolboxBitmap(typeof(ProcessDataBar), "Resources.ProcessDataBar.ico")]
    [Editor(typeof(ProcessDataBarPropertyDialog), typeof(ComponentEditor))]    
    public class ProcessDataBar : ProcessDataLinearControlBase, IQueryableComponent
    {
        #region Members

        /// <summary>
        /// Size defaults fed into the overridden Width and Height metadata in the static
        /// constructor, so a new bar is 200 by 40 unless set otherwise.
        /// </summary>
        private const double DefaultWidth = 200d;
        private const double DefaultHeight = 40d;

        /// <summary>
        /// Converters are static and shared by every instance; each is called only with values
        /// taken from one control, and the results are stored in that control's own fields.
        /// </summary>
        private static LineStyleConverter lineStyleConverter = new LineStyleConverter();
        private static BarElementRectangleBarPathDataConverter barElementRectangleBarPathDataConverter = new BarElementRectangleBarPathDataConverter();

        /// <summary>
        /// Effective stroke thickness of the background outline shapes, clamped by
        /// RecalculateActualBarElementBorderThickness to half the smaller side of the control; only
        /// its Top is used when stroking shapes.
        /// </summary>
        private Thickness barElementBorderThickness;
        /// <summary>
        /// Stroke brush of the background outline shapes; depending on the template it is either
        /// BorderBrush or a fixed brush.
        /// </summary>
        private Brush barElementBorderBrush;
        /// <summary>
        /// Stroke thickness of the value shapes; unlike the background thickness it is stored
        /// without clamping, and only its Top is read.
        /// </summary>
        private Thickness barElementForegroundBorderThickness;
        /// <summary>
        /// Stroke brush of the value shapes; depending on the template it is either
        /// ForegroundBorderBrush or a fixed brush.
        /// </summary>
        private Brush barElementForegroundBorderBrush;
        /// <summary>
        /// Dash style of the background outline; NoBorderDesignTime forces Solid here, while
        /// Default and NoBorderRunTime copy BorderStyle.
        /// </summary>
        private LineStyle barElementBorderStyle;

        /// <summary>
        /// Turns the normalized value and layout inputs into the geometry of the filled part of the
        /// bar.
        /// </summary>
        private static BarElementConverter barElementConverter = new BarElementConverter();
        /// <summary>
        /// Geometry of the filled part as last computed by UpdateBarElementBarInfo; it is replaced,
        /// and pushed to the shapes, only when a new converter result compares unequal to it.
        /// </summary>
        private BarElementInfo barElementBarInfo = new BarElementInfo();

        /// <summary>
        /// Maps GrowthDirection to the horizontal and vertical alignment used by the cylinder's
        /// ellipses and value rectangle.
        /// </summary>
        private static BarElementAlignConverter barElementAlignConverter = new BarElementAlignConverter();
        /// <summary>
        /// Alignment last computed from GrowthDirection by UpdateBarElementBarInfoAlignment.
        /// </summary>
        private BarElementInfoAlignment barElementBarInfoAlignment = new BarElementInfoAlignment();

        /// <summary>
        /// Builds cylinder dimensions (ellipse sizes, margins, side lines and radii) from size,
        /// growth direction and background border thickness.
        /// </summary>
        private static CylinderConverter cylinderConverter = new CylinderConverter();
        /// <summary>
        /// Non-null only while BarType is CylinderBar; CreateCylinderBar reads its members without
        /// a null check, so it relies on UpdateBarElementBarCylinderInfo having filled it first.
        /// </summary>
        private CylinderInfo barElementBarCylinderInfo;

        /// <summary>
        /// Combines the RoundCorner value with the background border thickness into the corner
        /// radius used for the rectangle path geometry.
        /// </summary>
        private static StrokeThicknessRoundCornerConverter strokeThicknessRoundCornerConverter = new StrokeThicknessRoundCornerConverter();
        /// <summary>
        /// Corner radius fed into the rectangle path data; it only affects rectanglePath, while
        /// rectangleValue takes its radius straight from GetRoundCorner.
        /// </summary>
        private double barElementGeometryRadius;

        /// <summary>
        /// Maps NormalizedValue and the design-mode flag to the Visibility stored in
        /// BarElementVisibility.
        /// </summary>
        private static NanValueConverter nanValueConverter = new NanValueConverter();

        /// <summary>
        /// Holds every visual child of this control; GetVisualChild, VisualChildrenCount and
        /// ArrangeOverride all read from it, and each Create and Delete method adds or removes
        /// shapes here.
        /// </summary>
        private VisualCollection visualCollection;
        /// <summary>
        /// Background rectangle of the rectangle bar, sized to the whole control, filled with
        /// Background and stroked with the background border values.
        /// </summary>
        private Rectangle rectangleValue;
        /// <summary>
        /// Filled part of the rectangle bar: a Path filled with Foreground whose geometry comes
        /// from GetRectanglePathData.
        /// </summary>
        private Path rectanglePath;
        /// <summary>
        /// The cylinder fields below stay null unless CreateCylinderBar has run and
        /// DeleteCylinderBar has not since; every update method checks each one for null before
        /// touching it.
        /// </summary>
        private Rectangle cylinderBackground;//bg
        private Ellipse cylinderBackgroundLowerEllipse;//bg
        private Line cylinderBackgroundLine1;//bg-line1
        private Line cylinderBackgroundLine2;//bg-line2
        private Ellipse cylinderValueLowerEllipse;//value
        private Rectangle cylinderValueShape;//value
        private Line cylinderValueLine1;//value-line1
        private Line cylinderValueLine2;//value-line2
        private Ellipse cylinderValueUpperEllipse;//value
        private Ellipse cylinderBackgroundUpperEllipse;//bg

        #endregion Members

        #region Ctors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProcessDataBar" /> class.
        /// </summary>
        public ProcessDataBar()
        {
            // Creates the visual collection that every later shape is added to, so it exists
            // before OnInitialized builds the first shapes.
            this.LayoutConstructor();
        }

        /// <summary>
        ///     Initializes static members of the <see cref="ProcessDataBar" /> class.
        /// </summary>
        static ProcessDataBar()
        {
            // Override dependency properties from base class.
            FrameworkPropertyMetadata borderBrushMetadata = new FrameworkPropertyMetadata(
                                                Common.Data.Constants.DefaultBrushStroke,
                                                new PropertyChangedCallback(BorderBrushPropertyChangedCallback),
                                                new CoerceValueCallback(ProcessDataNumericControlBase.CoerceBorderBrush));
            // Border brush changes go through TemplateChangedByBorderBrush, which applies them
            // only under the Default template.
            BorderBrushProperty.OverrideMetadata(typeof(ProcessDataBar), borderBrushMetadata);

            FrameworkPropertyMetadata borderThicknessMetadata = new FrameworkPropertyMetadata(
                                                new Thickness(1),
                                                new PropertyChangedCallback(BorderThicknessPropertyChangedCallback),
                                                new CoerceValueCallback(ProcessDataNumericControlBase.CoerceBorderThickness));
            // Border thickness changes recompute geometry even before initialization, since its
            // callback does not check IsInitialized.
            BorderThicknessProperty.OverrideMetadata(typeof(ProcessDataBar), borderThicknessMetadata);

            // BarElementVisibility is registered by this class, defaults to Visible, and is
            // written by UpdateBarElementVisibility rather than by users.
            FrameworkPropertyMetadata visibleMetadata = new FrameworkPropertyMetadata(
                                                Visibility.Visible,
                                                FrameworkPropertyMetadataOptions.AffectsRender,
                                                new PropertyChangedCallback(BarElementVisibilityPropertyChangedCallback));
            BarElementVisibilityProperty = DependencyProperty.Register("BarElementVisibility", typeof(Visibility), typeof(ProcessDataBar), visibleMetadata);

            // Only a callback is added here, so Background keeps the default value from the base
            // metadata; the callback copies the new brush onto the background shapes.
            BackgroundProperty.OverrideMetadata(
                                                typeof(ProcessDataBar),
                                                new FrameworkPropertyMetadata(
                                                new PropertyChangedCallback(BackgroundPropertyChangedCallback)));

            // BorderStyle defaults to Solid here and is coerced by the shared numeric-control
            // coercion before the callback sees it.
            FrameworkPropertyMetadata borderStyleMetadata = new FrameworkPropertyMetadata(
                                                LineStyle.Solid,
                                                FrameworkPropertyMetadataOptions.AffectsRender,
                                                new PropertyChangedCallback(BorderStylePropertyChangedCallback),
                                                new CoerceValueCallback(ProcessDataNumericControlBase.CoerceBorderStyle));
            BorderStyleProperty.OverrideMetadata(typeof(ProcessDataBar), borderStyleMetadata);

            // Foreground keeps its inherited default; the callback refills the rectangle path or
            // the cylinder value rectangle.
            ForegroundProperty.OverrideMetadata(
                                                typeof(ProcessDataBar),
                                                new FrameworkPropertyMetadata(
                                                new PropertyChangedCallback(ForegroundPropertyChangedCallback)));

            // ForegroundBorderBrush defaults to white for this control; like BorderBrush it only
            // reaches the shapes under the Default template.
            FrameworkPropertyMetadata foregroundBorderBrushMetadata = new FrameworkPropertyMetadata(
                                                Brushes.White,
                                                FrameworkPropertyMetadataOptions.AffectsRender,
                                                new PropertyChangedCallback(ForegroundBorderBrushPropertyChangedCallback),
                                                new CoerceValueCallback(ProcessDataNumericControlBase.CoerceForegroundBorderBrush));
            ForegroundBorderBrushProperty.OverrideMetadata(typeof(ProcessDataBar), foregroundBorderBrushMetadata);

            // Foreground border thickness affects measure and render; its changes reach the shapes
            // only under the Default template.
            FrameworkPropertyMetadata foregroundBorderThicknessMetadata = new FrameworkPropertyMetadata(
                                                ProcessDataNumericControlBase.foregroundBorderThicknessDefault,
                                                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                                                new PropertyChangedCallback(ForegroundBorderThicknessPropertyChangedCallback));
            ForegroundBorderThicknessProperty.OverrideMetadata(typeof(ProcessDataBar), foregroundBorderThicknessMetadata);

            // NormalizedValue starts at the shared unset value; each change after initialization
            // updates bar visibility first and then the bar geometry.
            FrameworkPropertyMetadata normalizedValueMetadata = new FrameworkPropertyMetadata(
                                                Common.Data.Constants.DoubleUnsetValue,
                                                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                                                new PropertyChangedCallback(NormalizedValuePropertyChangedCallback));
            NormalizedValueProperty.OverrideMetadata(typeof(ProcessDataBar), normalizedValueMetadata);

            // HasData defaults to false, which makes CheckTemplate pick TemplateKey.Null, so no
            // shapes are built until data arrives.
            FrameworkPropertyMetadata hasDataMetadata = new FrameworkPropertyMetadata(
                                                false,
                                                FrameworkPropertyMetadataOptions.AffectsRender,
                                                new PropertyChangedCallback(HasDataPropertyChangedCallback));
            HasDataProperty.OverrideMetadata(typeof(ProcessDataBar), hasDataMetadata);

            // EnableBorders defaults to true and decides between the Default template and the two
            // no-border templates.
            FrameworkPropertyMetadata enableBordersMetadata = new FrameworkPropertyMetadata(
                                                true,
                                                FrameworkPropertyMetadataOptions.AffectsRender,
                                                new PropertyChangedCallback(EnableBordersPropertyChangedCallback));
            EnableBordersProperty.OverrideMetadata(typeof(ProcessDataBar), enableBordersMetadata);

            // BarType is registered by this class; changing it after initialization rebuilds the
            // shapes through CheckAndSetTemplate.
            FrameworkPropertyMetadata barTypeMetadata = new FrameworkPropertyMetadata(
                                                BarType.RectangleBar,
                                                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
                                                new PropertyChangedCallback(BarTypePropertyChangedCallback));
            BarTypeProperty = DependencyProperty.Register("BarType", typeof(BarType), typeof(ProcessDataBar), barTypeMetadata);

            // ReferencePoint defaults to EndPoint and is only an input to the bar geometry,
            // recomputed on each change.
            FrameworkPropertyMetadata refPointMetadata = new FrameworkPropertyMetadata(
                                                ReferencePoint.EndPoint,
                                                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                                                new PropertyChangedCallback(ReferencePointPropertyChangedCallback));
            ReferencePointProperty = DependencyProperty.Register("ReferencePoint", typeof(ReferencePoint), typeof(ProcessDataBar), refPointMetadata);

            // RoundCorner defaults to None; GetRoundCorner uses its underlying integer as a
            // radius.
            FrameworkPropertyMetadata roundCornerMetadata = new FrameworkPropertyMetadata(
                                                RoundCorner.None,
                                                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
                                                new PropertyChangedCallback(RoundCornerPropertyChangedCallback));
            RoundCornerProperty = DependencyProperty.Register("RoundCorner", typeof(RoundCorner), typeof(ProcessDataBar), roundCornerMetadata);

            // ForegroundBorderStyle is registered by this class with a Solid default and coerced
            // before its callback refreshes the value shapes' dash arrays.
            FrameworkPropertyMetadata foregroundBorderStyleMetadata = new FrameworkPropertyMetadata(
                                                LineStyle.Solid,
                                                FrameworkPropertyMetadataOptions.AffectsRender,
                                                new PropertyChangedCallback(ForegroundBorderStylePropertyChangedCallback),
                                                new CoerceValueCallback(ProcessDataNumericControlBase.CoerceForegroundBorderStyle));
            ForegroundBorderStyleProperty = DependencyProperty.Register("ForegroundBorderStyle", typeof(LineStyle), typeof(ProcessDataBar), foregroundBorderStyleMetadata);

            // GrowthDirection defaults to Left for this control and drives alignment, cylinder
            // geometry and bar geometry.
            FrameworkPropertyMetadata growthDirectionMetadata = new FrameworkPropertyMetadata(
                                                Direction.Left,
                                                new PropertyChangedCallback(GrowthDirectionPropertyChangedCallback));
            GrowthDirectionProperty.OverrideMetadata(typeof(ProcessDataBar), growthDirectionMetadata);

            // Width changes resize the background rectangle, re-clamp the border thickness and
            // recompute geometry, with coercion applied first.
            FrameworkPropertyMetadata widthMetadata = new FrameworkPropertyMetadata(
                                                DefaultWidth,
                                                new PropertyChangedCallback(WidthPropertyChangedCallback),
                                                new CoerceValueCallback(CoerceCallbackHelper.CoerceWidth));
            WidthProperty.OverrideMetadata(typeof(ProcessDataBar), widthMetadata);

            // Height is handled like Width, since both sides feed the border clamp and the
            // geometry converters.
            FrameworkPropertyMetadata heightMetadata = new FrameworkPropertyMetadata(
                                                DefaultHeight,
                                                new PropertyChangedCallback(HeightPropertyChangedCallback),
                                                new CoerceValueCallback(CoerceCallbackHelper.CoerceHeight));
            HeightProperty.OverrideMetadata(typeof(ProcessDataBar), heightMetadata);

            // Switching design mode changes both the bar geometry inputs and the choice between
            // the two no-border templates.
            var isInDesignModeMetadata = new FrameworkPropertyMetadata(
                                                new PropertyChangedCallback(DesignerModePropertyChangedCallback));
            DesignerProperties.IsInDesignModeProperty.OverrideMetadata(typeof(ProcessDataBar), isInDesignModeMetadata);
        }

        #endregion Ctors

        #region Overridden Methods

        /// <summary>
        /// Raises the <see cref="E:System.Windows.FrameworkElement.Initialized" /> event.
        /// This method is invoked whenever <see cref="P:System.Windows.FrameworkElement.IsInitialized" /> is set to <see langword="true" /> internally.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.RoutedEventArgs" /> that contains the event data.</param>
        protected override void OnInitialized(EventArgs e)
        {
            // The base call runs first so IsInitialized is true before the template is built;
            // callbacks that check IsInitialized have done nothing until this point.
            base.OnInitialized(e);
            // Builds the first set of shapes from the current property values, since property
            // changes made before initialization were skipped by the callbacks that check
            // IsInitialized.
            this.UpdateTemplateOnInitialized();
        }

        #endregion Overridden Methods

        #region Bar Properties

        /// <summary>
        ///     Display type, three options: rectangle, column, and need to write special pictures.
        ///     Enum type: <see cref="BarType" />
        /// </summary>
        public BarType BarType
        {
            // Changing the value rebuilds the shapes: RectangleBar creates the rectangle pair,
            // CylinderBar the cylinder shapes, and any other value creates none.
            get { return (BarType)this.GetValue(BarTypeProperty); }
            set { this.SetValue(BarTypeProperty, value); }
        }

        /// <summary>
        /// Register the dependency property of <see cref="BarType"/>
        /// </summary>
        public static readonly DependencyProperty BarTypeProperty;

        /// <summary>
        ///     The bar element display position of the foreground.
        ///     Enum type: <see cref="ReferencePoint" />
        /// </summary>
        public ReferencePoint ReferencePoint
        {
            // Controls where the filled part sits inside the bar; it is only passed to the bar
            // geometry converter.
            get { return (ReferencePoint)this.GetValue(ReferencePointProperty); }
            set { this.SetValue(ReferencePointProperty, value); }
        }

        /// <summary>
        /// Register the dependency property of <see cref="ReferencePoint"/>
        /// </summary>
        public static readonly DependencyProperty ReferencePointProperty;

        /// <summary>
        ///     Round corner radius.
        ///     Enum type: <see cref="RoundCorner" />
        /// </summary>
        public RoundCorner RoundCorner
        {
            // The enum's underlying integer is used directly as the corner radius of the
            // background rectangle and, through the converter, of the path geometry.
            get { return (RoundCorner)this.GetValue(RoundCornerProperty); }
            set { this.SetValue(RoundCornerProperty, value); }
        }

        /// <summary>
        /// Register the dependency property of <see cref="RoundCorner"/>
        /// </summary>
        public static readonly DependencyProperty RoundCornerProperty;

        /// <summary>
        ///     The border style of bar.
        ///     Enum type: <see cref="LineStyle" />
        /// </summary>
        public LineStyle ForegroundBorderStyle
        {
            // Dash style of the value shapes' outline; its callback reads the property directly
            // rather than a cached field.
            get { return (LineStyle)this.GetValue(ForegroundBorderStyleProperty); }
            set { this.SetValue(ForegroundBorderStyleProperty, value); }
        }

        /// <summary>
        /// Registered the dependency property of <see cref="ForegroundBorderStyle"/>.
        /// </summary>
        public static readonly DependencyProperty ForegroundBorderStyleProperty;

        /// <summary>
        ///     Bar element visibility.
        /// </summary>
        public Visibility BarElementVisibility
        {
            // Set from NormalizedValue by UpdateBarElementVisibility; its callback copies it onto
            // every existing shape.
            get { return (Visibility)this.GetValue(BarElementVisibilityProperty); }
            set { this.SetValue(BarElementVisibilityProperty, value); }
        }

        /// <summary>
        /// Determines whether a public instance property value of <see cref="T:System.Windows.Visibility" /> associated with the <see cref="P:Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.ProcessDataBar.BarElementVisibility" /> property currently differs from its default value and should be serialized to serialization stream.
        /// </summary>
        /// <returns>This method always returns <c>false</c> since we are not interested in serializing <see cref="P:Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.ProcessDataBar.BarElementVisibility"/>.</returns>
        public bool ShouldSerializeBarElementVisibility()
        {
            // The value is always derived from NormalizedValue and design mode, so it is never
            // written out.
            return false;
        }

        /// <summary>
        /// Register the dependency property of <see cref="BarElementVisibility"/>
        /// </summary>
        public static readonly DependencyProperty BarElementVisibilityProperty;

        #endregion Bar Properties

        #region Implementation of IQueryableComponent Interface

        /// <summary>
        /// Determines whether the specified property could be changed.
        /// </summary>
        /// <param name="propertyName">Property name that need to determine.</param>
        /// <returns><c>true</c> if it could be changed; otherwise <c>false</c>.</returns>
        bool IQueryableComponent.CanChangeProperty(string propertyName)
        {
            // Starts as changeable; only the four border appearance properties below can be
            // locked.
            bool result = true;

            // propertyName must not be null, since Equals is called on it; the match is by exact
            // dependency property name.
            if (propertyName.Equals(BorderBrushProperty.Name) ||
                propertyName.Equals(ForegroundBorderBrushProperty.Name) ||
                propertyName.Equals(BorderStyleProperty.Name) ||
                propertyName.Equals(ForegroundBorderStyleProperty.Name))
            {
                // With EnableBorders false the four border properties are reported as not
                // changeable, because the no-border templates replace their values; for example
                // asking about "BorderBrush" then returns false, while "Width" still returns true.
                if (!this.EnableBorders)
                {
                    result = false;
                }
            }

            return result;
        }

        #endregion Implementation of IQueryableComponent Interface

        #region Private Methods

        private static DoubleCollection GetStrokeDashArray(LineStyle lineStyle, double thickness)
        {
            // Every caller passes the Top of a thickness, so the dash pattern depends on the style
            // and that one thickness value.
            return lineStyleConverter.Convert(lineStyle, thickness);
        }

        private static CombinedGeometry GetRectanglePathData(ProcessDataBar control)
        {
            if (control != null)
            {
                // Builds the value path from the full, upper and lower rectangles of the current
                // bar info plus the cached geometry radius, so both must be up to date before this
                // is called.
                Rect rect = control.barElementBarInfo.FullSizeGeometryRect;
                double radius = control.barElementGeometryRadius;
                Rect rectUpper = control.barElementBarInfo.UpperGeometryRect;
                Rect rectLower = control.barElementBarInfo.LowerGeometryRect;

                return barElementRectangleBarPathDataConverter.Convert(rect, radius, rectUpper, rectLower);
            }

            // A null control yields an empty combined geometry rather than null, so the Path
            // always gets a geometry object.
            return new CombinedGeometry();
        }

        private static void SetBarElementBorderThickness(ProcessDataBar control, Thickness newValue)
        {
            // The requested thickness is compared with the stored, already clamped one, so a
            // request larger than the clamp limit passes this check on each call and the update
            // reruns.
            if (control != null && control.barElementBorderThickness != newValue)
            {
                // Clamps to half the smaller side; for Height 40, Width 200 and a requested
                // thickness of 30 the stored thickness becomes 20.
                control.barElementBorderThickness = RecalculateActualBarElementBorderThickness(newValue, control.Height, control.Width);
                // Propagates the new thickness to radius, geometry and every background outline
                // shape.
                BarElementBorderThicknessChangedCallback(control);
            }
        }

        private static void BarElementBorderThicknessChangedCallback(ProcessDataBar control)
        {
            if (control != null)
            {
                // The radius comes first because the path geometry built later reads it, and
                // cylinder info comes before bar info because bar info takes it as input.
                UpdateBarElementGeometryRadius(control);
                // When the cylinder info changed, its callback has already recomputed the bar
                // info, so the second computation is skipped.
                if (!UpdateBarElementBarCylinderInfo(control))
                {
                    UpdateBarElementBarInfo(control);
                }

                // One dash pattern is built from the stored style and thickness and shared by all
                // five background outline shapes.
                DoubleCollection strokeDashArray = GetStrokeDashArray(control.barElementBorderStyle, control.barElementBorderThickness.Top);
                // The shapes of only one bar type exist at a time, so each is checked for null
                // before it is updated.
                if (control.rectangleValue != null)
                {
                    control.rectangleValue.StrokeThickness = control.barElementBorderThickness.Top;
                    control.rectangleValue.StrokeDashArray = strokeDashArray;
                }

                //cylinder
                if (control.cylinderBackgroundLowerEllipse != null)
                {
                    control.cylinderBackgroundLowerEllipse.StrokeThickness = control.barElementBorderThickness.Top;
                    control.cylinderBackgroundLowerEllipse.StrokeDashArray = strokeDashArray;
                }

                if (control.cylinderBackgroundLine1 != null)
                {
                    control.cylinderBackgroundLine1.StrokeThickness = control.barElementBorderThickness.Top;
                    control.cylinderBackgroundLine1.StrokeDashArray = strokeDashArray;
                }

                if (control.cylinderBackgroundLine2 != null)
                {
                    control.cylinderBackgroundLine2.StrokeThickness = control.barElementBorderThickness.Top;
                    control.cylinderBackgroundLine2.StrokeDashArray = strokeDashArray;
                }

                if (control.cylinderBackgroundUpperEllipse != null)
                {
                    control.cylinderBackgroundUpperEllipse.StrokeThickness = control.barElementBorderThickness.Top;
                    control.cylinderBackgroundUpperEllipse.StrokeDashArray = strokeDashArray;
                }
            }
        }

        private static void SetBarElementBorderBrush(ProcessDataBar control, Brush newValue)
        {
            // Brushes are compared by reference, so an equal but separate brush instance still
            // counts as a change.
            if (control != null && control.barElementBorderBrush != newValue)
            {
                control.barElementBorderBrush = newValue;
                BarElementBorderBrushChangedCallback(control);
            }
        }

        /// <summary>
        /// Only the outline shapes of the background are restroked; the cylinder's middle rectangle
        /// has no stroke set anywhere.
        /// </summary>
        private static void BarElementBorderBrushChangedCallback(ProcessDataBar control)
        {
            if (control != null)
            {
                if (control.rectangleValue != null)
                {
                    control.rectangleValue.Stroke = control.barElementBorderBrush;
                }

                //cylinder
                if (control.cylinderBackgroundLowerEllipse != null)
                {
                    control.cylinderBackgroundLowerEllipse.Stroke = control.barElementBorderBrush;
                }

                if (control.cylinderBackgroundLine1 != null)
                {
                    control.cylinderBackgroundLine1.Stroke = control.barElementBorderBrush;
                }

                if (control.cylinderBackgroundLine2 != null)
                {
                    control.cylinderBackgroundLine2.Stroke = control.barElementBorderBrush;
                }

                if (control.cylinderBackgroundUpperEllipse != null)
                {
                    control.cylinderBackgroundUpperEllipse.Stroke = control.barElementBorderBrush;
                }
            }
        }

        private static void SetBarElementForegroundBorderThickness(ProcessDataBar control, Thickness newValue)
        {
            // The foreground thickness is stored as given, without the clamp applied to the
            // background border.
            if (control != null && control.barElementForegroundBorderThickness != newValue)
            {
                control.barElementForegroundBorderThickness = newValue;
                BarElementForegroundBorderThicknessChangedCallback(control);
            }
        }

        private static void BarElementForegroundBorderThicknessChangedCallback(ProcessDataBar control)
        {
            if (control != null)
            {
                // The dash style is taken from the ForegroundBorderStyle property itself, combined
                // with the stored foreground thickness.
                DoubleCollection strokeDashArray = GetStrokeDashArray(control.ForegroundBorderStyle, control.barElementForegroundBorderThickness.Top);
                // Updates the value outline of whichever bar exists: the path for a rectangle bar,
                // the value ellipses and lines for a cylinder.
                if (control.rectanglePath != null)
                {
                    control.rectanglePath.StrokeThickness = control.barElementForegroundBorderThickness.Top;
                    control.rectanglePath.StrokeDashArray = strokeDashArray;
                }

                //cylinder
                if (control.cylinderValueLowerEllipse != null)
                {
                    control.cylinderValueLowerEllipse.StrokeThickness = control.barElementForegroundBorderThickness.Top;
                    control.cylinderValueLowerEllipse.StrokeDashArray = strokeDashArray;
                }

                if (control.cylinderValueLine1 != null)
                {
                    control.cylinderValueLine1.StrokeThickness = control.barElementForegroundBorderThickness.Top;
                    control.cylinderValueLine1.StrokeDashArray = strokeDashArray;
                }

                if (control.cylinderValueLine2 != null)
                {
                    control.cylinderValueLine2.StrokeThickness = control.barElementForegroundBorderThickness.Top;
                    control.cylinderValueLine2.StrokeDashArray = strokeDashArray;
                }

                if (control.cylinderValueUpperEllipse != null)
                {
                    control.cylinderValueUpperEllipse.StrokeThickness = control.barElementForegroundBorderThickness.Top;
                    control.cylinderValueUpperEllipse.StrokeDashArray = strokeDashArray;
                }
            }
        }

        private static void SetBarElementForegroundBorderBrush(ProcessDataBar control, Brush newValue)
        {
            // Reference comparison, as with the background brush.
            if (control != null && control.barElementForegroundBorderBrush != newValue)
            {
                control.barElementForegroundBorderBrush = newValue;
                BarElementForegroundBorderBrushChangedCallback(control);
            }
        }

        /// <summary>
        /// Restrokes only the value shapes; the cylinder's value rectangle has no stroke set.
        /// </summary>
        private static void BarElementForegroundBorderBrushChangedCallback(ProcessDataBar control)
        {
            if (control != null)
            {
                if (control.rectanglePath != null)
                {
                    control.rectanglePath.Stroke = control.barElementForegroundBorderBrush;
                }

                //cylinder
                if (control.cylinderValueLowerEllipse != null)
                {
                    control.cylinderValueLowerEllipse.Stroke = control.barElementForegroundBorderBrush;
                }

                if (control.cylinderValueLine1 != null)
                {
                    control.cylinderValueLine1.Stroke = control.barElementForegroundBorderBrush;
                }

                if (control.cylinderValueLine2 != null)
                {
                    control.cylinderValueLine2.Stroke = control.barElementForegroundBorderBrush;
                }

                if (control.cylinderValueUpperEllipse != null)
                {
                    control.cylinderValueUpperEllipse.Stroke = control.barElementForegroundBorderBrush;
                }
            }
        }

        private static void SetBarElementBorderStyle(ProcessDataBar control, LineStyle newValue)
        {
            // Skips the work when the style is unchanged.
            if (control != null && control.barElementBorderStyle != newValue)
            {
                control.barElementBorderStyle = newValue;
                BarElementBorderStyleChangedCallback(control);
            }
        }

        private static void BarElementBorderStyleChangedCallback(ProcessDataBar control)
        {
            if (control != null)
            {
                // Rebuilt with the stored thickness, since the same style can give a different
                // dash array at a different thickness.
                DoubleCollection strokeDashArray = GetStrokeDashArray(control.barElementBorderStyle, control.barElementBorderThickness.Top);
                if (control.rectangleValue != null)
                {
                    control.rectangleValue.StrokeDashArray = strokeDashArray;
                }

                //cylinder
                if (control.cylinderBackgroundLowerEllipse != null)
                {
                    control.cylinderBackgroundLowerEllipse.StrokeDashArray = strokeDashArray;
                }

                if (control.cylinderBackgroundLine1 != null)
                {
                    control.cylinderBackgroundLine1.StrokeDashArray = strokeDashArray;
                }

                if (control.cylinderBackgroundLine2 != null)
                {
                    control.cylinderBackgroundLine2.StrokeDashArray = strokeDashArray;
                }

                if (control.cylinderBackgroundUpperEllipse != null)
                {
                    control.cylinderBackgroundUpperEllipse.StrokeDashArray = strokeDashArray;
                }
            }
        }

        private static void UpdateBarElementBarInfo(ProcessDataBar control)
        {
            if (control != null)
            {
                // Recomputes the filled part's geometry from every input that can move it; the
                // cylinder info is passed in, so it must already be current for cylinder bars.
                BarElementInfo newRes = barElementConverter.Convert(
                                        control.NormalizedValue, control.Width, control.Height,
                                        control.ReferencePoint, control.GrowthDirection, control.BarType,
                                        control.barElementBorderThickness.Top,
                                        DesignerProperties.GetIsInDesignMode(control),
                                        control.barElementBarCylinderInfo);

                // Avoids touching shapes when the geometry did not change.
                if (control.barElementBarInfo != newRes)
                {
                    control.barElementBarInfo = newRes;
                    BarElementBarInfoChangedCallback(control);
                }
            }
        }

        private static void BarElementBarInfoChangedCallback(ProcessDataBar control)
        {
            if (control != null)
            {
                if (control.rectanglePath != null)
                {
                    // The path geometry is rebuilt because the full, upper and lower rectangles
                    // come from the bar info.
                    control.rectanglePath.Data = GetRectanglePathData(control);
                }

                //cylinder
                if (control.cylinderValueShape != null)
                {
                    // The value rectangle takes its size and visibility from the bar info, so it
                    // shrinks or grows with the normalized value.
                    control.cylinderValueShape.Height = control.barElementBarInfo.Height;
                    control.cylinderValueShape.Width = control.barElementBarInfo.Width;
                    // A margin with any NaN side is treated as unset, and the shape keeps its
                    // current margin.
                    if (!IsAuto(control.barElementBarInfo.Margin))
                    {
                        control.cylinderValueShape.Margin = control.barElementBarInfo.Margin;
                    }
                    // This visibility can override what
                    // BarElementVisibilityPropertyChangedCallback set on the value shapes, since
                    // whichever runs last wins.
                    control.cylinderValueShape.Visibility = control.barElementBarInfo.Visibility;
                }

                if (control.cylinderValueLowerEllipse != null)
                {
                    if (!IsAuto(control.barElementBarInfo.LowerCylinderMargin))
                    {
                        control.cylinderValueLowerEllipse.Margin = control.barElementBarInfo.LowerCylinderMargin;
                    }
                    control.cylinderValueLowerEllipse.Visibility = control.barElementBarInfo.Visibility;
                }

                if (control.cylinderValueUpperEllipse != null)
                {
                    if (!IsAuto(control.barElementBarInfo.UpperCylinderMargin))
                    {
                        control.cylinderValueUpperEllipse.Margin = control.barElementBarInfo.UpperCylinderMargin;
                    }
                    control.cylinderValueUpperEllipse.Visibility = control.barElementBarInfo.Visibility;
                }

                if (control.cylinderValueLine1 != null)
                {
                    // NaN or infinite coordinates from the bar info are drawn as 0.
                    control.cylinderValueLine1.X1 = GetDouble(control.barElementBarInfo.ValueLine1X1);
                    control.cylinderValueLine1.Y1 = GetDouble(control.barElementBarInfo.ValueLine1Y1);
                    control.cylinderValueLine1.X2 = GetDouble(control.barElementBarInfo.ValueLine1X2);
                    control.cylinderValueLine1.Y2 = GetDouble(control.barElementBarInfo.ValueLine1Y2);
                }

                if (control.cylinderValueLine2 != null)
                {
                    control.cylinderValueLine2.X1 = GetDouble(control.barElementBarInfo.ValueLine2X1);
                    control.cylinderValueLine2.Y1 = GetDouble(control.barElementBarInfo.ValueLine2Y1);
                    control.cylinderValueLine2.X2 = GetDouble(control.barElementBarInfo.ValueLine2X2);
                    control.cylinderValueLine2.Y2 = GetDouble(control.barElementBarInfo.ValueLine2Y2);
                }
            }
        }

        private static void UpdateBarElementBarInfoAlignment(ProcessDataBar control)
        {
            if (control != null)
            {
                // Alignment depends only on GrowthDirection.
                BarElementInfoAlignment newRes = barElementAlignConverter.Convert(control.GrowthDirection);

                // Shapes are updated only when the converter's result compares unequal to the
                // stored one.
                if (control.barElementBarInfoAlignment != newRes)
                {
                    control.barElementBarInfoAlignment = newRes;
                    BarElementBarInfoAlignmentChangedCallback(control);
                }
            }
        }

        private static void BarElementBarInfoAlignmentChangedCallback(ProcessDataBar control)
        {
            if (control != null)
            {
                //cylinder
                if (control.cylinderBackgroundLowerEllipse != null)
                {
                    // Alignment is applied to both lower ellipses, the value rectangle and the
                    // value upper ellipse; the middle background rectangle, the background lines
                    // and the background upper ellipse are positioned without it.
                    control.cylinderBackgroundLowerEllipse.HorizontalAlignment = control.barElementBarInfoAlignment.HorizontalAlign;
                    control.cylinderBackgroundLowerEllipse.VerticalAlignment = control.barElementBarInfoAlignment.VerticalAlign;
                }

                if (control.cylinderValueLowerEllipse != null)
                {
                    control.cylinderValueLowerEllipse.HorizontalAlignment = control.barElementBarInfoAlignment.HorizontalAlign;
                    control.cylinderValueLowerEllipse.VerticalAlignment = control.barElementBarInfoAlignment.VerticalAlign;
                }

                if (control.cylinderValueShape != null)
                {
                    control.cylinderValueShape.HorizontalAlignment = control.barElementBarInfoAlignment.HorizontalAlign;
                    control.cylinderValueShape.VerticalAlignment = control.barElementBarInfoAlignment.VerticalAlign;
                }

                if (control.cylinderValueUpperEllipse != null)
                {
                    control.cylinderValueUpperEllipse.HorizontalAlignment = control.barElementBarInfoAlignment.HorizontalAlign;
                    control.cylinderValueUpperEllipse.VerticalAlignment = control.barElementBarInfoAlignment.VerticalAlign;
                }
            }
        }

        /// <summary>
        /// Cylinder info exists only for BarType.CylinderBar and is null for every other type. Returns
        /// true when the stored info changed, in which case the bar info has already been
        /// refreshed.
        /// </summary>
        private static bool UpdateBarElementBarCylinderInfo(ProcessDataBar control)
        {
            if (control != null)
            {
                CylinderInfo cylinder = null;

                // Any bar type other than CylinderBar leaves the info null, so switching from a
                // cylinder to a rectangle counts as a change.
                if (control.BarType == BarType.CylinderBar)
                {
                    cylinder = cylinderConverter.Convert(control.Width, control.Height, control.GrowthDirection, control.barElementBorderThickness);
                }

                // Comparison is against the stored info, so identical inputs that give an unequal
                // object still trigger the callback.
                if (control.barElementBarCylinderInfo != cylinder)
                {
                    control.barElementBarCylinderInfo = cylinder;
                    BarElementBarCylinderInfoChangedCallback(control);
                    return true;
                }
            }

            return false;
        }

        private static void BarElementBarCylinderInfoChangedCallback(ProcessDataBar control)
        {
            if (control != null)
            {
                // With null info the shape updates are skipped but the bar info is still
                // recomputed below.
                if (control.barElementBarCylinderInfo != null)
                {
                    //cylinder
                    if (control.cylinderBackgroundLowerEllipse != null)
                    {
                        // Background ellipses take size and margin from the cylinder info; the
                        // value ellipses take only their size here, their margins coming from the
                        // bar info.
                        control.cylinderBackgroundLowerEllipse.Height = control.barElementBarCylinderInfo.BackgroundEllipseHeight;
                        control.cylinderBackgroundLowerEllipse.Width = control.barElementBarCylinderInfo.BackgroundEllipseWidth;
                        control.cylinderBackgroundLowerEllipse.Margin = control.barElementBarCylinderInfo.LowerEllipseMargin;
                    }

                    if (control.cylinderBackground != null)
                    {
                        control.cylinderBackground.Height = control.barElementBarCylinderInfo.MiddleRectangleHeight;
                        control.cylinderBackground.Width = control.barElementBarCylinderInfo.MiddleRectangleWidth;
                        control.cylinderBackground.RadiusX = control.barElementBarCylinderInfo.BackgroundRadiusX;
                        control.cylinderBackground.RadiusY = control.barElementBarCylinderInfo.BackgroundRadiusY;
                    }

                    if (control.cylinderBackgroundLine1 != null)
                    {
                        // Background side line endpoints are sanitized by GetDouble, so NaN or
                        // infinity becomes 0.
                        control.cylinderBackgroundLine1.X1 = GetDouble(control.barElementBarCylinderInfo.Line1X1);
                        control.cylinderBackgroundLine1.Y1 = GetDouble(control.barElementBarCylinderInfo.Line1Y1);
                        control.cylinderBackgroundLine1.X2 = GetDouble(control.barElementBarCylinderInfo.Line1X2);
                        control.cylinderBackgroundLine1.Y2 = GetDouble(control.barElementBarCylinderInfo.Line1Y2);
                    }

                    if (control.cylinderBackgroundLine2 != null)
                    {
                        control.cylinderBackgroundLine2.X1 = GetDouble(control.barElementBarCylinderInfo.Line2X1);
                        control.cylinderBackgroundLine2.Y1 = GetDouble(control.barElementBarCylinderInfo.Line2Y1);
                        control.cylinderBackgroundLine2.X2 = GetDouble(control.barElementBarCylinderInfo.Line2X2);
                        control.cylinderBackgroundLine2.Y2 = GetDouble(control.barElementBarCylinderInfo.Line2Y2);
                    }

                    if (control.cylinderValueLowerEllipse != null)
                    {
                        control.cylinderValueLowerEllipse.Width = control.barElementBarCylinderInfo.ValueEllipseWidth;
                        control.cylinderValueLowerEllipse.Height = control.barElementBarCylinderInfo.ValueEllipseHeight;
                    }

                    if (control.cylinderValueShape != null)
                    {
                        control.cylinderValueShape.RadiusX = control.barElementBarCylinderInfo.ValueShapeRadiusX;
                        control.cylinderValueShape.RadiusY = control.barElementBarCylinderInfo.ValueShapeRadiusY;
                    }

                    if (control.cylinderValueUpperEllipse != null)
                    {
                        control.cylinderValueUpperEllipse.Width = control.barElementBarCylinderInfo.ValueEllipseWidth;
                        control.cylinderValueUpperEllipse.Height = control.barElementBarCylinderInfo.ValueEllipseHeight;
                    }

                    if (control.cylinderBackgroundUpperEllipse != null)
                    {
                        control.cylinderBackgroundUpperEllipse.Height = control.barElementBarCylinderInfo.BackgroundEllipseHeight;
                        control.cylinderBackgroundUpperEllipse.Width = control.barElementBarCylinderInfo.BackgroundEllipseWidth;
                        control.cylinderBackgroundUpperEllipse.Margin = control.barElementBarCylinderInfo.UpperEllipseMargin;
                    }
                }

                // Always run, because the cylinder info is an input to the bar info converter.
                UpdateBarElementBarInfo(control);
            }
        }

        private static double GetRoundCorner(ProcessDataBar control)
        {
            if (control != null)
            {
                // The enum's underlying integer is cast to a double radius.
                return (int)control.RoundCorner;
            }

            // A null control gives a radius of 0.
            return 0.0;
        }

        private static void UpdateBarElementGeometryRadius(ProcessDataBar control)
        {
            if (control != null)
            {
                double roundCorner = GetRoundCorner(control);
                Thickness borderThickness = control.barElementBorderThickness;

                // The radius depends on both the corner value and the background border thickness,
                // which is why it is recomputed whenever either changes.
                double newValue = strokeThicknessRoundCornerConverter.Convert(roundCorner, borderThickness);
                if (control.barElementGeometryRadius != newValue)
                {
                    control.barElementGeometryRadius = newValue;
                    BarElementGeometryRadiusChangedCallback(control);
                }
            }
        }

        private static void BarElementGeometryRadiusChangedCallback(ProcessDataBar control)
        {
            // Only the rectangle path uses this radius; the cylinder shapes take their radii from
            // the cylinder info.
            if (control != null && control.rectanglePath != null)
            {
                control.rectanglePath.Data = GetRectanglePathData(control);
            }
        }

        private static void HasDataPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null)
            {
                // Before initialization the change is picked up by OnInitialized instead.
                if (control.IsInitialized)
                {
                    // Data arriving or going away can change the template between Null and a
                    // visible one.
                    control.CheckAndSetTemplate();
                }
            }
        }

        private static void EnableBordersPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null)
            {
                if (control.IsInitialized)
                {
                    // Toggling borders switches between the Default template and one of the
                    // no-border templates, which rebuilds the shapes.
                    control.CheckAndSetTemplate();
                }
            }
        }

        private static void BackgroundPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null && control.IsInitialized)
            {
                // A non-Brush value gives null, which leaves the background shapes unfilled.
                Brush backgroundBrush = e.NewValue as Brush;

                if (control.rectangleValue != null)
                {
                    // The rectangle bar and the cylinder both draw the background with Background;
                    // only the one that exists is updated.
                    control.rectangleValue.Fill = backgroundBrush;
                }

                //cylinder
                if (control.cylinderBackground != null)
                {
                    control.cylinderBackground.Fill = backgroundBrush;
                }
            }
        }

        private static void BarTypePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null)
            {
                // Changing the bar type requires deleting and recreating shapes, which only the
                // template path does.
                if (control.IsInitialized)
                {
                    control.CheckAndSetTemplate();
                }
            }
        }

        private static void BorderBrushPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            // Applied only under the Default template; see TemplateChangedByBorderBrush.
            if (control != null && control.IsInitialized && e.NewValue is Brush)
            {
                control.TemplateChangedByBorderBrush(e.NewValue as Brush);
            }
        }

        private static void BorderStylePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null && control.IsInitialized && e.NewValue is LineStyle)
            {
                control.TemplateChangedByBorderStyle((LineStyle)e.NewValue);
            }
        }

        private static void BorderThicknessPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            // No IsInitialized check here: geometry is recomputed even before initialization,
            // while the template part does nothing because currentTemplate is still Null.
            if (control != null && e.NewValue is Thickness)
            {
                control.TemplateChangedByBorderThickness((Thickness)e.NewValue);
            }
        }

        private static void ForegroundPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null)
            {
                if (control.IsInitialized)
                {
                    if (control.rectanglePath != null)
                    {
                        // The value part is filled with Foreground in both bar types.
                        control.rectanglePath.Fill = control.Foreground;
                    }

                    //cylinder
                    if (control.cylinderValueShape != null)
                    {
                        control.cylinderValueShape.Fill = control.Foreground;
                    }
                }
            }
        }

        private static void ForegroundBorderBrushPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null && control.IsInitialized && e.NewValue is Brush)
            {
                control.TemplateChangedByForegroundBorderBrush(e.NewValue as Brush);
            }
        }

        private static void ForegroundBorderStylePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null)
            {
                if (control.IsInitialized)
                {
                    // Uses the stored foreground thickness, so the dash lengths stay consistent
                    // with the current stroke width.
                    DoubleCollection strokeDashArray = GetStrokeDashArray(control.ForegroundBorderStyle, control.barElementForegroundBorderThickness.Top);
                    if (control.rectanglePath != null)
                    {
                        control.rectanglePath.StrokeDashArray = strokeDashArray;
                    }

                    //cylinder
                    if (control.cylinderValueLowerEllipse != null)
                    {
                        control.cylinderValueLowerEllipse.StrokeDashArray = strokeDashArray;
                    }

                    if (control.cylinderValueLine1 != null)
                    {
                        control.cylinderValueLine1.StrokeDashArray = strokeDashArray;
                    }

                    if (control.cylinderValueLine2 != null)
                    {
                        control.cylinderValueLine2.StrokeDashArray = strokeDashArray;
                    }

                    if (control.cylinderValueUpperEllipse != null)
                    {
                        control.cylinderValueUpperEllipse.StrokeDashArray = strokeDashArray;
                    }
                }
            }
        }

        private static void ForegroundBorderThicknessPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            // Applied only under the Default template; the no-border templates keep their fixed
            // values.
            if (control != null && control.IsInitialized && e.NewValue is Thickness)
            {
                control.TemplateChangedByForegroundBorderThickness((Thickness)e.NewValue);
            }
        }

        private static void GrowthDirectionPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null)
            {
                // Alignment is recomputed before geometry since the cylinder info depends on the
                // direction, and the shapes need both.
                UpdateBarElementBarInfoAlignment(control);
                // Runs even before initialization; the shape updates are skipped through their
                // null checks.
                if (!UpdateBarElementBarCylinderInfo(control))
                {
                    UpdateBarElementBarInfo(control);
                }
            }
        }

        private static void HeightPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null)
            {
                if (control.IsInitialized)
                {
                    if (control.rectangleValue != null)
                    {
                        // The background rectangle always spans the full control height.
                        control.rectangleValue.Height = control.Height;
                    }

                    // Only the Default template tracks BorderThickness; the no-border templates
                    // keep their fixed thickness.
                    if (control.EnableBorders)
                    {
                        // Re-clamps against the new size; with BorderThickness 8 and the height
                        // reduced to 10, the stored thickness becomes 5.
                        SetBarElementBorderThickness(control, control.BorderThickness);
                    }
                }

                // Geometry follows the new height even before initialization.
                if (!UpdateBarElementBarCylinderInfo(control))
                {
                    UpdateBarElementBarInfo(control);
                }
            }
        }

        private static void WidthPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null)
            {
                if (control.IsInitialized)
                {
                    if (control.rectangleValue != null)
                    {
                        // The background rectangle always spans the full control width.
                        control.rectangleValue.Width = control.Width;
                    }

                    if (control.EnableBorders)
                    {
                        // Re-clamps the border thickness, because the limit is half of the smaller
                        // side.
                        SetBarElementBorderThickness(control, control.BorderThickness);
                    }
                }

                if (!UpdateBarElementBarCylinderInfo(control))
                {
                    UpdateBarElementBarInfo(control);
                }
            }
        }

        private static void DesignerModePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null && control.IsInitialized)
            {
                // Design mode is an input to the bar geometry converter.
                UpdateBarElementBarInfo(control);

                // Design mode also selects between the NoBorderDesignTime and NoBorderRunTime
                // templates.
                control.CheckAndSetTemplate();
            }
        }

        private static void NormalizedValuePropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null && control.IsInitialized)
            {
                // Visibility is set first; the following geometry update may then overwrite the
                // value shapes' visibility with the one from the bar info.
                UpdateBarElementVisibility(control);
                UpdateBarElementBarInfo(control);
            }
        }

        private static void BarElementVisibilityPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null && control.IsInitialized)
            {
                // Copies the same visibility onto every existing shape of either bar type.
                if (control.rectangleValue != null)
                {
                    control.rectangleValue.Visibility = control.BarElementVisibility;
                }

                if (control.rectanglePath != null)
                {
                    control.rectanglePath.Visibility = control.BarElementVisibility;
                }

                //cylinder
                if (control.cylinderBackground != null)
                {
                    control.cylinderBackground.Visibility = control.BarElementVisibility;
                }

                if (control.cylinderBackgroundLowerEllipse != null)
                {
                    control.cylinderBackgroundLowerEllipse.Visibility = control.BarElementVisibility;
                }

                if (control.cylinderBackgroundLine1 != null)
                {
                    control.cylinderBackgroundLine1.Visibility = control.BarElementVisibility;
                }

                if (control.cylinderBackgroundLine2 != null)
                {
                    control.cylinderBackgroundLine2.Visibility = control.BarElementVisibility;
                }

                if (control.cylinderValueLowerEllipse != null)
                {
                    control.cylinderValueLowerEllipse.Visibility = control.BarElementVisibility;
                }

                if (control.cylinderValueShape != null)
                {
                    control.cylinderValueShape.Visibility = control.BarElementVisibility;
                }

                if (control.cylinderValueLine1 != null)
                {
                    control.cylinderValueLine1.Visibility = control.BarElementVisibility;
                }

                if (control.cylinderValueLine2 != null)
                {
                    control.cylinderValueLine2.Visibility = control.BarElementVisibility;
                }

                if (control.cylinderValueUpperEllipse != null)
                {
                    control.cylinderValueUpperEllipse.Visibility = control.BarElementVisibility;
                }

                if (control.cylinderBackgroundUpperEllipse != null)
                {
                    control.cylinderBackgroundUpperEllipse.Visibility = control.BarElementVisibility;
                }
            }
        }

        private static void UpdateBarElementVisibility(ProcessDataBar control)
        {
            // No null check here: callers must pass a control.
            bool isInDesignMode = DesignerProperties.GetIsInDesignMode(control);
            // Writing the property raises its callback only when the value actually changes.
            control.BarElementVisibility = nanValueConverter.Convert(control.NormalizedValue, isInDesignMode);
        }

        private static void ReferencePointPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null)
            {
                // Only geometry depends on the reference point; no IsInitialized check is needed
                // because the shape updates check for null.
                UpdateBarElementBarInfo(control);
            }
        }

        private static void RoundCornerPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataBar control = d as ProcessDataBar;
            if (control != null)
            {
                if (control.IsInitialized)
                {
                    if (control.rectangleValue != null)
                    {
                        // The background rectangle uses the corner value directly, for both radii.
                        control.rectangleValue.RadiusX = GetRoundCorner(control);
                        control.rectangleValue.RadiusY = GetRoundCorner(control);
                    }

                    // The path geometry needs a radius that also accounts for the border
                    // thickness, which is computed separately.
                    UpdateBarElementGeometryRadius(control);
                }
            }
        }

        private static double GetDouble(double value)
        {
            // Used for line coordinates; for example NaN gives 0 and 12.5 stays 12.5.
            return double.IsNaN(value) || double.IsInfinity(value) ? 0 : value; 
        }

        private static bool IsAuto(Thickness value)
        {
            // True when any side is NaN, which callers treat as leaving the shape's margin
            // unchanged.
            return double.IsNaN(value.Left) || double.IsNaN(value.Top) || double.IsNaN(value.Right) || double.IsNaN(value.Bottom) ? true : false;
        }

        private static Thickness RecalculateActualBarElementBorderThickness(Thickness desiredThickness, double height, double width)
        {
            // The limit comes from the smaller side; for Height 40 and Width 200 it is 40, and 20
            // after halving.
            double maxThickness = height < width ? height : width;

            // The border radius of the rectangle cannot exceed the rectangular side.
            maxThickness = maxThickness / 2;

            // Border thickness cannot exceed the max thickness.
            double actualThickness = desiredThickness.Top;
            // Only Top is read and the result is uniform, so Left, Right and Bottom of the request
            // are ignored; a Top of 30 against a limit of 20 gives Thickness(20), a Top of 5 stays
            // Thickness(5).
            if (desiredThickness.Top > maxThickness)
            {
                actualThickness = maxThickness;
            }

            return new Thickness(actualThickness);
        }

        #endregion Private Methods

        #region Graph Layout

        /// <summary>
        /// Null means no data and no shapes; the other three keys decide which border values
        /// SetTemplate applies.
        /// </summary>
        private enum TemplateKey
        {
            Default = 0,
            NoBorderDesignTime = 1,
            NoBorderRunTime = 2,
            Null
        }

        /// <summary>
        /// Starting at Null makes the TemplateChangedBy methods ignore border changes until the
        /// first template is chosen.
        /// </summary>
        private TemplateKey currentTemplate = TemplateKey.Null;

        private void LayoutConstructor()
        {
            this.visualCollection = new VisualCollection(this);
        }

        private void UpdateTemplateOnInitialized()
        {
            // The key must be chosen before it is applied, since SetTemplate reads
            // currentTemplate.
            CheckTemplate(this);
            SetTemplate(this);
        }

        private static void CheckTemplate(ProcessDataBar control)
        {
            if (control == null)
            {
                return;
            }

            TemplateKey newValue = TemplateKey.Null;

            // Without data the key stays Null whatever EnableBorders and design mode are.
            if (control.HasData)
            {
                if (control.EnableBorders)
                {
                    newValue = TemplateKey.Default;
                }
                else
                {
                    // With borders disabled, design mode picks between a visible outline for
                    // designing and fully hidden borders at run time.
                    if (DesignerProperties.GetIsInDesignMode(control))
                    {
                        newValue = TemplateKey.NoBorderDesignTime;
                    }
                    else
                    {
                        newValue = TemplateKey.NoBorderRunTime;
                    }
                }
            }

            // Stored unconditionally, so a switch back to Null is recorded too.
            control.currentTemplate = newValue;
        }

        private static void SetTemplate(ProcessDataBar control)
        {
            if (control == null)
            {
                return;
            }

            switch (control.currentTemplate)
            {
                case TemplateKey.Default:
                    {
                        // Default copies the user-facing border properties; the thickness is still
                        // clamped by SetBarElementBorderThickness.
                        SetBarElementBorderThickness(control, control.BorderThickness);
                        SetBarElementBorderBrush(control, control.BorderBrush);
                        SetBarElementForegroundBorderThickness(control, control.ForegroundBorderThickness);
                        SetBarElementForegroundBorderBrush(control, control.ForegroundBorderBrush);
                        SetBarElementBorderStyle(control, control.BorderStyle);
                    }

                    break;
                case TemplateKey.NoBorderDesignTime:
                    {
                        // Design time without borders draws a 1-pixel white background outline and
                        // hides the value outline.
                        SetBarElementBorderThickness(control, new Thickness(1));//Default Thickness = 1.0
                        SetBarElementBorderBrush(control, Brushes.White);//Default Stroke = White
                        SetBarElementForegroundBorderThickness(control, new Thickness(0));//Default Thickness = 0.0
                        SetBarElementForegroundBorderBrush(control, Brushes.Transparent);//Default Stroke = Transparent
                        SetBarElementBorderStyle(control, LineStyle.Solid);//Default LineStyle = Solid
                    }

                    break;
                case TemplateKey.NoBorderRunTime:
                    {
                        // Run time without borders hides both outlines but keeps BorderStyle,
                        // which TemplateChangedByBorderStyle keeps following.
                        SetBarElementBorderThickness(control, new Thickness(0));//Default Thickness = 0.0
                        SetBarElementBorderBrush(control, Brushes.Transparent);//Default Stroke = Transparent
                        SetBarElementForegroundBorderThickness(control, new Thickness(0));//Default Thickness = 0.0
                        SetBarElementForegroundBorderBrush(control, Brushes.Transparent);//Default Stroke = Transparent
                        SetBarElementBorderStyle(control, control.BorderStyle);//Keep the original
                    }

                    break;
            }

            // With Null nothing here runs, so shapes built earlier are left as they are.
            if (control.currentTemplate != TemplateKey.Null)
            {
                // Geometry, alignment and radius are computed before shapes are created, because
                // the Create methods read the stored values.
                if (!UpdateBarElementBarCylinderInfo(control))
                {
                    UpdateBarElementBarInfo(control);
                }
                UpdateBarElementBarInfoAlignment(control);
                UpdateBarElementGeometryRadius(control);

                // Both sets of shapes are deleted, so a change of bar type leaves no shapes of the
                // old type.
                DeleteCylinderBar(control);
                DeleteRectangleBar(control);

                // Any bar type other than the two handled here leaves the control with no shapes.
                switch (control.BarType)
                {
                    case BarType.RectangleBar:
                        CreateRectangleBar(control);
                        break;
                    case BarType.CylinderBar:
                        CreateCylinderBar(control);
                        break;
                    default:
                        break;
                }

                // Newly created shapes start out visible, so visibility is recalculated
                // afterwards.
                UpdateBarElementVisibility(control);
                // If the property already held a hidden value, setting it again raises no
                // callback, so the callback is called directly to hide the new shapes.
                if (control.BarElementVisibility != Visibility.Visible)
                {
                    BarElementVisibilityPropertyChangedCallback(control, default(DependencyPropertyChangedEventArgs));
                }
            }
        }

        private void CheckAndSetTemplate()
        {
            // Used by the callbacks that can change the template key after initialization.
            CheckTemplate(this);
            SetTemplate(this);
        }

        private void TemplateChangedByBorderBrush(Brush newValue)
        {
            // The no-border templates use fixed brushes, so BorderBrush is ignored under them.
            if (this.currentTemplate == TemplateKey.Default)
            {
                SetBarElementBorderBrush(this, newValue);
            }
        }

        private void TemplateChangedByBorderStyle(LineStyle newValue)
        {
            // NoBorderRunTime also follows BorderStyle, since its template keeps the original
            // style.
            if (this.currentTemplate == TemplateKey.Default || this.currentTemplate == TemplateKey.NoBorderRunTime)
            {
                SetBarElementBorderStyle(this, newValue);
            }
        }

        private void TemplateChangedByBorderThickness(Thickness newValue)
        {
            // Under Default the requested thickness is clamped and applied; under the other
            // templates only the geometry below is refreshed.
            if (this.currentTemplate == TemplateKey.Default)
            {
                SetBarElementBorderThickness(this, newValue);
            }
            // For cylinder bar, the CylinderInfo should recalculate first.
            if (!UpdateBarElementBarCylinderInfo(this))
            {
                UpdateBarElementBarInfo(this);
            }
        }

        private void TemplateChangedByForegroundBorderBrush(Brush newValue)
        {
            // Ignored under the no-border templates, which keep a transparent value outline.
            if (this.currentTemplate == TemplateKey.Default)
            {
                SetBarElementForegroundBorderBrush(this, newValue);
            }
        }

        private void TemplateChangedByForegroundBorderThickness(Thickness newValue)
        {
            // Ignored under the no-border templates, which keep a zero value outline.
            if (this.currentTemplate == TemplateKey.Default)
            {
                SetBarElementForegroundBorderThickness(this, newValue);
            }
        }

        private static void CreateCylinderBar(ProcessDataBar control)
        {
            if (control != null)
            {
                // With no template there are no border values to draw with, so nothing is created.
                if (control.currentTemplate != TemplateKey.Null)
                {
                    // Ensures the cylinder info is filled before its members are read below
                    // without null checks.
                    if (!UpdateBarElementBarCylinderInfo(control))
                    {
                        UpdateBarElementBarInfo(control);
                    }

                    // Removes any visuals left in the collection before the cylinder shapes are
                    // added.
                    control.visualCollection.Clear();

                    //cylinderBackground
                    control.cylinderBackground = new Rectangle();
                    // Shapes are added in drawing order: later entries are drawn over earlier
                    // ones, ending with the background upper ellipse on top.
                    control.visualCollection.Add(control.cylinderBackground);

                    // Properties are set after adding; the middle rectangle is filled with
                    // Background and has no stroke.
                    control.cylinderBackground.Width = control.barElementBarCylinderInfo.MiddleRectangleWidth;
                    control.cylinderBackground.Height = control.barElementBarCylinderInfo.MiddleRectangleHeight;
                    control.cylinderBackground.Fill = control.Background;
                    control.cylinderBackground.RadiusX = control.barElementBarCylinderInfo.BackgroundRadiusX;
                    control.cylinderBackground.RadiusY = control.barElementBarCylinderInfo.BackgroundRadiusY;

                    //cylinderBackground 1
                    control.cylinderBackgroundLowerEllipse = new Ellipse();
                    control.visualCollection.Add(control.cylinderBackgroundLowerEllipse);

                    control.cylinderBackgroundLowerEllipse.Width = control.barElementBarCylinderInfo.BackgroundEllipseWidth;
                    control.cylinderBackgroundLowerEllipse.Height = control.barElementBarCylinderInfo.BackgroundEllipseHeight;
                    control.cylinderBackgroundLowerEllipse.Stroke = control.barElementBorderBrush;
                    control.cylinderBackgroundLowerEllipse.StrokeThickness = control.barElementBorderThickness.Top;
                    control.cylinderBackgroundLowerEllipse.Margin = control.barElementBarCylinderInfo.LowerEllipseMargin;
                    control.cylinderBackgroundLowerEllipse.VerticalAlignment = control.barElementBarInfoAlignment.VerticalAlign;
                    control.cylinderBackgroundLowerEllipse.HorizontalAlignment = control.barElementBarInfoAlignment.HorizontalAlign;
                    // The dash pattern built here is shared with the two background lines and the
                    // background upper ellipse.
                    control.cylinderBackgroundLowerEllipse.StrokeDashArray = GetStrokeDashArray(control.barElementBorderStyle, control.barElementBorderThickness.Top);

                    //cylinderBackground 2
                    control.cylinderBackgroundLine1 = new Line();
                    control.visualCollection.Add(control.cylinderBackgroundLine1);

                    control.cylinderBackgroundLine1.X1 = GetDouble(control.barElementBarCylinderInfo.Line1X1);
                    control.cylinderBackgroundLine1.Y1 = GetDouble(control.barElementBarCylinderInfo.Line1Y1);
                    control.cylinderBackgroundLine1.X2 = GetDouble(control.barElementBarCylinderInfo.Line1X2);
                    control.cylinderBackgroundLine1.Y2 = GetDouble(control.barElementBarCylinderInfo.Line1Y2);
                    control.cylinderBackgroundLine1.Stroke = control.barElementBorderBrush;
                    control.cylinderBackgroundLine1.StrokeThickness = control.barElementBorderThickness.Top;
                    // Round caps on the side lines.
                    control.cylinderBackgroundLine1.StrokeStartLineCap = System.Windows.Media.PenLineCap.Round;
                    control.cylinderBackgroundLine1.StrokeEndLineCap = System.Windows.Media.PenLineCap.Round;
                    //More accurate issue, considering one borderThickness only.
                    control.cylinderBackgroundLine1.StrokeDashArray = control.cylinderBackgroundLowerEllipse.StrokeDashArray;

                    //cylinderBackground 3
                    control.cylinderBackgroundLine2 = new Line();
                    control.visualCollection.Add(control.cylinderBackgroundLine2);

                    control.cylinderBackgroundLine2.X1 = GetDouble(control.barElementBarCylinderInfo.Line2X1);
                    control.cylinderBackgroundLine2.Y1 = GetDouble(control.barElementBarCylinderInfo.Line2Y1);
                    control.cylinderBackgroundLine2.X2 = GetDouble(control.barElementBarCylinderInfo.Line2X2);
                    control.cylinderBackgroundLine2.Y2 = GetDouble(control.barElementBarCylinderInfo.Line2Y2);
                    control.cylinderBackgroundLine2.Stroke = control.barElementBorderBrush;
                    control.cylinderBackgroundLine2.StrokeThickness = control.barElementBorderThickness.Top;
                    control.cylinderBackgroundLine2.StrokeStartLineCap = System.Windows.Media.PenLineCap.Round;
                    control.cylinderBackgroundLine2.StrokeEndLineCap = System.Windows.Media.PenLineCap.Round;
                    //More accurate issue, considering one borderThickness only.
                    control.cylinderBackgroundLine2.StrokeDashArray = control.cylinderBackgroundLine1.StrokeDashArray;

                    //cylinderValue part1
                    control.cylinderValueLowerEllipse = new Ellipse();
                    control.visualCollection.Add(control.cylinderValueLowerEllipse);

                    control.cylinderValueLowerEllipse.Width = control.barElementBarCylinderInfo.ValueEllipseWidth;
                    control.cylinderValueLowerEllipse.Height = control.barElementBarCylinderInfo.ValueEllipseHeight;
                    // Value shapes use the foreground outline values, while background shapes use
                    // the background border values.
                    control.cylinderValueLowerEllipse.Stroke = control.barElementForegroundBorderBrush;
                    control.cylinderValueLowerEllipse.StrokeThickness = control.barElementForegroundBorderThickness.Top;
                    // The value ellipse margins come from the bar info rather than the cylinder
                    // info, so they move with the value.
                    if (!IsAuto(control.barElementBarInfo.LowerCylinderMargin))
                    {
                        control.cylinderValueLowerEllipse.Margin = control.barElementBarInfo.LowerCylinderMargin;
                    }
                    control.cylinderValueLowerEllipse.VerticalAlignment = control.barElementBarInfoAlignment.VerticalAlign;
                    control.cylinderValueLowerEllipse.HorizontalAlignment = control.barElementBarInfoAlignment.HorizontalAlign;
                    control.cylinderValueLowerEllipse.Visibility = control.barElementBarInfo.Visibility;
                    control.cylinderValueLowerEllipse.StrokeDashArray = GetStrokeDashArray(control.ForegroundBorderStyle, control.barElementForegroundBorderThickness.Top);

                    //cylinderValue part2
                    control.cylinderValueShape = new Rectangle();
                    control.visualCollection.Add(control.cylinderValueShape);

                    // The value rectangle's size comes from the bar info, so it reflects the
                    // normalized value.
                    control.cylinderValueShape.Width = control.barElementBarInfo.Width;
                    control.cylinderValueShape.Height = control.barElementBarInfo.Height;
                    control.cylinderValueShape.Fill = control.Foreground;
                    if (!IsAuto(control.barElementBarInfo.Margin))
                    {
                        control.cylinderValueShape.Margin = control.barElementBarInfo.Margin;
                    }
                    control.cylinderValueShape.VerticalAlignment = control.barElementBarInfoAlignment.VerticalAlign;
                    control.cylinderValueShape.HorizontalAlignment = control.barElementBarInfoAlignment.HorizontalAlign;
                    control.cylinderValueShape.Visibility = control.barElementBarInfo.Visibility;
                    control.cylinderValueShape.RadiusX = control.barElementBarCylinderInfo.ValueShapeRadiusX;
                    control.cylinderValueShape.RadiusY = control.barElementBarCylinderInfo.ValueShapeRadiusY;

                    //cylinderValue part3
                    control.cylinderValueLine1 = new Line();
                    control.visualCollection.Add(control.cylinderValueLine1);

                    // Value line endpoints also come from the bar info and are sanitized by
                    // GetDouble.
                    control.cylinderValueLine1.X1 = GetDouble(control.barElementBarInfo.ValueLine1X1);
                    control.cylinderValueLine1.Y1 = GetDouble(control.barElementBarInfo.ValueLine1Y1);
                    control.cylinderValueLine1.X2 = GetDouble(control.barElementBarInfo.ValueLine1X2);
                    control.cylinderValueLine1.Y2 = GetDouble(control.barElementBarInfo.ValueLine1Y2);
                    control.cylinderValueLine1.Stroke = control.barElementForegroundBorderBrush;
                    control.cylinderValueLine1.StrokeThickness = control.barElementForegroundBorderThickness.Top;
                    control.cylinderValueLine1.StrokeStartLineCap = System.Windows.Media.PenLineCap.Round;
                    control.cylinderValueLine1.StrokeEndLineCap = System.Windows.Media.PenLineCap.Round;
                    //More accurate issue, considering one borderThickness only.
                    control.cylinderValueLine1.StrokeDashArray = control.cylinderValueLowerEllipse.StrokeDashArray;

                    //cylinderValue part4
                    control.cylinderValueLine2 = new Line();
                    control.visualCollection.Add(control.cylinderValueLine2);

                    control.cylinderValueLine2.X1 = GetDouble(control.barElementBarInfo.ValueLine2X1);
                    control.cylinderValueLine2.Y1 = GetDouble(control.barElementBarInfo.ValueLine2Y1);
                    control.cylinderValueLine2.X2 = GetDouble(control.barElementBarInfo.ValueLine2X2);
                    control.cylinderValueLine2.Y2 = GetDouble(control.barElementBarInfo.ValueLine2Y2);
                    control.cylinderValueLine2.Stroke = control.barElementForegroundBorderBrush;
                    control.cylinderValueLine2.StrokeThickness = control.barElementForegroundBorderThickness.Top;
                    control.cylinderValueLine2.StrokeStartLineCap = System.Windows.Media.PenLineCap.Round;
                    control.cylinderValueLine2.StrokeEndLineCap = System.Windows.Media.PenLineCap.Round;
                    //More accurate issue, considering one borderThickness only.
                    control.cylinderValueLine2.StrokeDashArray = control.cylinderValueLowerEllipse.StrokeDashArray;

                    //cylinderValue part5
                    control.cylinderValueUpperEllipse = new Ellipse();
                    control.visualCollection.Add(control.cylinderValueUpperEllipse);

                    control.cylinderValueUpperEllipse.Width = control.barElementBarCylinderInfo.ValueEllipseWidth;
                    control.cylinderValueUpperEllipse.Height = control.barElementBarCylinderInfo.ValueEllipseHeight;
                    control.cylinderValueUpperEllipse.Stroke = control.barElementForegroundBorderBrush;
                    control.cylinderValueUpperEllipse.StrokeThickness = control.barElementForegroundBorderThickness.Top;
                    if (!IsAuto(control.barElementBarInfo.UpperCylinderMargin))
                    {
                        control.cylinderValueUpperEllipse.Margin = control.barElementBarInfo.UpperCylinderMargin;
                    }
                    control.cylinderValueUpperEllipse.VerticalAlignment = control.barElementBarInfoAlignment.VerticalAlign;
                    control.cylinderValueUpperEllipse.HorizontalAlignment = control.barElementBarInfoAlignment.HorizontalAlign;
                    control.cylinderValueUpperEllipse.Visibility = control.barElementBarInfo.Visibility;
                    // Shares the value outline dash pattern built for the value lower ellipse.
                    control.cylinderValueUpperEllipse.StrokeDashArray = control.cylinderValueLowerEllipse.StrokeDashArray;

                    //cylinderBackground part6
                    control.cylinderBackgroundUpperEllipse = new Ellipse();
                    control.visualCollection.Add(control.cylinderBackgroundUpperEllipse);

                    control.cylinderBackgroundUpperEllipse.Width = control.barElementBarCylinderInfo.BackgroundEllipseWidth;
                    control.cylinderBackgroundUpperEllipse.Height = control.barElementBarCylinderInfo.BackgroundEllipseHeight;
                    control.cylinderBackgroundUpperEllipse.Stroke = control.barElementBorderBrush;
                    control.cylinderBackgroundUpperEllipse.StrokeThickness = control.barElementBorderThickness.Top;
                    control.cylinderBackgroundUpperEllipse.Margin = control.barElementBarCylinderInfo.UpperEllipseMargin;
                    // Only the background upper ellipse gets a dash offset of 0.5.
                    control.cylinderBackgroundUpperEllipse.StrokeDashOffset = 0.5;
                    //More accurate issue, considering one borderThickness only.
                    control.cylinderBackgroundUpperEllipse.StrokeDashArray = control.cylinderBackgroundLine1.StrokeDashArray;
                }
            }
        }

        private static void DeleteCylinderBar(ProcessDataBar control)
        {
            if (control != null)
            {
                //cylinderBackgroundUpperEllipse
                if (control.cylinderBackgroundUpperEllipse != null)
                {
                    // Removes shapes in reverse order of creation and nulls each field, so later
                    // update calls skip them through their null checks.
                    control.visualCollection.Remove(control.cylinderBackgroundUpperEllipse);
                    control.cylinderBackgroundUpperEllipse = null;
                }

                //cylinderValueUpperEllipse
                if (control.cylinderValueUpperEllipse != null)
                {
                    control.visualCollection.Remove(control.cylinderValueUpperEllipse);
                    control.cylinderValueUpperEllipse = null;
                }

                //cylinderValueLine2
                if (control.cylinderValueLine2 != null)
                {
                    control.visualCollection.Remove(control.cylinderValueLine2);
                    control.cylinderValueLine2 = null;
                }

                //cylinderValueLine1
                if (control.cylinderValueLine1 != null)
                {
                    control.visualCollection.Remove(control.cylinderValueLine1);
                    control.cylinderValueLine1 = null;
                }

                //cylinderValueShape
                if (control.cylinderValueShape != null)
                {
                    control.visualCollection.Remove(control.cylinderValueShape);
                    control.cylinderValueShape = null;
                }

                //cylinderValueLowerEllipse
                if (control.cylinderValueLowerEllipse != null)
                {
                    control.visualCollection.Remove(control.cylinderValueLowerEllipse);
                    control.cylinderValueLowerEllipse = null;
                }

                //cylinderBackgroundLine2
                if (control.cylinderBackgroundLine2 != null)
                {
                    control.visualCollection.Remove(control.cylinderBackgroundLine2);
                    control.cylinderBackgroundLine2 = null;
                }

                //cylinderBackgroundLine1
                if (control.cylinderBackgroundLine1 != null)
                {
                    control.visualCollection.Remove(control.cylinderBackgroundLine1);
                    control.cylinderBackgroundLine1 = null;
                }

                //cylinderBackgroundLowerEllipse
                if (control.cylinderBackgroundLowerEllipse != null)
                {
                    control.visualCollection.Remove(control.cylinderBackgroundLowerEllipse);
                    control.cylinderBackgroundLowerEllipse = null;
                }

                //cylinderBackground
                if (control.cylinderBackground != null)
                {
                    control.visualCollection.Remove(control.cylinderBackground);
                    control.cylinderBackground = null;
                }
            }
        }

        private static void CreateRectangleBar(ProcessDataBar control)
        {
            if (control != null)
            {
                if (control.currentTemplate != TemplateKey.Null)
                {
                    // Removes any visuals still in the collection before the rectangle pair is
                    // built.
                    control.visualCollection.Clear();

                    //RectangleValue
                    control.rectangleValue = new Rectangle();

                    control.rectangleValue.Fill = control.Background;
                    control.rectangleValue.Stroke = control.barElementBorderBrush;
                    // The background rectangle spans the whole control and takes its radius
                    // straight from RoundCorner.
                    control.rectangleValue.Width = control.Width;
                    control.rectangleValue.Height = control.Height;
                    control.rectangleValue.RadiusX = GetRoundCorner(control);
                    control.rectangleValue.RadiusY = GetRoundCorner(control);
                    control.rectangleValue.StrokeThickness = control.barElementBorderThickness.Top;
                    control.rectangleValue.StrokeDashArray = GetStrokeDashArray(control.barElementBorderStyle, control.barElementBorderThickness.Top);

                    //RectanglePath
                    control.rectanglePath = new Path();

                    // The path has zero margin; its position comes entirely from the geometry in
                    // the bar info.
                    control.rectanglePath.Margin = new Thickness(0);
                    control.rectanglePath.Stroke = control.barElementForegroundBorderBrush;
                    control.rectanglePath.StrokeThickness = control.barElementForegroundBorderThickness.Top;
                    control.rectanglePath.Fill = control.Foreground;
                    control.rectanglePath.StrokeDashArray = GetStrokeDashArray(control.ForegroundBorderStyle, control.barElementForegroundBorderThickness.Top);
                    // Needs the bar info and geometry radius that SetTemplate computed just
                    // before.
                    control.rectanglePath.Data = GetRectanglePathData(control);

                    // The background is added first so the value path is drawn over it.
                    control.visualCollection.Add(control.rectangleValue);
                    control.visualCollection.Add(control.rectanglePath);
                }
            }
        }

        private static void DeleteRectangleBar(ProcessDataBar control)
        {
            if (control != null)
            {
                //RectangleValue
                if (control.rectangleValue != null)
                {
                    // Nulling the fields makes the update methods skip these shapes until
                    // CreateRectangleBar runs again.
                    control.visualCollection.Remove(control.rectangleValue);
                    control.rectangleValue = null;
                }

                //RectanglePath
                if (control.rectanglePath != null)
                {
                    control.visualCollection.Remove(control.rectanglePath);
                    control.rectanglePath = null;
                }
            }
        }

        /// <summary>
        /// Pick up the components and arrange their layout.
        /// </summary>
        /// <param name="arrangeBounds">The arrange bounds.</param>
        /// <returns>Returns the rendering area.</returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // Before initialization the children are not arranged.
            if (this.IsInitialized)
            {
                // Each child gets the full arrange bounds; shapes place themselves through their
                // own size, margin and alignment.
                for (int i = 0; i < this.visualCollection.Count; i++)
                {
                    ((UIElement)this.visualCollection[i]).Arrange(new Rect(arrangeBounds));
                }
            }

            // The size returned is whatever the base class computes.
            return base.ArrangeOverride(arrangeBounds);
        }

        /// <summary>
        /// Overrides <see cref="System.Windows.Media.Visual.GetVisualChild"/>, and returns a child at the specified index from a collection of child elements.
        /// </summary>
        /// <param name="index">The zero-based index of the requested child element in the collection.</param>
        /// <returns>
        /// The requested child element. 
        /// </returns>
        protected override Visual GetVisualChild(int index)
        {
            // The index must be below VisualChildrenCount, since it is passed straight to the
            // collection.
            return this.visualCollection[index];
        }

        /// <summary>
        /// Gets the number of visual child elements within this element.
        /// Overrides <see cref="System.Windows.Media.Visual.VisualChildrenCount"/>.
        /// </summary>
        /// <value>
        /// The visual children count.
        /// </value>
        protected override int VisualChildrenCount
        {
            get
            {
                // Returns 0 when the collection does not exist.
                if (this.visualCollection == null)
                {
                    return 0;
                }

                return this.visualCollection.Count;
            }
        }
        #endregion Graph Layout
    }
}
