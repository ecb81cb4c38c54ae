using System;
using System.Collections;
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider
{
    /// <summary>
    /// A source of process data for data links: items are subscribed, read and written by name,
    /// and changes come back through DataItemChanged.
    /// </summary>
    public interface IDataProvider : IDisposable
    {
        event EventHandler<DataItemChangedEventArgs> DataItemChanged;

        uint RefreshRate { get; set; }

        bool IsActive { get; set; }

        bool Initialize(object argument, uint refreshRate);

        ulong[] SubscribeData(IList items, PROVIDER_DATA_TYPE dataType);

        void UnsubcribeAll(PROVIDER_DATA_TYPE dataType);

        Dictionary<object, DataItemValue> GetData(IList items, PROVIDER_DATA_TYPE dataType);

        ulong[] SetData(Dictionary<object, DataItemValue> dataItems, PROVIDER_DATA_TYPE dataType);
    }
}
