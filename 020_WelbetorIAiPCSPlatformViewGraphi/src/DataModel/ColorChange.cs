using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Changes the colour of a property: to Color (a brush or a colour) when ColorChangeType is
    /// USECOLOR, else to the colour the type names. BrushStyle keeps the fill style of the picker.
    /// </summary>
    public class ColorChange : ActionType
    {
        public TYPE_COLORCHANGE ColorChangeType { get; set; }

        public Brush Color { get; set; }

        /// <summary>
        /// The two colours of the picker the brush was made from.
        /// </summary>
        public Color RawColor1 { get; set; }

        public Color RawColor2 { get; set; }

        public string BrushStyle { get; set; }
    }
}
