// Stand-in helper for the native engineering libraries: an EDF item file of the engineering project
// folder (INI-like: [SECTION] lines; [FIELDS] holds NAME=VALUE lines, other sections TAB rows).
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EngineeringDatabase
{
    internal sealed class EdfFile
    {
        private readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        private readonly Dictionary<string, List<string[]>> sections = new Dictionary<string, List<string[]>>();

        private EdfFile()
        {
        }

        /// <summary>Reads a file, or returns null if it does not exist.</summary>
        public static EdfFile Read(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            EdfFile edf = new EdfFile();
            string section = string.Empty;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.TrimEnd().EndsWith("]"))
                {
                    section = line.Trim().Trim('[', ']').ToUpperInvariant();
                    continue;
                }
                if (section == "FIELDS")
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        edf.fields[line.Substring(0, eq).Trim().ToUpperInvariant()] = line.Substring(eq + 1).Trim();
                    }
                    continue;
                }
                List<string[]> rows;
                if (!edf.sections.TryGetValue(section, out rows))
                {
                    rows = new List<string[]>();
                    edf.sections.Add(section, rows);
                }
                rows.Add(line.Split('\t'));
            }
            return edf;
        }

        /// <summary>A field's value, or the given default when the field is absent.</summary>
        public string Field(string name, string otherwise)
        {
            string value;
            return fields.TryGetValue(name.ToUpperInvariant(), out value) ? value : otherwise;
        }

        /// <summary>A field read as a number, or the default when absent or not a number.</summary>
        public double Number(string name, double otherwise)
        {
            double value;
            return double.TryParse(Field(name, null), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : otherwise;
        }

        /// <summary>The rows of a section (none when absent).</summary>
        public List<string[]> Rows(string section)
        {
            List<string[]> rows;
            return sections.TryGetValue(section.ToUpperInvariant(), out rows) ? rows : new List<string[]>();
        }
    }
}
