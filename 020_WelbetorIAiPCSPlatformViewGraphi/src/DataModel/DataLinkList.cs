using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    /// <summary>
    /// The simple links, advance links and groups of a data link modifier. Clone copies every item.
    /// </summary>
    public class DataLinkList : List<DataLink>, ICloneable
    {
        public object Clone()
        {
            DataLinkList copy = new DataLinkList();
            foreach (DataLink item in this)
            {
                copy.Add(item == null ? null : (DataLink)item.Clone());
            }

            return copy;
        }
    }
}
