/*
 * Attaches a CanvasLayers object to a dependency object, such as a graphic's root canvas.
 * GetLayers and SetLayers read and write that value.
 */
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer
{
    /// <summary>
    /// Holds the layers of a graphic on its root canvas.
    /// </summary>
    public class CanvasLayerProperty
    {
        /// <summary>
        /// The default is null, so GetLayers returns null until SetLayers is called on that object.
        /// </summary>
        public static readonly DependencyProperty LayersProperty =
            DependencyProperty.RegisterAttached("Layers", typeof(CanvasLayers),
            typeof(CanvasLayerProperty), new UIPropertyMetadata(null));

        public static CanvasLayers GetLayers(DependencyObject obj)
        {
            return (CanvasLayers)obj.GetValue(LayersProperty);
        }

        public static void SetLayers(DependencyObject obj, CanvasLayers value)
        {
            obj.SetValue(LayersProperty, value);
        }
    }
}
