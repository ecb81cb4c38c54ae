/*
 * Iterator for the root canvas that, besides all children, offers them without group components,
 * lists multi-page containers, and looks up the container for a given element.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    public interface IRootCanvasIterator : IComponentIterator
    {
        IEnumerable<System.Windows.UIElement> AllChildrenExceptGroupComponent { get; }

        IEnumerable<IMultiPageContainer> AllMultiPageContainers { get; }
        IComponentContainer GetContainer(System.Windows.UIElement element); 
    }
}
