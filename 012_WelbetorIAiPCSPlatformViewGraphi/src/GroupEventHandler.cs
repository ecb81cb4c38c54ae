/*
 * Delegate for the grouping and ungrouping events a designer surface raises.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public delegate void GroupEventHandler(object sender, GroupEventArgs args);
}
