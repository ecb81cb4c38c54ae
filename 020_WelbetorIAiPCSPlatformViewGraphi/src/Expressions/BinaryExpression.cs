using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    /// <summary>
    /// Binary Expression has two operand.
    /// </summary>
    public class BinaryExpression : LogicalExpression
    {
        /// <summary>
        /// An object of left operand.
        /// </summary>
        private LogicalExpression leftExpression;

        /// <summary>
        /// An object of right operand.
        /// </summary>
        private LogicalExpression rightExpression;

        /// <summary>
        /// An operator type between the operand.
        /// </summary>
        private BinaryExpressionType type;

        /// <summary>
        /// An operator between the operand.
        /// </summary>
        private string operandSymbol;

        /// <summary>
        /// Initializes a new instance of the <see cref="BinaryExpression"/> class.
        /// </summary>
        /// <param name="type">
        /// An operator type.
        /// </param>
        /// <param name="symbol">
        /// An operator.
        /// </param>
        /// <param name="leftExpression">
        /// An object of left operand.
        /// </param> 
        /// <param name="rightExpression">
        /// An object of right operand.
        /// </param>
        public BinaryExpression(
            BinaryExpressionType type,
            string symbol,
            LogicalExpression leftExpression,
            LogicalExpression rightExpression)
        {
            // Operands are stored as given; null is accepted.
            this.type = type;
            this.operandSymbol = symbol;
            this.leftExpression = leftExpression;
            this.rightExpression = rightExpression;
        }

        /// <summary>
        /// Gets or sets an object of left operand.
        /// </summary>
        public LogicalExpression LeftExpression
        {
            get
            {
                return this.leftExpression;
            }

            set
            {
                this.leftExpression = value;
            }
        }

        /// <summary>
        /// Gets or sets an object of right operand.
        /// </summary>
        public LogicalExpression RightExpression
        {
            get
            {
                return this.rightExpression;
            }

            set
            {
                this.rightExpression = value;
            }
        }

        /// <summary>
        /// Gets or sets an operator type between the operand.
        /// </summary>
        public BinaryExpressionType Type
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Gets or sets an operator between the operand.
        /// </summary>
        public string OperandSymbol
        {
            get
            {
                return this.operandSymbol;
            }

            set
            {
                this.operandSymbol = value;
            }
        }

        /// <summary>
        /// This method will be invoked by the visitor, so the operand will have access to the visotr.
        /// </summary>
        /// <param name="visitor">
        /// An object of logical operation visitor.</param>
        public override void Accept(LogicalExpressionVisitor visitor)
        {
            // This override is needed because "this" has the static type BinaryExpression here,
            // which selects the BinaryExpression overload of Visit instead of the general one.
            visitor.Visit(this);
        }
    }
}
