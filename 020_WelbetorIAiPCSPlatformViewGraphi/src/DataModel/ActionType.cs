using System;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// An action of a condition, carried out on one property of the element (PropertyName, a
    /// property path when IsUsingPropertyPath).
    /// </summary>
    public abstract class ActionType : ICloneable
    {
        public string PropertyName { get; set; }

        public bool IsUsingPropertyPath { get; set; }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
