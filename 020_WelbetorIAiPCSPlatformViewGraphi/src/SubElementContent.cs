namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    /// <summary>
    /// This structure contains link for those properties which already have over written by using data linking concept 
    /// from later processes.
    /// To handle Data Binding for those properties, these data items are created on above of actual time
    /// </summary>
    public struct SubElementContent
    {
        /// <summary>
        /// Stores the actual property name
        /// </summary>
        public string actualPropertyName;
        /// <summary>
        /// Parent element of the actual property
        /// e.g. "PathData.PathPoints" parent element will be "PathData"
        /// </summary>
        public object subElement;
    }
}
