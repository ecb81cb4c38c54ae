// Stand-in for the native engineering database libraries (the project file system and its
// registry of projects). It reads the plain folder described in stubs/EngineeringProject/LAYOUT.md.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Finds the folders and reads the plain files of an engineering project.
    /// </summary>
    internal static class EngineeringProjectFolder
    {
        public const uint SUCCEED = 0;
        public const uint FAILED = 0x80000001;

        /// <summary>
        /// The installation root: registry HKLM\SOFTWARE\WELBETOR\CS3K\COMMON, value TOP.
        /// </summary>
        public static string TopPath()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WELBETOR\\CS3K\\COMMON", false))
            {
                return key == null ? null : key.GetValue("TOP") as string;
            }
        }

        /// <summary>
        /// The folder of an engineering project, or null when the name is not a project.
        /// </summary>
        public static string ProjectPath(string projectName)
        {
            string top = TopPath();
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

        public static string Column(string[] row, int index)
        {
            return index < row.Length ? row[index].Trim() : string.Empty;
        }

        public static int IntColumn(string[] row, int index)
        {
            int value;
            return int.TryParse(Column(row, index), out value) ? value : 0;
        }

        public static string[] Stations(string projectPath)
        {
            List<string> stations = new List<string>();
            foreach (string line in ReadLines(Path.Combine(projectPath, "STATIONS.txt")))
            {
                stations.Add(line.Trim());
            }
            return stations.ToArray();
        }

        /// <summary>
        /// Names (file names without ".edf") of the item files directly in a folder, sorted.
        /// </summary>
        public static List<string> ItemNames(string folder)
        {
            List<string> names = new List<string>();
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.edf"))
                {
                    names.Add(Path.GetFileNameWithoutExtension(file));
                }
            }
            names.Sort(StringComparer.Ordinal);
            return names;
        }
    }
}
