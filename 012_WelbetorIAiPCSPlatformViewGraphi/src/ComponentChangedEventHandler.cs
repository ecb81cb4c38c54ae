/*
 * Delegate signature for handlers that receive ComponentChangedEventArgs from a sender.
 */
using System.ComponentModel.Design;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public delegate void ComponentChangedEventHandler(
		object sender, ComponentChangedEventArgs args);
}
