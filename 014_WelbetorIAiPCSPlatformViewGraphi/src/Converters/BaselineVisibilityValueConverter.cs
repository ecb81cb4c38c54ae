namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Provides a way to apply custom logic to set the Element's Visibility.
    /// </summary>
    /// <remarks>
    /// Sets the visiblity dependent to the normalized value.
    /// </remarks>
    public class BaselineVisibilityValueConverter : IMultiValueConverter
    {
        #region Fields

        /// <summary>
        /// Normalized Value index
        /// </summary>
        private const int IndexNormalizedValue = 0;

        /// <summary>
        /// Is In Design Mode index
        /// </summary>
        private const int IndexIsInDesignMode = 1;

        /// <summary>
        /// Baseline visibility value, if this value is visible,
        /// the marker will be visible. If the state is hidden, the visibility
        /// of the marker will depend on the other condition.
        /// Base visibility value has higher priority compared to the other condition.
        /// </summary>
        private const int IndexBaseLineVisibility = 2;

        #endregion

        /// <summary>
        /// Converts source values of Normalized Value, IsInDesignMode,
        /// and BaselineVisibility properties.
        /// </summary>
        /// <param name="values">Multivalues.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The baseline visibility is passed through unchanged except when a NaN value forces
            // the marker to Hidden at run time.
            Visibility visibility = (Visibility)values[IndexBaseLineVisibility];

            bool isInDesignMode = (bool)values[IndexIsInDesignMode];

            visibility = this.Convert((double?)values[IndexNormalizedValue], isInDesignMode, visibility);
            return visibility;
        }

        /// <summary>
        /// Converting the normalized value to the visibility value
        /// </summary>
        /// <param name="normalizedValue">Normalized Value</param>
        /// <param name="isInDesignMode">Is In Designmode</param>
        /// <param name="visibility">Visibility state for displaying the marker.</param>
        /// <returns>Converted visibility states.</returns>
        public Visibility Convert(double? normalizedValue, bool isInDesignMode, Visibility visibility)
        {
            // In design mode the baseline visibility is always kept, so markers stay visible while
            // there is no live data.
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
