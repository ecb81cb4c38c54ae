// Stand-in for the live process data behind the data links (a data provider of the station, which
// cannot be had here): an in-memory table of data items. Its data items come from a plain text
// file of "item=value" lines, named by the File attribute of its item in DataLinkConfiguration.xml
// (a relative path is taken beside that file); the file is read when the first provider starts and
// again whenever it changes, so writing a line there changes what a running viewer shows. Values
// are also written with Write (or the provider's SetData); every running provider that subscribed
// an item gets DataItemChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common;

namespace DataLink.StandIns
{
    public class TagTableDataProvider : IDataProvider
    {
        private static readonly Dictionary<string, object> table = new Dictionary<string, object>();
        private static readonly List<TagTableDataProvider> running = new List<TagTableDataProvider>();

        private static FileSystemWatcher watcher;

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

            WatchFile();
            return true;
        }

        /// <summary>
        /// The first provider to start reads the tag file and has it read again on every change.
        /// </summary>
        private static void WatchFile()
        {
            string path = null;
            lock (table)
            {
                if (watcher == null)
                {
                    foreach (DataLinkConfigItem item in DataLinkConfigurationManager.GetConfigItems(DataLinkConstants.ConfigsDataProviders))
                    {
                        if (!string.IsNullOrEmpty(item.File) && Type.GetType(item.Data, false) == typeof(TagTableDataProvider))
                        {
                            path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(DataLinkConfigurationManager).Assembly.CodeBase).LocalPath), item.File);
                        }
                    }

                    if (path == null)
                    {
                        return;
                    }

                    watcher = new FileSystemWatcher(Path.GetDirectoryName(path), Path.GetFileName(path));
                    FileSystemEventHandler changed = (sender, e) => ReadFile(e.FullPath);
                    watcher.Changed += changed;
                    watcher.Created += changed;
                    watcher.Renamed += (sender, e) => ReadFile(e.FullPath);
                    watcher.EnableRaisingEvents = true;
                }
            }

            if (path != null)
            {
                ReadFile(path);
            }
        }

        /// <summary>
        /// Writes each "item=value" line of the file whose value differs from the table's; a value
        /// that reads as a number is written as a number, as a provider of the station gives it.
        /// </summary>
        private static void ReadFile(string path)
        {
            string content;
            try
            {
                using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                {
                    content = reader.ReadToEnd();
                }
            }
            catch (IOException)
            {
                // Not there yet, or still held by its writer: its next change reads it again.
                return;
            }

            foreach (string line in content.Split('\n'))
            {
                int equal = line.IndexOf('=');
                if (equal > 0)
                {
                    string item = line.Substring(0, equal).Trim();
                    string text = line.Substring(equal + 1).Trim();
                    double number;
                    object value = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? (object)number : text;
                    object old;
                    lock (table)
                    {
                        if (table.TryGetValue(item, out old) && Equals(old, value))
                        {
                            continue;
                        }
                    }

                    Write(item, value);
                }
            }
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
