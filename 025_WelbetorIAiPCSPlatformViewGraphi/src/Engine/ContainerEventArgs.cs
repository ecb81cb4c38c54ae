using System;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Engine
{
    /// <summary>
    /// Carries the container a graphic file was loaded into.
    /// </summary>
    public class ContainerEventArgs : EventArgs
    {
        public ContainerEventArgs(Panel container)
        {
            this.Container = container;
        }

        public Panel Container { get; private set; }
    }
}
