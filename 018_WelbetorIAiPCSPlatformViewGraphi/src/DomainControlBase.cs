using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Domain Control <br/>
    /// Base class of all domain controls (process data, graphs, notification and task controls).
    /// </summary>
    public class DomainControlBase : Control
    {
        /// <summary>
        /// DomainControlBase
        /// </summary>
        static DomainControlBase()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DomainControlBase), new FrameworkPropertyMetadata(typeof(DomainControlBase)));
        }
    }
}
