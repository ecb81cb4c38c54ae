namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Rounding of the corners of a rectangle, line or bar border; each value is the corner
    /// radius in units.
    /// </summary>
    public enum RoundCorner
    {
        None = 0,
        ExtremelySmall = 2,
        Small = 4,
        Medium = 8,
        Large = 12,
        ExtremelyLarge = 16
    }
}
