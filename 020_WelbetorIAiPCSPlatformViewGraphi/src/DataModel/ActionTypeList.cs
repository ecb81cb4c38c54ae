using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// The actions a condition carries out. Clone copies every item.
    /// </summary>
    public class ActionTypeList : List<ActionType>, ICloneable
    {
        public object Clone()
        {
            ActionTypeList copy = new ActionTypeList();
            foreach (ActionType item in this)
            {
                copy.Add(item == null ? null : (ActionType)item.Clone());
            }

            return copy;
        }
    }
}
