namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    /// <summary>
    /// An enumeration that specifies the expresssion type
    /// </summary>
    public enum EXPRESSION_TYPE
    {
        /// <summary>
        /// The expression is datalink.
        /// </summary>
        DataLink,

        /// <summary>
        /// The expression is condition.
        /// </summary>
        Condition,

        /// <summary>
        /// The expression is tag.
        /// </summary>
        Tag
    }
}
