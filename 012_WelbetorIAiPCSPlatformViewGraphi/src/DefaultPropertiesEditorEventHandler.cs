/*
 * Delegate signature for handlers of default-properties editor events.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public delegate void DefaultPropertiesEditorEventHandler(
		object sender, DefaultPropertiesEditorEventArgs args);
}
