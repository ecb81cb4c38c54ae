using System;
using System.Windows;
using System.Windows.Input;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces
{
    /// <summary>
    /// One step of a drag on a component: its size, the mouse position in it, capture and button state.
    /// </summary>
    public class DragOperationEventArgs : EventArgs
    {
        public DragOperationEventArgs(Size renderSize, Point targetPosition, bool isCaptured, MouseButtonState buttonState)
        {
            this.RenderSize = renderSize;
            this.TargetPosition = targetPosition;
            this.IsCaptured = isCaptured;
            this.ButtonState = buttonState;
        }

        public Size RenderSize { get; private set; }

        public Point TargetPosition { get; private set; }

        public bool IsCaptured { get; private set; }

        public MouseButtonState ButtonState { get; private set; }
    }
}
