/*
 * Shows a process value, pushed through the Value property, as text, using a formatting strategy
 * that IsAdvancedAlignment selects. The static constructor registers each display setting as a
 * dependency property and sends most change, coerce and validate callbacks to static methods of
 * PDCharStrategy. SetContext creates the strategy and rebuilds a chain of bindings from the
 * control to itself. The display settings feed FormatInfo through a converter, FormatInfo and the
 * value feed ValueDisplayText, the unit settings feed UnitDisplayText, and the two texts are
 * joined into CompiledDisplayText. OnApplyTemplate finds the named template parts and shows either
 * the two-column grid or the single text to match the strategy. The engineering-info calls are
 * also passed on to the strategy.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Domain Control <br/>
    /// Shows a process value as text. The formatting is done by a strategy (Context): advanced
    /// alignment (value and unit in two columns, PDCharIPCSStrategy) or compatible (one text,
    /// PDCharCS3000Strategy). The texts are computed by the formatting converters from the value
    /// and the display settings; the template parts are updated by the strategy.
    /// </summary>
    [ComponentInfo(typeof(ProcessDataCharacter), "DataCharacter", "DataCharacterDesc", "Icons\\DataCharacterNormalImage.xaml")]
    [Editor(typeof(ProcessDataCharacterPropertyDialog), typeof(ComponentEditor))]
    public class ProcessDataCharacter : ProcessDataNumericControlBase, INeedEngineeringInfo
    {
        /// <summary>
        /// OnApplyTemplate looks these names up in the template from the default style for this
        /// type. A part the template lacks, or one of the wrong type, leaves its property null, and
        /// the steps that need it are skipped.
        /// </summary>
        private const string GridPartName = "PART_Grid";
        private const string ValueTextBlockPartName = "PART_ValueTextBlock";
        private const string UnitTextBlockPartName = "PART_UnitTextBlock";
        private const string TextBlockPartName = "PART_TextBlock";
        /// <summary>
        /// GetBindingProperty returns this as the name of the property to bind. It must stay equal
        /// to the name that ValueProperty is registered under in the static constructor.
        /// </summary>
        private const string BindingPropertyName = "Value";

        public static readonly DependencyProperty ValueProperty;

        public static readonly DependencyProperty DisplayTypeProperty;

        public static readonly DependencyProperty ActualDisplayTypeProperty;

        public static readonly DependencyProperty NumberOfDigitProperty;

        public static readonly DependencyProperty DecimalPlacesProperty;

        public static readonly DependencyProperty LeadingZerosProperty;

        public static readonly DependencyProperty TrailingZerosProperty;

        public static readonly DependencyProperty DateFormatStringProperty;

        public static readonly DependencyProperty TimeFormatStringProperty;

        public static readonly DependencyProperty HighLimitProperty;

        public static readonly DependencyProperty LowLimitProperty;

        public static readonly DependencyProperty EngineerUnitProperty;

        public static readonly DependencyProperty EngineerUnitLengthProperty;

        public static readonly DependencyProperty EngineerUnitColorProperty;

        public static readonly DependencyProperty ShowEngineerUnitProperty;

        public static readonly DependencyProperty IsShowEngineerUnitInDesignTimeProperty;

        public static readonly DependencyProperty IsUpdateEngineerUnitFromDataLinkProperty;

        public static readonly DependencyProperty IsUpdateHighLowLimitFromDataLinkProperty;

        public static readonly DependencyProperty IsCountAsByteProperty;

        public static readonly DependencyProperty AlignmentProperty;

        public static readonly DependencyProperty IsSpecifiedAlignmentProperty;

        public static readonly DependencyProperty IsAdvancedAlignmentProperty;

        public static readonly DependencyProperty FormatInfoProperty;

        public static readonly DependencyProperty ValueDisplayTextProperty;

        public static readonly DependencyProperty UnitDisplayTextProperty;

        public static readonly DependencyProperty CompiledDisplayTextProperty;

        public static readonly DependencyProperty SizeInfoProperty;

        public static readonly DependencyProperty AlignmentInfoProperty;

        public static readonly DependencyProperty TextDecorationsProperty;

        /// <summary>
        /// The strategy in force. SetContext replaces it each time IsAdvancedAlignment changes. It
        /// is read by the IsCountAsByte coercion, by the engineering-info calls and by the
        /// appearance refresh, and it is first set in the instance constructor.
        /// </summary>
        private PDCharStrategy context;

        static ProcessDataCharacter()
        {
            // The control's template comes from the style keyed by this type, so that style must
            // define the PART_ names above.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ProcessDataCharacter), new FrameworkPropertyMetadata(typeof(ProcessDataCharacter)));
            // A non-null value only sets HasData here. The value reaches the screen through the
            // ValueDisplayText multi-binding that SetContext builds, where Value is one of the
            // sources.
            ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(null, new PropertyChangedCallback(ValueChangedCallback), null));
            DisplayTypeProperty = DependencyProperty.Register("DisplayType", typeof(DisplayType), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(DisplayType.Numeric, new PropertyChangedCallback(PDCharStrategy.ControlDisplayTypeChangedCallback), null));
            ActualDisplayTypeProperty = DependencyProperty.Register("ActualDisplayType", typeof(ActualDisplayType), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(ActualDisplayType.Numeric, new PropertyChangedCallback(PDCharStrategy.ControlActualDisplayTypeChangedCallback), null));
            // WPF does not pass the default through the coerce callback at registration. Coercion
            // applies only when a value is set or the property is re-coerced.
            NumberOfDigitProperty = DependencyProperty.Register("NumberOfDigit", typeof(int), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(Constants.NumberOfDigitDefault, null, new CoerceValueCallback(PDCharStrategy.CoerceNumberOfDigitPropertyCallback)));
            DecimalPlacesProperty = DependencyProperty.Register("DecimalPlaces", typeof(int), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(0, null, new CoerceValueCallback(PDCharStrategy.CoerceDecimalPlacesPropertyCallback)));
            LeadingZerosProperty = DependencyProperty.Register("LeadingZeros", typeof(bool), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(false, null, null));
            TrailingZerosProperty = DependencyProperty.Register("TrailingZeros", typeof(bool), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(false, null, null));
            // WPF also runs a validate callback on the default value when the property is
            // registered, so ValidateDateTimeFormatString must accept null or the type initializer
            // throws. A rejected value passed to SetValue throws ArgumentException and is never
            // stored.
            DateFormatStringProperty = DependencyProperty.Register("DateFormatString", typeof(string), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(null, null, null), new ValidateValueCallback(PDCharStrategy.ValidateDateTimeFormatString));
            TimeFormatStringProperty = DependencyProperty.Register("TimeFormatString", typeof(string), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(null, null, null), new ValidateValueCallback(PDCharStrategy.ValidateDateTimeFormatString));
            // Both limits are nullable and are sources of the ValueDisplayText binding under
            // either strategy, so changing either one also re-runs the value converter, not only
            // the strategy's change callback.
            HighLimitProperty = DependencyProperty.Register("HighLimit", typeof(double?), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(null, new PropertyChangedCallback(PDCharStrategy.ControlHighLimitChangedCallback), new CoerceValueCallback(PDCharStrategy.CoerceHighLimitPropertyCallback)));
            LowLimitProperty = DependencyProperty.Register("LowLimit", typeof(double?), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(null, new PropertyChangedCallback(PDCharStrategy.ControlLowLimitChangedCallback), new CoerceValueCallback(PDCharStrategy.CoerceLowLimitPropertyCallback)));
            EngineerUnitProperty = DependencyProperty.Register("EngineerUnit", typeof(string), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(string.Empty, null, null));
            // Under the advanced strategy this length is a source of the unit converter. The
            // compatible strategy's unit binding does not read it.
            EngineerUnitLengthProperty = DependencyProperty.Register("EngineerUnitLength", typeof(int), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(1, new PropertyChangedCallback(PDCharStrategy.ControlEngineerUnitLengthChangedCallback), new CoerceValueCallback(PDCharStrategy.CoerceEngineerUnitLengthPropertyCallback)));
            EngineerUnitColorProperty = DependencyProperty.Register("EngineerUnitColor", typeof(Brush), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(Brushes.White, new PropertyChangedCallback(PDCharStrategy.EngineerUnitColorPropertyChangedCallback), null));
            ShowEngineerUnitProperty = DependencyProperty.Register("ShowEngineerUnit", typeof(Visibility), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(Visibility.Visible, new PropertyChangedCallback(PDCharStrategy.ControlShowEngineerUnitChangedCallback), new CoerceValueCallback(PDCharStrategy.CoerceShowEngineerUnitPropertyCallback)));
            IsShowEngineerUnitInDesignTimeProperty = DependencyProperty.Register("IsShowEngineerUnitInDesignTime", typeof(Visibility), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(Visibility.Visible, null, null));
            IsUpdateEngineerUnitFromDataLinkProperty = DependencyProperty.Register("IsUpdateEngineerUnitFromDataLink", typeof(bool), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(false, null, null));
            IsUpdateHighLowLimitFromDataLinkProperty = DependencyProperty.Register("IsUpdateHighLowLimitFromDataLink", typeof(bool), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(false, null, null));
            // Unlike the other coerced properties, this one is coerced by a method of this class
            // that asks the current strategy instance.
            IsCountAsByteProperty = DependencyProperty.Register("IsCountAsByte", typeof(bool), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(false, null, new CoerceValueCallback(CoerceIsCountAsByte)));
            AlignmentProperty = DependencyProperty.Register("Alignment", typeof(string), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(null, new PropertyChangedCallback(PDCharStrategy.ControlAlignmentChangedCallback), new CoerceValueCallback(PDCharStrategy.CoerceAlignmentPropertyCallback)));
            IsSpecifiedAlignmentProperty = DependencyProperty.Register("IsSpecifiedAlignment", typeof(bool), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(false, new PropertyChangedCallback(PDCharStrategy.ControlIsSpecifiedAlignmentChangedCallback), null));
            // The default is true, so the constructor always starts with the advanced strategy.
            // Setting false later switches strategies through IsAdvancedAlignmentChangedCallback.
            IsAdvancedAlignmentProperty = DependencyProperty.Register("IsAdvancedAlignment", typeof(bool), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(true, new PropertyChangedCallback(IsAdvancedAlignmentChangedCallback), null));
            FormatInfoProperty = DependencyProperty.Register("FormatInfo", typeof(PDCharFormatInfo), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(null, new PropertyChangedCallback(PDCharStrategy.ControlFormatInfoChangedCallback), null));
            // This property is a binding target and also has a coerce callback. The coerced result
            // is the effective value, and that value is what the CompiledDisplayText binding
            // reads.
            ValueDisplayTextProperty = DependencyProperty.Register("ValueDisplayText", typeof(string), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(PDCharStrategy.ControlValueDisplayTextChangedCallback), new CoerceValueCallback(PDCharStrategy.CoerceValueDisplayTextPropertyCallback)));
            UnitDisplayTextProperty = DependencyProperty.Register("UnitDisplayText", typeof(string), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(PDCharStrategy.ControlUnitDisplayTextChangedCallback), new CoerceValueCallback(PDCharStrategy.CoerceUnitDisplayTextPropertyCallback)));
            CompiledDisplayTextProperty = DependencyProperty.Register("CompiledDisplayText", typeof(string), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(PDCharStrategy.ControlCompiledDisplayTextChangedCallback), new CoerceValueCallback(PDCharStrategy.CoerceCompiledDisplayTextPropertyCallback)));
            // The default is null. The instance constructor gives each control its own
            // PDCharSizeInfo.
            SizeInfoProperty = DependencyProperty.Register("SizeInfo", typeof(PDCharSizeInfo), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(null, new PropertyChangedCallback(PDCharStrategy.SizeInfoPropertyChangedCallback), null));
            AlignmentInfoProperty = DependencyProperty.Register("AlignmentInfo", typeof(PDCharAlignmentInfo), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(null, new PropertyChangedCallback(PDCharStrategy.AlignmentInfoPropertyChangedCallback), null));
            TextDecorationsProperty = DependencyProperty.Register("TextDecorations", typeof(TextDecorationCollection), typeof(ProcessDataCharacter),
                new FrameworkPropertyMetadata(null, new PropertyChangedCallback(PDCharStrategy.TextDecorationsPropertyChangedCallback), null));

            // These overrides add change callbacks to inherited properties. WPF combines an
            // override's change callback with the inherited one, so the base handling still runs.
            FrameworkElement.WidthProperty.OverrideMetadata(typeof(ProcessDataCharacter), new FrameworkPropertyMetadata(new PropertyChangedCallback(PDCharStrategy.ControlWidthChangedCallback)));
            FrameworkElement.HeightProperty.OverrideMetadata(typeof(ProcessDataCharacter), new FrameworkPropertyMetadata(new PropertyChangedCallback(PDCharStrategy.ControlHeightChangedCallback)));
            // FontSize also gets a coerce callback. Unlike a change callback, a coerce callback
            // given in an override replaces the inherited one instead of running with it.
            Control.FontSizeProperty.OverrideMetadata(typeof(ProcessDataCharacter), new FrameworkPropertyMetadata(new PropertyChangedCallback(PDCharStrategy.ControlFontSizeChangedCallback), new CoerceValueCallback(PDCharStrategy.CoerceFontSizePropertyCallback)));
            Control.FontWeightProperty.OverrideMetadata(typeof(ProcessDataCharacter), new FrameworkPropertyMetadata(new PropertyChangedCallback(PDCharStrategy.ControlFontWeightChangedCallback)));
            Control.FontFamilyProperty.OverrideMetadata(typeof(ProcessDataCharacter), new FrameworkPropertyMetadata(new PropertyChangedCallback(PDCharStrategy.ControlFontFamilyChangedCallback)));
            Control.FontStyleProperty.OverrideMetadata(typeof(ProcessDataCharacter), new FrameworkPropertyMetadata(new PropertyChangedCallback(PDCharStrategy.ControlFontStyleChangedCallback)));
            Control.BackgroundProperty.OverrideMetadata(typeof(ProcessDataCharacter), new FrameworkPropertyMetadata(new PropertyChangedCallback(PDCharStrategy.BackgroundPropertyChangedCallback)));
            Control.ForegroundProperty.OverrideMetadata(typeof(ProcessDataCharacter), new FrameworkPropertyMetadata(new PropertyChangedCallback(PDCharStrategy.ForegroundPropertyChangedCallback)));
            UIElement.OpacityProperty.OverrideMetadata(typeof(ProcessDataCharacter), new FrameworkPropertyMetadata(new PropertyChangedCallback(PDCharStrategy.OpacityPropertyChangedCallback)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessDataCharacter"/> class.
        /// </summary>
        public ProcessDataCharacter()
        {
            // It is set as a local value per instance because a reference object given as a
            // metadata default would be shared by every ProcessDataCharacter.
            this.SetValue(SizeInfoProperty, new PDCharSizeInfo());
            // The property still has its default, true, at this point, so the advanced strategy
            // and its bindings are always set up first. A later false from XAML or code replaces
            // them through the change callback.
            this.SetContext(this.IsAdvancedAlignment);
        }

        /// <summary>
        /// Value pushed by the data link (number, text or date/time).
        /// </summary>
        public object Value
        {
            get { return this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// How the value is displayed, as chosen in the dialog.
        /// </summary>
        public DisplayType DisplayType
        {
            get { return (DisplayType)this.GetValue(DisplayTypeProperty); }
            set { this.SetValue(DisplayTypeProperty, value); }
        }

        /// <summary>
        /// Display type in force (for a tag, the tag's own type).
        /// </summary>
        public ActualDisplayType ActualDisplayType
        {
            get { return (ActualDisplayType)this.GetValue(ActualDisplayTypeProperty); }
            set { this.SetValue(ActualDisplayTypeProperty, value); }
        }

        /// <summary>
        /// Number of digits shown.
        /// </summary>
        public int NumberOfDigit
        {
            get { return (int)this.GetValue(NumberOfDigitProperty); }
            set { this.SetValue(NumberOfDigitProperty, value); }
        }

        /// <summary>
        /// Number of decimal places shown.
        /// </summary>
        public int DecimalPlaces
        {
            get { return (int)this.GetValue(DecimalPlacesProperty); }
            set { this.SetValue(DecimalPlacesProperty, value); }
        }

        /// <summary>
        /// Whether numbers are padded with leading zeros.
        /// </summary>
        public bool LeadingZeros
        {
            get { return (bool)this.GetValue(LeadingZerosProperty); }
            set { this.SetValue(LeadingZerosProperty, value); }
        }

        /// <summary>
        /// Whether numbers keep trailing zeros.
        /// </summary>
        public bool TrailingZeros
        {
            get { return (bool)this.GetValue(TrailingZerosProperty); }
            set { this.SetValue(TrailingZerosProperty, value); }
        }

        /// <summary>
        /// Format of a date value.
        /// </summary>
        public string DateFormatString
        {
            get { return (string)this.GetValue(DateFormatStringProperty); }
            set { this.SetValue(DateFormatStringProperty, value); }
        }

        /// <summary>
        /// Format of a time value.
        /// </summary>
        public string TimeFormatString
        {
            get { return (string)this.GetValue(TimeFormatStringProperty); }
            set { this.SetValue(TimeFormatStringProperty, value); }
        }

        /// <summary>
        /// High limit of the value.
        /// </summary>
        public double? HighLimit
        {
            get { return (double?)this.GetValue(HighLimitProperty); }
            set { this.SetValue(HighLimitProperty, value); }
        }

        /// <summary>
        /// Low limit of the value.
        /// </summary>
        public double? LowLimit
        {
            get { return (double?)this.GetValue(LowLimitProperty); }
            set { this.SetValue(LowLimitProperty, value); }
        }

        /// <summary>
        /// Engineering unit of the value.
        /// </summary>
        public string EngineerUnit
        {
            get { return (string)this.GetValue(EngineerUnitProperty); }
            set { this.SetValue(EngineerUnitProperty, value); }
        }

        /// <summary>
        /// Number of characters kept for the unit.
        /// </summary>
        public int EngineerUnitLength
        {
            get { return (int)this.GetValue(EngineerUnitLengthProperty); }
            set { this.SetValue(EngineerUnitLengthProperty, value); }
        }

        /// <summary>
        /// Colour of the unit text.
        /// </summary>
        public Brush EngineerUnitColor
        {
            get { return (Brush)this.GetValue(EngineerUnitColorProperty); }
            set { this.SetValue(EngineerUnitColorProperty, value); }
        }

        /// <summary>
        /// Whether the unit is shown.
        /// </summary>
        public Visibility ShowEngineerUnit
        {
            get { return (Visibility)this.GetValue(ShowEngineerUnitProperty); }
            set { this.SetValue(ShowEngineerUnitProperty, value); }
        }

        /// <summary>
        /// Whether the unit is shown in the designer.
        /// </summary>
        public Visibility IsShowEngineerUnitInDesignTime
        {
            get { return (Visibility)this.GetValue(IsShowEngineerUnitInDesignTimeProperty); }
            set { this.SetValue(IsShowEngineerUnitInDesignTimeProperty, value); }
        }

        /// <summary>
        /// Whether the unit is taken from the linked data item.
        /// </summary>
        public bool IsUpdateEngineerUnitFromDataLink
        {
            get { return (bool)this.GetValue(IsUpdateEngineerUnitFromDataLinkProperty); }
            set { this.SetValue(IsUpdateEngineerUnitFromDataLinkProperty, value); }
        }

        /// <summary>
        /// Whether the limits are taken from the linked data item.
        /// </summary>
        public bool IsUpdateHighLowLimitFromDataLink
        {
            get { return (bool)this.GetValue(IsUpdateHighLowLimitFromDataLinkProperty); }
            set { this.SetValue(IsUpdateHighLowLimitFromDataLinkProperty, value); }
        }

        /// <summary>
        /// Whether text lengths are counted in bytes.
        /// </summary>
        public bool IsCountAsByte
        {
            get { return (bool)this.GetValue(IsCountAsByteProperty); }
            set { this.SetValue(IsCountAsByteProperty, value); }
        }

        /// <summary>
        /// Alignment of the value text.
        /// </summary>
        public string Alignment
        {
            get { return (string)this.GetValue(AlignmentProperty); }
            set { this.SetValue(AlignmentProperty, value); }
        }

        /// <summary>
        /// Whether the alignment was chosen rather than defaulted.
        /// </summary>
        public bool IsSpecifiedAlignment
        {
            get { return (bool)this.GetValue(IsSpecifiedAlignmentProperty); }
            set { this.SetValue(IsSpecifiedAlignmentProperty, value); }
        }

        /// <summary>
        /// Advanced (value and unit apart) or compatible (one text) formatting.
        /// </summary>
        public bool IsAdvancedAlignment
        {
            get { return (bool)this.GetValue(IsAdvancedAlignmentProperty); }
            set { this.SetValue(IsAdvancedAlignmentProperty, value); }
        }

        /// <summary>
        /// Format computed from the display settings.
        /// </summary>
        public PDCharFormatInfo FormatInfo
        {
            get { return (PDCharFormatInfo)this.GetValue(FormatInfoProperty); }
            set { this.SetValue(FormatInfoProperty, value); }
        }

        /// <summary>
        /// The formatted value.
        /// </summary>
        public string ValueDisplayText
        {
            get { return (string)this.GetValue(ValueDisplayTextProperty); }
            set { this.SetValue(ValueDisplayTextProperty, value); }
        }

        /// <summary>
        /// The formatted unit.
        /// </summary>
        public string UnitDisplayText
        {
            get { return (string)this.GetValue(UnitDisplayTextProperty); }
            set { this.SetValue(UnitDisplayTextProperty, value); }
        }

        /// <summary>
        /// Value and unit as one text.
        /// </summary>
        public string CompiledDisplayText
        {
            get { return (string)this.GetValue(CompiledDisplayTextProperty); }
            set { this.SetValue(CompiledDisplayTextProperty, value); }
        }

        /// <summary>
        /// Widths and margins of the value and unit texts.
        /// </summary>
        public PDCharSizeInfo SizeInfo
        {
            get { return (PDCharSizeInfo)this.GetValue(SizeInfoProperty); }
            set { this.SetValue(SizeInfoProperty, value); }
        }

        /// <summary>
        /// Alignments of the value and unit texts.
        /// </summary>
        public PDCharAlignmentInfo AlignmentInfo
        {
            get { return (PDCharAlignmentInfo)this.GetValue(AlignmentInfoProperty); }
            set { this.SetValue(AlignmentInfoProperty, value); }
        }

        /// <summary>
        /// Decorations of the texts.
        /// </summary>
        public TextDecorationCollection TextDecorations
        {
            get { return (TextDecorationCollection)this.GetValue(TextDecorationsProperty); }
            set { this.SetValue(TextDecorationsProperty, value); }
        }

        /// <summary>
        /// The formatting strategy in force.
        /// </summary>
        internal PDCharStrategy Context
        {
            get { return this.context; }
        }

        /// <summary>
        /// Grid of the value and unit columns (template part).
        /// </summary>
        internal Grid Grid { get; private set; }

        /// <summary>
        /// Text of the value column (template part).
        /// </summary>
        internal TextBlock ValueTextBlock { get; private set; }

        /// <summary>
        /// Text of the unit column (template part).
        /// </summary>
        internal TextBlock UnitTextBlock { get; private set; }

        /// <summary>
        /// Single text of value and unit (template part).
        /// </summary>
        internal TextBlock TextBlock { get; private set; }

        #region INeedEngineeringInfo Members

        /// <summary>
        /// The data item the value is linked to.
        /// </summary>
        public string ValueDataItem { get; set; }

        public string[] GetRequestList()
        {
            // The list comes from whichever strategy is in force at the time of the call, so it
            // can change after IsAdvancedAlignment is switched.
            return this.context.GetRequestList();
        }

        public string GetBindingProperty()
        {
            return BindingPropertyName;
        }

        public void SetEngineeringInfo(Hashtable engineeringInfo)
        {
            // The strategy in force at call time handles the table, just as it does for
            // GetRequestList.
            this.context.SetEngineeringInfo(engineeringInfo);
        }

        #endregion

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The as casts give null for a missing part or one of another type, and the checks
            // below then decide which updates are possible.
            this.Grid = this.GetTemplateChild(GridPartName) as Grid;
            this.ValueTextBlock = this.GetTemplateChild(ValueTextBlockPartName) as TextBlock;
            this.UnitTextBlock = this.GetTemplateChild(UnitTextBlockPartName) as TextBlock;
            this.TextBlock = this.GetTemplateChild(TextBlockPartName) as TextBlock;
            // Visibility is set first. That method returns early unless both Grid and TextBlock
            // were found.
            this.ShowTemplatePartsOfContext();

            // The full template update needs the grid and both column texts. The single TextBlock
            // is not required for this call.
            if (this.Grid != null && this.ValueTextBlock != null && this.UnitTextBlock != null)
            {
                PDCharStrategy.OverallUpdateControlTemplate(this);
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // This runs after base.OnInitialized, so IsInitialized is already true. Suppose XAML
            // sets IsAdvancedAlignment to false while the control is loading: the change callback
            // skips the refresh because the control is not yet initialized, and this call makes it
            // once for the final strategy.
            this.context.ControlAppearenceChangedCallback();
        }

        /// <summary>
        /// A value received means there is data to show.
        /// </summary>
        private static void ValueChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a non-null value changes HasData. Setting Value back to null leaves HasData as
            // it was.
            if (e.NewValue != null)
            {
                ((ProcessDataCharacter)d).HasData = true;
            }
        }

        private static object CoerceIsCountAsByte(DependencyObject d, object value)
        {
            ProcessDataCharacter control = (ProcessDataCharacter)d;
            // The accepted value depends on the strategy in force when the value is set.
            // SetContext re-coerces only Alignment, so after a strategy switch this value stays as
            // it was until IsCountAsByte is set or re-coerced.
            return control.context.ValidateIsCountAsByte((bool)value);
        }

        private static void IsAdvancedAlignmentChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProcessDataCharacter control = (ProcessDataCharacter)d;
            // The order matters: the new strategy and its bindings come first, then the part
            // visibility that checks the strategy's type, and then the appearance refresh that
            // runs through the new context.
            control.SetContext((bool)e.NewValue);
            control.ShowTemplatePartsOfContext();
            // Before initialization, OnInitialized makes this call instead, so it is not made
            // twice while the control is loading.
            if (control.IsInitialized)
            {
                control.context.ControlAppearenceChangedCallback();
            }
        }

        /// <summary>
        /// Attaches the strategy (which gives the alignment its default) and binds the computed
        /// properties through its converters.
        /// </summary>
        private void SetContext(bool advancedAlignment)
        {
            if (advancedAlignment)
            {
                // The field is assigned before Alignment is re-coerced and before the bindings are
                // made. Any callback fired by these steps therefore finds the new strategy through
                // Context.
                this.context = new PDCharIPCSStrategy(this);
                // CoerceValue runs Alignment's coerce callback again, so its effective value is
                // recomputed while the new strategy is in force instead of being carried over from
                // the previous one.
                this.CoerceValue(AlignmentProperty);
                // The converter receives the values in the order the sources are listed here, so
                // reordering them breaks the converter. FormatInfo is itself a source of the value
                // binding below, so a change to any display setting reaches ValueDisplayText and
                // then CompiledDisplayText.
                this.SetMultiBinding(FormatInfoProperty, new PDCharIPCSFormatInfoConverter(),
                    ActualDisplayTypeProperty, DateFormatStringProperty, TimeFormatStringProperty, NumberOfDigitProperty, DecimalPlacesProperty, LeadingZerosProperty, TrailingZerosProperty);
                // The attached IsInDesignMode property is one of the sources, so the converter is
                // told whether the control is in the designer and runs again if that changes.
                this.SetMultiBinding(ValueDisplayTextProperty, new PDCharIPCSValueConverter(),
                    DisplayTypeProperty, ValueProperty, FormatInfoProperty, HighLimitProperty, LowLimitProperty, DesignerProperties.IsInDesignModeProperty);
                // The advanced unit text depends on the chosen DisplayType and on
                // EngineerUnitLength, unlike the compatible unit binding below.
                this.SetMultiBinding(UnitDisplayTextProperty, new PDCharIPCSEngineerUnitConverter(),
                    DisplayTypeProperty, EngineerUnitProperty, EngineerUnitLengthProperty, ShowEngineerUnitProperty, DesignerProperties.IsInDesignModeProperty);
                // A single binding to the control's own Alignment turns the string into
                // AlignmentInfo through the converter. Only the advanced strategy sets this
                // binding.
                Binding alignmentBinding = new Binding(AlignmentProperty.Name);
                alignmentBinding.Source = this;
                alignmentBinding.Converter = new PDCharIPCSAlignmentConverter();
                BindingOperations.SetBinding(this, AlignmentInfoProperty, alignmentBinding);
            }
            else
            {
                this.context = new PDCharCS3000Strategy(this);
                this.CoerceValue(AlignmentProperty);
                // The compatible format also takes Alignment and IsSpecifiedAlignment but not
                // TrailingZeros. A change to TrailingZeros therefore does not update FormatInfo
                // while this strategy is in force.
                this.SetMultiBinding(FormatInfoProperty, new PDCharCS3000FormatInfoConverter(),
                    ActualDisplayTypeProperty, DateFormatStringProperty, TimeFormatStringProperty, NumberOfDigitProperty, DecimalPlacesProperty, LeadingZerosProperty, AlignmentProperty, IsSpecifiedAlignmentProperty);
                this.SetMultiBinding(ValueDisplayTextProperty, new PDCharCS3000ValueConverter(),
                    DisplayTypeProperty, ValueProperty, FormatInfoProperty, HighLimitProperty, LowLimitProperty, DesignerProperties.IsInDesignModeProperty);
                // The compatible unit text is based on ActualDisplayType rather than DisplayType,
                // and it ignores EngineerUnitLength.
                this.SetMultiBinding(UnitDisplayTextProperty, new PDCharCS3000EngineerUnitConverter(),
                    ActualDisplayTypeProperty, EngineerUnitProperty, ShowEngineerUnitProperty, DesignerProperties.IsInDesignModeProperty);
                // Removing the binding set by the advanced branch stops AlignmentInfo from
                // following Alignment under this strategy.
                BindingOperations.ClearBinding(this, AlignmentInfoProperty);
            }

            // The compatible formatting shows value and unit as one text.
            MultiBinding compiled = new MultiBinding();
            // With no converter, the multi-binding joins the two texts directly: "12.5" and "kg"
            // give "12.5kg". No separator is added, so any space must come from the texts
            // themselves, and an empty unit text leaves the value alone.
            compiled.StringFormat = "{0}{1}";
            compiled.Bindings.Add(new Binding(ValueDisplayTextProperty.Name) { Source = this });
            compiled.Bindings.Add(new Binding(UnitDisplayTextProperty.Name) { Source = this });
            // This binding is rebuilt on each strategy switch even though its sources do not
            // change. SetBinding replaces the previous binding on the same property.
            BindingOperations.SetBinding(this, CompiledDisplayTextProperty, compiled);
        }

        /// <summary>
        /// Builds a multi-binding from this control's own properties to one of its properties. The
        /// sources are added in argument order, and that is the order of the values array the
        /// converter receives.
        /// </summary>
        private void SetMultiBinding(DependencyProperty target, IMultiValueConverter converter, params DependencyProperty[] sources)
        {
            MultiBinding multiBinding = new MultiBinding();
            multiBinding.Converter = converter;
            foreach (DependencyProperty source in sources)
            {
                Binding binding = new Binding();
                // A PropertyPath built from the DependencyProperty object also works for an
                // attached property such as DesignerProperties.IsInDesignModeProperty.
                binding.Path = new PropertyPath(source);
                binding.Source = this;
                multiBinding.Bindings.Add(binding);
            }
            // Setting a binding on a property that already has one replaces it, so a strategy
            // switch fully swaps the converters in use.
            BindingOperations.SetBinding(this, target, multiBinding);
        }

        /// <summary>
        /// The advanced strategy uses the two columns, the compatible one the single text.
        /// </summary>
        private void ShowTemplatePartsOfContext()
        {
            if (this.Grid == null || this.TextBlock == null)
            {
                return;
            }

            // Which parts are shown follows the type of the strategy instance, not the
            // IsAdvancedAlignment value directly. The two parts are always set opposite to each
            // other, so exactly one is visible.
            bool advanced = this.context is PDCharIPCSStrategy;
            this.Grid.Visibility = advanced ? Visibility.Visible : Visibility.Collapsed;
            this.TextBlock.Visibility = advanced ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
