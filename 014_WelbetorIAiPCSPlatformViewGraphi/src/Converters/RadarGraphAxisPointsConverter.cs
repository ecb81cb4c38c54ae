namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// Gives the end points of the radar axes: evenly spaced around the centre of the area, the
    /// first at the main axis angle (radians), at least the default axis count of them.
    /// </summary>
    public class RadarGraphAxisPointsConverter : IMultiValueConverter
    {
        private const int IndexWidth = 0;
        private const int IndexHeight = 1;
        private const int IndexAxisCount = 2;
        private const int IndexMainAxisAngle = 3;

        /// <summary>
        /// Converts the area size, axis count and main axis angle to the axis end points; values
        /// after these (such as a series' data count) only make the binding read again.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 4 || !(values[IndexWidth] is double) || !(values[IndexHeight] is double) ||
                !(values[IndexAxisCount] is int) || !(values[IndexMainAxisAngle] is double))
            {
                return DependencyProperty.UnsetValue;
            }

            double width = (double)values[IndexWidth];
            double height = (double)values[IndexHeight];
            int axisCount = Math.Max((int)values[IndexAxisCount], Constants.DefaultRadarAxisCount);
            double mainAxisAngle = (double)values[IndexMainAxisAngle];
            double radius = Math.Min(width, height) / 2;

            PointCollection points = new PointCollection();
            for (int i = 0; i < axisCount; i++)
            {
                double angle = mainAxisAngle + (2 * Math.PI * i / axisCount);
                points.Add(new Point((width / 2) + (radius * Math.Cos(angle)), (height / 2) + (radius * Math.Sin(angle))));
            }

            return points;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
