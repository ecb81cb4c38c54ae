/*
 * Delegate for designer surface events; DesignerManager raises it on create and dispose.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public delegate void DesignerEventHandler(object sender, DesignerEventArgs args);
}
