/*
 * Derives an opaque color from a background brush by taking each channel's distance from 200. Only
 * requests for a Color target are served; any other target type gets
 * DependencyProperty.UnsetValue.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    public class UDLSBorderColorConverter : IValueConverter
    {
        private const int IndexBackgroundColor = 0;
        private const double coloroffset = 200;
        private const byte rGBAlpha = 255;
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(System.Windows.Media.Color))
            {
                return DependencyProperty.UnsetValue;
            }
            SolidColorBrush backGroundColor = value as SolidColorBrush;
            // Anything other than a SolidColorBrush, including null, yields AntiqueWhite.
            if (backGroundColor == null)
                return Colors.AntiqueWhite;

            // Each channel becomes |200 - channel|, which fits in a byte for inputs 0 to 255. For
            // example, 50 becomes 150 and 255 becomes 55. Alpha is forced to 255.
            return new Color()
            {
                
                R = (byte)Math.Abs(coloroffset - backGroundColor.Color.R),
                G = (byte)Math.Abs(coloroffset - backGroundColor.Color.G),
                B = (byte)Math.Abs(coloroffset - backGroundColor.Color.B),
                A = rGBAlpha

            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
