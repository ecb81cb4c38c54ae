namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate
{
    /// <summary>
    /// Named values handed to a graphic content updater.
    /// </summary>
    public interface IGraphicContentUpdaterInfo
    {
        void SetValue<T>(string name, T value);

        bool TryGetValue<T>(string name, out T value);
    }
}
