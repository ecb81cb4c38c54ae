namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Display type a process data character shows its value in; shares its numbers with DisplayType.
    /// </summary>
    public enum ActualDisplayType
    {
        Numeric,
        Hexadecimal,
        Percentage,
        String,
        Date,
        Time,
        Unknown,
        Unset,
        DateTime
    }
}
