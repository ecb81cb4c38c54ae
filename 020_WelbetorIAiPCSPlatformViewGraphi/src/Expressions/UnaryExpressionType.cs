namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    /// <summary>
    /// This enum defines the Different expression types based on the
    /// Unary operation performed
    /// </summary>
    public enum UnaryExpressionType
    {
        /// <summary>
        /// UnaryAdd is the leading plus sign, listed separately from Negate.
        /// </summary>
        Not,
        Negate,
        UnaryAdd
    }
}
