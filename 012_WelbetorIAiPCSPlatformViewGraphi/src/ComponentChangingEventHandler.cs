/*
 * Delegate signature for handlers that receive ComponentChangingEventArgs from a sender.
 */
using System.ComponentModel.Design;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public delegate void ComponentChangingEventHandler(
		object sender, ComponentChangingEventArgs args);
}
