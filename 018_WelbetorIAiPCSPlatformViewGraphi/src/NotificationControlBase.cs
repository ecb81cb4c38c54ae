/*
 * Sets up a WPF control base whose border look is driven by dependency properties. The static
 * constructor registers three new ones (line style, opacity, corner shape) and overrides the
 * default border brush and thickness for this type. The CLR properties only wrap GetValue and
 * SetValue, so defaults, validation, coercion and redraw all come from the metadata built there.
 * Subclasses inherit these properties and defaults.
 */
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary> DomainコントロールのBase </summary>
    public class NotificationControlBase : DomainControlBase
    {
        #region dependency property register

        /// <summary>
        /// BorderStyle dependency property
        /// </summary>
        public static readonly DependencyProperty BorderStyleProperty;

        /// <summary>
        /// BorderOpacity dependency property
        /// </summary>
        public static readonly DependencyProperty BorderOpacityProperty;

        /// <summary>
        /// BorderRoundCorner dependency property
        /// </summary>
        public static readonly DependencyProperty BorderRoundCornerProperty;

        #endregion

        #region public property

        /// <summary> 枠線種類プロパティ</summary>
        public LineStyle BorderStyle
        {
            // Until a value is set, this returns the registered default
            // Constants.DefaultLineStyle.
            get { return (LineStyle)this.GetValue(BorderStyleProperty); }
            set
            {
                // SetValue runs BorderStyleValidateCallback first. A value it rejects makes WPF
                // throw ArgumentException, and the stored style stays unchanged.
                this.SetValue(BorderStyleProperty, value);
            }
        }

        /// <summary> 枠線不透明プロパティ</summary>
        public double BorderOpacity
        {
            get { return (double)this.GetValue(BorderOpacityProperty); }
            set
            {
                // No validate or coerce callback is registered for BorderOpacity, so any double is
                // stored as given, including NaN or a value outside 0 to 1.
                this.SetValue(BorderOpacityProperty, value);
            }
        }

        /// <summary> 枠線角丸プロパティ</summary>
        public RoundCorner BorderRoundCorner
        {
            get { return (RoundCorner)GetValue(BorderRoundCornerProperty); }
            set
            {
                // BorderRoundCornerValidateCallback runs first and can reject the value with an
                // ArgumentException.
                this.SetValue(BorderRoundCornerProperty, value);
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        static NotificationControlBase()
        {
            // コントロールごとのスタイルをセット
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NotificationControlBase), new FrameworkPropertyMetadata(typeof(NotificationControlBase)));

            // 枠線の色
            FrameworkPropertyMetadata borderBrushMetaData = new FrameworkPropertyMetadata(Constants.DefaultBrushStroke);
            // The override applies to NotificationControlBase and its subclasses only. Other
            // controls keep their own BorderBrush default.
            Control.BorderBrushProperty.OverrideMetadata(typeof(NotificationControlBase), borderBrushMetaData);

            // 枠線の太さ
            FrameworkPropertyMetadata borderThickMetaData = new FrameworkPropertyMetadata(Constants.DefaultBorderThickness, null, new CoerceValueCallback(CoerceCallbackHelper.CoerceControlBorderThickness));
            // The coerce callback runs on each set or re-evaluation of BorderThickness for this
            // type, so the value read back can differ from the one assigned.
            Control.BorderThicknessProperty.OverrideMetadata(typeof(NotificationControlBase), borderThickMetaData);

            // 枠線の種類
            FrameworkPropertyMetadata borderStyleMetaData = new FrameworkPropertyMetadata(Constants.DefaultLineStyle, FrameworkPropertyMetadataOptions.AffectsRender);
            // AffectsRender invalidates rendering on each change, so the border redraws with the
            // new style.
            BorderStyleProperty = DependencyProperty.Register("BorderStyle", typeof(LineStyle), typeof(NotificationControlBase), borderStyleMetaData, new ValidateValueCallback(ValidateCallbackHelper.BorderStyleValidateCallback));

            // 枠線の不透明
            FrameworkPropertyMetadata borderOpacityMetaData = new FrameworkPropertyMetadata(Constants.DefaultOpacity, FrameworkPropertyMetadataOptions.AffectsRender);
            BorderOpacityProperty = DependencyProperty.Register("BorderOpacity", typeof(double), typeof(NotificationControlBase), borderOpacityMetaData);

            // 枠線の角の形状
            FrameworkPropertyMetadata borderRoundCornerMetaData = new FrameworkPropertyMetadata(Constants.DefaultRoundCorner, FrameworkPropertyMetadataOptions.AffectsRender);
            BorderRoundCornerProperty = DependencyProperty.Register("BorderRoundCorner", typeof(RoundCorner), typeof(NotificationControlBase), borderRoundCornerMetaData, new ValidateValueCallback(ValidateCallbackHelper.BorderRoundCornerValidateCallback));
        }
        #endregion
    }
}
