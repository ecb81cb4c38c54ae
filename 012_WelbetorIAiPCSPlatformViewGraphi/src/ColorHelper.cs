/*
 * Picks indicator brushes that stand out against a designer background brush. Each public getter
 * passes its own default brush and a gray range to GetSuggestedColor. That method returns the
 * default for a non-solid background or for a gray inside the range. Otherwise it returns a new
 * solid brush with every RGB channel inverted.
 */
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public static class ColorHelper
    {
        private static readonly Brush DefaultComponentSelectionColor = Brushes.LightBlue;
        private static readonly Brush DefaultComponentDrawingColor = Brushes.Aqua;
        private static readonly Brush DefaultComponentEditingColor = Brushes.Aqua;
        private static readonly Brush DefaultAdornerThumbColor = Brushes.WhiteSmoke;
        private static readonly Brush DefaultMousePointerColor = Brushes.Blue;        

        /// <summary>
        /// Pure grays whose channel value lies in 85..170 inclusive take the default brush; e.g.
        /// gray 128 would invert to 127, almost the same shade.
        /// </summary>
        private const byte UseDefaultColorRangeStart = 85;
        private const byte UseDefaultColorRangeEnd = 170;

        public static Brush GetComponentSelectionColor( Brush background)
        {
            return GetSuggestedColor(background, DefaultComponentSelectionColor, UseDefaultColorRangeStart, UseDefaultColorRangeEnd);
        }

        public static Brush GetComponentDrawingColor(Brush background)
        {
            return GetSuggestedColor(background, DefaultComponentDrawingColor, UseDefaultColorRangeStart, UseDefaultColorRangeEnd);
        }

        public static Brush GetComponentEditingColor(Brush background)
        {
            return GetSuggestedColor(background, DefaultComponentEditingColor, UseDefaultColorRangeStart, UseDefaultColorRangeEnd);
        }

        public static Brush GetAdornerThumbColor(Brush background)
        {
            return GetSuggestedColor(background, DefaultAdornerThumbColor, UseDefaultColorRangeStart, UseDefaultColorRangeEnd);
        }

        public static Brush GetMousePointerColor(Brush background)
        {
            // With the full 0..255 range every pure gray, black and white included, gets the
            // default pointer brush; only non-gray solid colors are inverted.
            return GetSuggestedColor(background, DefaultMousePointerColor, 0, 255);
        }

        private static Brush GetSuggestedColor(Brush background, Brush defaultColor, byte defaultStart, byte defaultEnd)
        {
            // Gradient, image and other non-solid brushes have no single color to invert, so the
            // default is returned; a null background also ends up here because the as-cast yields
            // null.
            SolidColorBrush solidBrush = background as SolidColorBrush;
            if (solidBrush == null)
            {
                return defaultColor;
            }

            Color color = solidBrush.Color;

            // a gray inside the given range would give an inverted color too close to itself, so use the default indicator color
            if (color.R == color.G && color.G == color.B && color.R >= defaultStart && color.R <= defaultEnd)
            {
                return defaultColor;
            }

            Color invertedColor = InvertColor(color);

            return new SolidColorBrush(invertedColor);           
        }

        private static Color InvertColor( Color color )
        {
            // Alpha is forced to 255, so even a translucent background yields an opaque indicator.
            return new Color() 
            { A = 255, R = GetInvertedValue(color.R), G = GetInvertedValue(color.G), B = GetInvertedValue(color.B) };            
        }

        private static byte GetInvertedValue(byte value)
        {
            // E.g. 0x30 becomes 0xCF; no underflow is possible since a byte never exceeds 0xFF.
            return (byte) ( 0xFF - value );
        }
	}
}
