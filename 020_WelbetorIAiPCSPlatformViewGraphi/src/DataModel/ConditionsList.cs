using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// The conditions of a modifier, in the order they are checked. Clone copies every item.
    /// </summary>
    public class ConditionsList : List<Condition>, ICloneable
    {
        public object Clone()
        {
            ConditionsList copy = new ConditionsList();
            foreach (Condition item in this)
            {
                copy.Add(item == null ? null : (Condition)item.Clone());
            }

            return copy;
        }
    }
}
