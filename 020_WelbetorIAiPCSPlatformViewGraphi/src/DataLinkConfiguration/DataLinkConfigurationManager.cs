using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration
{
    /// <summary>
    /// Reads the data link configuration file (DataLinkConfiguration.xml beside the assembly,
    /// shipped with it): sections of named items, e.g. the data item formats, the data providers
    /// and the converters. The file is read once, on first use.
    /// </summary>
    public static class DataLinkConfigurationManager
    {
        /// <summary>
        /// Name of the configuration file.
        /// </summary>
        public const string FileName = "DataLinkConfiguration.xml";

        private static readonly object syncRoot = new object();

        private static Dictionary<string, DataLinkConfigItems> sections;

        /// <summary>
        /// Gets an item of a section; null when the section or the item is not configured.
        /// </summary>
        public static DataLinkConfigItem GetConfigItem(string section, string name)
        {
            DataLinkConfigItems items = GetConfigItems(section);
            return items == null ? null : items.Find(name);
        }

        /// <summary>
        /// Gets the items of a section; null when the section is not configured.
        /// </summary>
        public static DataLinkConfigItems GetConfigItems(string section)
        {
            DataLinkConfigItems items;
            Sections.TryGetValue(section, out items);
            return items;
        }

        /// <summary>
        /// Gets the name of the default data provider: the one marked Default, else the first.
        /// </summary>
        public static string GetDefaultDataProvider()
        {
            DataLinkConfigItems providers = GetConfigItems(DataLinkConstants.ConfigsDataProviders);
            if (providers == null || providers.Count == 0)
            {
                return string.Empty;
            }

            DataLinkConfigItem provider = providers.Find(item => item.IsDefault) ?? providers[0];
            return provider.Name;
        }

        private static Dictionary<string, DataLinkConfigItems> Sections
        {
            get
            {
                lock (syncRoot)
                {
                    if (sections == null)
                    {
                        sections = Load(Path.Combine(Path.GetDirectoryName(new Uri(typeof(DataLinkConfigurationManager).Assembly.CodeBase).LocalPath), FileName));
                    }

                    return sections;
                }
            }
        }

        private static Dictionary<string, DataLinkConfigItems> Load(string path)
        {
            Dictionary<string, DataLinkConfigItems> result = new Dictionary<string, DataLinkConfigItems>();
            XmlDocument document = new XmlDocument();
            document.Load(path);
            foreach (XmlElement section in document.DocumentElement.SelectNodes("Section"))
            {
                DataLinkConfigItems items = new DataLinkConfigItems();
                foreach (XmlElement item in section.SelectNodes("Item"))
                {
                    items.Add(new DataLinkConfigItem
                    {
                        Name = item.GetAttribute("Name"),
                        Data = item.GetAttribute("Data"),
                        Visibility = item.GetAttribute("Visibility"),
                        BlinkSuffix = item.GetAttribute("BlinkSuffix"),
                        ColorChangeSuffix = item.GetAttribute("ColorChangeSuffix"),
                        File = item.GetAttribute("File"),
                        Design = item.GetAttribute("Design"),
                        IsDefault = string.Equals(item.GetAttribute("Default"), bool.TrueString, StringComparison.OrdinalIgnoreCase)
                    });
                }

                result[section.GetAttribute("Name")] = items;
            }

            return result;
        }
    }
}
