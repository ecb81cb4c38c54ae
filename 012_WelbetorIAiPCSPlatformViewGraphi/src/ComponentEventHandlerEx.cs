/*
 * Delegate signature for handlers that receive the extended ComponentEventArgsEx payload.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public delegate void ComponentEventHandlerEx(
		object sender, ComponentEventArgsEx args);
}
