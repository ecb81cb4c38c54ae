namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Where an item goes in a list. Several names the callers use stand for one value.
    /// </summary>
    public enum IndexPosition
    {
        DONT_CARE = 0,
        FIRST = 1,
        LAST = 2
    }
}
