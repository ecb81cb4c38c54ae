namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// Converter to create path data to draw BarElement with Rectangle type and Bar type
    /// </summary>
    public class BarElementRectangleBarPathDataConverter : IMultiValueConverter
    {
        #region Fields

        /// <summary>
        /// Index to specify full size geometry rectangle
        /// </summary>
        private const int FullSizeGeometryRectIndex = 0;

        /// <summary>
        /// Index to specify geometry radius
        /// </summary>
        private const int GeometryRadiusIndex = 1;

        /// <summary>
        /// Index to specify upper geometry rectangle
        /// </summary>
        private const int UpperGeometryRectIndex = 2;

        /// <summary>
        /// Index to specify lower geometry rectangle
        /// </summary>
        private const int LowerGeometryRectIndex = 3;

        #endregion

        #region IMultiValueConverter Members

        /// <summary>
        /// Converts the source values as a path data used by 
        /// BarElementRectangle and BarElementBar.
        /// </summary>
        /// <param name="values">Multivalues.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Returns the path geometry.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Inputs are cast directly once each is known to be set. Missing rectangles or
            // a missing radius give an empty
            // CombinedGeometry.
            if (values[FullSizeGeometryRectIndex] != DependencyProperty.UnsetValue &&
                values[GeometryRadiusIndex] != DependencyProperty.UnsetValue &&
                values[UpperGeometryRectIndex] != DependencyProperty.UnsetValue &&
                values[LowerGeometryRectIndex] != DependencyProperty.UnsetValue)
            {
                Rect fullSizeGeometryRect = (Rect)values[FullSizeGeometryRectIndex];
                double geometryRadius = (double)values[GeometryRadiusIndex];
                Rect upperGeometryRect = (Rect)values[UpperGeometryRectIndex];
                Rect lowerGeometryRect = (Rect)values[LowerGeometryRectIndex];
                return this.Convert(fullSizeGeometryRect, geometryRadius, upperGeometryRect, lowerGeometryRect);
            }

            return new CombinedGeometry();
        }

        /// <summary>
        /// Converts the values for BarElementRectangle and BarElementBar markup extensions.
        /// </summary>
        /// <param name="fullSizeGeometryRect">Full size geometry rectangle.</param>
        /// <param name="geometryRadius">Radius of the corners of the bar element markup extensions.</param>
        /// <param name="upperGeometryRect">Upper geometry rectangle.</param>
        /// <param name="lowerGeometryRect">Lower geometry rectangle.</param>
        /// <returns>The combined geometry of the bar.</returns>
        public CombinedGeometry Convert(Rect fullSizeGeometryRect, double geometryRadius, Rect upperGeometryRect, Rect lowerGeometryRect)
        {
            // Any empty rectangle gives an empty geometry, so nothing is drawn.
            if (fullSizeGeometryRect.IsEmpty || upperGeometryRect.IsEmpty || lowerGeometryRect.IsEmpty)
            {
                return new CombinedGeometry();
            }

            // create full size geometry
            RectangleGeometry fullSizeGeometry = new RectangleGeometry(fullSizeGeometryRect, geometryRadius, geometryRadius);

            // create shape for upper data range
            RectangleGeometry upperRectangle = new RectangleGeometry(upperGeometryRect);

            // create shape for lower data range
            RectangleGeometry lowerRectangle = new RectangleGeometry(lowerGeometryRect);

            // combine full size rectangle and remove rectangle above bar
            CombinedGeometry excludeUpperRange = new CombinedGeometry(
                GeometryCombineMode.Exclude,
                fullSizeGeometry,
                upperRectangle);

            // combine upper range removed run and remove rectangle under bar
            return new CombinedGeometry(
                GeometryCombineMode.Exclude,
                excludeUpperRange,
                lowerRectangle);
        }

        /// <summary>
        /// This method is not implemented for bar element
        /// </summary>
        /// <param name="value">value to convert back</param>
        /// <param name="targetTypes">target types for the converted value</param>
        /// <param name="parameter">extra converter parameter</param>
        /// <param name="culture">current culture information</param>
        /// <returns>not implemented</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion IMultiValueConverter Members
    }
}
