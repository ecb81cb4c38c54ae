/*
 * Events for designer surfaces being created and disposed; DesignerManager implements them.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public interface INotifyDesignerChange
	{
		event DesignerEventHandler DesignerCreated;
		event DesignerEventHandler DesignerDisposed;
	}
}
