namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Colour change of a condition's action: where the colour comes from. Several names the callers use stand for one value.
    /// </summary>
    public enum TYPE_COLORCHANGE
    {
        NONE = 0,
        NOCHANGE = NONE,
        NO_COLOR_CHANGE = NONE,
        USECOLOR = 1,
        CONSTANT = USECOLOR,
        CONSTANTCOLOR = USECOLOR,
        SET_COLOR_CHANGE = USECOLOR,
        COMPONENT_COLOR = USECOLOR,
        LogicTrue = USECOLOR,
        ALARMSPECIFIC = 2,
        ALARM_SPECIFIC_COLOR_CHANGE = ALARMSPECIFIC,
        ALARM_COLOR = ALARMSPECIFIC,
        OVERVIEW = 3,
        OVERVIEW_COLOR_CHANGE = OVERVIEW,
        ALARM_OVERVIEW = OVERVIEW,
        DEFINE_INSIDE = 4,
        ORDER_NUMBER = 5,
        DEFAULT_COLOR = 6,
        NO_TAG_INSIDE = 7,
        INVISIBLE = 8,
        ReplaceFile = 9,
        FORE_COLOR = 10,
        TEXTCOLOR = 11,
        STROKECOLOR = 12,
        Background = ALARMSPECIFIC,
        Frame = OVERVIEW
    }
}
