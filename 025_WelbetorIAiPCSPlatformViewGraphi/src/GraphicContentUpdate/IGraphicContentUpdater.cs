namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate
{
    /// <summary>
    /// Brings graphic content (a canvas being saved, components being pasted) up to date.
    /// </summary>
    public interface IGraphicContentUpdater<T> where T : IGraphicContentUpdaterInfo
    {
        void Execute(T info);
    }
}
