using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Extention adorner attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ExtentionAdornerAttribute : Attribute
    {
        /// <summary>
        /// Inherited is false, so a subclass does not pick up its base class's adorner type.
        /// </summary>
        private Type adornerType;

        /// <summary>
        /// Initializes a new instance of the ExtentionAdornerAttribute class.
        /// </summary>
        /// <param name="adornerType">Adorner Type.</param>
        public ExtentionAdornerAttribute(Type adornerType)
        {
            this.adornerType = adornerType;
        }

        /// <summary>
        /// Adorner type.
        /// </summary>
        public Type AdornerType
        {
            get { return this.adornerType; }
            set { this.adornerType = value; }
        }
    }
}
