/*
 * Common contract for walking the components of a design surface through one AllChildren sequence
 * of UI elements.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    public interface IComponentIterator
    {
        IEnumerable<UIElement> AllChildren { get; }
    }
}
