using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Specify def zIndex for a specified component
    /// </summary>
    [AttributeUsageAttribute(AttributeTargets.Class, Inherited = false)]
    public class ZIndexAttribute : Attribute
    {
        private ZIndexValues zindexValue;

        /// <summary>
        /// Initializes a new instance of ZIndexAttribute class.
        /// </summary>
        /// <param name="value">zIndex value</param>
        public ZIndexAttribute(ZIndexValues value)
        {
            zindexValue = value;
        }

        /// <summary>
        /// Get zIndex value
        /// </summary>
        public ZIndexValues Value
        {
            get { return zindexValue; }
        }

    }
}
