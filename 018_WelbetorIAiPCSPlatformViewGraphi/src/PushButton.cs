/*
 * Implements a WPF push button for graphic displays that can add a guard, so a click only acts
 * after the button has first been released by an earlier click or Enter press. At run time the
 * first press on a guarded button sets IsGuardOff and starts a DispatcherTimer. A later press then
 * reaches the base click, and the timer tick sets the guard back on. Mouse presses restart the
 * countdown while the guard is released. The Text property is trimmed and resolved against a
 * generic-name provider when it is coerced. The change callback then builds DisplayText and a
 * TextEffectCollection, so that space runs keep their width but are drawn invisible. The text
 * colour is dimmed to a gray while the guard is on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Attributes;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileSystem;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.TypeEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.Exceptions;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Guarded push button. The static constructor registers every dependency property and
    /// callback. OnApplyTemplate and Guard changes create the timer and set the guard state.
    /// OnClick, OnKeyDown, the mouse class handler and the timer tick then move IsGuardOff between
    /// false (guard on) and true (released). The guard only takes effect outside design mode. The
    /// generic-name provider is injected through GenericNameComponent and is used by CoerceText,
    /// OnTextChanged and the name-change events to keep Text in step with the named items.
    /// </summary>
    [DataLink.Component.SuppressDataLinkPropertyPage(DataLink.Component.SupressDataLinkPropertyPage.ComponentNotSupport)]
    [DoNotSupportTagObject]
    [Editor(typeof(PushButtonPropertyDialog), typeof(ComponentEditor))]
    [Builder.Designer.Component.ComponentInfo(typeof(PushButton), "PushButton", "PushButtonDesc",
                                               @"Icons\PushButtonNormalImage.xaml")]
    public class PushButton : TaskControlBase, ICloneable, IRequireGenericName, IQueryableComponent, IManageDelayedData
    {
        /// <summary>
        /// Keep the timer control property
        /// </summary>
        private DispatcherTimer dispatcherTimer;

        // Added property for Generic Name
        private IGenericName genericNameComponent;

        /// <summary>
        /// The only character FindSpacesSegment treats as a space. Tabs and other whitespace left
        /// in Text are not grouped into hidden runs.
        /// </summary>
        private const char SpaceChar = ' ';

        /// <summary>
        /// An ideographic space is replaced by two of these before the spaces are located. Every
        /// one of them is later swapped for SpaceReplacer in DisplayText.
        /// </summary>
        private const string NormalSpace = " ";

        /// <summary>
        /// U+3000 is not in CPPCompatibleWhiteSpaces, so it survives trimming in CoerceText and is
        /// widened to two normal spaces in OnTextChanged.
        /// </summary>
        private const string IdeoGraphicSpace = "\u3000";

        /// <summary>
        /// Each normal space in DisplayText becomes this letter. The TextEffect built over the same
        /// positions paints it transparent, so each space position still holds a glyph that takes
        /// up width but is not seen.
        /// </summary>
        private const string SpaceReplacer = "i";

        /// <summary>
        /// Represents a lighter shade of gray for the foreground color.
        /// Used to set the <see cref="System.Windows.Controls.Primitives.ButtonBase" /> text color in 
        /// an enabled guarded control when the background is dark.
        /// </summary>
        private static SolidColorBrush LightGray = new SolidColorBrush(Color.FromRgb(192, 192, 192));

        /// <summary>
        /// Represents a 40% shade of gray for the foreground color.
        /// Used to set the <see cref="System.Windows.Controls.Primitives.ButtonBase" /> text color in 
        /// an enabled guarded control when the background is light.
        /// </summary>
        private static SolidColorBrush Gray40 = new SolidColorBrush(Color.FromRgb(102, 102, 102));

        /// <summary>
        /// The control's initial foreground color.
        /// </summary>
        private Brush initialForegroundColor;

        /// <summary>
        /// Runs once for the type. It fills every static readonly DependencyProperty field and
        /// overrides inherited metadata before any instance exists. The properties and accessors
        /// below all depend on these registrations.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Follow The Sample Code of SDK")]
        static PushButton()
        {
            // Points the default style key at PushButton, so the theme style keyed on this type
            // supplies the template that OnApplyTemplate later acts on.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PushButton),
                                                                        new FrameworkPropertyMetadata(typeof(PushButton)));
            // Width and height defaults come from shared constants, so a new button placed on a
            // display starts at the standard size.
            WidthProperty.OverrideMetadata(typeof(PushButton), new FrameworkPropertyMetadata(Constants.DefaultPushButtonWidth));
            HeightProperty.OverrideMetadata(typeof(PushButton), new FrameworkPropertyMetadata(Constants.DefaultPushButtonHeight));

            // The last argument, handledEventsToo = true, makes OnMouseLeftButtonDown run even
            // when the button's own mouse handling has already marked the event handled.
            // MouseDownEvent is raised for any mouse button, not only the left one.
            EventManager.RegisterClassHandler(typeof(PushButton),
                                                Mouse.MouseDownEvent,
                                                new MouseButtonEventHandler(PushButton.OnMouseLeftButtonDown),
                                                true);

            // Center is the default here, and ShouldSerializeLabelTextAlignment writes the value
            // only when it differs from Center.
            FrameworkPropertyMetadata metadataTextAlignment = new FrameworkPropertyMetadata(TextAlignment.Center,
                FrameworkPropertyMetadataOptions.AffectsArrange
                | FrameworkPropertyMetadataOptions.AffectsRender);

            // Registered in the static constructor rather than inline, like every other property
            // here, so that all registrations share the ordered set-up above.
            LabelTextAlignmentProperty = DependencyProperty.Register("LabelTextAlignment", typeof(TextAlignment), typeof(PushButton), metadataTextAlignment);

            // Only a change callback is given, so the Foreground default inherited from Control
            // stays in force. Any foreground change re-runs the guarded gray-text logic through
            // DisplayTextColorAffectedChangedCallback.
            FrameworkPropertyMetadata metadataForeground =
                new FrameworkPropertyMetadata(DisplayTextColorAffectedChangedCallback);

            System.Windows.Controls.Control.ForegroundProperty.OverrideMetadata(typeof(PushButton), metadataForeground);

            // DisplayTextColor starts with Control's default foreground. It is then driven from
            // Foreground by SetDisplayTextColorValue rather than being set directly by users.
            FrameworkPropertyMetadata metadataDisplayTextColor =
                new FrameworkPropertyMetadata(Control.ForegroundProperty.DefaultMetadata.DefaultValue,
                    FrameworkPropertyMetadataOptions.AffectsRender);

            DisplayTextColorProperty = DependencyProperty.Register("DisplayTextColor", typeof(Brush),
                typeof(PushButton), metadataDisplayTextColor);

            // IsGuardOff shares the display-colour callback, so the text turns gray or back to the
            // foreground colour each time the guard is released or set back on.
            FrameworkPropertyMetadata metadataIsGuardOff =
                    new FrameworkPropertyMetadata(false,
                                                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                    FrameworkPropertyMetadataOptions.AffectsArrange |
                                                    FrameworkPropertyMetadataOptions.AffectsRender, DisplayTextColorAffectedChangedCallback);

            IsGuardOffProperty = DependencyProperty.Register("IsGuardOff", typeof(bool), typeof(PushButton), metadataIsGuardOff);

            // Default of 9 is read as whole seconds when the timer interval is built. The coerce
            // callback throws for values outside the Constants range instead of clamping them, so
            // an out-of-range assignment fails and leaves the old value.
            FrameworkPropertyMetadata metadataGuardReleaseTimeout =
                    new FrameworkPropertyMetadata(9,
                                                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                    FrameworkPropertyMetadataOptions.AffectsArrange |
                                                    FrameworkPropertyMetadataOptions.AffectsRender, OnGuardReleaseTimeoutChanged, CoerceControlGuardReleaseTimeout);

            GuardReleaseTimeoutProperty = DependencyProperty.Register("GuardReleaseTimeout", typeof(int), typeof(PushButton), metadataGuardReleaseTimeout);

            // OnGuardChanged re-runs SetTimerForGuardInRunTimeMode, so turning Guard on at run
            // time creates the timer and sets the guard on, and turning it off releases the guard
            // permanently.
            FrameworkPropertyMetadata metadataGuard =
                    new FrameworkPropertyMetadata(false,
                                                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                    FrameworkPropertyMetadataOptions.AffectsArrange |
                                                    FrameworkPropertyMetadataOptions.AffectsRender, OnGuardChanged);

            GuardProperty = DependencyProperty.Register("Guard", typeof(bool), typeof(PushButton), metadataGuard);

            // Defaults to Hidden. Nothing in this class changes it, so any change comes from the
            // template, a style or external code.
            FrameworkPropertyMetadata metadataGuardVisibility =
                    new FrameworkPropertyMetadata(Visibility.Hidden,
                                                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                    FrameworkPropertyMetadataOptions.AffectsArrange |
                                                    FrameworkPropertyMetadataOptions.AffectsRender);

            GuardVisibilityProperty = DependencyProperty.Register("GuardVisibility", typeof(Visibility), typeof(PushButton), metadataGuardVisibility);

            // Text wraps by default. The template is expected to read this when it lays out
            // DisplayText.
            FrameworkPropertyMetadata metadataTextWrapping =
                    new FrameworkPropertyMetadata(TextWrapping.Wrap,
                                                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                    FrameworkPropertyMetadataOptions.AffectsArrange |
                                                    FrameworkPropertyMetadataOptions.AffectsRender);

            TextWrappingProperty = DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(PushButton), metadataTextWrapping);

            // Solid is the border line style unless a display sets another LineStyle.
            FrameworkPropertyMetadata metadataBorderStyle = new FrameworkPropertyMetadata(LineStyle.Solid,
                                                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                    FrameworkPropertyMetadataOptions.AffectsArrange |
                                                    FrameworkPropertyMetadataOptions.AffectsRender);
            BorderStyleProperty = DependencyProperty.Register("BorderStyle", typeof(LineStyle), typeof(PushButton), metadataBorderStyle);

            // GuardBorderBrush and GuardThickness expose only getters. Their values are these
            // constant defaults unless a style or SetValue on the property changes them.
            FrameworkPropertyMetadata metadataGuardBorder = new FrameworkPropertyMetadata(Constants.DefaultGuardStroke,
                                                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                    FrameworkPropertyMetadataOptions.AffectsArrange |
                                                    FrameworkPropertyMetadataOptions.AffectsRender);
            GuardBorderBrushProperty = DependencyProperty.Register("GuardBorderBrush", typeof(Brush), typeof(PushButton), metadataGuardBorder);

            FrameworkPropertyMetadata metadataGuardThickness = new FrameworkPropertyMetadata(Constants.DefaultGuardStrokeThickness,
                                                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                    FrameworkPropertyMetadataOptions.AffectsArrange |
                                                    FrameworkPropertyMetadataOptions.AffectsRender);
            GuardThicknessProperty = DependencyProperty.Register("GuardThickness", typeof(double), typeof(PushButton), metadataGuardThickness);

            // No default info object exists. ControlInfo stays null until something assigns it.
            FrameworkPropertyMetadata metadataControlInfo = new FrameworkPropertyMetadata(
                                                    null,
                                                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                    FrameworkPropertyMetadataOptions.AffectsArrange |
                                                    FrameworkPropertyMetadataOptions.AffectsRender);

            ControlInfoProperty = DependencyProperty.Register("ControlInfo", typeof(PushButtonInfo), typeof(PushButton), metadataControlInfo);

            // IsFilled decides in CoerceBackground whether Background may change and in
            // CanChangeProperty whether the editor offers it.
            FrameworkPropertyMetadata metadataIsFilled = new FrameworkPropertyMetadata(
                                                    true,
                                                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                    FrameworkPropertyMetadataOptions.AffectsArrange |
                                                    FrameworkPropertyMetadataOptions.AffectsRender);

            IsFilledProperty = DependencyProperty.Register("IsFilled", typeof(bool), typeof(PushButton), metadataIsFilled);


            // CoerceText runs before OnTextChanged. The change callback therefore always sees the
            // trimmed and, once loaded, resolved string, not the raw value that was assigned.
            FrameworkPropertyMetadata metadataText =
                    new FrameworkPropertyMetadata(null,
                                                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                    FrameworkPropertyMetadataOptions.AffectsArrange |
                                                    FrameworkPropertyMetadataOptions.AffectsRender
                                                    , OnTextChanged, CoerceText);

            TextProperty = DependencyProperty.Register("Text", typeof(String), typeof(PushButton), metadataText);

            FrameworkPropertyMetadata metadataTextDecorations =
                    new FrameworkPropertyMetadata(
                                                    null,
                                                    FrameworkPropertyMetadataOptions.AffectsRender);

            // A null default lets ShouldSerializeTextDecorations leave the property out of saved
            // markup until decorations are chosen.
            TextDecorationsProperty = DependencyProperty.Register("TextDecorations",
                                                                        typeof(TextDecorationCollection), typeof(PushButton), metadataTextDecorations);
            // The text area is transparent by default, so the button background shows through
            // behind the label.
            FrameworkPropertyMetadata metadataTextBackground = new FrameworkPropertyMetadata(
                                                                                            System.Windows.Media.Brushes.Transparent,
                                                                                            FrameworkPropertyMetadataOptions.AffectsRender);
            TextBackgroundProperty = DependencyProperty.Register("TextBackground", typeof(Brush), typeof(PushButton), metadataTextBackground);

            // The callback resets BorderThickness to 1 on every change. Example: setting 3 fires
            // the callback, which writes 1. That second change (3 to 1) fires it again, but
            // writing 1 over 1 is no change, so the loop stops there.
            FrameworkPropertyMetadata metadataBorderThickness = new FrameworkPropertyMetadata(new Thickness(1),
                                                                    BorderThicknessPropertyChangedHandler);

            BorderThicknessProperty.OverrideMetadata(typeof(PushButton), metadataBorderThickness);

            // Background defaults to DarkGray. CoerceBackground can reject new values when the
            // button is not filled, and the callback recomputes the guarded text colour, which
            // depends on background intensity.
            FrameworkPropertyMetadata metadataBackgroundForegroundProperty = new FrameworkPropertyMetadata(Brushes.DarkGray, DisplayTextColorAffectedChangedCallback, CoerceBackground);

            System.Windows.Controls.Control.BackgroundProperty.OverrideMetadata(typeof(PushButton), metadataBackgroundForegroundProperty);

            // Only coercion is added for FontSize. The allowed size is decided by
            // CoerceCallbackHelper.CoerceFontSize.
            FrameworkPropertyMetadata metadataFontSizeMetadata = new FrameworkPropertyMetadata(null, CoerceFontSizePropertyCallback);

            Control.FontSizeProperty.OverrideMetadata(typeof(PushButton), metadataFontSizeMetadata);

            // DisplayText is derived from Text in OnTextChanged and is never written to markup,
            // because ShouldSerializeDisplayText returns false.
            FrameworkPropertyMetadata metadataDisplayTextMetadata = new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender);

            DisplayTextProperty = DependencyProperty.Register("DisplayText", typeof(string), typeof(PushButton), metadataDisplayTextMetadata);

            // Holds the transparent effects that hide the space placeholders in DisplayText. Like
            // DisplayText, it is rebuilt from Text and not serialized.
            FrameworkPropertyMetadata metadataTextEffectCollection = new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender);

            TextEffectCollectionProperty = DependencyProperty.Register("TextEffectCollection",
                                                                        typeof(TextEffectCollection),
                                                                        typeof(PushButton), metadataTextEffectCollection);
        }

        /// <summary>
        /// Loaded is hooked so that Text is coerced again once IsLoaded is true. CoerceText only
        /// resolves generic names after loading.
        /// </summary>
        public PushButton()
        {
            Loaded += OnPushButton_Loaded;
        }

        /// <summary>
        /// CoerceText trims these six characters (tab, line feed, vertical tab, form feed, carriage
        /// return, space) from both ends of Text. Example: "\t Pump \r\n" becomes "Pump", while a
        /// leading U+3000 stays.
        /// </summary>
        private char[] CPPCompatibleWhiteSpaces = { '\t', '\n', '\u000B', '\u000C', '\r', ' ' };

        #region IClonable
        /// <summary>
        /// To union pattern.
        /// Return Copy object. 
        /// </summary>
        /// <returns>Copy object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Control and Viewport2D are sealed classes either do not extends any inheritance hierarchy")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "parameter is not null in design time")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "parameter is not null in design time")]
        public object Clone()
        {
            // Copies the button by writing it to markup and loading that markup back. Only what
            // the markup carries reaches the copy.
            String pushButtonXml = XamlParser.Save(this);
            XmlReader xmlReader = XmlReader.Create(new StringReader(pushButtonXml));
            // Load builds a new object. Private fields that are not properties, such as the timer,
            // start unset on the copy until its own template and guard logic create them.
            object clone = XamlParser.Load(xmlReader);

            return clone;
        }

        #endregion

        #region UpdateTimer
        /// <summary>
        /// Sets the initial guard state and is called from OnApplyTemplate and from OnGuardChanged.
        /// In design mode IsGuardOff is always false. At run time IsGuardOff is the opposite of
        /// Guard, and the timer is created the first time Guard is true.
        /// </summary>
        public void SetTimerForGuardInRunTimeMode()
        {
            // Comparing with false means this branch is the run-time path. The designer takes the
            // else branch.
            if (DesignerProperties.GetIsInDesignMode(this).Equals(false))
            {
                if (Guard)
                {
                    // The timer is created once and then reused. Later GuardReleaseTimeout changes
                    // reach it through OnGuardReleaseTimeoutChanged rather than by creating a new
                    // timer.
                    if (dispatcherTimer == null)
                    {
                        CreateTimer();
                    }

                    // Setting the guard on means the next click only releases the guard (see
                    // OnClick) instead of raising the click.
                    IsGuardOff = false;
                }
                else
                {
                    // Without a guard the button counts as already released, so OnClick and
                    // OnKeyDown pass straight to the base click.
                    IsGuardOff = true;
                }
            }
            else
            {
                // In the designer the guard is never shown as released. OnClick ignores design
                // mode in any case.
                IsGuardOff = false;
            }
        }
        #endregion

        #region DependencyProperties

        #region IsGuardOff

        /// <summary>
        /// IsGuardOff Dependency Property
        /// </summary>
        public static readonly DependencyProperty IsGuardOffProperty;

        /// <summary>
        /// Gets or sets the IsGuardOff property.
        /// </summary>
        public bool IsGuardOff
        {
            get
            {
                return (bool)GetValue(IsGuardOffProperty);
            }

            set
            {
                // Every change here also runs DisplayTextColorAffectedChangedCallback, which
                // switches the label between the gray guarded colour and the foreground.
                SetValue(IsGuardOffProperty, value);
            }
        }
        #endregion

        #region GuardReleaseTimeoutProperty

        /// <summary>
        /// GuardReleaseTimeout Dependency Property
        /// </summary>
        public static readonly DependencyProperty GuardReleaseTimeoutProperty;

        /// <summary>
        /// Gets or sets the GuardReleaseTimeout property.
        /// </summary>
        public int GuardReleaseTimeout
        {
            get
            {
                return (int)GetValue(GuardReleaseTimeoutProperty);
            }

            set
            {
                // The value goes through CoerceControlGuardReleaseTimeout first. A value outside
                // the Constants range makes this setter throw ArgumentOutOfRangeException.
                SetValue(GuardReleaseTimeoutProperty, value);
            }
        }
        #endregion

        #region GuardProperty

        /// <summary>
        /// Guard Dependency Property
        /// </summary>
        public static readonly DependencyProperty GuardProperty;

        /// <summary>
        /// Gets or sets the Guard property.
        /// </summary>
        public bool Guard
        {
            get
            {
                return (bool)GetValue(GuardProperty);
            }

            set
            {
                // Changing Guard runs OnGuardChanged, which immediately resets IsGuardOff and, at
                // run time, makes sure the timer exists.
                SetValue(GuardProperty, value);
            }
        }
        #endregion

        #region IsGuardAppearance

        /// <summary>
        /// IsGuardAppearance Dependency Property
        /// </summary>
        public static readonly DependencyProperty GuardVisibilityProperty;

        /// <summary>
        /// Gets or sets the IsGuardAppearance property.
        /// </summary>
        public Visibility GuardVisibility
        {
            get
            {
                return (Visibility)GetValue(GuardVisibilityProperty);
            }
            set
            {
                SetValue(GuardVisibilityProperty, value);
            }
        }
        #endregion

        #region TextWrappingProperty

        /// <summary>
        /// TextWrapping Dependency Property
        /// </summary>
        public static readonly DependencyProperty TextWrappingProperty;

        /// <summary>
        /// Gets or sets the TextWrapping property.
        /// </summary>
        public TextWrapping TextWrapping
        {
            get
            {
                return (TextWrapping)GetValue(TextWrappingProperty);
            }
            set
            {
                SetValue(TextWrappingProperty, value);
            }
        }
        #endregion

        #region LabelTextAlignmentProperty

        /// <summary>
        /// Label text alignment property
        /// </summary>
        public static readonly DependencyProperty LabelTextAlignmentProperty;

        /// <summary>
        /// Gets and sets the label text alignment property value
        /// </summary>
        public TextAlignment LabelTextAlignment
        {
            get { return (TextAlignment)GetValue(LabelTextAlignmentProperty); }
            set { SetValue(LabelTextAlignmentProperty, value); }
        }
        #endregion

        #region BorderStyle

        /// <summary>
        /// BorderStyle Dependency Property
        /// </summary>
        public static readonly DependencyProperty BorderStyleProperty;

        /// <summary>
        /// Gets or sets the BorderStyle property.
        /// </summary>
        public LineStyle BorderStyle
        {
            get
            {
                return (LineStyle)GetValue(BorderStyleProperty);
            }
            set
            {
                SetValue(BorderStyleProperty, value);
            }
        }
        #endregion

        #region GuardBorderBrushProperty

        /// <summary>
        /// GuardBorderBrushProperty Dependency Property
        /// </summary>
        public static readonly DependencyProperty GuardBorderBrushProperty;

        /// <summary>
        /// Gets the GuardBorderBrushProperty property.
        /// </summary>
        public Brush GuardBorderBrush
        {
            get
            {
                // Read-only to callers. The value is the registered constant unless a style or
                // template sets it.
                return (Brush)GetValue(GuardBorderBrushProperty);
            }
        }
        #endregion

        #region GuardThicknessProperty

        /// <summary>
        /// GuardThicknessProperty Dependency Property
        /// </summary>
        public static readonly DependencyProperty GuardThicknessProperty;

        /// <summary>
        /// Gets the GuardThicknessProperty property.
        /// </summary>
        public double GuardThickness
        {
            get
            {
                return (double)GetValue(GuardThicknessProperty);
            }
        }
        #endregion

        #region ControlInfoProperty
        /// <summary>
        /// ControlInfo Dependency Property
        /// </summary>
        public static readonly DependencyProperty ControlInfoProperty;

        /// <summary>
        /// Gets or sets the ControlInfo property.
        /// </summary>
        public PushButtonInfo ControlInfo
        {
            get
            {
                return (PushButtonInfo)GetValue(ControlInfoProperty);
            }

            set
            {
                // Stored as a plain dependency value. Setting it triggers re-measure, re-arrange
                // and re-render through the registered metadata options.
                SetValue(ControlInfoProperty, value);
            }
        }
        #endregion

        #region IsFilledProperty
        /// <summary>
        /// Gets or sets IsFilledProperty.
        /// </summary>
        public static readonly DependencyProperty IsFilledProperty;

        /// <summary>
        /// Gets or sets the IsFilled property.
        /// </summary>
        public bool IsFilled
        {
            get
            {
                return (bool)GetValue(IsFilledProperty);
            }
            set
            {
                // IsFilled has no change callback. A new value affects Background only when
                // Background is next set or coerced.
                SetValue(IsFilledProperty, value);
            }
        }

        #endregion

        #region TextProperty
        /// <summary>
        /// Text Dependency Property
        /// </summary>
        public static readonly DependencyProperty TextProperty;

        /// <summary>
        /// Gets or sets the Text property.
        /// </summary>
        public String Text
        {
            get
            {
                return (String)GetValue(TextProperty);
            }
            set
            {
                // The assigned value is the base value. GetValue then returns the coerced result,
                // which may be the resolved generic name rather than the expression that was set.
                SetValue(TextProperty, value);
            }
        }
        #endregion

        #region TextDecorationsProperty
        /// <summary>
        /// TextDecorations Dependency Property
        /// </summary>
        public static readonly DependencyProperty TextDecorationsProperty;

        /// <summary>
        /// Gets or sets the TextDecorations property.
        /// </summary>
        [Editor(typeof(IPCSTextDecorationsTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public TextDecorationCollection TextDecorations
        {
            get
            {
                return (TextDecorationCollection)GetValue(TextDecorationsProperty);
            }
            set
            {
                SetValue(TextDecorationsProperty, value);
            }
        }

        public bool ShouldSerializeTextDecorations(DependencyObject obj)
        {
            // The decision is taken from this instance's TextDecorations, not from the passed
            // object. A null collection is left out of the saved markup.
            if (TextDecorations == null)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region TextBackgroundProperty
        /// <summary>
        /// TextBackground Dependency Property
        /// </summary>
        public static readonly DependencyProperty TextBackgroundProperty;

        /// <summary>
        /// Gets or sets the TextBackground property.
        /// </summary>
        public Brush TextBackground
        {
            get
            {
                return (Brush)GetValue(TextBackgroundProperty);
            }
            set
            {
                // No callback is attached. The template reads the brush when it renders.
                SetValue(TextBackgroundProperty, value);
            }
        }
        #endregion

        #region DisplayTextColorProperty

        /// <summary>
        /// DisplayTextColorProperty Dependency Property
        /// </summary>
        protected internal static readonly DependencyProperty DisplayTextColorProperty;

        /// <summary>
        /// Gets or sets the DisplayTextColorProperty property.
        /// </summary>
        protected internal Brush DisplayTextColor
        {
            get
            {
                return (Brush)GetValue(DisplayTextColorProperty);
            }

            set
            {
                // Normally set only by SetDisplayTextColorValue, which chooses between Foreground
                // and a guard gray.
                SetValue(DisplayTextColorProperty, value);
            }
        }
        #endregion

        #region ShouldSerializeIsGuardOff

        /// <summary>
        /// Serialize the IsGuardOff property of Guard 
        /// </summary>
        /// <returns>true if the guard is off</returns>
        public bool ShouldSerializeIsGuardOff()
        {
            // Only a released guard (true) is written. False is the registered default, and
            // SetTimerForGuardInRunTimeMode recomputes the state on load anyway.
            if (!IsGuardOff)
            {
                return false;
            }

            return true;
        }

        #endregion ShouldSerializeIsGuardOff
        #region DisplayTextProperty

        /// <summary>
        /// DisplayText Dependency Property
        /// </summary>
        public static readonly DependencyProperty DisplayTextProperty;

        /// <summary>
        /// Gets or sets the DisplayText property.
        /// </summary>
        public string DisplayText
        {
            get
            {
                return (string)GetValue(DisplayTextProperty);
            }
            set
            {
                // OnTextChanged overwrites this whenever Text changes, so a value set directly
                // lasts only until the next Text change.
                SetValue(DisplayTextProperty, value);
            }
        }

        #endregion DisplayTextProperty
        #region TextEffectCollectionProperty
        /// <summary>
        /// TextEffectCollection Dependency Property
        /// </summary>
        public static readonly DependencyProperty TextEffectCollectionProperty;

        /// <summary>
        /// Gets or sets the TextEffectCollection property.
        /// </summary>
        public TextEffectCollection TextEffectCollection
        {
            get
            {
                return (TextEffectCollection)GetValue(TextEffectCollectionProperty);
            }
            set
            {
                SetValue(TextEffectCollectionProperty, value);
            }
        }

        /// <summary>
        /// Do not serialize TextEffectCollection
        /// </summary>
        /// <returns>false</returns>
        public bool ShouldSerializeTextEffectCollection()
        {
            // The effects are rebuilt from Text when it changes, so saving them would duplicate
            // data that is derived on load.
            return false;
        }

        /// <summary>
        /// Do not serialize DisplayText
        /// </summary>
        /// <returns>false</returns>
        public bool ShouldSerializeDisplayText()
        {
            // DisplayText contains the placeholder letters in place of spaces. Only Text is
            // persisted, and OnTextChanged rebuilds the placeholder form.
            return false;
        }

        #endregion

        #endregion DependencyProperties

        #region Serialization
        /// <summary>
        /// Serialize the ShouldSerializeLabelTextAlignment
        /// </summary>
        /// <param name="obj">DependencyObject</param>
        /// <returns>Serialize Status</returns>
        public bool ShouldSerializeLabelTextAlignment(DependencyObject obj)
        {
            // Center is the registered default, so only a left, right or justified alignment is
            // written out.
            if ((obj as PushButton).LabelTextAlignment.Equals(TextAlignment.Center))
            {
                return false;
            }

            return true;
        }

        #endregion
        #region Callback methods and helpers

        /// <summary>
        /// HandleMouseEvent callback method handler
        /// </summary>
        /// <param name="sender">PushButton object</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private static void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The class handler is registered only for PushButton, so this cast matches the
            // sender.
            PushButton pushButton = (PushButton)sender;

            // The timer is enabled only after a guarded button has been released and before the
            // tick sets the guard back on.
            if (pushButton != null && pushButton.dispatcherTimer != null && pushButton.dispatcherTimer.IsEnabled)
            {
                // Turning IsEnabled off and back on restarts the countdown from a full interval.
                // Example: with a 9 second timeout and a press at second 7, the guard stays
                // released until 16 seconds after it was first released.
                pushButton.dispatcherTimer.IsEnabled = false;
                pushButton.dispatcherTimer.IsEnabled = true;
            }
        }
        /// <summary>
        /// Sets the initialForegroundColor when first loading the sample.
        /// </summary>
        /// <param name="e">Event Args.</param>
        protected override void OnInitialized(EventArgs e)
        {
            // Runs after the base initialization, so values set in markup, including Foreground,
            // are already applied when they are read.
            base.OnInitialized(e);

            // CanSetForegroundToGray compares later foregrounds against this snapshot. Only a
            // foreground with the same RGB as this snapshot is replaced by gray.
            initialForegroundColor = Foreground;
            // DisplayTextColorAffectedChangedCallback ignores changes until IsInitialized is true,
            // so this call sets the first DisplayTextColor.
            SetDisplayTextColorValue(Foreground);
        }

        /// <summary>
        /// HandleClick method
        /// </summary>
        protected override void OnClick()
        {
            // In the designer clicks do nothing, so no command runs while a display is being
            // edited.
            if (DesignerProperties.GetIsInDesignMode(this).Equals(false))
            {
                // Either the guard is off or the button has no guard (IsGuardOff is true when
                // Guard is false), so the click goes to the base handler.
                if (IsGuardOff)
                {
                    base.OnClick();
                }
                else if (Guard)
                {
                    // This press is used only to release the guard and does not reach
                    // base.OnClick. The timer was created by SetTimerForGuardInRunTimeMode when
                    // Guard became true, and its tick will set the guard back on.
                    dispatcherTimer.Start();
                    // Releasing the guard also restores the normal label colour through the
                    // IsGuardOff callback.
                    IsGuardOff = true;
                }
            }
        }

        /// <summary>
        /// Timer tick event handler
        /// </summary>
        /// <param name="sender">Object Send</param>
        /// <param name="e">EventArgs</param>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Each tick sets the guard back on and stops the timer, so one release lasts for a
            // single interval unless mouse presses restart it.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                if (Guard)
                {
                    IsGuardOff = false;
                    dispatcherTimer.Stop();
                }
            }
            else
            {
                // Design-mode ticks only force the guard-on state. The timer is not stopped on
                // this path.
                IsGuardOff = false;
            }
        }

        /// <summary>
        /// Create Timer
        /// </summary>
        private void CreateTimer()
        {
            // The timer belongs to the dispatcher of the thread creating it, so its Tick runs on
            // the UI thread and may set dependency properties directly.
            dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);

            // Builds a whole-second interval from GuardReleaseTimeout. Example: the default 9
            // gives an interval of 00:00:09.
            dispatcherTimer.Interval = new TimeSpan(0, 0, GuardReleaseTimeout);
        }

        /// <summary>
        /// OnKeyDown Method
        /// </summary>
        /// <param name="e">keyboard event</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base OnKeyDown is not called. Return is the only key this override acts on, and
            // only at run time.
            if (e != null && !DesignerProperties.GetIsInDesignMode(this))
            {
                if (e.Key == Key.Return)
                {
                    //On Presentation_view when Guard is on, we cannot press Enter key
                    if (!IsGuardOff)
                    {
                        // When the guard is on, Enter follows the same path as a mouse click. The
                        // first press only releases the guard and starts the timer.
                        OnClick();
                    }
                    else
                    {
                        // When the guard is off, or no guard is set, Enter raises the base click
                        // directly.
                        base.OnClick();
                    }
                }
            }
        }

        /// <summary>
        /// On GuardReleaseTimeout Callback method
        /// </summary>
        /// <param name="obj">Dependency Object</param>
        /// <param name="args">Event argument</param>
        private static void OnGuardReleaseTimeoutChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // If the timer does not exist yet, nothing is updated here. CreateTimer reads the
            // current GuardReleaseTimeout when it builds the timer.
            PushButton pushButton = obj as PushButton;

            if (pushButton != null && pushButton.dispatcherTimer != null)
            {
                // Changing Interval on a running DispatcherTimer restarts its countdown with the
                // new length.
                pushButton.dispatcherTimer.Interval = new TimeSpan(0, 0, pushButton.GuardReleaseTimeout);
            }
        }

        /// <summary>
        /// Coerces ControlGuardReleaseTimeout
        /// </summary>
        /// <param name="d">Dependency Object</param>
        /// <param name="value">value</param>
        /// <returns>Coerces Value</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "3", Justification = "value is not null in design time")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "value is not null in design time")]
        private static object CoerceControlGuardReleaseTimeout(DependencyObject d, object value)
        {
            // The value is only checked, never changed. In-range values pass through unchanged,
            // and the call fails with an exception rather than returning a clamped number.
            if (d is PushButton)
            {
                int controlGuardReleaseTimeout = (int)value;

                if (controlGuardReleaseTimeout > Constants.TimeoutMaximum || controlGuardReleaseTimeout < Constants.TimeoutMinimun)
                {
                    // The property name is used both as the exception's parameter name and inside
                    // the formatted message that states the allowed minimum and maximum.
                    string paramName = GuardReleaseTimeoutProperty.Name;
                    throw new ArgumentOutOfRangeException(paramName, Common.Properties.Resources.ArgumentOutOfRangeException_ExceedRangeFormat(paramName, Constants.TimeoutMinimun.ToString(), Constants.TimeoutMaximum.ToString()));
                }
                else
                {
                    return value;
                }
            }
            else
            {
                // Coercion called for any object other than a PushButton throws ArgumentException.
                throw new ArgumentException(Common.Properties.Resources.InvalidOperationException_InvalidControlType);
            }
        }

        /// <summary>
        /// Coerces FontSizePropertyCallback
        /// </summary>
        /// <param name="d">Dependency Object</param>
        /// <param name="value">Control Object</param>
        /// <returns>Coerces Value</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "value is not null in design time")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "value is not null in design time")]
        private static object CoerceFontSizePropertyCallback(DependencyObject d, object value)
        {
            PushButton comp = d as PushButton;

            if (comp != null)
            {
                double fontsize = (double)value;

                // The allowed font size is decided entirely by the shared helper, using this
                // button and the requested size.
                return CoerceCallbackHelper.CoerceFontSize(comp, fontsize);
            }
            else
            {
                throw new ArgumentException(Common.Properties.Resources.InvalidOperationException_InvalidControlType);
            }
        }

        /// <summary>
        /// On BorderThickness Changed Property Handler Callback method
        /// </summary>
        /// <param name="obj">Dependency Object</param>
        /// <param name="args">EventArgument</param>
        private static void BorderThicknessPropertyChangedHandler(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            PushButton pushButton = obj as PushButton;

            if (pushButton != null)
            {
                // Set BorderThickness Constant value
                pushButton.BorderThickness = new Thickness(1);
            }
            else
            {
                throw new ArgumentException(Common.Properties.Resources.InvalidOperationException_InvalidControlType);
            }
        }
        #endregion

        #region UpdateLayout Method

        /// <summary>
        /// Called when the internal tree is updated, if implemented.
        /// Can be used to set timer
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The template must be applied first. The guard state is then set up once the visual
            // tree exists, as well as whenever Guard changes.
            base.OnApplyTemplate();

            SetTimerForGuardInRunTimeMode();
        }

        #endregion

        #region IRequireGenericName Members

        /// <summary>
        /// Assigns an IGenericName to this control.
        /// </summary>
        public IGenericName GenericNameComponent
        {
            // Write-only property through which the provider is injected. Passing null
            // unsubscribes from the current provider and clears it.
            set
            {
                if (value != null)
                {
                    // Must run before the field is updated. SubscribeToGenericNameEvents first
                    // unsubscribes from the provider still held in genericNameComponent.
                    SubscribeToGenericNameEvents(value);
                }
                else
                {
                    UnSubscribeToGenericNameEvents();
                }

                // The provider is stored before Text is re-coerced, so CoerceText resolves against
                // the new provider.
                genericNameComponent = value;
                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    // CoerceValue re-runs CoerceText on the base Text value, so the expression is
                    // resolved again rather than the previously resolved string. Resolution still
                    // waits until IsLoaded.
                    CoerceValue(TextProperty);
                }
            }
        }

        /// <summary>
        /// To subscribe Generic name events
        /// </summary>
        /// <param name="value"></param>
        private void SubscribeToGenericNameEvents(IGenericName value)
        {
            // Clears handlers from the previous provider, so this control never listens to two
            // providers at once.
            UnSubscribeToGenericNameEvents();

            value.GNNameChanged += new GNNameChangedEventHandler(OnGenericNameComponent_GNNameChanged);
            value.GenericNameRemoving += new GenericNameRemovingEventHandler(OnGenericNameComponent_GenericNameRemoving);

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Binding changes are followed only at run time. UnSubscribeToGenericNameEvents
                // uses the same design-mode test, so the add and the remove match.
                value.GNBindingsChanged += new GNBindingsChangedEventHandler(OnGenericNameComponent_GNBindingsChanged);
            }
        }

        /// <summary>
        /// To unsunscribe generic name property
        /// </summary>
        private void UnSubscribeToGenericNameEvents()
        {
            // Uses the field, which still holds the old provider here. The removals work because
            // new delegates for the same instance and method compare equal.
            if (genericNameComponent != null)
            {
                genericNameComponent.GNNameChanged -= new GNNameChangedEventHandler(OnGenericNameComponent_GNNameChanged);
                genericNameComponent.GenericNameRemoving -= new GenericNameRemovingEventHandler(OnGenericNameComponent_GenericNameRemoving);

                if (!DesignerProperties.GetIsInDesignMode(this))
                {
                    genericNameComponent.GNBindingsChanged -= new GNBindingsChangedEventHandler(OnGenericNameComponent_GNBindingsChanged);
                }
            }
        }

        /// <summary>
        /// Override this method to handle changes in bindings for Generic Names.
        /// </summary>
        /// <see cref="GNBindingsChanged"/>
        /// <param name="sender">caller</param>
        /// <param name="args">Event Argument</param>
        private void OnGenericNameComponent_GNBindingsChanged(object sender, GenericNameBindingsEventArgs args)
        {
            // Only changes that mark a set change are acted on, and only after loading. Before
            // that, the Loaded handler does the first resolution.
            if (args.IsSetChange && IsLoaded)
            {
                CoerceValue(TextProperty);
            }
        }

        /// <summary>
        /// Called when the GenericName is changed. This function attempts 
        /// to perform value substitution by checking if there are any GN values 
        /// within the property listed at runtime
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="args">Event argument</param>
        private void OnGenericNameComponent_GNNameChanged(object sender, GenericNameChangedEventArgs args)
        {
            String value = Text;

            // Acts only when the whole Text is one generic name and the event names this control.
            // A rename elsewhere, or a Text with other words around the name, is left alone.
            if (!string.IsNullOrEmpty(value) && IsTextGenericName(value, genericNameComponent) && args.Component == this)
            {
                String genericName = ChangeGenericName(value, args.OldGenericName, args.NewGenericName, args.IsCaseSensitive);

                // Text is written back through its property descriptor found by name. If that
                // descriptor is missing, the rename is skipped.
                PropertyDescriptor textProperty = TypeDescriptor.GetProperties(this).Find("Text", false);

                if (textProperty != null)
                {
                    textProperty.SetValue(this, genericName);
                }
            }
        }

        /// <summary>
        /// Change GenericName
        /// </summary>
        /// <param name="text">old text</param>
        /// <param name="oldGenericName">old GenericName</param>
        /// <param name="newGenericName">new GenericName</param>
        /// <param name="isCaseSensitive">Case Sensitive</param>
        /// <returns>new Text</returns>
        public static string ChangeGenericName(string text, string oldGenericName, string newGenericName, bool isCaseSensitive)
        {
            // Replaces the text only when all of it equals the old name. Example: text "Pump1",
            // old "pump1", new "Pump2" gives "Pump2" if case-insensitive and leaves "Pump1" if
            // case-sensitive. "Pump1 on" is never changed.
            string genericName = text;

            // Comparisons use the current culture, with or without case according to the flag
            // given by the provider.
            StringComparison compareType = isCaseSensitive ?
                                            StringComparison.CurrentCulture :
                                            StringComparison.CurrentCultureIgnoreCase;

            if (oldGenericName.Equals(text, compareType))
            {
                genericName = newGenericName;
            }

            return genericName;
        }

        /// <summary>
        /// Called background when the GenericName is removing.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="args">Event argument</param>
        private void OnGenericNameComponent_GenericNameRemoving(object sender, GenericNameRemovingEventArgs args)
        {
            string value = Text;

            // An empty Text cannot be holding a generic name, so there is nothing to remove.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            // Requests raised by this control itself are skipped. For other requesters, if this
            // control's Text is exactly one generic name, that name is taken out of
            // args.GNToDelete.
            if (args.Requester != this && IsTextGenericName(value, genericNameComponent) && args.Control == this)
            {
                RemoveUsedTextGenericNameInCollection(value, args.GNToDelete, args.CaseSensitive);
            }
        }

        /// <summary>
        /// Remove Text GenericName
        /// </summary>
        /// <param name="text">current Text</param>
        /// <param name="gnToDelete">GenericName To Delete Collection</param>
        /// <param name="caseSensitive">Case Sensitive</param>
        public static void RemoveUsedTextGenericNameInCollection(string text, ICollection<string> gnToDelete, bool caseSensitive)
        {
            // Finds the entry exactly as stored in the collection before removing it. Example:
            // {"PUMP1"} with text "pump1", case-insensitive, removes "PUMP1". A case-sensitive
            // search finds nothing and removes nothing.
            string genericName = GetGenericNameInCollection(gnToDelete, text, caseSensitive);

            if (!string.IsNullOrEmpty(genericName))
            {
                // Only the first matching entry is removed. Another entry that differs only in
                // case stays in the collection.
                gnToDelete.Remove(genericName);
            }
        }

        /// <summary>
        /// Gets the GenericName in the collection
        /// </summary>
        /// <param name="genericNames">A collection of Generic names</param>
        /// <param name="genericName">A Generic names need to be looked up</param>
        /// <param name="isCaseSensitive">Case Sensitive</param>
        /// <returns>GenericName in the collection</returns>
        public static string GetGenericNameInCollection(
                                                ICollection<string> genericNames,
                                                string genericName,
                                                bool isCaseSensitive)
        {
            StringComparison comparison = isCaseSensitive ?
                        StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;

            // Copies the collection into a List to use Find. The collection passed in is not
            // modified here.
            List<string> list = new List<string>(genericNames);

            // Returns the first entry equal under the chosen comparison, or null when none
            // matches.
            return list.Find(delegate(String target) { return target.Equals(genericName, comparison); });
        }

        private void OnPushButton_Loaded(object sender, RoutedEventArgs e)
        {
            // CoerceText resolves names only once IsLoaded is true, and a value coerced earlier
            // kept the raw expression. Coercing again here performs the first resolution.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                CoerceValue(TextProperty);
            }
        }
        /// <summary>
        /// Handles the control Text property changed event.
        /// </summary>
        /// <param name="d">The dependency object of Text property</param>
        /// <param name="e">The e event argument of Text property</param>
        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            string newText = (string)e.NewValue;

            PushButton pushButtonControl = d as PushButton;
            if (pushButtonControl != null)
            {
                // Generic names are registered and unregistered only in the designer. At run time
                // they are resolved in CoerceText instead.
                Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.IGenericName genericNameProvider = pushButtonControl.genericNameComponent;

                if (genericNameProvider != null && DesignerProperties.GetIsInDesignMode(pushButtonControl))
                {
                    // Unregistering sends an empty list, and registering sends the new Text only
                    // if it is a single generic name. Together they replace this control's
                    // registration with the current Text.
                    UnregisterTextGenericNames(pushButtonControl, genericNameProvider);
                    RegisterTextGenericNames(pushButtonControl, newText, genericNameProvider);
                }
            }

            if (newText != null)
            {

                string value = newText.Replace(IdeoGraphicSpace, NormalSpace + NormalSpace);

                ArrayList indexes;
                // Indexes come back as start/end pairs for each run of spaces, with both ends
                // inclusive.
                FindSpacesSegment(value, out indexes);

                TextEffectCollection effects = new TextEffectCollection();
                // Moves two indexes at a time because each run adds exactly one start and one end
                // index.
                for (int i = 0; i < indexes.Count; i += 2)
                {
                    int startIndex = (int)indexes[i];
                    // Inclusive end, so length is end - start + 1. Example: "A  B C" gives pairs
                    // (1,2) and (4,4), which are effects at position 1 length 2 and position 4
                    // length 1.
                    int length = (int)indexes[i + 1] - (int)indexes[i] + 1;

                    TextEffect effect = new TextEffect();
                    effect.Transform = System.Windows.Media.Transform.Identity;
                    effect.PositionStart = startIndex;
                    effect.PositionCount = length;
                    // A transparent foreground hides the placeholder letters at these positions,
                    // while they still take up their width in the layout.
                    effect.Foreground = Brushes.Transparent;
                    effects.Add(effect);
                }

                pushButtonControl.TextEffectCollection = effects;

                // All spaces become the placeholder letter. Example: "A  B C" is displayed as
                // "AiiBiC", with the three letters i hidden by the effects above.
                pushButtonControl.DisplayText = value.Replace(NormalSpace, SpaceReplacer);
            }
            else
            {
                // A null Text clears DisplayText, and the effect collection is not rebuilt.
                pushButtonControl.DisplayText = null;
            }
        }
        /// <summary>
        /// Finds all consecutive spaces blocks.
        /// </summary>
        /// <param name="text">Text need to find the indexes of spaces.</param>
        /// <param name="indexes">An OUT arrayHelper stored all the indexs of spaces.</param>
        private static void FindSpacesSegment(string text, out ArrayList indexes)
        {
            // Walks the string once. collectHeadIndex is true while outside a run of spaces and
            // false after a run's start has been recorded.
            char[] items = text.ToCharArray();
            bool collectHeadIndex = true;
            indexes = new ArrayList();
            for (int i = 0; i < text.Length; i++)
            {
                if (items[i] == SpaceChar)
                {
                    if (collectHeadIndex)
                    {
                        // A space with no space after it is a run of one, so its index is added as
                        // both start and end. Example: "a b" yields [1,1].
                        if (i + 1 >= text.Length || items[i + 1] != SpaceChar)
                        {
                            indexes.Add(i);
                            indexes.Add(i);
                        }
                        else
                        {
                            // Opens a longer run by recording only its start. The matching end is
                            // added when the last space of the run is reached.
                            indexes.Add(i);
                            collectHeadIndex = false;
                        }
                    }
                    else
                    {
                        // Closes the run at its last space and returns to looking for a new start.
                        // Example: "a   b" yields [1,3].
                        if (i + 1 >= text.Length || items[i + 1] != SpaceChar)
                        {
                            indexes.Add(i);
                            collectHeadIndex = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unregisters any text generic names.
        /// </summary>
        /// <param name="component">The component to unregister with.</param>
        /// <param name="genericNameComponent">A genericNameComponent.</param>
        public static void UnregisterTextGenericNames(DependencyObject component, Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.IGenericName genericNameComponent)
        {
            // Registering an empty array in design mode leaves this component with no registered
            // generic names. At run time, or without a provider, nothing happens.
            if (DesignerProperties.GetIsInDesignMode(component) && genericNameComponent != null)
            {
                genericNameComponent.RegisterGN(component, new string[] { });
            }
        }

        /// <summary>
        /// Coerce Text
        /// </summary>
        /// <param name="d">Dependency Object</param>
        /// <param name="baseValue">Control object</param>
        /// <returns>Corece Value</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Text is not null in design time")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "the object is not null in design time")]
        private static object CoerceText(DependencyObject d, object baseValue)
        {
            string strValue = (string)baseValue;

            // Null and empty strings are returned unchanged without touching the provider.
            if (!string.IsNullOrEmpty(strValue))
            {
                PushButton label = d as PushButton;

                // Trimming comes first, so the checks and the registration or resolution below all
                // see the trimmed text.
                strValue = strValue.Trim(label.CPPCompatibleWhiteSpaces);

                // Trimming can leave an empty string (for example "\r\n"), which is returned
                // without any generic-name handling.
                if (label.genericNameComponent != null && !string.IsNullOrEmpty(strValue))
                {
                    if (DesignerProperties.GetIsInDesignMode(label))
                    {
                        // In the designer, coercion registers the name so the provider knows this
                        // control uses it. The stored value stays the trimmed expression.
                        RegisterTextGenericNames(label, strValue, label.genericNameComponent);
                    }
                    else
                    {
                        //Only execute the resolve process when Text did not change text during being loaded
                        if (label.IsLoaded)
                        {
                            // The resolved value becomes the effective Text, while the base value
                            // keeps the expression, so later CoerceValue calls can resolve it
                            // again.
                            strValue = ResolveTextGenericNames(label, strValue, label.genericNameComponent);
                        }
                    }
                }
            }

            // Before loading, or without a provider, this is simply the trimmed text.
            return strValue;
        }


        /// <summary>
        /// Registers any text generic names.
        /// </summary>
        /// <param name="component">The component to register with.</param>
        /// <param name="expression">The generic name expression.</param>
        /// <param name="genericNameComponent">The genericNameComponent.</param>
        public static void RegisterTextGenericNames(DependencyObject component, string expression, Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.IGenericName genericNameComponent)
        {
            // Only a Text that is exactly one generic name is registered. Mixed text registers
            // nothing.
            if (IsTextGenericName(expression, genericNameComponent))
            {
                expression = expression.Trim();
                genericNameComponent.RegisterGN(component, new string[] { expression });
            }
        }

        /// <summary>
        /// Resolves generic names.
        /// </summary>
        /// <param name="component">The component to resolve with.</param>
        /// <param name="expression">The generic name expression.</param>
        /// <param name="genericNameComponent">The genericNameComponent.</param>
        /// <returns>The resolved generic name.</returns>
        public static string ResolveTextGenericNames(DependencyObject component, string expression, Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.IGenericName genericNameComponent)
        {
            string resolvedExpression = expression;

            if (IsTextGenericName(expression, genericNameComponent))
            {
                expression = expression.Trim();
                // Resolution asks for the one trimmed expression and reads the result back using
                // that same expression as the key.
                resolvedExpression = genericNameComponent.ResolveGN(component, new string[] { expression })[expression];
            }

            // Text that is not a single generic name is returned unchanged.
            return resolvedExpression;
        }

        /// <summary>
        /// Determines whether the specified expression is a valid generic name.
        /// </summary>
        /// <param name="expression">The generic name expression.</param>
        /// <param name="genericNameComponent">The genericNameComponent.</param>
        /// <returns>true if the specified expression is a valid generic name, otherwise false.</returns>
        public static bool IsTextGenericName(string expression, Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.IGenericName genericNameComponent)
        {
            bool value = false;

            if (expression != null)
            {
                // Surrounding spaces are ignored both for the emptiness test and for the
                // comparison with the parsed name.
                expression = expression.Trim();
            }

            if (!string.IsNullOrEmpty(expression))
            {
                try
                {
                    // Parsing is left to the provider. A parse failure is reported as
                    // GNParseException, which the catch below turns into false.
                    ICollection<string> genericNames = genericNameComponent.ParseGN(new string[] { expression });

                    // Exactly one name must come back. Text containing two names, or none, is not
                    // treated as a generic name.
                    if (genericNames != null && genericNames.Count == 1)
                    {
                        IList<string> list = new List<string>(genericNames);

                        // string.Equals here is ordinal and case-sensitive, so the parsed name
                        // must match the whole trimmed text character for character.
                        if (expression.Equals(list[0]))
                        {
                            value = true;
                        }
                    }
                }
                catch (GNParseException)
                {
                }
            }

            return value;
        }
        /// <summary>
        /// On Guard Changed callback method.
        /// </summary>
        /// <param name="obj">Object sender.</param>
        /// <param name="args">Event arguments.</param>

        private static void OnGuardChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            PushButton pushButton = obj as PushButton;
            // Non-PushButton objects are ignored. For a button, the guard state and timer are
            // brought in line with the new Guard value.
            if (pushButton != null)
            {
                // Set Timer 
                pushButton.SetTimerForGuardInRunTimeMode();
            }
        }

        /// <summary>
        /// Coerce background callback method.
        /// </summary>
        /// <param name="d">A dependency object.</param>
        /// <param name="value">Value of a dependency property.</param>
        /// <returns>Coerced callback value.</returns>
        public static object CoerceBackground(DependencyObject d, object value)
        {
            // The cast assumes the coerced object is a PushButton, because the override is
            // registered for this type.
            PushButton thisButton = (PushButton)d;

            // A filled button accepts any brush, and null becomes Transparent so there is always a
            // brush to paint and measure.
            if (thisButton.IsFilled)
            {
                if (value == null)
                {
                    return Brushes.Transparent;
                }
                else
                {
                    return value;
                }
            }
            else
            {
                // A button that is not filled keeps its current background, so any new value is
                // rejected. CanChangeProperty also hides Background from editing in that case.
                return thisButton.Background;
            }
        }

        /// <summary>
        /// Sets the DisplayTextColor foreground color.
        /// Sets the DisplayTextColor to Gray40 or LightGray
        /// if Control is guarded, the Background is a SolidColorBrush,
        /// and the Foreground is not the default foreground color.
        /// </summary>
        /// <param name="textColor">The text color to set the DisplayTextColor to.</param>
        private void SetDisplayTextColorValue(Brush textColor)
        {
            // Gray applies only while the guard is on (Guard true and IsGuardOff false), the
            // background is a solid colour, and the foreground still has its initial RGB.
            // Otherwise the given colour is used unchanged.
            if (Guard && !IsGuardOff && Background is SolidColorBrush && CanSetForegroundToGray(textColor))
            {
                // A background with computed intensity below 0.55 gets LightGray (192,192,192),
                // and 0.55 or above gets Gray40 (102,102,102), so the dimmed text contrasts with
                // its background.
                textColor = ColorDataHelper.CalculateIntensity(((SolidColorBrush)Background).Color) < .55 ? LightGray : Gray40;
            }

            DisplayTextColor = textColor;
        }

        /// <summary>
        /// A callback that, when triggered, sets the DisplayTextColor to Gray40 or LightGray depending on guard settings.
        /// Only triggered when running the application.
        /// </summary>
        /// <param name="d">PushButton</param>
        /// <param name="e">Event for changing foreground.</param>
        private static void DisplayTextColorAffectedChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Wired to Foreground, Background and IsGuardOff changes. Changes before
            // initialization are skipped because OnInitialized sets the first colour.
            PushButton button = (PushButton)d;
            if (button != null && button.IsInitialized && !DesignerProperties.GetIsInDesignMode(button))
            {
                // Always passes the current Foreground, even when the trigger was Background or
                // IsGuardOff, so the gray decision is recomputed from the full current state.
                button.SetDisplayTextColorValue(button.Foreground);
            }
        }

        /// <summary>
        /// Determines whether the DisplayTextColor foreground can be set to Gray40 or LightGray.
        /// Foreground color cannot be temperature color and should not be the initial color set when the control was created.
        /// </summary>
        /// <param name="foreground">The foreground color to check.</param>
        /// <returns>True if can set the text color to Gray40 or LightGray.</returns>
        private bool CanSetForegroundToGray(Brush foreground)
        {
            bool canSet = false;

            // Both brushes must be solid. A gradient or other brush for either the initial or
            // current foreground means the text is never replaced by gray.
            if (initialForegroundColor is SolidColorBrush && foreground is SolidColorBrush)
            {
                Color initialForegroundColorRGB = ((SolidColorBrush)initialForegroundColor).Color;
                Color currentForegroundColorRGB = ((SolidColorBrush)foreground).Color;

                //Compare RGB values to determine not DataLink temperature foreground
                if (currentForegroundColorRGB.R.Equals(initialForegroundColorRGB.R) &&
                    currentForegroundColorRGB.G.Equals(initialForegroundColorRGB.G) &&
                    currentForegroundColorRGB.B.Equals(initialForegroundColorRGB.B))
                {
                    canSet = true;
                }
            }

            return canSet;
        }

        #endregion

        /// <summary>
        /// Implements interface method.
        /// </summary>
        /// <param name="propertyName">Name of a dependency property.</param>
        /// <returns>CanChangeProperty value.</returns>
        bool IQueryableComponent.CanChangeProperty(string propertyName)
        {
            // Every property can be edited except Background on a button that is not filled. This
            // matches CoerceBackground, which would reject that change anyway.
            bool canEdit = true;

            if (propertyName.Equals(PushButton.BackgroundProperty.Name) && !IsFilled)
            {
                canEdit = false;
            }

            return canEdit;
        }
    }
#pragma warning restore 1587 ,1571 
}
