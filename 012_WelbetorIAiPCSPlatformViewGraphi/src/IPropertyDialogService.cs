using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	/// <summary>
	/// Opening a dialog depends on IsEnabled; changes to it raise IsEnabledChanged.
	/// </summary>
	public interface IPropertyDialogService : IDesignerExtensionService
	{
		event EditorDialogEventHandler EditorDialogOpening;

		event EditorDialogEventHandler EditorDialogClosed;

		event IsEnabledChangedEventHandler IsEnabledChanged;

		/// <summary>
		/// Yes:Allow to display Property Dialog
		/// </summary>
		bool IsEnabled
		{
			set;	
			get;	
		}

		bool IsDialogValidating
		{
			get;
		}

		/// <summary>
		/// Opens the property dialog relevant to the given <see cref="UIElement"/>.
		/// </summary>
		/// <param name="component">target component.</param>
		void OpenPropertyDialog(object component);

		void OpenPropertyDialog(IList<object> components);

		/// <summary>
		/// This overload uses the given editor instead of the default one.
		/// </summary>
		void OpenPropertyDialog(IList<object> components, WpfComponentEditor editor);
	}
}
