namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Converter markerPosition of DimMarker.
    /// </summary>
    public class DimMarkerPositionConverter : IMultiValueConverter
    {
        /// <summary>
        /// Index of normalized value
        /// </summary>
        private const int NormalizedValueIndex = 0;

        /// <summary>
        /// Index of element size
        /// </summary>
        private const int ElementSizeIndex = 1;

        /// <summary>
        /// Index of parent size value
        /// </summary>
        private const int ParentSizeIndex = 2;

        /// <summary>
        /// Expected number of parameters
        /// </summary>
        private const int ExpectedParameterCount = 3;

        #region IMultiValueConverter Members

        /// <summary>
        /// Converts source values to DimMarker MarkerPosition.
        /// </summary>
        /// <param name="values">The source data being passed to the target.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // converter is only for DimMarker
            double norm = (double)values[NormalizedValueIndex];
            // The casts throw if any input is missing or is not a double.
            double size = (double)values[ElementSizeIndex];
            double parentDim = (double)values[ParentSizeIndex];

            // The negated checks also reject NaN, because every comparison with NaN is false; any
            // negative input gives UnsetValue.
            if (!(norm >= 0) || !(size >= 0) || !(parentDim >= 0))
            {
                return DependencyProperty.UnsetValue;
            }

            // The marker is centred on the value's position: with norm 0.25, parent 200 and size
            // 10 the result is 50 - 5 = 45.
            double position = (norm * parentDim) - (size / 2.0d);

            return position;
        }

        /// <summary>
        /// Method is not implemented.
        /// </summary>
        /// <param name="value">Converted value.</param>
        /// <param name="targetTypes">Multivalues.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Returns null.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Not Implemented
            return null;
        }

        #endregion
    }
}
