namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Value a Set action gives a boolean property. Several names the callers use stand for one value.
    /// </summary>
    public enum TYPE_BOOLEANCHANGE
    {
        FALSE = 0,
        NO = FALSE,
        TRUE = 1,
        YES = TRUE,
        INVERT = 2
    }
}
