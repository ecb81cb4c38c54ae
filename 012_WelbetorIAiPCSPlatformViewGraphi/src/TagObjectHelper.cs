/*
 * Checks component types for DoNotSupportTagObjectAttribute, which is looked up on the type itself
 * and not inherited. A null component throws ArgumentException in both methods.
 */
using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Attributes;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public static class TagObjectHelper
	{
		private static Type _doNotSupportTagObjectAttributeType = typeof(DoNotSupportTagObjectAttribute);

		public static bool SupportTagObject(object component)
		{
			if(component == null)
			{
				throw new ArgumentException("Argument cannot be null reference.");
			}

			var componentForCheck = component;
			// For a Windows Forms host, the hosted control's type is checked instead of the
			// host's.
			var hostComponentObj = component as IWindowsFormsHost;
			if(hostComponentObj != null)
			{
				componentForCheck = hostComponentObj.Control;
			}

			if(componentForCheck.GetType().IsDefined(_doNotSupportTagObjectAttributeType, false))
			{
				return false;
			}
			return true;
		}

		public static bool SupportDisplayCursor(object component)
		{
			if(component == null)
			{
				throw new ArgumentException("Argument cannot be null reference.");
			}

			// The cursor check inspects the component directly, without unwrapping a host, and
			// needs both ICommandSource and the attribute.
			if(component is System.Windows.Input.ICommandSource
				&& component.GetType().IsDefined(_doNotSupportTagObjectAttributeType, false))
			{
				return true;
			}
			return false;
		}
	}
}
