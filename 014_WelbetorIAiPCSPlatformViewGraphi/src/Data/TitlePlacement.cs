namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// End of the axis beside which the axis title is placed.
    /// </summary>
    public enum TitlePlacement
    {
        HighLimit,
        LowLimit
    }
}
