/*
 * Selects the axis along which a distribute operation spaces components.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public enum DistributionOptions
	{
		DistributeHorizontal = 0,
		DistributeVertical = 1
	}
}
