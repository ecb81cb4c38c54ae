namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
	using System.Windows.Data;

    /// <summary>
    /// Provide converter for Process data control value length.
    /// </summary>
    public class ProcessDataValueLengthConverter : IMultiValueConverter
    {
        /// <summary>
        /// Index: normalized value.
        /// </summary>
        private const int IndexNormalizedValue = 0;

        /// <summary>
        /// Index: control length.
        /// </summary>
        private const int IndexControlLength = 1;

        #region IMultiValueConverter Members

        /// <summary>
        /// The convert method.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>see summary above</returns>
        public object Convert(object[] values, System.Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Both values must be boxed doubles, otherwise the unbox throws.
            double normalizedValue = (double)values[ProcessDataValueLengthConverter.IndexNormalizedValue];
            double controlLength = (double)values[ProcessDataValueLengthConverter.IndexControlLength];
            double result = this.ValueLength(normalizedValue, controlLength);

            return result;
        }

        #endregion

        /// <summary>
        /// Gets the value length.
        /// </summary>
        /// <param name="normalizedValue">The normalized value.</param>
        /// <param name="controlLength">Length of the control.</param>
        /// <returns>The length of control.</returns> 
        protected double ValueLength(double normalizedValue, double controlLength)
        {
            double result;
            // The normalized value is clamped to 0..1, so the bar never draws longer than the
            // control or with a negative length; for example, 0.4 on a 200 length gives 80.
            if (normalizedValue < 0)
            {
                result = 0;
            }
            else if (normalizedValue > 1)
            {
                result = controlLength;
            }
            else
            {
                result = normalizedValue * controlLength;
            }

            return result;
        }

        /// <summary>
        /// The convert back method. Just not implemented.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <param name="targetTypes">the type of element to be returned.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>see summary above</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
            CultureInfo culture)
        {
            return null;
        }
    }
}
