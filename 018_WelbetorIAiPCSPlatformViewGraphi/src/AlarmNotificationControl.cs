using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Alarm notification control
    /// </summary>
    [ComponentInfo(typeof(AlarmNotificationControl))]
    [Editor(typeof (AlarmNotificationPropertyDialog), typeof (ComponentEditor))]
    public class AlarmNotificationControl : NotificationControlBase
    {
        private const long OneMegaBytes = 1024*1024;

        /// <summary>
        /// The max file size.
        /// <para>File that has size larger than max size will not be selected from file browser.</para>
        /// </summary>
        private const long ImageFileSizeLimit = 1024*1024; //1 MB

        /// <summary>
        /// This holds the SizeChanges bits that are active while a resize is being propagated. It
        /// is empty at all other times, because every setter of a bit clears it again in the same
        /// call.
        /// </summary>
        private SizeChanges sizeChangesFlag;

        #region Property of visual parts

        /// <summary>
        /// This must match the element name of the warning sign Border in the control template.
        /// OnApplyTemplate and CoerceWarningSignRotationReferenceHelper both look it up by this
        /// name.
        /// </summary>
        private const string Part_WarningSignBorder = "Part_WarningSignBorder";

        /// <summary>
        /// The warning sign location ratio X.
        /// <para>This is to keep the relative position of the warning sign at the same location when the alarm notification control is resized by width.</para>
        /// </summary>
        private double warningSignLocationRatioX;

        /// <summary>
        /// The warning sign location ratio Y.
        /// <para>This is to keep the relative position of the warning sign at the same location when the alarm notification control is resized by height.</para>
        /// </summary>
        private double warningSignLocationRatioY;

        /// <summary>
        /// The text location ratio X.
        /// <para>This is to keep the relative position of the text at the same location when the alarm notification control is resized by width.</para>
        /// </summary>
        private double textLocationRatioX;

        /// <summary>
        /// The text location ratio Y.
        /// <para>This is to keep the relative position of the text at the same location when the alarm notification control is resized by height.</para>
        /// </summary>
        private double textLocationRatioY;

        /// <summary>
        /// The handler is kept in this field so OnApplyTemplate can detach the same delegate it
        /// attached.
        /// </summary>
        private SizeChangedEventHandler sizeChangedEventHandler;

        #endregion

        #region Default values of dependency properties

        /// <summary>
        /// The default background
        /// </summary>
        private static readonly Brush DefaultBackground = Brushes.Red;

        /// <summary>
        /// The default width
        /// </summary>
        private const double DefaultWidth = 300D;

        /// <summary>
        /// The default height
        /// </summary>
        private const double DefaultHeight = 300D;

        /// <summary>
        /// The default opacity.
        /// </summary>
        private const double DefaultOpacity = 0.5;

        /// <summary>
        /// The default font size
        /// </summary>
        private const double DefaultFontSize = 11D;

        /// <summary>
        /// The default foreground
        /// </summary>
        private static readonly Brush DefaultForeground = (Brush) ForegroundProperty.DefaultMetadata.DefaultValue;

        /// <summary>
        /// The default warning sign location X
        /// </summary>
        private const double DefaultWarningSignLocationX = 125;

        /// <summary>
        /// The default warning sign location Y
        /// </summary>
        private const double DefaultWarningSignLocationY = 50;

        /// <summary>
        /// The warning sign image url.
        /// </summary>
        private const Uri DefaultWarningSignPicture = null;

        /// <summary>
        /// The default warning sign picture size height.
        /// </summary>
        private const double DefaultWarningSignPictureSizeHeight = 200;

        /// <summary>
        /// The default warning sign picture size width.
        /// </summary>
        private const double DefaultWarningSignPictureSizeWidth = 200;

        /// <summary>
        /// The default warning sign rotation angle.
        /// </summary>
        private const double DefaultWarningSignRotationAngle = 0D;

        /// <summary>
        /// The default warning sign rotation reference x.
        /// </summary>
        private const double DefaultWarningSignRotationReferenceX = 24.901666666666667;

        /// <summary>
        /// The default warning sign rotation reference y.
        /// </summary>
        private const double DefaultWarningSignRotationReferenceY = 90.52666666666667;

        /// <summary>
        /// The default warning sign type
        /// </summary>
        private const WarningSignType DefaultWarningSignType = WarningSignType.Text;

        /// <summary>
        /// The default warning sign text
        /// </summary>
        private const String DefaultWarningSignText = "!";

        /// <summary>
        /// The default warning sign text color
        /// </summary>
        private static readonly Brush DefaultWarningSignTextColor = Brushes.Yellow;

        /// <summary>
        /// The default warning sign text font family
        /// </summary>
        private static readonly FontFamily DefaultWarningSignTextFontFamily = new FontFamily("Tahoma");

        /// <summary>
        /// The default warning sign text font size
        /// </summary>
        private const double DefaultWarningSignTextFontSize = 150D;

        /// <summary>
        /// The default warning sign text font stretch
        /// </summary>
        private static readonly FontStretch DefaultWarningSignTextFontStretch = FontStretches.Normal;

        /// <summary>
        /// The default warning sign text font style
        /// </summary>
        private static readonly FontStyle DefaultWarningSignTextFontStyle = FontStyles.Normal;

        /// <summary>
        /// The default warning sign text font weight
        /// </summary>
        private static readonly FontWeight DefaultWarningSignTextFontWeight = FontWeights.Normal;

        /// <summary>
        /// The default alarm notification text
        /// </summary>
        private const String DefaultText = "Text";

        /// <summary>
        /// The default text location X
        /// </summary>
        private const double DefaultTextLocationX = 10;

        /// <summary>
        /// The default text location Y
        /// </summary>
        private const double DefaultTextLocationY = 280;

        /// <summary>
        /// The default text shadow depth
        /// </summary>
        private const double DefaultTextShadowDepth = 2D;

        /// <summary>
        /// The default text shadow visibility
        /// </summary>
        private const Visibility DefaultTextShadowVisibility = Visibility.Hidden;

        /// <summary>
        /// The default text visibility
        /// </summary>
        private const Visibility DefaultTextVisibility = Visibility.Visible;

        /// <summary>
        /// The default value for allow property changed event.
        /// </summary>
        private const bool DefaultAllowValueChangedEvent = true;

        /// <summary>
        /// The default value
        /// </summary>
        private const bool DefaultValue = false;

        /// <summary>
        /// The default value of flash enable is true
        /// </summary>
        private const bool DefaultFlashEnabled = true;

        /// <summary>
        /// The flash control default value
        /// </summary>
        private const bool DefaultFlashOn = true;

        /// <summary>
        /// The default shadow visibility
        /// </summary>
        private const Visibility DefaultShadowVisibility = Visibility.Hidden;

        #endregion

        #region Dependency properties

        /// <summary>
        /// The warning sign location x dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignLocationXProperty =
            DependencyProperty.Register("WarningSignLocationX", typeof (Double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignLocationX,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender, null,
                                                                      CoerceWarningSignLocationX));

        /// <summary>
        /// The warning sign location y dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignLocationYProperty =
            DependencyProperty.Register("WarningSignLocationY", typeof (Double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignLocationY,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender, null,
                                                                      CoerceWarningSignLocationY));

        /// <summary>
        /// Identifies the warning sign opacity dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignOpacityProperty =
            DependencyProperty.Register("WarningSignOpacity", typeof (double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(Constants.DefaultOpacity,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the warning sign picture dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignPictureProperty =
            DependencyProperty.Register("WarningSignPicture", typeof (Uri), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignPicture,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender,
                                                                      WarningSignPictureChangedCallback),
                                        WarningSignPictureValidateCallback);

        /// <summary>
        /// Identifies the warning sign picture size height dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignPictureSizeHeightProperty =
            DependencyProperty.Register("WarningSignPictureSizeHeight", typeof (double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignPictureSizeHeight,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender),
                                        ValidateCallbackHelper.SizeValidateCallback);

        /// <summary>
        /// Identifies the warning sign picture size width dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignPictureSizeWidthProperty =
            DependencyProperty.Register("WarningSignPictureSizeWidth", typeof (double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignPictureSizeWidth,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender),
                                        ValidateCallbackHelper.SizeValidateCallback);

        /// <summary>
        /// Identifies the warning sign rotation angle dependency property.
        /// </summary>
        public static readonly DependencyProperty WarningSignRotationAngleProperty =
            DependencyProperty.Register("WarningSignRotationAngle", typeof (double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignRotationAngle,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender,
                                                                      WarningSignRotatedChangedCallback));

        /// <summary>
        /// Identifies the warning sign rotation reference x dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignRotationReferenceXProperty =
            DependencyProperty.Register("WarningSignRotationReferenceX", typeof (double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignRotationReferenceX,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender,
                                                                      WarningSignRotatedChangedCallback,
                                                                      CoerceWarningSignRotationReferenceX),
                                        ValidateCallbackHelper.LocationValidateCallback);

        /// <summary>
        /// Identifies the warning sign rotation reference y dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignRotationReferenceYProperty =
            DependencyProperty.Register("WarningSignRotationReferenceY", typeof (double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignRotationReferenceY,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender,
                                                                      WarningSignRotatedChangedCallback,
                                                                      CoerceWarningSignRotationReferenceY),
                                        ValidateCallbackHelper.LocationValidateCallback);

        /// <summary>
        /// Identifies the warning sign color dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignTextColorProperty =
            DependencyProperty.Register("WarningSignTextColor", typeof (Brush), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignTextColor,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the warning sign font family dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignTextFontFamilyProperty =
            DependencyProperty.Register("WarningSignTextFontFamily", typeof (FontFamily),
                                        typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignTextFontFamily,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the warning sign font size dependency property.
        /// </summary>
        public static readonly DependencyProperty WarningSignTextFontSizeProperty =
            DependencyProperty.Register("WarningSignTextFontSize", typeof (double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignTextFontSize,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender),
                                        ValidateCallbackHelper.FontSizeValidateCallback);

        /// <summary>
        /// Identifies the warning sign font stretch dependency property.
        /// </summary>
        public static readonly DependencyProperty WarningSignTextFontStretchProperty =
            DependencyProperty.Register("WarningSignTextFontStretch", typeof (FontStretch), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignTextFontStretch,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the warning sign text font weight dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignTextFontWeightProperty =
            DependencyProperty.Register("WarningSignTextFontWeight", typeof (FontWeight), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignTextFontWeight,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the warning sign text font style dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignTextFontStyleProperty =
            DependencyProperty.Register("WarningSignTextFontStyle", typeof (FontStyle), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignTextFontStyle,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the warning sign text dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignTextProperty =
            DependencyProperty.Register("WarningSignText", typeof (String), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignText,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the warning sign type dependency property
        /// </summary>
        public static readonly DependencyProperty WarningSignTypeProperty =
            DependencyProperty.Register("WarningSignType", typeof (WarningSignType), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultWarningSignType,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender),
                                        WarningSignTypeValidateCallback);

        /// <summary>
        /// Identifies the alarm notification text dependency property
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(DefaultText, typeof (String), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultText,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the text color dependency property
        /// </summary>
        public static readonly DependencyProperty TextColorProperty =
            DependencyProperty.Register("TextColor", typeof (Brush), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultForeground,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the text font family dependency property
        /// </summary>
        public static readonly DependencyProperty TextFontFamilyProperty =
            DependencyProperty.Register("TextFontFamily", typeof (FontFamily), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(Constants.DefaultFontFamily,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the text font size dependency property.
        /// </summary>
        public static readonly DependencyProperty TextFontSizeProperty =
            DependencyProperty.Register("TextFontSize", typeof (double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultFontSize,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender),
                                        ValidateCallbackHelper.FontSizeValidateCallback);

        /// <summary>
        /// Identifies the text font stretch dependency property.
        /// </summary>
        public static readonly DependencyProperty TextFontStretchProperty =
            DependencyProperty.Register("TextFontStretch", typeof (FontStretch), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(Constants.DefaultFontStretch,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the text font weight dependency property
        /// </summary>
        public static readonly DependencyProperty TextFontWeightProperty =
            DependencyProperty.Register("TextFontWeight", typeof (FontWeight), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(Constants.DefaultFontWeight,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the text font style dependency property
        /// </summary>
        public static readonly DependencyProperty TextFontStyleProperty =
            DependencyProperty.Register("TextFontStyle", typeof (FontStyle), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(Constants.DefaultFontStyle,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The text x property
        /// </summary>
        public static readonly DependencyProperty TextLocationXProperty =
            DependencyProperty.Register("TextLocationX", typeof (Double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultTextLocationX,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender, null,
                                                                      CoerceTextLocationX));

        /// <summary>
        /// The text y property
        /// </summary>
        public static readonly DependencyProperty TextLocationYProperty =
            DependencyProperty.Register("TextLocationY", typeof (Double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultTextLocationY,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender, null,
                                                                      CoerceTextLocationY));

        /// <summary>
        /// The text opacity property
        /// </summary>
        public static readonly DependencyProperty TextOpacityProperty =
            DependencyProperty.Register("TextOpacity", typeof (double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(Constants.DefaultOpacity,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the text shadow color dependency property
        /// </summary>
        public static readonly DependencyProperty TextShadowColorProperty =
            DependencyProperty.Register("TextShadowColor", typeof (Color), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(Constants.DefaultShadowColor,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the text shadow depth dependency property
        /// </summary>
        public static readonly DependencyProperty TextShadowDepthProperty =
            DependencyProperty.Register("TextShadowDepth", typeof (double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultTextShadowDepth,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the text shadow direction dependency property
        /// </summary>
        public static readonly DependencyProperty TextShadowDirectionProperty =
            DependencyProperty.Register("TextShadowDirection", typeof (double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(Constants.DefaultShadowDirection,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the text shadow opacity dependency property.
        /// </summary>
        public static readonly DependencyProperty TextShadowOpacityProperty =
            DependencyProperty.Register("TextShadowOpacity", typeof (double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(Constants.DefaultShadowOpacity,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the text shadow visibility property
        /// </summary>
        public static readonly DependencyProperty TextShadowVisibilityProperty =
            DependencyProperty.Register("TextShadowVisibility", typeof (Visibility), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultTextShadowVisibility,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the text visibility property
        /// </summary>
        public static readonly DependencyProperty TextVisibilityProperty =
            DependencyProperty.Register("TextVisibility", typeof (Visibility), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultTextVisibility,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the allow value changed event dependency property
        /// </summary>
        public static readonly DependencyProperty AllowValueChangedEventProperty =
            DependencyProperty.Register("AllowValueChangedEvent", typeof (bool), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultAllowValueChangedEvent));

        /// <summary>
        /// Identifies the value dependency property
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof (bool), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultValue,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender,
                                                                      ValueChangedCallback));

        /// <summary>
        /// Identifies the flash control dependency property
        /// </summary>
        public static readonly DependencyProperty FlashEnabledProperty =
            DependencyProperty.Register("FlashEnabled", typeof (bool), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultFlashEnabled,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the flash control dependency property
        /// </summary>
        public static readonly DependencyProperty FlashOnProperty =
            DependencyProperty.Register("FlashOn", typeof (bool), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultFlashOn,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the shadow visibility dependency property
        /// </summary>
        public static readonly DependencyProperty ShadowVisibilityProperty =
            DependencyProperty.Register("ShadowVisibility", typeof (Visibility), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(DefaultShadowVisibility,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the shadow color dependency property
        /// </summary>
        public static readonly DependencyProperty ShadowColorProperty =
            DependencyProperty.Register("ShadowColor", typeof (Color), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(Constants.DefaultShadowColor,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the shadow direction dependency property
        /// </summary>
        public static readonly DependencyProperty ShadowDirectionProperty =
            DependencyProperty.Register("ShadowDirection", typeof (double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(Constants.DefaultShadowDirection,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the shadow depth dependency property
        /// </summary>
        public static readonly DependencyProperty ShadowDepthProperty =
            DependencyProperty.Register("ShadowDepth", typeof (Double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(Constants.DefaultShadowDepth,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the shadow opacity dependency property.
        /// </summary>
        public static readonly DependencyProperty ShadowOpacityProperty =
            DependencyProperty.Register("ShadowOpacity", typeof (Double), typeof (AlarmNotificationControl),
                                        new FrameworkPropertyMetadata(Constants.DefaultShadowOpacity,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        #endregion

        #region Routed events

        /// <summary>
        /// Identifies the PreviewWarningSignRotated routed event
        /// </summary>
        public static readonly RoutedEvent PreviewWarningSignRotatedEvent =
            EventManager.RegisterRoutedEvent("PreviewWarningSignRotated", RoutingStrategy.Tunnel,
                                             typeof (RoutedEventHandler), typeof (AlarmNotificationControl));

        /// <summary>
        /// Identifies the warning sign rotated routed event
        /// </summary>
        public static readonly RoutedEvent WarningSignRotatedEvent =
            EventManager.RegisterRoutedEvent("WarningSignRotated", RoutingStrategy.Bubble,
                                             typeof (RoutedEventHandler), typeof (AlarmNotificationControl));

        /// <summary>
        /// Identifies the PreviewValueChanged routed event
        /// </summary>
        public static readonly RoutedEvent PreviewValueChangedEvent =
            EventManager.RegisterRoutedEvent("PreviewValueChanged", RoutingStrategy.Tunnel,
                                             typeof (RoutedEventHandler), typeof (AlarmNotificationControl));

        /// <summary>
        /// Identifies the value changed routed event
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent =
            EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
                                             typeof (RoutedEventHandler), typeof (AlarmNotificationControl));

        #endregion

        #region Property accessors

        /// <summary>
        /// Gets/sets the warning sign location x.
        /// </summary>
        /// <value>
        /// The warning sign location x.
        /// </value>
        public double WarningSignLocationX
        {
            get { return (Double) GetValue(WarningSignLocationXProperty); }
            // The value passes through CoerceWarningSignLocationX. Outside a resize it must lie
            // within the inner width and becomes the new ratio for later resizes.
            set { SetValue(WarningSignLocationXProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign location y.
        /// </summary>
        /// <value>
        /// The warning sign location y.
        /// </value>
        public double WarningSignLocationY
        {
            get { return (Double) GetValue(WarningSignLocationYProperty); }
            set { SetValue(WarningSignLocationYProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign image opacity.
        /// </summary>
        /// <value>
        /// The warning sign image opacity.
        /// </value>
        public double WarningSignOpacity
        {
            get { return (double) GetValue(WarningSignOpacityProperty); }
            set { SetValue(WarningSignOpacityProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign picture.
        /// </summary>
        /// <value>
        /// The warning sign picture.
        /// </value>
        public Uri WarningSignPicture
        {
            get { return (Uri) GetValue(WarningSignPictureProperty); }
            // The assignment is validated against the file system before it is stored. On success
            // it also resets WarningSignPictureSizeHeight and WarningSignPictureSizeWidth from the
            // image.
            set { SetValue(WarningSignPictureProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign picture size height.
        /// </summary>
        /// <value>
        /// The warning sign picture size height.
        /// </value>
        public double WarningSignPictureSizeHeight
        {
            get { return (double) GetValue(WarningSignPictureSizeHeightProperty); }
            set { SetValue(WarningSignPictureSizeHeightProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign picture size width.
        /// </summary>
        /// <value>
        /// The warning sign picture size width.
        /// </value>
        public double WarningSignPictureSizeWidth
        {
            get { return (double) GetValue(WarningSignPictureSizeWidthProperty); }
            set { SetValue(WarningSignPictureSizeWidthProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign rotation angle.
        /// </summary>
        /// <value>
        /// The warning sign rotation angle.
        /// </value>
        public double WarningSignRotationAngle
        {
            get { return (double) GetValue(WarningSignRotationAngleProperty); }
            // Every effective change raises PreviewWarningSignRotated and then, unless handled,
            // WarningSignRotated, except in design mode.
            set { SetValue(WarningSignRotationAngleProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign rotation reference x value.
        /// </summary>
        /// <value>The warning sign rotation reference x.</value>
        public double WarningSignRotationReferenceX
        {
            get { return (double) GetValue(WarningSignRotationReferenceXProperty); }
            // A local value here opts this axis out of automatic centering on the warning sign
            // border. A changed value raises the rotation events.
            set { SetValue(WarningSignRotationReferenceXProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign rotation reference y value.
        /// </summary>
        /// <value>The warning sign rotation reference y.</value>
        public double WarningSignRotationReferenceY
        {
            get { return (double) GetValue(WarningSignRotationReferenceYProperty); }
            set { SetValue(WarningSignRotationReferenceYProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign type.
        /// </summary>
        /// <value>
        /// The warning sign type.
        /// </value>
        public WarningSignType WarningSignType
        {
            get { return (WarningSignType) GetValue(WarningSignTypeProperty); }
            set { SetValue(WarningSignTypeProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign text.
        /// </summary>
        /// <value>
        /// The warning sign text.
        /// </value>
        public String WarningSignText
        {
            get { return (String) GetValue(WarningSignTextProperty); }
            set { SetValue(WarningSignTextProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign text color.
        /// </summary>
        /// <value>
        /// The warning sign text color.
        /// </value>
        public Brush WarningSignTextColor
        {
            get { return (Brush) GetValue(WarningSignTextColorProperty); }
            set { SetValue(WarningSignTextColorProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign text font family.
        /// </summary>
        /// <value>
        /// The warning sign text font family.
        /// </value>
        public FontFamily WarningSignTextFontFamily
        {
            get { return (FontFamily) GetValue(WarningSignTextFontFamilyProperty); }
            set { SetValue(WarningSignTextFontFamilyProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign text font size.
        /// </summary>
        /// <value>
        /// The warning sign text font size.
        /// </value>
        public double WarningSignTextFontSize
        {
            get { return (double)GetValue(WarningSignTextFontSizeProperty); }
            set { SetValue(WarningSignTextFontSizeProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign text font stretch.
        /// </summary>
        /// <value>
        /// The warning sign text font stretch.
        /// </value>
        public FontStretch WarningSignTextFontStretch
        {
            get { return (FontStretch)GetValue(WarningSignTextFontStretchProperty); }
            set { SetValue(WarningSignTextFontStretchProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign text font weight.
        /// </summary>
        /// <value>
        /// The warning sign text font weight.
        /// </value>
        public FontWeight WarningSignTextFontWeight
        {
            get { return (FontWeight) GetValue(WarningSignTextFontWeightProperty); }
            set { SetValue(WarningSignTextFontWeightProperty, value); }
        }

        /// <summary>
        /// Gets/sets the warning sign text font style.
        /// </summary>
        /// <value>
        /// The warning sign text font style.
        /// </value>
        public FontStyle WarningSignTextFontStyle
        {
            get { return (FontStyle) GetValue(WarningSignTextFontStyleProperty); }
            set { SetValue(WarningSignTextFontStyleProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text dependency property.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public String Text
        {
            // The dependency property behind this accessor is registered under the name held in
            // DefaultText. That constant's value "Text" matches this property's name, so changing
            // the default text would also rename the dependency property.
            get { return (String) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text color dependency property
        /// </summary>
        /// <value>
        /// The text color.
        /// </value>
        public Brush TextColor
        {
            get { return (Brush) GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text font family.
        /// </summary>
        /// <value>
        /// The text font family.
        /// </value>
        public FontFamily TextFontFamily
        {
            get { return (FontFamily) GetValue(TextFontFamilyProperty); }
            set { SetValue(TextFontFamilyProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text font size.
        /// </summary>
        /// <value>
        /// The text font size.
        /// </value>
        public double TextFontSize
        {
            get { return (double) GetValue(TextFontSizeProperty); }
            set { SetValue(TextFontSizeProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text font stretch.
        /// </summary>
        /// <value>
        /// The text font stretch.
        /// </value>
        public FontStretch TextFontStretch
        {
            get { return (FontStretch) GetValue(TextFontStretchProperty); }
            set { SetValue(TextFontStretchProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text font weight.
        /// </summary>
        /// <value>
        /// The text font weight.
        /// </value>
        public FontWeight TextFontWeight
        {
            get { return (FontWeight) GetValue(TextFontWeightProperty); }
            set { SetValue(TextFontWeightProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text font style.
        /// </summary>
        /// <value>
        /// The text font style.
        /// </value>
        public FontStyle TextFontStyle
        {
            get { return (FontStyle) GetValue(TextFontStyleProperty); }
            set { SetValue(TextFontStyleProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text position x.
        /// </summary>
        /// <value>
        /// The text x.
        /// </value>
        public double TextLocationX
        {
            get { return (Double) GetValue(TextLocationXProperty); }
            // The value passes through CoerceTextLocationX and is then kept at the same fraction
            // of the inner width when the control or its borders change.
            set { SetValue(TextLocationXProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text position y.
        /// </summary>
        /// <value>
        /// The text y.
        /// </value>
        public double TextLocationY
        {
            get { return (Double) GetValue(TextLocationYProperty); }
            // The value passes through CoerceTextLocationY and is then kept at the same fraction
            // of the inner height when the control or its borders change.
            set { SetValue(TextLocationYProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text opacity.
        /// </summary>
        /// <value>
        /// The text opacity.
        /// </value>
        public double TextOpacity
        {
            get { return (double) GetValue(TextOpacityProperty); }
            set { SetValue(TextOpacityProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text shadow color.
        /// </summary>
        /// <value>
        /// The text shadow color.
        /// </value>
        public Color TextShadowColor
        {
            get { return (Color) GetValue(TextShadowColorProperty); }
            set { SetValue(TextShadowColorProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text shadow direction.
        /// </summary>
        /// <value>
        /// The text shadow direction.
        /// </value>
        public double TextShadowDirection
        {
            get { return (double) GetValue(TextShadowDirectionProperty); }
            set { SetValue(TextShadowDirectionProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text shadow opacity.
        /// </summary>
        /// <value>
        /// The text shadow opacity.
        /// </value>
        public double TextShadowOpacity
        {
            get { return (double) GetValue(TextShadowOpacityProperty); }
            set { SetValue(TextShadowOpacityProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text shadow depth.
        /// </summary>
        /// <value>
        /// The text shadow depth.
        /// </value>
        public double TextShadowDepth
        {
            get { return (double) GetValue(TextShadowDepthProperty); }
            set { SetValue(TextShadowDepthProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text shadow visibility.
        /// </summary>
        /// <value>
        /// The text shadow visibility.
        /// </value>
        public Visibility TextShadowVisibility
        {
            get { return (Visibility) GetValue(TextShadowVisibilityProperty); }
            set { SetValue(TextShadowVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets/sets the text visibility.
        /// </summary>
        /// <value>
        /// The text visibility.
        /// </value>
        public Visibility TextVisibility
        {
            get { return (Visibility) GetValue(TextVisibilityProperty); }
            set { SetValue(TextVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets/sets whether or not the value changed event is allowed.
        /// </summary>
        /// <value>Allow value changed event.</value>
        public bool AllowValueChangedEvent
        {
            get { return (bool) GetValue(AllowValueChangedEventProperty); }
            set { SetValue(AllowValueChangedEventProperty, value); }
        }

        /// <summary>
        /// Gets/sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public bool Value
        {
            get { return (bool) GetValue(ValueProperty); }
            // Events follow only an actual change of the effective value, and only when
            // AllowValueChangedEvent is true.
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets/sets the flash control
        /// </summary>
        /// <value>The flash control.</value>
        public bool FlashEnabled {
            get { return (bool) GetValue(FlashEnabledProperty); }
            set { SetValue(FlashEnabledProperty, value); }
        }

        /// <summary>
        /// Gets/sets the flash control
        /// </summary>
        /// <value>The flash control.</value>
        public bool FlashOn {
            get { return (bool) GetValue(FlashOnProperty);}
            set { SetValue(FlashOnProperty, value); }
        }

        /// <summary>
        /// Gets/sets the shadow visibility.
        /// </summary>
        /// <value>
        /// The shadow visibility.
        /// </value>
        public Visibility ShadowVisibility
        {
            get { return (Visibility) GetValue(ShadowVisibilityProperty); }
            set { SetValue(ShadowVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets/sets the shadow color.
        /// </summary>
        /// <value>
        /// The shadow color.
        /// </value>
        public Color ShadowColor
        {
            get { return (Color) GetValue(ShadowColorProperty); }
            set { SetValue(ShadowColorProperty, value); }
        }

        /// <summary>
        /// Gets/sets the shadow direction.
        /// </summary>
        /// <value>
        /// The shadow direction.
        /// </value>
        public double ShadowDirection
        {
            get { return (Double) GetValue(ShadowDirectionProperty); }
            set { SetValue(ShadowDirectionProperty, value); }
        }

        /// <summary>
        /// Gets/sets the shadow depth.
        /// </summary>
        /// <value>
        /// The shadow depth.
        /// </value>
        public double ShadowDepth
        {
            get { return (Double) GetValue(ShadowDepthProperty); }
            set { SetValue(ShadowDepthProperty, value); }
        }

        /// <summary>
        /// Gets/sets the shadow opacity.
        /// </summary>
        /// <value>
        /// The shadow opacity.
        /// </value>
        public double ShadowOpacity
        {
            get { return (Double) GetValue(ShadowOpacityProperty); }
            set { SetValue(ShadowOpacityProperty, value); }
        }

        /// <summary>
        /// Occurs when preview warning sign rotated.
        /// </summary>
        public event RoutedEventHandler PreviewWarningSignRotated
        {
            // This preview tunnels from the root towards this control. Marking it handled prevents
            // WarningSignRotated from being raised.
            add { AddHandler(PreviewWarningSignRotatedEvent, value); }
            remove { RemoveHandler(PreviewWarningSignRotatedEvent, value); }
        }

        /// <summary>
        /// Occurs when warning sign rotated.
        /// </summary>
        public event RoutedEventHandler WarningSignRotated
        {
            add { AddHandler(WarningSignRotatedEvent, value); }
            remove { RemoveHandler(WarningSignRotatedEvent, value); }
        }

        /// <summary>
        /// Occurs when preview value changed.
        /// </summary>
        public event RoutedEventHandler PreviewValueChanged
        {
            // This preview tunnels from the root towards this control. Marking it handled prevents
            // ValueChanged from being raised.
            add { AddHandler(PreviewValueChangedEvent, value); }
            remove { RemoveHandler(PreviewValueChangedEvent, value); }
        }

        /// <summary>
        /// Occurs when value changed.
        /// </summary>
        public event RoutedEventHandler ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        #endregion

        /// <summary>
        /// The members are single bits so several resize sources can be active at once. The byte
        /// base type leaves room for eight bits, and five are in use.
        /// </summary>
        [Flags]
        private enum SizeChanges : byte
        {
            Height = 1,
            Width = 2,
            BorderThicknessWidth = 4,
            BorderThicknessHeight = 8,
            /// <summary>
            /// This bit is separate from the four size bits. It only switches the rotation
            /// reference coercion to measure the warning sign border, and it is never read by the
            /// location coercions.
            /// </summary>
            WarningSignBorderSize = 16
        } ;

        /// <summary>
        /// Initializes the <see cref="AlarmNotificationControl"/> class.
        /// </summary>
        static AlarmNotificationControl()
        {
            // Style lookup for this control uses its own type as key, so its theme style and
            // template apply instead of the base class's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof (AlarmNotificationControl),
                                                     new FrameworkPropertyMetadata(typeof (AlarmNotificationControl)));

            //Override base class behavior 
            var backgroundMetadata = new FrameworkPropertyMetadata(DefaultBackground);
            BackgroundProperty.OverrideMetadata(typeof (AlarmNotificationControl), backgroundMetadata);

            // Border changes are coerced by the shared helper first, then reported to
            // BorderThicknessChangedCallback, which re-coerces only the affected axis.
            var borderThicknessMetadata = new FrameworkPropertyMetadata(Constants.DefaultBorderThickness,
                                                                        BorderThicknessChangedCallback,
                                                                        CoerceCallbackHelper.
                                                                            CoerceControlBorderThickness);
            BorderThicknessProperty.OverrideMetadata(typeof (AlarmNotificationControl), borderThicknessMetadata);

            // Height gets a default of 300 and a change callback that drives the vertical relative
            // repositioning. It is coerced by the shared helper before the callback sees it.
            var heightMetadata = new FrameworkPropertyMetadata(DefaultHeight, HeightChangedCallback,
                                                               CoerceCallbackHelper.CoerceHeight);
            HeightProperty.OverrideMetadata(typeof (AlarmNotificationControl), heightMetadata);

            // The control's default opacity of 0.5 applies to the whole control, on top of
            // WarningSignOpacity and TextOpacity.
            var opacityMetadata = new FrameworkPropertyMetadata(DefaultOpacity);
            OpacityProperty.OverrideMetadata(typeof (AlarmNotificationControl), opacityMetadata);

            // Width gets a default of 300 and a change callback that drives the horizontal
            // relative repositioning.
            var widthMetadata = new FrameworkPropertyMetadata(DefaultWidth, WidthChangedCallback,
                                                              CoerceCallbackHelper.CoerceWidth);
            WidthProperty.OverrideMetadata(typeof (AlarmNotificationControl), widthMetadata);

            // The cast picks the overload taking a change callback and a coerce callback. This
            // adds coercion while leaving the inherited default value in place.
            var leftMetadata = new FrameworkPropertyMetadata((PropertyChangedCallback) null, CoerceCallbackHelper.CoerceCanvasLeft);
            Canvas.LeftProperty.OverrideMetadata(typeof (AlarmNotificationControl), leftMetadata);

            var topMetadata = new FrameworkPropertyMetadata((PropertyChangedCallback) null, CoerceCallbackHelper.CoerceCanvasTop);
            Canvas.TopProperty.OverrideMetadata(typeof (AlarmNotificationControl), topMetadata);

            // Only a coerce callback is added to FontSize. Its default and change behaviour stay
            // as inherited.
            var fontSizeMetadata = new FrameworkPropertyMetadata((PropertyChangedCallback) null, CoerceCallbackHelper.CoerceFontSize);
            FontSizeProperty.OverrideMetadata(typeof (AlarmNotificationControl), fontSizeMetadata);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlarmNotificationControl"/> class.
        /// </summary>
        public AlarmNotificationControl()
        {
            // Coerce callbacks do not run for default values, so the ratios are seeded here from
            // the same defaults the properties start with. Without this, a resize before any
            // location was set would move every part to 0. For example, with zero border thickness
            // and the 300 by 300 defaults, the sign ratios are 125/300 ≈ 0.4167 and 50/300 ≈
            // 0.1667, and the text ratios are 10/300 ≈ 0.0333 and 280/300 ≈ 0.9333.
            warningSignLocationRatioX = DefaultWarningSignLocationX/
                                        (DefaultWidth - Constants.DefaultBorderThickness.Left - Constants.DefaultBorderThickness.Right);
            warningSignLocationRatioY = DefaultWarningSignLocationY/
                                        (DefaultHeight - Constants.DefaultBorderThickness.Top - Constants.DefaultBorderThickness.Bottom);
            // The text ratios use the same inner extent as the sign ratios: default size minus the
            // two default border sides on that axis.
            textLocationRatioX = DefaultTextLocationX/(DefaultWidth - Constants.DefaultBorderThickness.Left - Constants.DefaultBorderThickness.Right);
            textLocationRatioY = DefaultTextLocationY/(DefaultHeight - Constants.DefaultBorderThickness.Top - Constants.DefaultBorderThickness.Bottom);

            // The delegate is created once and kept, so OnApplyTemplate can detach and reattach
            // the same instance.
            sizeChangedEventHandler = Part_WarningSignBorderSizeChanged;
        }

        /// <summary>
        /// Warning sigh type value validation callback function
        /// </summary>
        /// <param name="value">
        /// The value(s) of one of the dependency properties to validate
        /// </param>
        /// <returns>
        /// The <seealso cref="bool" />
        /// </returns>
        private static bool WarningSignTypeValidateCallback(Object value)
        {
            var isValid = false;

            // Only values of the WarningSignType enum can pass, and among those only defined
            // members, so an integer cast to the enum is rejected.
            if (value != null && value is WarningSignType)
            {
                isValid = ValidateHelper.IsValidEnumValue((WarningSignType) value, typeof (WarningSignType));
            }

            return isValid;
        }

        /// <summary>
        /// Validates the warning sign image file.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static bool WarningSignPictureValidateCallback(object value) {
            var valid = true;
            // A null picture is always valid and means no picture. Any other Uri must name an
            // existing local file of an accepted image type, no larger than ImageFileSizeLimit
            // (1024*1024 = 1,048,576 bytes). A false result makes WPF reject the assignment.
            if (value != null) {
                var uri = value as Uri;
                //check the value is valid or not.
                if (!ValidateHelper.IsLocalFileFound(uri) || !ValidateHelper.IsValidImageGraphicsFileSize(uri, ImageFileSizeLimit)
                    || !ValidateHelper.IsValidImageGraphicsFileType(uri))
                {
                    valid = false;
                }
            }
            return valid;
        }


        /// <summary>
        /// Coerces the warning sign location x.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static object CoerceWarningSignLocationX(DependencyObject d, object value)
        {
            var control = d as AlarmNotificationControl;
            // An X location follows its ratio when either the width or the horizontal border total
            // is being propagated. Otherwise it is treated as a direct assignment and its ratio is
            // updated.
            return CoerceLocationHelper(control.IsFlagSet(SizeChanges.BorderThicknessWidth)
                                        || control.IsFlagSet(SizeChanges.Width), value,
                                        ref control.warningSignLocationRatioX, control.Width,
                                        control.BorderThickness.Left, control.BorderThickness.Right,
                                        WarningSignLocationXProperty.Name);
        }

        /// <summary>
        /// Coerces the warning sign location y.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static object CoerceWarningSignLocationY(DependencyObject d, object value)
        {
            var control = d as AlarmNotificationControl;
            // A Y location follows its ratio when either the height or the vertical border total
            // is being propagated. Otherwise it is treated as a direct assignment and its ratio is
            // updated.
            return CoerceLocationHelper(control.IsFlagSet(SizeChanges.BorderThicknessHeight)
                                        || control.IsFlagSet(SizeChanges.Height), value,
                                        ref control.warningSignLocationRatioY, control.Height,
                                        control.BorderThickness.Top, control.BorderThickness.Bottom,
                                        WarningSignLocationYProperty.Name);
        }

        /// <summary>
        /// Coerces the text location X.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static object CoerceTextLocationX(DependencyObject d, object value)
        {
            var control = d as AlarmNotificationControl;
            // The text X location shares the width-based rule with the sign, but keeps its own
            // ratio so both parts scale independently.
            return CoerceLocationHelper(control.IsFlagSet(SizeChanges.BorderThicknessWidth)
                                        || control.IsFlagSet(SizeChanges.Width), value,
                                        ref control.textLocationRatioX, control.Width,
                                        control.BorderThickness.Left, control.BorderThickness.Right,
                                        TextLocationXProperty.Name);
        }

        /// <summary>
        /// Coerces the text location Y.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static object CoerceTextLocationY(DependencyObject d, object value)
        {
            var control = d as AlarmNotificationControl;
            // The text Y location shares the height-based rule with the sign, but keeps its own
            // ratio so both parts scale independently.
            return CoerceLocationHelper(control.IsFlagSet(SizeChanges.BorderThicknessHeight)
                                        || control.IsFlagSet(SizeChanges.Height), value,
                                        ref control.textLocationRatioY, control.Height,
                                        control.BorderThickness.Top, control.BorderThickness.Bottom,
                                        TextLocationYProperty.Name);
        }

        /// <summary>
        /// Coerces the warning sign rotation reference x.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="value">The value.</param>
        /// <returns>The dependency property value.</returns>
        private static object CoerceWarningSignRotationReferenceX(DependencyObject d, object value)
        {
            // The horizontal reference is measured against the ActualWidth of the template border,
            // not against the control's own width.
            return CoerceWarningSignRotationReferenceHelper(d, value, ActualWidthProperty);
        }

        /// <summary>
        /// Coerce the warning sign rotation reference y.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="value">The value.</param>
        /// <returns>The dependency property value.</returns>
        private static object CoerceWarningSignRotationReferenceY(DependencyObject d, object value)
        {
            // The vertical reference is measured against the ActualHeight of the template border.
            return CoerceWarningSignRotationReferenceHelper(d, value, ActualHeightProperty);
        }

        /// <summary>
        /// Warning sign property changed callback.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void WarningSignPictureChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var uri = e.NewValue as Uri;
            var converter = TypeDescriptor.GetConverter(typeof (ImageSource));

            // Clearing the picture to null leaves the current picture size as it is.
            if (uri != null)
            {
                // The image is loaded through the ImageSource type converter at the moment the
                // picture is set. Its Height and Width are in device-independent units.
                var image = converter.ConvertFrom(uri) as ImageSource;
                var control = d as AlarmNotificationControl;

                // Setting a picture always overwrites the picture size with the image's own size,
                // clamped to Constants.MinSize..Constants.MaxSize. Any size set earlier is lost.
                if (image.Height > Constants.MaxSize)
                {
                    control.WarningSignPictureSizeHeight = Constants.MaxSize;
                }
                else
                {
                    if (image.Height < Constants.MinSize)
                    {
                        control.WarningSignPictureSizeHeight = Constants.MinSize;
                    }
                    else
                    {
                        control.WarningSignPictureSizeHeight = image.Height;
                    }
                }

                // Width is clamped by the same rule as height, independently, so the aspect ratio
                // can change when only one side is clamped.
                if (image.Width > Constants.MaxSize)
                {
                    control.WarningSignPictureSizeWidth = Constants.MaxSize;
                }
                else
                {
                    if (image.Width < Constants.MinSize)
                    {
                        control.WarningSignPictureSizeWidth = Constants.MinSize;
                    }
                    else
                    {
                        control.WarningSignPictureSizeWidth = image.Width;
                    }
                }
            }
        }

        /// <summary>
        /// Warning sign rotated property changed callback.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void WarningSignRotatedChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as AlarmNotificationControl;
            // In design mode no rotation events are raised, so editing in the designer does not
            // trigger runtime handlers.
            if (!DesignerProperties.GetIsInDesignMode(control))
            {
                // The tunnelling preview goes first. The virtual hook runs before RaiseEvent, so a
                // derived class can mark the args Handled and suppress both class handlers and the
                // bubbling event.
                var args = new RoutedEventArgs(PreviewWarningSignRotatedEvent);
                control.OnPreviewWarningSignRotated(args);
                control.RaiseEvent(args);

                // The bubbling event is raised only when nothing along the preview route handled
                // the preview.
                if (!args.Handled)
                {
                    args = new RoutedEventArgs(WarningSignRotatedEvent);
                    control.OnWarningSignRotated(args);
                    control.RaiseEvent(args);
                }
            }
        }

        /// <summary>
        /// Alarm property value changed callback.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void ValueChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as AlarmNotificationControl;
            // With AllowValueChangedEvent false, Value still changes and re-renders, but neither
            // the preview nor the bubbling event is raised.
            if (!DesignerProperties.GetIsInDesignMode(control) && control.AllowValueChangedEvent)
            {
                var args = new RoutedEventArgs(PreviewValueChangedEvent);
                control.OnPreviewValueChanged(args);
                control.RaiseEvent(args);

                // The bubbling ValueChanged is raised only when the preview was not handled.
                if (!args.Handled)
                {
                    args = new RoutedEventArgs(ValueChangedEvent);
                    control.OnValueChanged(args);
                    control.RaiseEvent(args);
                }
            }
        }

        /// <summary>
        /// Height property changed callback.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void HeightChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // This runs after the new Height is stored, so the coerce callbacks compute the inner
            // extent from the new height and reposition the Y locations from their ratios.
            CoerceValueHelper(d, new[] {WarningSignLocationYProperty, TextLocationYProperty}, SizeChanges.Height);
        }

        /// <summary>
        /// Width property changed callback.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void WidthChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Width changes reposition only the X locations. Y locations and their ratios are
            // untouched.
            CoerceValueHelper(d, new[] {WarningSignLocationXProperty, TextLocationXProperty}, SizeChanges.Width);
        }

        /// <summary>
        /// BorderThickness property changed callback.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The e.</param>
        private static void BorderThicknessChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Both values unbox as Thickness because this callback is registered only on
            // BorderThickness.
            var newThickness = (Thickness) e.NewValue;
            var oldThickness = (Thickness) e.OldValue;

            // Only a change in the horizontal border total moves the X locations. Shifting
            // thickness from one side to the other, for example from left 1 right 1 to left 2
            // right 0, keeps the sum at 2 and leaves the parts at their absolute positions.
            if (newThickness.Left + newThickness.Right != oldThickness.Left + oldThickness.Right)
            {
                CoerceValueHelper(d, new[] {WarningSignLocationXProperty, TextLocationXProperty},
                                  SizeChanges.BorderThicknessWidth);
            }
            // The vertical axis is handled independently, so one thickness change can re-coerce X,
            // Y, both or neither.
            if (newThickness.Top + newThickness.Bottom != oldThickness.Top + oldThickness.Bottom)
            {
                CoerceValueHelper(d, new[] {WarningSignLocationYProperty, TextLocationYProperty},
                                  SizeChanges.BorderThicknessHeight);
            }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The part is looked up by name in the applied template with this control as templated
            // parent. The name must match the one given in the template.
            var control = Template.FindName(Part_WarningSignBorder, this) as Border;
            // With no such border in the template, the rotation references are never re-centred
            // and keep whatever value they hold.
            if (control != null)
            {
                // Detaching before attaching keeps a single subscription when the template is
                // applied more than once on the same border.
                control.SizeChanged -= sizeChangedEventHandler;
                control.SizeChanged += sizeChangedEventHandler;
            }
        }

        /// <summary>
        /// Part_s the warning sign border size changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.SizeChangedEventArgs" /> instance containing the event data.</param>
        private void Part_WarningSignBorderSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The flag is raised for the duration of both CoerceValue calls so
            // CoerceWarningSignRotationReferenceHelper measures the border rather than passing the
            // value through.
            SetFlag(SizeChanges.WarningSignBorderSize, true);
            // A reference with a local value is left alone. Only references still at their default
            // or a non-local value follow the border's midpoint. Assigning a local value therefore
            // stops automatic centering on that axis.
            if (e.WidthChanged && ReadLocalValue(WarningSignRotationReferenceXProperty)==DependencyProperty.UnsetValue)
            {
                // A coerced reference that differs from the current value fires
                // WarningSignRotatedChangedCallback, so a border resize can raise the rotation
                // events.
                CoerceValue(WarningSignRotationReferenceXProperty);
            }
            if (e.HeightChanged && ReadLocalValue(WarningSignRotationReferenceYProperty) == DependencyProperty.UnsetValue)
            {
                CoerceValue(WarningSignRotationReferenceYProperty);
            }
            // The flag is cleared again so later direct assignments to the references are not
            // overridden by the border midpoint.
            SetFlag(SizeChanges.WarningSignBorderSize, false);
        }

        #region Routed event handlers

        /// <summary>
        /// Raises the preview warning sign rotated event.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        protected virtual void OnPreviewWarningSignRotated(RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Raises the warning sign rotated event.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        protected virtual void OnWarningSignRotated(RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Raises the preview value changed event.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        protected virtual void OnPreviewValueChanged(RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Raises the value changed event.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        protected virtual void OnValueChanged(RoutedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Updates the properties with changed size, make them to be relative to the size.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="properties">The properties.</param>
        /// <param name="flag">The flag.</param>
        private static void CoerceValueHelper(DependencyObject d, DependencyProperty[] properties, SizeChanges flag)
        {
            var control = d as AlarmNotificationControl;
            // The flag must be raised before CoerceValue and lowered after it. The location coerce
            // callbacks read it to tell a resize apart from a user assignment. If the flag were
            // left set, later direct assignments would be discarded in favour of the ratio. If it
            // were never set, a resize would range-check the old location instead of moving it.
            control.SetFlag(flag, true);
            foreach (var property in properties)
            {
                control.CoerceValue(property);
            }
            // Only this flag's bit is cleared. Other flags raised further up the call stack (for
            // example a border change during a width change) stay in effect.
            control.SetFlag(flag, false);
        }

        /// <summary>
        /// Coerces the location, making it relative to the size and to remain visible.
        /// </summary>
        /// <param name="sizeChanged">if set to <c>true</c> [size changed].</param>
        /// <param name="value">The value.</param>
        /// <param name="locationRatio">The location ratio.</param>
        /// <param name="size">The size.</param>
        /// <param name="startBorderThickness">The left or top border thickness.</param>
        /// <param name="endBorderThickness">The right or bottom border thickness.</param>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        private static object CoerceLocationHelper(bool sizeChanged, object value, ref double locationRatio, double size,
                                                   double startBorderThickness, double endBorderThickness, string property)
        {
            // The value is unboxed as double, which relies on the location properties being
            // registered with type Double.
            var loc = (double) value;
            // The inner extent excludes both borders and is floored at 0, so borders thicker than
            // the control never produce a negative range.
            var max = Math.Max(0, size - startBorderThickness - endBorderThickness);
            // When a resize or border change drives this coercion, the incoming value is ignored
            // and the location is rebuilt from the stored ratio. This keeps the part at the same
            // fraction of the inner size. For example, with Height 300 and top plus bottom borders
            // of 2, the inner height is 298, so a TextLocationY of 280 gives a ratio of about
            // 0.9396. Resizing the Height to 200 makes the inner height 198, and the location
            // becomes about 186.04. The result stays within 0..max whenever the stored ratio is
            // within 0..1.
            if (sizeChanged)
            {
                loc = locationRatio*max;
            }
            else
            {
                // A value set directly (no size flag raised) is checked against the current inner
                // extent, 0 to size minus both borders, before it is accepted.
                CoerceCallbackHelper.CheckRange(loc, property, 0, max);
                // The ratio is refreshed only on a direct set, never during a resize, so repeated
                // resizes do not accumulate rounding drift from ratio to location and back.
                locationRatio = loc/max;
            }
            return loc;
        }

        /// <summary>
        /// Coerces the warning sign rotation reference helper.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="value">The value.</param>
        /// <param name="property">The property.</param>
        /// <returns>The coerced value.</returns>
        private static object CoerceWarningSignRotationReferenceHelper(DependencyObject d, object value,
                                                                       DependencyProperty property)
        {
            var control = d as AlarmNotificationControl;
            var temp = (double) value;
            // Outside a border resize, the value passes through unchanged, so a rotation reference
            // assigned directly is accepted as given.
            if (control.IsFlagSet(SizeChanges.WarningSignBorderSize))
            {
                // The flag is raised only from the border's SizeChanged handler, and that handler
                // is attached only after the template was found. So Template is non-null whenever
                // this branch runs.
                var border = control.Template.FindName(Part_WarningSignBorder, control) as Border;
                if (border != null)
                {
                    // The reference becomes the midpoint of the border along the given axis. For
                    // example, a border 60 wide and 180 tall gives references 30 and 90. If the
                    // border part is missing, the incoming value is kept.
                    temp = (double) border.GetValue(property)/2;
                }
            }
            return temp;
        }

        /// <summary>
        /// Sets the flag.
        /// </summary>
        /// <param name="flag">The flag.</param>
        /// <param name="changed">if set to <c>true</c> [changed].</param>
        private void SetFlag(SizeChanges flag, bool changed)
        {
            if (changed)
            {
                // OR-ing adds the bit without disturbing bits already set by an outer propagation.
                sizeChangesFlag |= flag;
            }
            else
            {
                // The complement removes only the given bit. The cast back through byte keeps the
                // result within the enum's byte base type.
                sizeChangesFlag = (SizeChanges)(byte)(sizeChangesFlag & ~flag);
            }
        }

        /// <summary>
        /// Determines whether [is flag set] [the specified flag].
        /// </summary>
        /// <param name="flag">The flag.</param>
        /// <returns>
        ///   <c>true</c> if [is flag set] [the specified flag]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsFlagSet(SizeChanges flag)
        {
            // For a single-bit argument this is true exactly when that bit is set. For a combined
            // argument, every bit in it must be set.
            return (sizeChangesFlag & flag) == flag;
        }
    }
}
