using System.Collections.Generic;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>
    /// return children of UIElement.
    /// A few UI component have internal component.
    /// So, we need to access those internal components to export.
    /// </summary>
    internal class ComponentIteratorService : IComponentIteratorService
    {
        public IEnumerable<UIElement> GetAllChildren(UIElement rootElement)
        {
            return ComponentIterator.ComponentIteratorFactory.CreateIterator<ComponentIterator.IComponentIterator>(rootElement).AllChildren;
        }

        #region IDesignerExtensionService implementation
        public IDesignerSurface Designer { get; set; }

        public System.Type ServiceType
        {
            get { return typeof(IComponentIteratorService); }
        }
        #endregion
    }
}
