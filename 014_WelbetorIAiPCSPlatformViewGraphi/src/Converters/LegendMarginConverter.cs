namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// Legend marker margin.
    /// </summary>
    public class LegendMarginConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts legend marker margin.
        /// </summary>
        /// <param name="value">Source value.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Converted value.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the top-left radius is read; a value other than CornerRadius throws.
            double cornerTL = (double)((CornerRadius)value).TopLeft;
            double offsetMargin = cornerTL / 4d;

            // A zero radius keeps the default margin unchanged.
            Thickness margin = Constants.LegendItemMargin;

            // if the original corner radius specified is not equal to 0, 
            // padd the margin by an even amount.
            if (cornerTL != 0d)
            {
                // The left margin grows by a quarter of the radius, while the top margin is
                // replaced, not added to. For example, radius 8 adds 2 to the left and sets top to
                // 2.
                margin.Left = margin.Left + offsetMargin;
                margin.Top = offsetMargin;
            }

            return margin;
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
