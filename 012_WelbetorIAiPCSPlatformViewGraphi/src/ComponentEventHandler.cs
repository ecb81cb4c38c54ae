/*
 * Delegate signature for handlers that receive a ComponentEventArgs payload.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public delegate void ComponentEventHandler(object sender, ComponentEventArgs args);
}
