using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// A link of a property (PropertyName, a property path when IsUsingPropertyPath) to process
    /// data through the expression Value.
    /// </summary>
    public class DataLink : ICloneable
    {
        public string PropertyName { get; set; }

        public object Value { get; set; }

        public bool IsUsingPropertyPath { get; set; }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
