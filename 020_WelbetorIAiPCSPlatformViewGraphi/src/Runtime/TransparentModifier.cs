/*
 * Two settings for how transparent areas are handled.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Runtime
{
    public enum INVERT_TRANSPARENT
    {
        NoChange,
        UseCanvasColor
    };

    /// <summary>
    /// Its default, zero, is ChangeAllowed.
    /// </summary>
    public enum MODIFY_TRANSPARENT
    {
        ChangeAllowed,
        NoChange
    };
}
