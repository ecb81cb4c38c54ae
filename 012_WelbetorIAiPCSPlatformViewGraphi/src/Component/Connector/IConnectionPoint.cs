/*
 * Describes a point on a component where a connector end can attach. It adds to the stored
 * direction, location and Guid a flag for plugging in progress, the owning component, and a center
 * position and render direction computed against a panel.
 */
using System.Windows;
using System.Windows.Controls;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    public interface IConnectionPoint : IConnectionPointInformation
    {
        bool IsPluggingOngoing { get; set; }

        Point GetCenterPosition();

        Point GetCenterPosition(Panel referencePanel);

        Directions GetRenderDirection(Panel referencePanel);

        FrameworkElement OwningComponent { get; }
    }
}
