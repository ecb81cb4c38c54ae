namespace Welbetor.IA.iPCS.Platform.View.Graphic.Engine
{
    /// <summary>
    /// A component the view hands its scroll and zoom state to.
    /// </summary>
    public interface IRequireGraphicViewEx
    {
        IGraphicViewEx GraphicViewEx { set; }
    }
}
