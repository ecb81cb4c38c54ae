// Stand-in helper for the native engineering libraries: writes the TAB-separated table files of the
// engineering project folder (read through stubs/EngineeringProject/ProjectFolder.cs).
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EngineeringDatabase
{
    internal static class TsvFile
    {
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
