namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// Converter LegendMarketWidth.
    /// </summary>
    public class LegendMarkerWidthConverter : IMultiValueConverter
    {
        #region Fields

        /// <summary>
        /// Index of series line visibility value
        /// </summary>
        private const int IndexSeriesLineVisibility = 0;

        /// <summary>
        /// Index of dim marker visibility value
        /// </summary>
        private const int IndexDimMarkerVisibility = 1;

        /// <summary>
        /// Index of series line points value
        /// </summary>
        private const int IndexSeriesLinePoints = 2;

        /// <summary>
        /// Series line points count
        /// </summary>
        private const int SeriesLinePointsCount = 2;

        /// <summary>
        /// Start point index
        /// </summary>
        private const int StartPointIndex = 0;

        /// <summary>
        /// End point index
        /// </summary>
        private const int EndPointIndex = 1;
        #endregion

        #region IMultiValueConverter Members

        /// <summary>
        /// Converts values to determine width of LegendLine
        /// </summary>
        /// <param name="values">The source data being passed to the target.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool seriesLineVisibility = (bool)values[IndexSeriesLineVisibility];
            bool dimMarkerVisibility = (bool)values[IndexDimMarkerVisibility];
            PointCollection pointCollection = values[IndexSeriesLinePoints] as PointCollection;

            double actualLegendMarkerWidth = 0;

            // The input must be exactly a two-point line; anything else gives UnsetValue.
            if (pointCollection == null || pointCollection.Count != SeriesLinePointsCount)
            {
                return DependencyProperty.UnsetValue;
            }

            // When both the line and the marker are hidden, the width is 0 and the legend marker
            // takes no space. Otherwise the width is the x span of the line, and it is negative if
            // the end point lies left of the start.
            if (seriesLineVisibility || dimMarkerVisibility)
            {
                Point endPt = pointCollection[EndPointIndex];
                actualLegendMarkerWidth = endPt.X - pointCollection[StartPointIndex].X;
            }

            return actualLegendMarkerWidth;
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
