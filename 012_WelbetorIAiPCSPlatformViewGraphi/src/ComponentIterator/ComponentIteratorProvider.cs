/*
 * The provider registered for IComponentIterator; it builds a ComponentIterator over the given
 * root element and has no enumerator overload.
 */
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    internal class ComponentIteratorProvider : IComponentIteratorProvider
    {
        #region IComponentIteratorProvider Members

        public IComponentIterator CreateIterator(UIElement rootElement)
        {
            return new ComponentIterator(rootElement);
        }

        #endregion
    }
}
