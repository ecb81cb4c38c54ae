namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// Converter for bar offset of BarGraphSeries
    /// </summary>
    /// <remarks>
    /// The bar region N is offset by ( base_offset * (N-1) ) to draw multiple series side by side.
    /// </remarks>
    public class BarGraphSeriesOffsetConverter : IMultiValueConverter
    {
        #region Fields

        /// <summary>
        /// Index of current series
        /// </summary>
        private const int IndexCurrentSeries = 0;

        /// <summary>
        /// Index of series collection
        /// </summary>
        private const int IndexSeriesCollection = 1;

        /// <summary>
        /// Index of bar offset value
        /// </summary>
        private const int IndexBaseOffset = 2;

        #endregion

        #region IMultiValueConverter Members

        /// <summary>
        /// Converts values to determine series locations between stacked series
        /// </summary>
        /// <param name="values">Multivalues.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Any missing or wrongly typed input makes a cast throw, which is caught and turned
            // into UnsetValue. A null reference casts without error, so the null checks follow.
            Series currentSeries;
            DataCollection<Series> seriesCollection;
            Thickness baseOffset;
            try
            {
                currentSeries = (Series)values[IndexCurrentSeries];
                seriesCollection = (DataCollection<Series>)values[IndexSeriesCollection];
                baseOffset = (Thickness)values[IndexBaseOffset];
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }

            if (currentSeries == null || seriesCollection == null)
            {
                return DependencyProperty.UnsetValue;
            }

            if (targetType != typeof(Thickness))
            {
                return DependencyProperty.UnsetValue;
            }

            // The offset grows with the series position: with a base Left of 5 the third series
            // (index 2) gets Left 10. A series not found in the collection gets index -1 and a
            // negated offset. Top and Bottom always stay 0.
            int currentIndex = seriesCollection.IndexOf(currentSeries);
            Thickness offset = new Thickness
            {
                Left = baseOffset.Left * currentIndex,
                Right = baseOffset.Right * currentIndex
            };

            return offset;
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
