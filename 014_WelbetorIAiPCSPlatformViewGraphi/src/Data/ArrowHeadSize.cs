namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Size of the head drawn at a line end.
    /// </summary>
    public enum ArrowHeadSize
    {
        Small,
        Medium,
        Large
    }
}
