using System;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.BrushExtension
{
    /// <summary>
    /// Markup extension for the builder's pattern and gradient fills:
    /// {rcsr:iPCSBrushExtension Style=Pattern_0001, Color1=Black, Color2=White} gives a copy of
    /// the brush template named by Style (see BrushResources) in the two colours. For a pattern
    /// Color1 is the foreground and Color2 the background; for a gradient Color1 and Color2 are
    /// its two colours. The brush remembers the markup, so GetMarkupExtension gives it back.
    /// </summary>
    [MarkupExtensionReturnType(typeof(Brush))]
    public class iPCSBrushExtension : MarkupExtension
    {
        private const string PatternPrefix = "Pattern_";

        /// <summary>
        /// Markup the brush was made from.
        /// </summary>
        private static readonly DependencyProperty MarkupProperty = DependencyProperty.RegisterAttached(
            "Markup", typeof(string), typeof(iPCSBrushExtension), new PropertyMetadata(null));

        private static BrushResources brushResources;

        /// <summary>
        /// Gets or sets the key of the brush template, e.g. "Pattern_0001" or "Gradient_0001".
        /// </summary>
        public string Style { get; set; }

        /// <summary>
        /// Gets or sets the first colour (a colour name or #AARRGGBB).
        /// </summary>
        public string Color1 { get; set; }

        /// <summary>
        /// Gets or sets the second colour (a colour name or #AARRGGBB).
        /// </summary>
        public string Color2 { get; set; }

        /// <summary>
        /// Gives the markup of a brush made by this extension, or an empty string for any other brush.
        /// </summary>
        public static string GetMarkupExtension(Brush brush)
        {
            return (brush == null ? null : (string)brush.GetValue(MarkupProperty)) ?? string.Empty;
        }

        /// <summary>
        /// Gives a copy of a two-colour pattern brush whose background colour is replaced by the
        /// given colour, or null when the brush is not such a pattern.
        /// </summary>
        public static Brush CreatePatternBrushVariant(Brush brush, Color color)
        {
            DrawingBrush pattern = brush as DrawingBrush;
            DrawingGroup group = pattern != null ? pattern.Drawing as DrawingGroup : null;
            if (group == null || group.Children.Count < 2)
            {
                return null;
            }

            DrawingBrush variant = pattern.Clone();
            GeometryDrawing background = ((DrawingGroup)variant.Drawing).Children[0] as GeometryDrawing;
            if (background == null)
            {
                return null;
            }

            background.Brush = new SolidColorBrush(color);
            return variant;
        }

        /// <summary>
        /// Gives the recoloured copy of the template named by Style.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (brushResources == null)
            {
                BrushResources resources = new BrushResources();
                resources.InitializeComponent();
                brushResources = resources;
            }

            Brush template = brushResources.FindResource(this.Style) as Brush;
            if (template == null)
            {
                throw new ArgumentException(this.Style, "Style");
            }

            Color color1 = ParseColor(this.Color1);
            Color color2 = ParseColor(this.Color2);
            bool isPattern = this.Style.StartsWith(PatternPrefix, StringComparison.Ordinal);

            // Template colours: a pattern is Black on White, a gradient runs from White to Black.
            Color templateColor1 = isPattern ? Colors.Black : Colors.White;

            Brush result = template.Clone();
            Recolor(result, templateColor1, color1, color2);
            result.SetValue(MarkupProperty, string.Format(
                CultureInfo.InvariantCulture,
                "{{rcsr:iPCSBrushExtension Style={0}, Color1={1}, Color2={2}}}",
                this.Style, this.Color1, this.Color2));
            return result;
        }

        private static Color ParseColor(string text)
        {
            return (Color)ColorConverter.ConvertFromString(text);
        }

        private static void Recolor(Brush brush, Color templateColor1, Color color1, Color color2)
        {
            GradientBrush gradient = brush as GradientBrush;
            if (gradient != null)
            {
                foreach (GradientStop stop in gradient.GradientStops)
                {
                    stop.Color = stop.Color == templateColor1 ? color1 : color2;
                }

                return;
            }

            DrawingBrush drawingBrush = brush as DrawingBrush;
            DrawingGroup group = drawingBrush != null ? drawingBrush.Drawing as DrawingGroup : null;
            if (group == null)
            {
                return;
            }

            foreach (Drawing drawing in group.Children)
            {
                GeometryDrawing geometryDrawing = drawing as GeometryDrawing;
                SolidColorBrush solid = geometryDrawing != null ? geometryDrawing.Brush as SolidColorBrush : null;
                if (solid != null)
                {
                    geometryDrawing.Brush = new SolidColorBrush(solid.Color == templateColor1 ? color1 : color2);
                }
                else if (geometryDrawing != null && geometryDrawing.Brush != null)
                {
                    Recolor(geometryDrawing.Brush, templateColor1, color1, color2);
                }
            }
        }
    }
}
