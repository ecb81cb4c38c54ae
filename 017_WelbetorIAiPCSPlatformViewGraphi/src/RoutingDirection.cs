namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.Connector
{
    /// <summary>
    /// Values that represent the direction that a line is drawn along
    /// </summary>
    public enum RoutingDirection
    {
        /// <summary>
        /// Drawn in any possible direction
        /// </summary>
        All = 0x0000,

        /// <summary>
        /// Drawn upwards
        /// </summary>
        North = 0x0001,

        /// <summary>
        /// Drawn downwards
        /// </summary>
        South = 0x0002,

        /// <summary>
        /// Drawn toward the right
        /// </summary>
        East = 0x0003,

        /// <summary>
        /// Drawn toward the left
        /// </summary>
        West = 0x0004
    }
}
