namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Cache entry for a property path of a graph control: the data definition the path leads
    /// to and the name of its property (Value, HighLimit or LowLimit) that the path names.
    /// </summary>
    public class PropertyPathContent
    {
        /// <summary>
        /// The data definition the path leads to.
        /// </summary>
        public DataDefinition subContent;

        /// <summary>
        /// Name of the property of subContent that the path names.
        /// </summary>
        public string subContentProperty;
    }
}
