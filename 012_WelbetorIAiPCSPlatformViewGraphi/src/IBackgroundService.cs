/*
 * Extension service contract for a replaceable background element. It exposes the element's loaded
 * state, a change event and an initialisation call.
 */
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface IBackgroundService : IDesignerExtensionService
	{
		FrameworkElement BackgroundScreen
		{
			get;
			set;
		}

		bool IsBackgroundScreenLoaded
		{
			get;
		}

		event BackgroundScreenChangedEventHandler BackgroundChanged;

		void InitializeBackgroundService();
	}
}
