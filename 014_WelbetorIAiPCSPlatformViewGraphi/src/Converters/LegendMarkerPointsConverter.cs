namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Elements;

    /// <summary>
    /// Converter LegendMarkerPoints.
    /// </summary>
    public class LegendMarkerPointsConverter : IMultiValueConverter
    {
        #region Fields

        /// <summary>
        /// Index of legend font size value
        /// </summary>
        private const int IndexLegendFontSize = 0;

        /// <summary>
        /// Index of dim marker size value
        /// </summary>
        private const int IndexDimMarkerSize = 1;
        #endregion

        #region IMultiValueConverter Members

        /// <summary>
        /// Converts values to PointCollection for LegendMarker.
        /// </summary>
        /// <param name="values">The source data being passed to the target.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.</returns>
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The casts throw unless the font size is a double and the marker size is an int.
            double fontSize = (double)values[IndexLegendFontSize];
            int dimMarkerSize = (int)values[IndexDimMarkerSize];

            // The line runs at half the font height, which centres it against the legend text.
            double yValue = fontSize / 2;

            PointCollection legendMarkerPoints = new PointCollection();

            Point startPoint = new Point();
            Point endPoint = new Point();

            startPoint.X = 0;
            startPoint.Y = yValue;

            // The line length is twice the actual marker size plus Constants.LegendLineWidth, so
            // the marker is left room on both sides.
            endPoint.X = DimMarkerFactory.GetActualDimMarkerSize(dimMarkerSize) * 2 + Constants.LegendLineWidth;
            endPoint.Y = yValue;

            legendMarkerPoints.Add(startPoint);
            legendMarkerPoints.Add(endPoint);

            return legendMarkerPoints;
        }

        /// <summary>
        /// Method is not implemented.
        /// </summary>
        /// <param name="value">Converted value.</param>
        /// <param name="targetType">Multivalues.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Returns null.</returns>
        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Not Implemented
            return null;
        }

        #endregion IMultiValueConverter Members
    }
}
