using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// The data link modifiers attached to one element (DataLinkComponent.DataLinkModifiers), one per data link component. Clone copies every item.
    /// </summary>
    public class DataLinkModifiers : List<DataLinkModifier>, ICloneable
    {
        public object Clone()
        {
            DataLinkModifiers copy = new DataLinkModifiers();
            foreach (DataLinkModifier item in this)
            {
                copy.Add(item == null ? null : (DataLinkModifier)item.Clone());
            }

            return copy;
        }
    }
}
