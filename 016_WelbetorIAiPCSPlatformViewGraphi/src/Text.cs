using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// The text element of a graphic: a block of text with the font, colour and decoration
    /// properties of a TextBlock.
    /// </summary>
    public class Text : TextBlock
    {
    }
}
