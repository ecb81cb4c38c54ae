using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapes.Design.PropertiesEditors;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.BasicShapeControls
{
    /// <summary>
    /// The text element of a graphic: a block of text with the font, colour and decoration
    /// properties of a TextBlock. Its property dialog edits those TextBlock members (size,
    /// position, font, text decorations, foreground and background).
    /// </summary>
    [Editor(typeof(TextPropertyDialog), typeof(ComponentEditor))]
    [ComponentInfo(typeof(Text), "IPCSText", "IPCSTextDesc", null)]
    public class Text : TextBlock
    {
        static Text()
        {
            WidthProperty.OverrideMetadata(typeof(Text), new FrameworkPropertyMetadata(Constants.DefaultTextWidth));
            HeightProperty.OverrideMetadata(typeof(Text), new FrameworkPropertyMetadata(Constants.DefaultTextHeight));
        }
    }
}
