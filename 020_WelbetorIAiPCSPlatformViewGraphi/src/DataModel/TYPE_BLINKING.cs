namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Blinking of a condition's action: what makes the element blink.
    /// </summary>
    public enum TYPE_BLINKING
    {
        NOBLINKING = 0,
        COMPONENT_BLINKING = 1,
        ALARM_SPECIFIC_BLINKING = 2,
        OFF = 3,
        ALARM_OVERVIEW_BLINKING = 4,
        SCREEN_BLINKING = 5,
        OUTLINECOLOR = 8,
        ReplaceFile = 9,
        ACK = 10,
        LogicTrue = 11
    }
}
