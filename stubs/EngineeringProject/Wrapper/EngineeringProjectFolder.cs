// Stand-in for the native engineering database libraries (the project file system and its
// registry of projects). It reads the plain folder described in stubs/EngineeringProject/LAYOUT.md
// through the shared stubs/EngineeringProject/ProjectFolder.cs.
using System;
using System.Collections.Generic;
using System.IO;
using EngineeringProject;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Finds the folders and reads the plain files of an engineering project.
    /// </summary>
    internal static class EngineeringProjectFolder
    {
        public const uint SUCCEED = 0;
        public const uint FAILED = 0x80000001;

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
            foreach (string line in ProjectFolder.ReadLines(Path.Combine(projectPath, "STATIONS.txt")))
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
