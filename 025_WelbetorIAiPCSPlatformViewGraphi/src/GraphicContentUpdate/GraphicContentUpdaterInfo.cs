/*
 * Keeps an updater's values in a dictionary keyed by name and reads them back by type, so asking
 * for the wrong type is a miss rather than a cast error.
 */
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.GraphicContentUpdate
{
    /// <summary>
    /// Holds the named values ("Canvas", "Components") a graphic content updater works on.
    /// </summary>
    public class GraphicContentUpdaterInfo : IGraphicContentUpdaterInfo
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetValue<T>(string name, T value)
        {
            // Assigning through the indexer overwrites an existing name, so the last value set
            // wins.
            values[name] = value;
        }

        public bool TryGetValue<T>(string name, out T value)
        {
            object stored;
            // A stored null fails the is test and reads back as missing.
            if (values.TryGetValue(name, out stored) && stored is T)
            {
                value = (T)stored;
                return true;
            }
            value = default(T);
            return false;
        }
    }
}
