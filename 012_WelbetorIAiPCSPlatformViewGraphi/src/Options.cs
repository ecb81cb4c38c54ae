/*
 * Stacking-order steps taken by IZIndexService, and two rotation directions.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public enum ZIndexOptions
    {
        BringToFront,
        BringForward,
        SendToBack,
        SendBackward
    }

    public enum RotateOptions
    {
        Left,
        Right,
    }
}
