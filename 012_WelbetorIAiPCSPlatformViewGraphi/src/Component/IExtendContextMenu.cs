/*
 * Lets a component contribute its own menu items to the context menu built for the currently
 * selected component.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    public interface IExtendContextMenu
    {
        IEnumerable<MenuItem> GetMenuItems(UIElement selectedComponent);
    }
}
