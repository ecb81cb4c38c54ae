// Stand-in for the native EDA item-file reader: parses the plain `.edf` format of
// stubs/EngineeringProject/LAYOUT.md ([FIELDS] NAME=VALUE, [HISR] text, other sections TAB rows).
using System;
using System.Collections.Generic;
using System.IO;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// One item file read into its sections.
    /// </summary>
    internal class EdfFile
    {
        private readonly Dictionary<string, List<string>> sections = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public EdfFile(string path)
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

        public bool HasSection(string name)
        {
            return sections.ContainsKey(name);
        }

        public List<string> Section(string name)
        {
            List<string> lines;
            return sections.TryGetValue(name, out lines) ? lines : new List<string>();
        }

        public List<string[]> Rows(string name)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string line in Section(name))
            {
                rows.Add(line.Split('\t'));
            }
            return rows;
        }

        public string Field(string name)
        {
            string value;
            return fields.TryGetValue(name, out value) ? value : string.Empty;
        }

        public bool HasField(string name)
        {
            return fields.ContainsKey(name);
        }
    }
}
