/*
 * Factory that builds a component iterator rooted at a given UI element.
 */
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    public interface IComponentIteratorProvider
    {
        IComponentIterator CreateIterator(UIElement rootElement);
    }
}
