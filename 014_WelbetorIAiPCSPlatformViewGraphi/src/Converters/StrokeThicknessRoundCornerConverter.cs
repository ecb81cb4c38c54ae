/*
 * Reduces a corner radius by half the top border thickness, and turns non-positive radii into 0.
 * The binding entry point unpacks the radius and the Thickness by index and delegates to the typed
 * overload.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    public class StrokeThicknessRoundCornerConverter : IMultiValueConverter
    {
        private const int IndexRadius = 0;
        private const int IndexBorderThickness = 1;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double radius = (double)values[IndexRadius];
            Thickness borderThickness = (Thickness)values[IndexBorderThickness];

            return Convert(radius, borderThickness);
        }

        public double Convert(double radius, Thickness borderThickness)
        {
            if (radius <= 0)
            {
                return 0;
            }
            // Only Top is used: radius 10 with a top border of 4 gives 8.
            return radius - (borderThickness.Top / 2);
        }


        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

    }
}
