namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Orientation of an axis label or title.
    /// </summary>
    public enum LabelOrientation
    {
        Horizontal,
        Vertical
    }
}
