// Stand-in helper for the native engineering libraries: the TAB-separated table files of the
// engineering project folder (blank lines and lines starting with '#' are skipped).
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EngineeringDatabase
{
    internal static class TsvFile
    {
        /// <summary>The rows of a file; an absent file has none.</summary>
        public static List<string[]> Read(string path)
        {
            List<string[]> rows = new List<string[]>();
            if (!File.Exists(path))
            {
                return rows;
            }
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                rows.Add(line.Split('\t'));
            }
            return rows;
        }

        public static void Write(string path, List<string[]> rows)
        {
            List<string> lines = new List<string>();
            foreach (string[] row in rows)
            {
                lines.Add(string.Join("\t", row));
            }
            File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
        }

        public static void Append(string path, params string[] row)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.AppendAllText(path, string.Join("\t", row) + "\n", new UTF8Encoding(false));
        }
    }
}
