/*
 * Four compass sides used as connection point directions and connector render directions.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    public enum Directions
    {
        North,
        South,
        East,
        West
    }
}
