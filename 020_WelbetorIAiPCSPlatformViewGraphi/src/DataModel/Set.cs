namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Sets a property (AttributeName) to a value (To).
    /// </summary>
    public class Set : ActionType
    {
        public string AttributeName { get; set; }

        public object To { get; set; }

        /// <summary>
        /// Assembly-qualified name of the type of the property, to convert To back.
        /// </summary>
        public string AttributeType { get; set; }
    }
}
