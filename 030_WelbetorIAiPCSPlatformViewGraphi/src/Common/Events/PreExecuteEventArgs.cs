using System;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Events
{
    /// <summary>
    /// A command source is about to carry out its function.
    /// </summary>
    public class PreExecuteEventArgs : EventArgs
    {
        public PreExecuteEventArgs(UIElement commandSource)
        {
            this.CommandSource = commandSource;
        }

        public UIElement CommandSource { get; private set; }
    }
}
