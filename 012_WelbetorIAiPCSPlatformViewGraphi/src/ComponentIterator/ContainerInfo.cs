/*
 * Pairs a component container with the elements gathered under it; the setters are internal, so
 * only this assembly fills them in.
 */
using System.Collections.Generic;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    public class ContainerInfo
    {
        public IComponentContainer Container
        {
            get;
            internal set;
        }

        public IEnumerable<UIElement> AllContainterChildren
        {
            get;
            internal set;
        }
    }
}
