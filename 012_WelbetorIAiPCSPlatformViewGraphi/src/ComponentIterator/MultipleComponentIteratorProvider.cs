/*
 * The provider registered for IComponentIteratorMultipleObjects; it serves both factory paths by
 * building a MultipleComponentIterator.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    public class MultipleComponentIteratorProvider : IComponentIteratorProviderMultiple, IComponentIteratorProvider
    {
        #region IComponentIteratorProviderMultiple Members

        IComponentIterator IComponentIteratorProviderMultiple.CreateIterator(IEnumerator elements)
        {
            return new MultipleComponentIterator(elements);
        }

        #endregion

        #region IComponentIteratorProvider Members

        IComponentIterator IComponentIteratorProvider.CreateIterator(UIElement rootElement)
        {
            // The single root is wrapped in a one-element list, so the root itself appears in the
            // results along with everything beneath it.
            List<UIElement> list = new List<UIElement>() { rootElement }; 

            return new MultipleComponentIterator(list.GetEnumerator());
        }

        #endregion
    }
}
