namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    /// <summary>
    /// The class represents logical operation visitors.
    /// All logical operation types should derive from this class.
    /// </summary>
    public abstract class LogicalExpressionVisitor
    {
        /// <summary>
        /// Visits the specified expression.
        /// </summary>
        /// <param name="expression">
        /// The expression.
        /// </param>
        public abstract void Visit(LogicalExpression expression);

        /// <summary>
        /// Visits the specified expression.
        /// </summary>
        /// <param name="expression">
        /// The expression.
        /// </param>
        public abstract void Visit(FunctionCallExpression expression);

        /// <summary>
        /// Visits the specified expression.
        /// </summary>
        /// <param name="expression">
        /// The binary expression.
        /// </param>
        public abstract void Visit(BinaryExpression expression);

        /// <summary>
        /// Visits the specified expression.
        /// </summary>
        /// <param name="expression">
        /// The expression.
        /// </param>
        public abstract void Visit(UnaryExpression expression);

        /// <summary>
        /// Visits the specified expression.
        /// </summary>
        /// <param name="expression">
        /// The expression.
        /// </param>
        public abstract void Visit(ValueItem expression);
    }
}
