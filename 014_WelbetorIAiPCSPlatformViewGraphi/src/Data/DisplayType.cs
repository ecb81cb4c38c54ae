namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Display type chosen for a process data character; TagList takes the type from the tag.
    /// </summary>
    public enum DisplayType
    {
        Numeric,
        Hexadecimal,
        Percentage,
        String,
        Date,
        Time,
        TagList
    }
}
