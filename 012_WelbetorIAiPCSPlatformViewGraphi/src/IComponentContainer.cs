using System;
using System.Collections.Generic;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public interface IComponentContainer : IDisposable
    {
        /// <summary>
        /// Returns an int; what that value means is set by the implementation.
        /// </summary>
        int Add(UIElement component);

        /// <summary>
        /// Remove a component from this object.
        /// </summary>
        void Remove(UIElement component);

        /// <summary>
        /// Gets the collection of components in this object.
        /// </summary>
        IEnumerable<UIElement> Components { get; }
    }
}
