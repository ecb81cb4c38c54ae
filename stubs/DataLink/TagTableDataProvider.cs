// Stand-in for the live process data behind the data links (a data provider of the station, which
// cannot be had here): an in-memory table of data items. Values are written with Write (or the
// provider's SetData); every running provider that subscribed an item gets DataItemChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common;

namespace DataLink.StandIns
{
    public class TagTableDataProvider : IDataProvider
    {
        private static readonly Dictionary<string, object> table = new Dictionary<string, object>();
        private static readonly List<TagTableDataProvider> running = new List<TagTableDataProvider>();

        private readonly Dictionary<PROVIDER_DATA_TYPE, List<string>> subscriptions = new Dictionary<PROVIDER_DATA_TYPE, List<string>>();

        public event EventHandler<DataItemChangedEventArgs> DataItemChanged;

        public uint RefreshRate { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// Writes a data item; subscribers of running providers are told.
        /// </summary>
        public static void Write(string item, object value)
        {
            List<TagTableDataProvider> providers;
            lock (table)
            {
                table[item] = value;
                providers = new List<TagTableDataProvider>(running);
            }

            foreach (TagTableDataProvider provider in providers)
            {
                provider.OnWritten(item, value);
            }
        }

        /// <summary>
        /// The argument, when given, is "item=value;item=value" to write first.
        /// </summary>
        public bool Initialize(object argument, uint refreshRate)
        {
            this.RefreshRate = refreshRate;
            this.IsActive = true;
            string text = argument as string;
            if (!string.IsNullOrEmpty(text))
            {
                foreach (string pair in text.Split(';'))
                {
                    int equal = pair.IndexOf('=');
                    if (equal > 0)
                    {
                        Write(pair.Substring(0, equal).Trim(), pair.Substring(equal + 1).Trim());
                    }
                }
            }

            lock (table)
            {
                running.Add(this);
            }

            return true;
        }

        public ulong[] SubscribeData(IList items, PROVIDER_DATA_TYPE dataType)
        {
            ulong[] errors = new ulong[items.Count];
            lock (table)
            {
                List<string> subscribed;
                if (!this.subscriptions.TryGetValue(dataType, out subscribed))
                {
                    subscribed = new List<string>();
                    this.subscriptions.Add(dataType, subscribed);
                }

                for (int i = 0; i < items.Count; i++)
                {
                    string item = items[i].ToString();
                    subscribed.Add(item);
                    errors[i] = table.ContainsKey(item) ? ErrorCodes.Succeeded : ErrorCodes.ItemNotFound;
                }
            }

            return errors;
        }

        public void UnsubcribeAll(PROVIDER_DATA_TYPE dataType)
        {
            lock (table)
            {
                this.subscriptions.Remove(dataType);
            }
        }

        public Dictionary<object, DataItemValue> GetData(IList items, PROVIDER_DATA_TYPE dataType)
        {
            Dictionary<object, DataItemValue> values = new Dictionary<object, DataItemValue>();
            lock (table)
            {
                foreach (object item in items)
                {
                    object value;
                    values[item] = table.TryGetValue(item.ToString(), out value)
                        ? new DataItemValue(item, value)
                        : new DataItemValue(item, null, typeof(object), QualityCodes.Bad, ErrorCodes.ItemNotFound);
                }
            }

            return values;
        }

        public ulong[] SetData(Dictionary<object, DataItemValue> dataItems, PROVIDER_DATA_TYPE dataType)
        {
            ulong[] errors = new ulong[dataItems.Count];
            foreach (KeyValuePair<object, DataItemValue> pair in dataItems)
            {
                Write(pair.Key.ToString(), pair.Value.DataValue);
            }

            return errors;
        }

        public void Dispose()
        {
            lock (table)
            {
                running.Remove(this);
                this.subscriptions.Clear();
            }
        }

        private void OnWritten(string item, object value)
        {
            EventHandler<DataItemChangedEventArgs> handler = this.DataItemChanged;
            if (handler == null || !this.IsActive)
            {
                return;
            }

            lock (table)
            {
                List<string> subscribed;
                if (!this.subscriptions.TryGetValue(PROVIDER_DATA_TYPE.RealtimeData, out subscribed) || !subscribed.Contains(item))
                {
                    return;
                }
            }

            DataItemChangedEventArgs args = new DataItemChangedEventArgs(PROVIDER_DATA_TYPE.RealtimeData);
            args.Add(new DataItemValue(item, value));
            handler(this, args);
        }
    }
}
