using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink
{
    /// <summary>
    /// The function link component.
    /// </summary>
    public class FunctionLinkComponent : UIElement
    {
    }
}
