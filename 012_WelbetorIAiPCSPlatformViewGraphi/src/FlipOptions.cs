/*
 * Selects whether a flip mirrors horizontally or vertically.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public enum FlipOptions
	{
		Horizontal = 0,
		Vertical = 1
	}
}
