using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Base of the builder's small dialog windows (fill effects, component property dialog): a
    /// tool-window frame that stays out of the task bar and opens over its owner.
    /// </summary>
    public class ToolWindow : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolWindow"/> class.
        /// </summary>
        public ToolWindow()
        {
            this.WindowStyle = WindowStyle.ToolWindow;
            this.ShowInTaskbar = false;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
    }
}
