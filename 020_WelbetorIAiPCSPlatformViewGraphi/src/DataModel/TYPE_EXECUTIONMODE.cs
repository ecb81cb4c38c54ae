namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// When the conditions of a modifier are carried out.
    /// </summary>
    public enum TYPE_EXECUTIONMODE
    {
        ALLOFWHICHEVERISTRUE = 0,
        /// <summary>Carried out on every update (the page's "always").</summary>
        SINGLEEXECUTION = 1,
        /// <summary>Carried out the first time only.</summary>
        REACTIVATION = 2
    }
}
