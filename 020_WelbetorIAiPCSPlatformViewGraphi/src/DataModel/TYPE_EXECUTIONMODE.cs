namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// When the conditions of a modifier are carried out. Several names the callers use stand for one value.
    /// </summary>
    public enum TYPE_EXECUTIONMODE
    {
        ALLOFWHICHEVERISTRUE = 0,
        EXECUTE = ALLOFWHICHEVERISTRUE,
        autorun = ALLOFWHICHEVERISTRUE,
        ONESHOT = 1,
        SINGLEEXECUTION = ONESHOT,
        REACTIVATION = 2,
        EXECUTETIME = REACTIVATION
    }
}
