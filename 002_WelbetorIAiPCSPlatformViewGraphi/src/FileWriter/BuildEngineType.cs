namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.FileWriter
{
    /// <summary>
    /// Enum BuildEngineType
    /// </summary>
    public enum BuildEngineType
    {
        /// <summary>
        /// The lightweight
        /// </summary>
        LIGHTWEIGHT,
        /// <summary>
        /// The Heavyweight
        /// </summary>
        HEAVYWEIGHT
    }
}
