namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Value a Set action gives a boolean property.
    /// </summary>
    public enum TYPE_BOOLEANCHANGE
    {
        FALSE = 0,
        TRUE = 1,
        INVERT = 2
    }
}
