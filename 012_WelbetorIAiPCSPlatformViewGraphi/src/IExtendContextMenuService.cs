/*
 * Extension service contract that supplies extra menu items for the designer context menu.
 */
using System.Windows.Controls;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface IExtendContextMenuService : IDesignerExtensionService
	{
		IEnumerable<MenuItem> GetExtendedMenuItems();
	}
}
