/*
 * Lists conditions under which a resize is cancelled; the only one is a group parent.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    public enum CancelResizeOn
    {
        WhenParentIsGroup
    }
}
