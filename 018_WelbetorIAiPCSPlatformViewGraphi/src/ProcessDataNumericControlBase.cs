using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Domain Control <br/>
    /// Base class of the domain controls that show a process value: the value normalized between
    /// its limits (0 to 1, NaN while there is none), whether there is data to show, and the borders
    /// of the control and of its value element.
    /// </summary>
    public class ProcessDataNumericControlBase : DomainControlBase
    {
        /// <summary>
        /// Default thickness of the border of the value element.
        /// </summary>
        protected static readonly Thickness foregroundBorderThicknessDefault = new Thickness(1.0);

        public static readonly DependencyProperty NormalizedValueProperty;

        public static readonly DependencyProperty HasDataProperty;

        public static readonly DependencyProperty EnableBordersProperty;

        public static readonly DependencyProperty BorderStyleProperty;

        public static readonly DependencyProperty ForegroundBorderBrushProperty;

        public static readonly DependencyProperty ForegroundBorderThicknessProperty;

        static ProcessDataNumericControlBase()
        {
            NormalizedValueProperty = DependencyProperty.Register("NormalizedValue", typeof(double?), typeof(ProcessDataNumericControlBase),
                new FrameworkPropertyMetadata(Constants.DoubleUnsetValue, new PropertyChangedCallback(NormalizedValueChangedCallback)));
            HasDataProperty = DependencyProperty.Register("HasData", typeof(bool), typeof(ProcessDataNumericControlBase),
                new FrameworkPropertyMetadata(false));
            EnableBordersProperty = DependencyProperty.Register("EnableBorders", typeof(bool), typeof(ProcessDataNumericControlBase),
                new FrameworkPropertyMetadata(true));
            BorderStyleProperty = DependencyProperty.Register("BorderStyle", typeof(LineStyle), typeof(ProcessDataNumericControlBase),
                new FrameworkPropertyMetadata(Constants.DefaultLineStyle, null, new CoerceValueCallback(CoerceBorderStyle)));
            ForegroundBorderBrushProperty = DependencyProperty.Register("ForegroundBorderBrush", typeof(Brush), typeof(ProcessDataNumericControlBase),
                new FrameworkPropertyMetadata(Brushes.White, null, new CoerceValueCallback(CoerceForegroundBorderBrush)));
            ForegroundBorderThicknessProperty = DependencyProperty.Register("ForegroundBorderThickness", typeof(Thickness), typeof(ProcessDataNumericControlBase),
                new FrameworkPropertyMetadata(foregroundBorderThicknessDefault, null, new CoerceValueCallback(CoerceCallbackHelper.CoerceControlBorderThickness)));

            // In the designer there is always something to show.
            DesignerProperties.IsInDesignModeProperty.OverrideMetadata(typeof(ProcessDataNumericControlBase),
                new FrameworkPropertyMetadata(new PropertyChangedCallback(IsInDesignModeChangedCallback)));
        }

        /// <summary>
        /// Value normalized between the limits (0 to 1); NaN or null while there is none.
        /// </summary>
        public double? NormalizedValue
        {
            get { return (double?)this.GetValue(NormalizedValueProperty); }
            set { this.SetValue(NormalizedValueProperty, value); }
        }

        /// <summary>
        /// True once the control has a value to show, and always in the designer.
        /// </summary>
        public bool HasData
        {
            get { return (bool)this.GetValue(HasDataProperty); }
            set { this.SetValue(HasDataProperty, value); }
        }

        /// <summary>
        /// Whether the control draws its borders.
        /// </summary>
        public bool EnableBorders
        {
            get { return (bool)this.GetValue(EnableBordersProperty); }
            set { this.SetValue(EnableBordersProperty, value); }
        }

        /// <summary>
        /// Line style of the control's border.
        /// </summary>
        public LineStyle BorderStyle
        {
            get { return (LineStyle)this.GetValue(BorderStyleProperty); }
            set { this.SetValue(BorderStyleProperty, value); }
        }

        /// <summary>
        /// Brush of the border of the value element.
        /// </summary>
        public Brush ForegroundBorderBrush
        {
            get { return (Brush)this.GetValue(ForegroundBorderBrushProperty); }
            set { this.SetValue(ForegroundBorderBrushProperty, value); }
        }

        /// <summary>
        /// Thickness of the border of the value element.
        /// </summary>
        public Thickness ForegroundBorderThickness
        {
            get { return (Thickness)this.GetValue(ForegroundBorderThicknessProperty); }
            set { this.SetValue(ForegroundBorderThicknessProperty, value); }
        }

        /// <summary>
        /// A missing border brush is drawn transparent.
        /// </summary>
        public static object CoerceBorderBrush(DependencyObject d, object value)
        {
            return CoerceCallbackHelper.CoerceTransparentBrush(d, value);
        }

        /// <summary>
        /// The border thickness must lie within the border limits.
        /// </summary>
        public static object CoerceBorderThickness(DependencyObject d, object value)
        {
            return CoerceCallbackHelper.CoerceControlBorderThickness(d, value);
        }

        /// <summary>
        /// Only defined line styles are taken.
        /// </summary>
        public static object CoerceBorderStyle(DependencyObject d, object value)
        {
            if (!ValidateCallbackHelper.BorderStyleValidateCallback(value))
            {
                throw new ArgumentException(BorderStyleProperty.Name);
            }
            return value;
        }

        /// <summary>
        /// A missing border brush of the value element is drawn transparent.
        /// </summary>
        public static object CoerceForegroundBorderBrush(DependencyObject d, object value)
        {
            return CoerceCallbackHelper.CoerceTransparentBrush(d, value);
        }

        /// <summary>
        /// Only defined line styles are taken for the border of the value element.
        /// </summary>
        public static object CoerceForegroundBorderStyle(DependencyObject d, object value)
        {
            return CoerceBorderStyle(d, value);
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            UpdateHasData(this);
        }

        private static void NormalizedValueChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpdateHasData(d as ProcessDataNumericControlBase);
        }

        private static void IsInDesignModeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpdateHasData(d as ProcessDataNumericControlBase);
        }

        private static void UpdateHasData(ProcessDataNumericControlBase control)
        {
            if (control == null || control.HasData)
            {
                return;
            }

            double? value = control.NormalizedValue;
            if (DesignerProperties.GetIsInDesignMode(control) || (value.HasValue && !double.IsNaN(value.Value)))
            {
                control.HasData = true;
            }
        }
    }
}
