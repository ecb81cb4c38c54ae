/*
 * Decides whether a UI element is allowed by checking its control type against an
 * unsupported-components list. The list is loaded once by the static constructor. Groups are
 * always allowed. Any other element is rejected when its type's assembly-qualified name contains
 * the partial type text of an entry.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.LPUnsupportedConfiguration;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Resource;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public static class LPSupportedComponentHelper
	{
		private static LPUnsupportedComponentsList lpUnsupportedComponentsList;
		static LPSupportedComponentHelper()
		{
			lpUnsupportedComponentsList = LPUnsupportedComponentsManager.GetLPUnsupportedComponentsList();
		}

		public static bool IsComponentSupported(System.Windows.UIElement element)
		{
			if (DesignerHelper.IsGroup(element))
			{
				return true;
			}
			Type type = DesignerHelper.GetControlType(element);
			foreach (LPUnsupportedComponent item in lpUnsupportedComponentsList)
			{
				// This is a substring match, so one entry can exclude several types, or whole
				// assemblies.
				if (type.AssemblyQualifiedName.Contains(item.PartialType))
				{
					return false;
				}
			}
			return true;
		}
	}
}
