/*
 * Holds the fixed angles for rotating left (-90) and right (90).
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
	public class TransformationDefinitions
	{
		public static readonly double RotateLeftAngle = -90;
		public static readonly double RotateRightAngle = 90;
	}
}
