namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Gives a property the value of an expression (Value).
    /// </summary>
    public class SimpleDataLink : DataLink
    {
        /// <summary>
        /// Expression shown when Value has no value.
        /// </summary>
        public object AlternateValue { get; set; }
    }
}
