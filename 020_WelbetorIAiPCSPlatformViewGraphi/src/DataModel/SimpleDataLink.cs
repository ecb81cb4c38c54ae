namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Gives a property the value of an expression (Value).
    /// </summary>
    public class SimpleDataLink : DataLink
    {
    }
}
