namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Grid lines drawn in a graph area.
    /// </summary>
    public enum ShowGridLines
    {
        None,
        Horizontal,
        Vertical,
        Both
    }
}
