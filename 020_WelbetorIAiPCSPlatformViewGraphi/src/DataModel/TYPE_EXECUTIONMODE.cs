namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// When the conditions of a modifier are carried out.
    /// </summary>
    public enum TYPE_EXECUTIONMODE
    {
        ALLOFWHICHEVERISTRUE = 0,
        SINGLEEXECUTION = 1,
        REACTIVATION = 2
    }
}
