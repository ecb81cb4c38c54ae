using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.BrushExtension
{
    /// <summary>
    /// Holds the pattern ("Pattern_0001" to "Pattern_0053") and gradient ("Gradient_0001" to
    /// "Gradient_0016") brush templates in its resources. Call InitializeComponent before
    /// looking a key up.
    /// </summary>
    public partial class BrushResources : FrameworkElement
    {
    }
}
