namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// Run-time state of the moves of an element by advance data links: its size before any move
    /// and its last move on each axis.
    /// </summary>
    public class MovableArea
    {
        public double? OriginalComponentWidth { get; set; }

        public double? OriginalComponentHeight { get; set; }

        public double? LastMoveXPosition { get; set; }

        public double? LastMoveYPosition { get; set; }
    }
}
