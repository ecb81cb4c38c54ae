namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// Converter markersize based on a design size base.
    /// </summary>
    public class DimMarkerSizeConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts source values to DimMarker Marker size.
        /// </summary>
        /// <param name="value">Source value.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The size is a tenth of the source value, clamped to the constant limits: 150 becomes
            // 15 before the limits are applied.
            double space = (double)value / 10d;

            // confine to max bounds
            if (space > Constants.MaxDimMarkerSize)
            {
                space = Constants.MaxDimMarkerSize;
            }

            // confine to min size
            else if (space < Constants.MinDimMarkerSize)
            {
                space = Constants.MinDimMarkerSize;
            }

            return space;
        }

        /// <summary>
        /// Method is not implemented.
        /// </summary>
        /// <param name="value">Converted value.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Returns null.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Not Implemented
            return null;
        }

        #endregion
    }
}
