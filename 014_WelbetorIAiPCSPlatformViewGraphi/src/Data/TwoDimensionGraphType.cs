namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// How a two-dimension graph treats its points when new data arrives.
    /// </summary>
    public enum TwoDimensionGraphType
    {
        Refresh,
        Retain
    }
}
