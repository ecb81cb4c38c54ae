/*
 * Two fixed stacking positions: above all others, or at the back.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    public enum ZIndexValues
    {
        TopMost,
        Background
    }
}
