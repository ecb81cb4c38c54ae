// Stand-in helper for the native engineering libraries (parts 003, 004, 010, 011): one EDF item file
// of the engineering project folder (stubs/EngineeringProject/LAYOUT.md: [SECTION] lines; [FIELDS]
// holds NAME=VALUE lines, [HISR] text as is, other sections TAB rows).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace EngineeringProject
{
    /// <summary>
    /// One item file read into its sections.
    /// </summary>
    internal sealed class EdfFile
    {
        private readonly Dictionary<string, List<string>> sections = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private EdfFile(string path)
        {
            Path = path;
            List<string> current = null;
            bool isText = false;
            foreach (string line in File.ReadAllLines(path))
            {
                string trimmed = line.Trim();
                if (trimmed.Length > 2 && trimmed.StartsWith("[") && trimmed.EndsWith("]"))
                {
                    current = new List<string>();
                    sections[trimmed.Substring(1, trimmed.Length - 2)] = current;
                    isText = string.Equals(trimmed, "[HISR]", StringComparison.OrdinalIgnoreCase);
                }
                else if (current != null && trimmed.Length > 0 && (isText || !trimmed.StartsWith("#")))
                {
                    current.Add(line);
                }
            }
            foreach (string line in Section("FIELDS"))
            {
                int equal = line.IndexOf('=');
                if (equal > 0)
                {
                    fields[line.Substring(0, equal).Trim()] = line.Substring(equal + 1).Trim();
                }
            }
        }

        public string Path { get; private set; }

        /// <summary>Reads a file, or returns null if it does not exist.</summary>
        public static EdfFile Read(string path)
        {
            return File.Exists(path) ? new EdfFile(path) : null;
        }

        public bool HasSection(string name)
        {
            return sections.ContainsKey(name);
        }

        public List<string> Section(string name)
        {
            List<string> lines;
            return sections.TryGetValue(name, out lines) ? lines : new List<string>();
        }

        /// <summary>The rows of a section (none when absent).</summary>
        public List<string[]> Rows(string name)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string line in Section(name))
            {
                rows.Add(line.Split('\t'));
            }
            return rows;
        }

        /// <summary>A field's value, or the given default when the field is absent.</summary>
        public string Field(string name, string otherwise)
        {
            string value;
            return fields.TryGetValue(name, out value) ? value : otherwise;
        }

        /// <summary>A field read as a number, or the default when absent or not a number.</summary>
        public double Number(string name, double otherwise)
        {
            double value;
            return double.TryParse(Field(name, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : otherwise;
        }
    }
}
