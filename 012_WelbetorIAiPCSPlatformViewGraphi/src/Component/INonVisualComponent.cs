namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Marks a component that has no visual on the graphic.
    /// </summary>
    public interface INonVisualComponent
    {
    }
}
