namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Layer
{
    /// <summary>
    /// A layer of a graphic; components name the layer they are on by its ID
    /// (ComponentProperties.LayerID).
    /// </summary>
    public class Layer
    {
        public string ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// More about the layer, as XAML text (the tracing layer keeps its traced items here).
        /// </summary>
        public string ExtendedInformation { get; set; }

        public LayerType LayerType { get; set; }
    }
}
