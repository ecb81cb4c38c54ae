/*
 * Extension service contract that sets the double-click behaviour and receives double-click
 * events.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface IEventHandlingService : IDesignerExtensionService
	{
		DoubleClickBehavior DoubleClickBehavior
		{
			set;
			get;
		}

		void OnDoubleClick(object sender, MouseButtonEventArgsWrapper args);
	}
}
