namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Chooses which property values a newly placed graphic starts with.
    /// </summary>
    public enum InitialSettingsType
    {
        /// <summary>
        /// Use graphic default properties settings. 
        /// </summary>
        DefaultProperties,
        /// <summary>
        /// Use previous used properties.
        /// </summary>
        PreviousProperties,
    }
}
