namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Converter for showing x-guard marker of LinearGraph
    /// </summary>
    public class GuardConverter : IMultiValueConverter
    {
        #region Fields

        /// <summary>
        /// Index of guard visibility value
        /// </summary>
        private const int IndexGuard = 0;

        /// <summary>
        /// Index of guard off visibility value
        /// </summary>
        private const int IndexIsGuardOff = 1;

        /// <summary>
        /// Index of design mode flag
        /// </summary>
        private const int IndexDesignMode = 2;

        #endregion

        #region IMultiValueConverter Members

        /// <summary>
        /// Converts values to determine the visibility of x-guard marker
        /// </summary>
        /// <param name="values">The source data being passed to the target.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool visibility = (bool)values[IndexGuard];
            bool isGuardOff = (bool)values[IndexIsGuardOff];
            bool isDesignMode = (bool)values[IndexDesignMode];
            Visibility guardVisibility;

            // In Design Mode, the visibility property denotes the visibility of the actual
            // guard itself.
            if (isDesignMode)
            {
                guardVisibility = visibility ? Visibility.Visible : Visibility.Hidden;
            }

            // In Run Mode, the guard is visible only if the guard
            // visibility is set to visible and the guard is not off.
            else if (visibility)
            {
                // At run time the guard shows only when it is set visible and is not off.
                guardVisibility = isGuardOff ? Visibility.Hidden : Visibility.Visible;
            }

            // Cannot be visible under all other conditions
            else
            {
                guardVisibility = Visibility.Hidden;
            }

            return guardVisibility;
        }

        /// <summary>
        /// Is not implemented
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
