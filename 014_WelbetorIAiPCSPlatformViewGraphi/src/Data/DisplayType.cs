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
        TagList,

        // The display types the CS 3000 strategy tells apart (PDCharCS3000Strategy): DateTime has the
        // number of ActualDisplayType.DateTime; Design and Normal show the unit when it is on,
        // Digital the unit and limits, Item the item names.
        DateTime = 8,
        Design,
        Normal,
        Digital,
        Item
    }
}
