using System;
using System.Linq;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    /// <summary>
    /// Custom information that a component keeps in its Tag text, as entries after the user's own
    /// text: each entry is "key=value", or the value alone when it has no key, and entries are
    /// separated by <see cref="EntrySeparator"/>.
    /// </summary>
    public static class ComponentCustomInfoFormatter
    {
        /// <summary>Separates the entries in the tag text.</summary>
        public const char EntrySeparator = ';';

        /// <summary>Separates the key from the value in an entry.</summary>
        public const char KeyValueSeparator = '=';

        /// <summary>True when an entry of the tag has the given value.</summary>
        public static bool ContainsCustomInfoValue(string tag, string value)
        {
            if (string.IsNullOrEmpty(tag))
            {
                return false;
            }

            return tag.Split(EntrySeparator)
                      .Select(entry => entry.Substring(entry.IndexOf(KeyValueSeparator) + 1))
                      .Contains(value);
        }

        /// <summary>
        /// Returns the tag with an entry for the key and value appended. With
        /// <paramref name="isUnique"/>, a tag that already has an entry of the value is returned as
        /// it is.
        /// </summary>
        public static string AppendCustomInfo(string tag, string key, string value, bool isUnique)
        {
            string source = tag ?? string.Empty;
            if (isUnique && ContainsCustomInfoValue(source, value))
            {
                return source;
            }

            string entry = string.IsNullOrEmpty(key) ? value : key + KeyValueSeparator + value;
            return source.Length == 0 ? entry : source + EntrySeparator + entry;
        }
    }
}
