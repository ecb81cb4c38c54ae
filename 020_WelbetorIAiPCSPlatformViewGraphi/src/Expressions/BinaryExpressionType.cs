namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    /// <summary>
    /// This enum defines the Different expression types based on the
    /// Binary operation performed between them
    /// </summary>
    public enum BinaryExpressionType
    {
        And,
        Or,
        /// <summary>
        /// Separate from And and Or, which keeps the circuit forms of these operators distinct.
        /// </summary>
        CircuitAnd,
        CircuitOr,
        NotEqual,
        LesserOrEqual,
        GreaterOrEqual,
        Lesser,
        Greater,
        Equal,
        Minus,
        Plus,
        Modulo,
        Div,
        Times,
        /// <summary>
        /// Bitwise operators, kept apart from the logical And and Or.
        /// </summary>
        BitAnd,
        BitOr
    }
}
