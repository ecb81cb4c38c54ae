/*
 * Selects whether grid lines are drawn above or below components.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public enum GridLineMode
	{
		Above = 0,
		Below = 1
	}
}
