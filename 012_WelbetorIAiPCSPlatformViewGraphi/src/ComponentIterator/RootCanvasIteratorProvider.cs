/*
 * The provider registered for IRootCanvasIterator; it creates a RootCanvasIterator, which walks
 * the root's children through groups, containers and multi-page containers.
 */
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    internal class RootCanvasIteratorProvider : IComponentIteratorProvider
    {
        #region IComponentIteratorProvider Members

        public IComponentIterator CreateIterator(UIElement rootElement)
        {
            return new RootCanvasIterator(rootElement);
        }

        #endregion
    }
}
