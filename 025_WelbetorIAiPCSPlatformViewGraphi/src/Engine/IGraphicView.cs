using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Engine
{
    /// <summary>
    /// The view that shows a graphic file at run time.
    /// </summary>
    public interface IGraphicView
    {
        event EventHandler<ContainerEventArgs> GraphicFileLoaded;

        event EventHandler GraphicFileUnloaded;

        void ResizeCanvas(double width, double height);
    }
}
