/*
 * Exposes a shape's width and height as separately readable and writable values.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    public interface IShapeBounds
    {
        double ShapeWidth { set; get; }

        double ShapeHeight { set; get; }
    }
}
