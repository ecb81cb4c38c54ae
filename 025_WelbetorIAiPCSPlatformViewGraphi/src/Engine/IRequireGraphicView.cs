namespace Welbetor.IA.iPCS.Platform.View.Graphic.Engine
{
    /// <summary>
    /// A component the view hands itself to when it loads the graphic.
    /// </summary>
    public interface IRequireGraphicView
    {
        IGraphicView CurrentView { set; }
    }
}
