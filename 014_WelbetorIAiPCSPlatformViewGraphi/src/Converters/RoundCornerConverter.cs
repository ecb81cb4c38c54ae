/*
 * Turns a RoundCorner enum value into a double equal to its underlying integer; ConvertBack
 * returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    public class RoundCornerConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            RoundCorner roundCorner = (RoundCorner)value;
            // The value is unboxed to RoundCorner before casting through int, so a value of any
            // other type throws InvalidCastException.
            return (double)(int)roundCorner;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
