namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// Normalized Value Converter
    /// </summary>
    public class NormalizedValueConverter : IMultiValueConverter
    {
        #region Private Constant

        /// <summary>
        /// The index of value
        /// </summary>
        private const int IndexValue = 0;

        /// <summary>
        /// The index low limit
        /// </summary>
        private const int IndexLowLimit = 1;

        /// <summary>
        /// The index high limit
        /// </summary>
        private const int IndexHighLimit = 2;

        #endregion

        #region IMultiValueConverter Members

        /// <summary>
        /// Converts source values to a value for the binding target. The data binding engine calls this method when it propagates the values from source bindings to the binding target.
        /// </summary>
        /// <param name="values">The array of values that the source bindings in the <see cref="T:System.Windows.Data.MultiBinding" /> produces. The value <see cref="F:System.Windows.DependencyProperty.UnsetValue" /> indicates that the source binding has no value to provide for conversion.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.A return value of <see cref="T:System.Windows.DependencyProperty" />.<see cref="F:System.Windows.DependencyProperty.UnsetValue" /> indicates that the converter did not produce a value, and that the binding will use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> if it is available, or else will use the default value.A return value of <see cref="T:System.Windows.Data.Binding" />.<see cref="F:System.Windows.Data.Binding.DoNothing" /> indicates that the binding does not transfer the value or use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> or the default value.
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A null in any of the three inputs gives a null result rather than UnsetValue.
            // Non-null values must already be boxed doubles, or the casts below throw.
            if (values[IndexValue] != null && values[IndexLowLimit] != null && values[IndexHighLimit] != null)
            {
                double value = (double)values[IndexValue];
                double lowLimit = (double)values[IndexLowLimit];
                double highLimit = (double)values[IndexHighLimit];

                // When the values is NaN.
                if (double.IsNaN(value) || double.IsNaN(lowLimit) || double.IsNaN(highLimit))
                {
                    // A NaN in any input yields the shared DoubleUnsetValue marker, which lets
                    // callers tell "no reading" apart from a real 0.
                    return Constants.DoubleUnsetValue;
                }

                // When the high limits must be bigger than low limit.
                if (highLimit > lowLimit)
                {
                    // The result is clamped to [0, 1]. For example, value 75 with limits 50 and
                    // 150 gives 0.25, and a value of 200 gives 1.
                    double result = (value - lowLimit) / (highLimit - lowLimit);
                    if (result > 1)
                    {
                        result = 1;
                    }
                    else if (result < 0)
                    {
                        result = 0;
                    }

                    return result;
                }

                // Equal or inverted limits would divide by zero or invert the scale, so no value
                // is produced.
                return DependencyProperty.UnsetValue;
            }

            return null;
        }

        /// <summary>
        /// Converts a binding target value to the source binding values.
        /// </summary>
        /// <param name="value">The value that the binding target produces.</param>
        /// <param name="targetTypes">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>An array of values that have been converted from the target value back to the source values.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}
