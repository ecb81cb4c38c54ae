using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    /// <summary>
    /// This supports any kind of function call. Main intension is to support PosAt and LenOf.
    /// This is a trickied way of supporting them.
    /// </summary>
    public class FunctionCallExpression : LogicalExpression
    {
        /// <summary>
        /// Function call types
        /// </summary>
        private FunctionCallExpressionType type;

        /// <summary>
        /// Function call parameter list
        /// </summary>
        private LogicalExpression[] parameters;

        /// <summary>
        /// Constructor for FunctionCallExpression
        /// </summary>
        /// <param name="type">type of expression</param>
        /// <param name="parameters">parameters of this function call</param>
        public FunctionCallExpression(FunctionCallExpressionType type, LogicalExpression[] parameters)
        {
            // The parameters array is stored as given, not copied, so later changes by the caller
            // are seen here.
            this.type = type;
            this.parameters = parameters;
        }

        /// <summary>
        /// Type of this function call
        /// </summary>
        public FunctionCallExpressionType Type
        {
            // Type can be changed after construction, and the visitor reads it whenever it visits.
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
        /// Parameters of this function call
        /// </summary>
        public LogicalExpression[] Parameters
        {
            // May hold null if the constructor was given null; visitors must handle that.
            get
            {
                return parameters;
            }

            set
            {
                parameters = value;
            }
        }

        /// <summary>
        /// Accepting the visitor
        /// </summary>
        /// <param name="visitor">the visitor</param>
        public override void Accept(LogicalExpressionVisitor visitor)
        {
            // Double dispatch: the visitor's Visit overload for FunctionCallExpression does the
            // work.
            visitor.Visit(this);
        }
    }
}
