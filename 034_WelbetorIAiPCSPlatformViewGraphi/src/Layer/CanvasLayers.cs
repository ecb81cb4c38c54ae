namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer
{
    /// <summary>
    /// The layers of a graphic and the one new components go to.
    /// </summary>
    public class CanvasLayers
    {
        public string ActiveLayerID { get; set; }

        public Layer NonVisualLayer { get; set; }

        public LayerCollection NormalDrawingLayers { get; set; }

        public Layer TracingLayer { get; set; }
    }
}
