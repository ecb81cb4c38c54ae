/*
 * Reads favourite colours from an XML file and hands them out one at a time. Initialize loads
 * every Color element's Name and Value into a list and resets a cursor. Each call to
 * GetNextFavoriteColor then fills the caller's object with the next entry, until none remain.
 * Initialize must run first; before it, the list is empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using System.Xml;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements
{
    /// <summary>
    /// Reads the favourite colours from an XML file of the form
    /// &lt;FavoriteColors&gt;&lt;Color Name="Red" Value="#FFFF0000" /&gt;...&lt;/FavoriteColors&gt;.
    /// A missing file gives no colours.
    /// </summary>
    public class FavoriteColorFileConfigManager : IFavoriteColorConfigManager
    {
        private readonly string filePath;

        /// <summary>
        /// Entries keep file order, and duplicate names or colours are kept as they are.
        /// </summary>
        private readonly List<KeyValuePair<string, Color>> colors = new List<KeyValuePair<string, Color>>();

        private int nextIndex;

        /// <param name="filePath">Path of the favourite colour file.</param>
        public FavoriteColorFileConfigManager(string filePath)
        {
            this.filePath = filePath;
        }

        /// <summary>
        /// Calling Initialize again re-reads the file and restarts from the first colour.
        /// </summary>
        public void Initialize()
        {
            this.colors.Clear();
            this.nextIndex = 0;

            if (!File.Exists(this.filePath))
            {
                return;
            }

            XmlDocument document = new XmlDocument();
            // Malformed XML throws here. A Value that ColorConverter cannot parse throws inside
            // the loop, and the colours added before it stay in the list.
            document.Load(this.filePath);
            // GetElementsByTagName matches Color elements at any depth under the root, not only
            // its direct children.
            foreach (XmlElement element in document.DocumentElement.GetElementsByTagName("Color"))
            {
                Color color = (Color)ColorConverter.ConvertFromString(element.GetAttribute("Value"));
                this.colors.Add(new KeyValuePair<string, Color>(element.GetAttribute("Name"), color));
            }
        }

        public bool GetNextFavoriteColor(FavoriteColorConfigData configData)
        {
            // Once the list is used up, every call returns false until Initialize runs again.
            if (this.nextIndex >= this.colors.Count)
            {
                return false;
            }

            KeyValuePair<string, Color> entry = this.colors[this.nextIndex++];
            configData.Color = entry.Value;
            configData.Name = entry.Key;
            return true;
        }
    }
}
