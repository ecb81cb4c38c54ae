namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer
{
    /// <summary>
    /// The kinds of layer of a graphic: the layer of non-visual components, the drawing layers
    /// and the tracing layer.
    /// </summary>
    public enum LayerType
    {
        NonVisualLayer,
        NormalDrawingLayer,
        TracingLayer
    }
}
