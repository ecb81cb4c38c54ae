/*
 * Adds a factory overload that builds an iterator from a non-generic enumerator of elements
 * instead of from one root element.
 */
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    public interface IComponentIteratorProviderMultiple : IComponentIteratorProvider
    {
        IComponentIterator CreateIterator(System.Collections.IEnumerator elements);
    }
}
