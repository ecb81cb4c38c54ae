using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common
{
    /// <summary>
    /// New values of data items (by item), of one kind of data.
    /// </summary>
    public class DataItemChangedEventArgs : EventArgs
    {
        public DataItemChangedEventArgs(PROVIDER_DATA_TYPE dataType)
            : this(dataType, new Dictionary<object, DataItemValue>())
        {
        }

        public DataItemChangedEventArgs(PROVIDER_DATA_TYPE dataType, Dictionary<object, DataItemValue> dataItemValues)
        {
            this.DataType = dataType;
            // The dictionary passed in is kept, not copied, so later changes to it show in these
            // args.
            this.DataItemValues = dataItemValues;
        }

        public PROVIDER_DATA_TYPE DataType { get; private set; }

        public Dictionary<object, DataItemValue> DataItemValues { get; private set; }

        public void Add(DataItemValue value)
        {
            // Keyed by DataItem: a second value for the same item replaces the first.
            this.DataItemValues[value.DataItem] = value;
        }
    }
}
