namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// A component whose points can be edited on the design surface.
    /// </summary>
    public interface ISupportEditPoints
    {
        /// <summary>
        /// Gets or sets a value indicating whether the component is in edit points mode.
        /// </summary>
        bool IsInEditPointsMode { get; set; }
    }
}
