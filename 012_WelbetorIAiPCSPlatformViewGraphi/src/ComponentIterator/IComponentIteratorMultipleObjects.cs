/*
 * Extends the basic iterator with a sequence that skips containers and a separate sequence
 * describing those containers.
 */
using System.Collections.Generic;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    public interface IComponentIteratorMultipleObjects : IComponentIterator
    {
        IEnumerable<UIElement> AllChildrenExceptContainer { get; }
        IEnumerable<ContainerInfo> AllContainerInfo { get; }
    }
}
