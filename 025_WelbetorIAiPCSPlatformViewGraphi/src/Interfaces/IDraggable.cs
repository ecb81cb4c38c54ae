using System;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces
{
    /// <summary>
    /// A component that reports mouse drags to the view.
    /// </summary>
    public interface IDraggable
    {
        event EventHandler<DragOperationEventArgs> DragOperation;

        event QueryContinueDragEventHandler QueryContinueDragOperation;
    }
}
