using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    /// <summary>
    /// Gives the StrokeDashArray of a line style for a stroke thickness. Dashes and gaps keep
    /// the same length in units whatever the thickness (a dash array counts in multiples of the
    /// thickness, so the lengths are divided by it); Solid gives an empty array.
    /// </summary>
    public class LineStyleConverter : IMultiValueConverter
    {
        private const int IndexLineStyle = 0;

        private const int IndexThickness = 1;

        private const double DashLength = 6.0;

        private const double DotLength = 1.5;

        private const double GapLength = 3.0;

        /// <param name="values">The line style and the stroke thickness.</param>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return this.Convert((LineStyle)values[IndexLineStyle], System.Convert.ToDouble(values[IndexThickness], CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Gives the dash array of the style for the thickness.
        /// </summary>
        public DoubleCollection Convert(LineStyle lineStyle, double thickness)
        {
            double[] lengths;
            switch (lineStyle)
            {
                case LineStyle.Dash:
                    lengths = new[] { DashLength, GapLength };
                    break;
                case LineStyle.Dot:
                    lengths = new[] { DotLength, GapLength };
                    break;
                case LineStyle.DashDot:
                    lengths = new[] { DashLength, GapLength, DotLength, GapLength };
                    break;
                case LineStyle.DashDotDot:
                    lengths = new[] { DashLength, GapLength, DotLength, GapLength, DotLength, GapLength };
                    break;
                default:
                    return new DoubleCollection();
            }

            double unit = thickness > 0 ? thickness : 1.0;
            DoubleCollection result = new DoubleCollection();
            foreach (double length in lengths)
            {
                result.Add(length / unit);
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
