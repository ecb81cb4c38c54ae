using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Interfaces;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions
{
    /// <summary>
    /// This Expression denotes all string,color,address and numeric constants
    /// </summary>
    public class ValueItem : LogicalExpression
    {
        /// <summary>
        /// Actual constant string
        /// </summary>
        private string text;

        /// <summary>
        /// Type of ValueItem
        /// </summary>
        private ValueItemType type;

        /// <summary>
        /// ValueItem()
        /// </summary>
        /// <param name="text">string for value item</param>
        /// <param name="type">type of value item</param>
        public ValueItem(string text, ValueItemType type)
        {
            // The constant is kept as raw text; conversion to a number, color or address is left
            // to the visitor according to type.
            this.text = text;
            // The type tells the visitor how to read the text.
            this.type = type;
        }

        /// <summary>
        /// value item property
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }

            set
            {
                text = value;
            }
        }

        /// <summary>
        /// Type of value item
        /// </summary>
        public ValueItemType Type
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
        /// Accepting vistor
        /// </summary>
        /// <param name="visitor">visitor</param>
        public override void Accept(LogicalExpressionVisitor visitor)
        {
            // Double dispatch to the visitor's ValueItem overload.
            visitor.Visit(this);
        }
    }
}
