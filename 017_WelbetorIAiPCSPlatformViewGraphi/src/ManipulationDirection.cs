namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Values that represent the direction that a line can be manipulated (composite-able)
    /// </summary>
    [System.Flags]
    public enum ManipulationDirection
    {
        /// <summary>
        /// Manipulation is possible horizontally
        /// </summary>
        Horizontal = 0x0001,

        /// <summary>
        /// Manipulation is possible vertically
        /// </summary>
        Vertical = 0x0002
    }
}
