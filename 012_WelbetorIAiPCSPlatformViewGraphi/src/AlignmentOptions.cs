namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>
    /// Controls whether an align operation done by user is
    /// a horizontal one or a vertical one.
    /// </summary>
    public enum AlignmentOptions
    {
        /// <summary>
        /// Align the component from the top.
        /// </summary>
        AlignTop,
        /// <summary>
        /// Align the component by the middle.
        /// </summary>
        AlignMiddle,
        /// <summary>
        /// Align the component from the bottom.
        /// </summary>
        AlignBottom,
        /// <summary>
        /// Align the component from the left.
        /// </summary>
        AlignLeft,
        /// <summary>
        /// Align the component by the center.
        /// </summary>
        AlignCenter,
        /// <summary>
        /// Align the component from the right.
        /// </summary>
        AlignRight
    }
}
