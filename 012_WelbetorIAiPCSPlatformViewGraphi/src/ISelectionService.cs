/*
 * Extension service contract for component selection. It can test one component or return the
 * selected list, and set the selection from one component or many using a SelectionModes value. It
 * also sets the adorner type and service mode, and raises changing and changed events.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface ISelectionService : IDesignerExtensionService, IDesignerSerializeInformer
	{
		event SelectionChangeEventHandler SelectionChanging;

		event SelectionChangeEventHandler SelectionChanged;

		System.Type SelectionAdorner
		{
			get;
			set;
		}

		SelectionServiceModes Mode
		{
			get;
			set;
		}

		bool IsSelected(UIElement component);

		IList<UIElement> GetSelectedComponent();

		void SetSelectedComponent(IList<UIElement> list, SelectionModes mode);
		
		void SetSelectedComponent(UIElement component, SelectionModes mode);
	}
}
