namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Colour change of a condition's action: where the colour comes from.
    /// </summary>
    public enum TYPE_COLORCHANGE
    {
        NO_COLOR_CHANGE = 0,
        SET_COLOR_CHANGE = 1,
        ALARM_SPECIFIC_COLOR_CHANGE = 2,
        OVERVIEW_COLOR_CHANGE = 3,
        DEFINE_INSIDE = 4,
        ORDER_NUMBER = 5,
        // The run time applies the colour the page's colour option (SET_COLOR_CHANGE) sets.
        DEFAULT_COLOR = SET_COLOR_CHANGE,
        NO_TAG_INSIDE = 7,
        INVISIBLE = 8,
        ReplaceFile = 9,
        FORE_COLOR = 10,
        TEXTCOLOR = 11,
        STROKECOLOR = 12,
        CONSTANT = 13,
        LogicTrue = 14
    }
}
