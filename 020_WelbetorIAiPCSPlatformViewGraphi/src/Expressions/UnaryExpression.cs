using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    /// <summary>
    /// This is unary expression 
    /// NOT Expression
    /// Unary Minus
    /// </summary>
    public class UnaryExpression : LogicalExpression
    {
        /// <summary>
        /// Expression
        /// </summary>
        private LogicalExpression expression;

        /// <summary>
        /// UnaryExpressionType
        /// </summary>
        private UnaryExpressionType type;

        /// <summary>
        /// UnaryExpression()
        /// </summary>
        /// <param name="type">UnaryExpressionType</param>
        /// <param name="expression">LogicalExpression</param>
        public UnaryExpression(UnaryExpressionType type, LogicalExpression expression)
        {
            // The type decides whether the operand is negated logically or arithmetically when
            // visited.
            this.type = type;
            // The operand is stored as given and may be replaced later through the Expression
            // setter.
            this.expression = expression;
        }

        /// <summary>
        /// LogicalExpression
        /// </summary>
        public LogicalExpression Expression
        {
            get
            {
                return expression;
            }

            set
            {
                expression = value;
            }
        }

        /// <summary>
        /// UnaryExpressionType
        /// </summary>
        public UnaryExpressionType Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Accept
        /// </summary>
        /// <param name="visitor">LogicalExpressionVisitor</param>
        public override void Accept(LogicalExpressionVisitor visitor)
        {
            // Double dispatch to the visitor's UnaryExpression overload.
            visitor.Visit(this);
        }
    }
}
