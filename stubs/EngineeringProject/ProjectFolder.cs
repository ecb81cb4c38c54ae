// Stand-in helper for the native engineering libraries (parts 003, 004, 010, 011) and the station
// runtime's trend definitions (part 001): finds an engineering project folder through the
// registry value TOP and reads its table files
// (stubs/EngineeringProject/LAYOUT.md: blank lines and lines starting with '#' skipped, TAB rows).
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace EngineeringProject
{
    /// <summary>
    /// Finds the folder and reads the plain table files of an engineering project.
    /// </summary>
    internal static class ProjectFolder
    {
        /// <summary>
        /// The folder &lt;TOP&gt;/eng/BKProject/&lt;name&gt; of a project, TOP being the registry value
        /// HKLM\SOFTWARE\WELBETOR\CS3K\COMMON TOP (the installation root), or null when there is no such folder.
        /// </summary>
        public static string Find(string projectName)
        {
            string top;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WELBETOR\\CS3K\\COMMON", false))
            {
                top = key == null ? null : key.GetValue("TOP") as string;
            }
            if (string.IsNullOrEmpty(top) || string.IsNullOrEmpty(projectName))
            {
                return null;
            }
            string path = Path.Combine(top, "eng", "BKProject", projectName);
            return Directory.Exists(path) ? path : null;
        }

        /// <summary>
        /// The lines of a text file without blank and comment lines; an absent file has none.
        /// </summary>
        public static List<string> ReadLines(string file)
        {
            List<string> lines = new List<string>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string trimmed = line.Trim();
                    if (trimmed.Length > 0 && !trimmed.StartsWith("#"))
                    {
                        lines.Add(line);
                    }
                }
            }
            return lines;
        }

        /// <summary>
        /// The TAB-separated rows of a table file.
        /// </summary>
        public static List<string[]> ReadRows(string file)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string line in ReadLines(file))
            {
                rows.Add(line.Split('\t'));
            }
            return rows;
        }
    }
}
