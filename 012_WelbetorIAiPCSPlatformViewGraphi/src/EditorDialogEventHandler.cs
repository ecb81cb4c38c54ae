/*
 * Delegate for property editor dialog events that carry ComponentEditorEventArgs.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public delegate void EditorDialogEventHandler(object sender, ComponentEditorEventArgs args);
}
