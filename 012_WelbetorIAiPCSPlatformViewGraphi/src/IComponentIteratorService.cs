using System.Collections.Generic;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Extend design surface to provide iterator functions for find components contained in Visual Tree.
    /// </summary>
    public interface IComponentIteratorService : IDesignerExtensionService
    {
        /// <summary>
        /// 指定したコンポート配下のすべてのコンポネントを返す
        /// </summary>
        /// <param name="rootElement"></param>
        /// <returns></returns>
        IEnumerable<UIElement> GetAllChildren(UIElement rootElement);
    }
}
