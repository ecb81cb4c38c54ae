using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConverters
{
    /// <summary>
    /// Blends two colours (given as colours, solid brushes or colour text) channel by channel.
    /// </summary>
    public class ColorConverter : IBindingValueConverter
    {
        public object Convert(object from, object to, double position)
        {
            Color start = ToColor(from);
            Color end = ToColor(to);
            return Color.FromArgb(Blend(start.A, end.A, position), Blend(start.R, end.R, position), Blend(start.G, end.G, position), Blend(start.B, end.B, position));
        }

        /// <summary>
        /// Rounds to the nearest value, ties to even: 0 to 255 at position 0.5 is 127.5, which
        /// gives 128.
        /// </summary>
        private static byte Blend(byte start, byte end, double position)
        {
            return (byte)System.Math.Round(start + ((end - start) * position));
        }

        private static Color ToColor(object value)
        {
            if (value is Color)
            {
                return (Color)value;
            }

            SolidColorBrush brush = value as SolidColorBrush;
            if (brush != null)
            {
                return brush.Color;
            }

            // Anything else is parsed from its text, such as "#FF8000" or "Red"; text that names
            // no colour throws.
            return (Color)System.Windows.Media.ColorConverter.ConvertFromString(value.ToString());
        }
    }
}
