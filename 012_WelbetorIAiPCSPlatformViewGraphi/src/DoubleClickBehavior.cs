/*
 * Selects what a double click does: open properties or edit points.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public enum DoubleClickBehavior
	{
		OpenPropertySheet = 0,
		StartEditingPoint = 1
	}
}
