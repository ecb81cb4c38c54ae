namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Shape of the marker drawn at a data point.
    /// </summary>
    public enum DimMarkerShape
    {
        Dot,
        Asterisk,
        Circle,
        Diamond,
        Plus,
        Square,
        Triangle,
        X
    }
}
