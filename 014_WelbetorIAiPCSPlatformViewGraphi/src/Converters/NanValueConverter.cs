namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Provides a converter to control the visibility of the marker
    /// when the last values goes to nan
    /// </summary>
    public class NanValueConverter : IMultiValueConverter
    {
        #region Fields

        /// <summary>
        /// Normalized Value index
        /// </summary>
        private const int IndexNormalizedValue = 0;

        /// <summary>
        /// True if the graph is in design mode, otherwise false
        /// </summary>
        private const int IndexIsInDesignMode = 1;
        #endregion

        /// <summary>
        /// Converts source values of Normalized Value and IsInDesignMode properties.
        /// </summary>
        /// <param name="values">Multivalues.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Inputs are cast without checks, so a wrong type or a missing flag throws; a null
            // value is allowed.
            Visibility visibility = this.Convert((double?)values[IndexNormalizedValue], (bool)values[IndexIsInDesignMode]);
            return visibility;
        }

        /// <summary>
        /// Converts the normalized value to the visibility value
        /// </summary>
        /// <param name="normalizedValue">The normalized value</param>
        /// <param name="isInDesignMode">Is the graph in design mode or not</param>
        /// <returns>Visibility. The value is Visibility.Hidden, if the normalize value is NaN</returns>
        public Visibility Convert(double? normalizedValue, bool isInDesignMode)
        {
            // The marker is visible by default and is hidden only at run time when the value is
            // NaN; a null value counts as visible.
            Visibility visibility = Visibility.Visible;
            if (!isInDesignMode)
            {
                // Forcing changes to hide the markers
                if (normalizedValue.HasValue && double.IsNaN((double)normalizedValue))
                {
                    visibility = Visibility.Hidden;
                }
            }

            return visibility;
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
    }
}
