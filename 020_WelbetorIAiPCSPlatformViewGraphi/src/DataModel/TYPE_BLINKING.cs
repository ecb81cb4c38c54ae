namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Blinking of a condition's action: what makes the element blink. Several names the callers use stand for one value.
    /// </summary>
    public enum TYPE_BLINKING
    {
        NONE = 0,
        NOBLINKING = NONE,
        YES = 1,
        YESBLINKING = YES,
        COMPONENT_BLINKING = YES,
        LogicTrue = YES,
        FLASH = YES,
        ON = 2,
        ALARMSPECIFICBLINKING = ON,
        ALARM_SPECIFIC_BLINKING = ON,
        OFF = 3,
        Overview = 4,
        OVERVIEWBLINKING = Overview,
        ALARM_OVERVIEW_BLINKING = Overview,
        SCREEN = 5,
        SCREENBLINKING = SCREEN,
        SCREEN_BLINKING = SCREEN,
        SlowBlink = ON,
        RapidBlink = Overview,
        OUTLINECOLOR = 8,
        ReplaceFile = 9,
        ACK = 10
    }
}
