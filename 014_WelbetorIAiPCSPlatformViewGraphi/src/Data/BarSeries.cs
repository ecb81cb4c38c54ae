using System;
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// This type repersents Bar series class.
    /// </summary>
    public class BarSeries : Series
    {
        #region BarStyle

        /// <summary>
        /// Identifies the BarStyle dependency property. Indicates the bar style of series curve.
        /// </summary>
        public static readonly DependencyProperty BarStyleProperty;

        /// <summary>
        /// BarStyle static constructor. This method must be executed only once in the lifetime of application.
        /// </summary>
        static BarSeries()
        {
            // The default is null, so BarStyle stays null until a value is set.
            PropertyMetadata barStyleMetaData = new PropertyMetadata(
                    null,
                    new PropertyChangedCallback(OnBarStylePropertyChanged),
                    new CoerceValueCallback(CreateNewBarStyle));

            BarStyleProperty = DependencyProperty.Register(
                                        "BarStyle",
                                        typeof(BarStyle),
                                        typeof(BarSeries),
                                        barStyleMetaData);
            PropertyMetadata propertyMetadata = new PropertyMetadata(false);
            // Bar series set SeriesLineVisibility to false by default. The override changes only
            // this type's default, so other series types keep theirs. It must run in the static
            // constructor, before any BarSeries instance exists.
            SeriesLineVisibilityProperty.OverrideMetadata(typeof(BarSeries), propertyMetadata);
        }

        /// <summary>
        /// This method creates new instance of the BarStyle depenedency property.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static object CreateNewBarStyle(DependencyObject d, object value)
        {
            // Returns the value as is; null and any BarStyle pass through unchanged.
            return value;
        }

        /// <summary>
        /// Gets called when there is a change in value for BarStyle dependency property.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnBarStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// This is used to set default values to a default series.
        /// </summary>
        /// <param name="cardinality"></param>
        /// <param name="barSeries"></param>
        public static void SetDefaultValues(int cardinality, BarSeries barSeries)
        {
        }

        /// <summary>
        /// Indicates the BarStyle of the series curve.
        /// </summary>
        public BarStyle BarStyle
        {
            get
            {
                // The cast succeeds when the stored value is null, because BarStyle is a class
                // type registered with a null default.
                return (BarStyle)GetValue(BarStyleProperty);
            }
            set
            {
                SetValue(BarStyleProperty, value);
            }
        }

        #endregion  //BarStyle
    }

    /// <summary>
    /// This static class provides a way to handle the invalid control or view property values.
    /// </summary>
    public static class CoerceCallbackHelper
    {
        #region BorderThickness property

        /// <summary>
        /// This method validates the BorderThickness by passing value to validate callback method.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object CoerceControlBorderThickness(DependencyObject d, object value)
        {
            // Coercion returns the value unchanged when it is valid. An invalid value throws
            // instead of being clamped, so the set fails for the caller.
            if (!ValidateCallbackHelper.BorderThicknessValidateCallback(value))
            {
                // The message reports the thickness limits from Constants, even though the check
                // itself is done inside the validate callback.
                string borderThicknessExceptionMessage = Properties.Resources.ArgumentOutOfRangeException_ExceedRangeFormat(
                                                            Control.BorderThicknessProperty.Name,
                                                            Constants.MinBorderThickness,
                                                            Constants.MaxBorderThickness);
                throw new ArgumentOutOfRangeException(Control.BorderThicknessProperty.Name, borderThicknessExceptionMessage);
            }

            return value;
        }

        #endregion  //BorderThickness

        #region FontSize property

        /// <summary>
        /// Ckecks the FontSize values range and raise an exception, if it exceeds.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object CoerceFontSize(DependencyObject d, object value)
        {
            // The value is unboxed directly, so a null or non-double value throws on the cast
            // before any range check.
            return CheckRange((double)value, Control.FontSizeProperty.Name, Constants.MinFontSize, Constants.MaxFontSize);
        }

        #endregion  //FontSize

        #region Width and Height property

        /// <summary>
        /// Checks the Width range and raises an exception, if it exceeds.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object CoerceWidth(DependencyObject d, object value)
        {
            string widthPropertyName = FrameworkElement.WidthProperty.Name;
            // The null check comes before the cast so that a null value raises
            // ArgumentNullException instead of the NullReferenceException the unboxing cast would
            // throw.
            if (value == null)
            {
                string nullWidthExceptionMessage = Properties.Resources.ArgumentNullException_NullPropertyFormat(widthPropertyName);
                throw new ArgumentNullException(widthPropertyName, nullWidthExceptionMessage);
            }

            // NaN (auto width) is accepted by CheckRange; the limits come from Constants.MinSize
            // and Constants.MaxSize.
            return CheckRange((double)value, widthPropertyName, Constants.MinSize, Constants.MaxSize);
        }

        /// <summary>
        /// Checks the Height range and raises an exception, if it exceeds.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object CoerceHeight(DependencyObject d, object value)
        {
            string heightPropertyName = FrameworkElement.HeightProperty.Name;
            // The null check comes before the cast for the same reason as in CoerceWidth.
            if (value == null)
            {
                string nullHeightExceptionMessage = Properties.Resources.ArgumentNullException_NullPropertyFormat(heightPropertyName);
                throw new ArgumentNullException(heightPropertyName, nullHeightExceptionMessage);
            }

            return CheckRange((double)value, heightPropertyName, Constants.MinSize, Constants.MaxSize);
        }

        #endregion  //Width and Height

        #region Left and Top property

        /// <summary>
        /// Checks the Left range and raises an exception if it exceeds.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object CoerceCanvasLeft(DependencyObject d, object value)
        {
            // Canvas.Left defaults to NaN, which CheckRange accepts, so an element that has no
            // position set is not rejected.
            return CheckRange((double)value, Canvas.LeftProperty.Name, Constants.MinLocation, Constants.MaxLocation);
        }

        /// <summary>
        /// Checks the Top range and raises an exception if it exceeds.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object CoerceCanvasTop(DependencyObject d, object value)
        {
            return CheckRange((double)value, Canvas.TopProperty.Name, Constants.MinLocation, Constants.MaxLocation);
        }

        /// <summary>
        /// Checks value in given range and returns the same otherwise raises an exception.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="propertyName"></param>
        /// <param name="lowLimit"></param>
        /// <param name="highLimit"></param>
        /// <returns></returns>
        public static object CheckRange(double value, string propertyName, double lowLimit, double highLimit)
        {
            // NaN passes without a range check because WPF uses NaN for an unset Width or Height
            // (auto size), so auto sizing is never rejected. Any other value outside [lowLimit,
            // highLimit] throws, including positive or negative infinity.
            if (double.IsNaN(value) || ((value >= lowLimit) && (value <= highLimit)))
            {
                return value;
            }

            //// Raise an exception if the value specified is beyond the given range.
            string exceptionString = Properties.Resources.ArgumentOutOfRangeException_ExceedRangeFormat(
                                                propertyName,
                                                lowLimit,
                                                highLimit);

            throw new ArgumentOutOfRangeException(propertyName, exceptionString);
        }

        #endregion  //Left and Top

        #region Stroke thickness property

        /// <summary>
        /// This method validates the StrokeThickness by passing value to validate callback method.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static object CoerceStrokeThickness(DependencyObject d, object value)
        {
            // Same pattern as border thickness: the value is validated, then either returned
            // unchanged or rejected with an exception.
            if (!ValidateCallbackHelper.StrokeThicknessValidateCallback(value))
            {
                string strokeThicknessExceptionMessage = Properties.Resources.ArgumentOutOfRangeException_ExceedRangeFormat(
                                                            System.Windows.Shapes.Shape.StrokeThicknessProperty.Name,
                                                            Constants.MinLineThickness,
                                                            Constants.MaxLineThickness);
                throw new ArgumentOutOfRangeException(System.Windows.Shapes.Shape.StrokeThicknessProperty.Name, strokeThicknessExceptionMessage);
            }

            return value;
        }

        #endregion  //StrokeThickness

        /// <summary>
        /// Checks value in given range and returns the same otherwise raises an exception.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="propertyName"></param>
        /// <param name="lowLimit"></param>
        /// <param name="highLimit"></param>
        /// <returns></returns>
        public static object CheckPointRange(Point value, string propertyName, double lowLimit, double highLimit)
        {
            // Both X and Y must lie inside the same [lowLimit, highLimit] range. A NaN coordinate
            // fails every comparison and therefore throws, unlike CheckRange.
            if (value.X >= lowLimit && value.X <= highLimit && value.Y >= lowLimit && value.Y <= highLimit)
            {
                return value;
            }

            //// Raise an exception if the value specified is beyond the given range.
            string exceptionString = Properties.Resources.ArgumentOutOfRangeException_ExceedRangeFormat(
                                                propertyName,
                                                lowLimit,
                                                highLimit);

            throw new ArgumentOutOfRangeException(propertyName, exceptionString);
        }

        /// <summary>
        /// Checks value in given range and returns the same otherwise raises an exception.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="propertyName"></param>
        /// <param name="lowLimit"></param>
        /// <param name="highLimit"></param>
        /// <returns></returns>
        public static object CheckSizeRange(Size value, string propertyName, double lowLimit, double highLimit)
        {
            // Width and Height are checked against the same limits. An empty Size has infinite
            // negative dimensions and is rejected, as is a NaN dimension.
            if (value.Width >= lowLimit && value.Width <= highLimit && value.Height >= lowLimit && value.Height <= highLimit)
            {
                return value;
            }

            //// Raise an exception if the value specified is beyond the given range.
            string exceptionString = Properties.Resources.ArgumentOutOfRangeException_ExceedRangeFormat(
                                                propertyName,
                                                lowLimit,
                                                highLimit);

            throw new ArgumentOutOfRangeException(propertyName, exceptionString);
        }

        /// <summary>
        /// Coerce the value for Brush.
        /// </summary>
        /// <param name="d">The element on which a property has changed value.</param>
        /// <param name="value">The new, coerced value.</param>
        /// <returns>The coerced value or if null, Color.Transparent.</returns>
        public static object CoerceTransparentBrush(DependencyObject d, object value)
        {
            if (value == null)
            {
                // A null brush is replaced by the shared frozen Transparent brush, so the property
                // never holds null after coercion.
                return System.Windows.Media.Brushes.Transparent;
            }

            return value;
        }
    }

    /// <summary>
    /// This static helper class provides methods to get the color related information.
    /// </summary>
    public static class ColorDataHelper
    {
        #region Multiple event detection

        /// <summary>
        /// Calculates the intensity by passing color.
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static double CalculateIntensity(System.Windows.Media.Color color)
        {
            ////Magic number used here is to divide R, G and B with 255 to get values in range 0 to 1 
            double intensity = 0.0;
            // Weighted sum of the channels scaled to 0..1, giving a perceived brightness from 0.0
            // to 1.0. The weights 0.30, 0.59 and 0.11 add up to 1.00, so white gives 1.0 and black
            // gives 0.0. For example, pure red (255, 0, 0) gives 0.30 and pure green gives 0.59.
            // Alpha is ignored.
            intensity = 0.30 * ((double)color.R / 255) + 0.59 * ((double)color.G / 255) + 0.11 * ((double)color.B / 255);
            return intensity;
        }

        #endregion
    }
}
