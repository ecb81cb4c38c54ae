/*
 * Selects which default-properties set a dialog opens: common or type-specific.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public enum DefaultPropertiesType
	{
		Common = 0,
		ComponentTypeSpecific = 1
	}
}
