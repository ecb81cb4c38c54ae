// Stand-in for the native engineering libraries: the engineering project they work on. A project
// is a plain folder laid out as stubs/EngineeringProject/LAYOUT.md describes (this stand-in's
// additions: stubs/EngineeringDatabase/LAYOUT.md). A name that is not an existing folder is looked
// up as <TOP>/eng/BKProject/<name> (stubs/EngineeringProject/ProjectFolder.cs). The project a call
// last opened is the current one for calls that name none.
using System;
using System.Collections.Generic;
using System.IO;
using EngineeringProject;

namespace EngineeringDatabase
{
    internal sealed class EngProject
    {
        private static EngProject current;

        public EngProject(string folder)
        {
            Folder = Path.GetFullPath(folder);
        }

        /// <summary>The project folder.</summary>
        public string Folder { get; private set; }

        /// <summary>The project name (the folder's name).</summary>
        public string Name
        {
            get { return Path.GetFileName(Folder.TrimEnd(Path.DirectorySeparatorChar)); }
        }

        /// <summary>The project last opened in this process, or null.</summary>
        public static EngProject Current
        {
            get { return current; }
            set { current = value; }
        }

        /// <summary>The project a name or folder path stands for, or null if there is no such folder.</summary>
        public static EngProject Find(string nameOrFolder)
        {
            if (string.IsNullOrEmpty(nameOrFolder))
            {
                return null;
            }
            if (Directory.Exists(nameOrFolder))
            {
                return new EngProject(nameOrFolder);
            }
            string folder = ProjectFolder.Find(nameOrFolder);
            return folder == null ? null : new EngProject(folder);
        }

        /// <summary>Finds a project and makes it the current one.</summary>
        public static EngProject Open(string nameOrFolder)
        {
            EngProject project = Find(nameOrFolder);
            if (project != null)
            {
                current = project;
            }
            return project;
        }

        /// <summary>The named project, or the current one when no name is given.</summary>
        public static EngProject FindOrCurrent(string nameOrFolder)
        {
            return nameOrFolder == null ? current : Open(nameOrFolder);
        }

        /// <summary>A path inside the project folder.</summary>
        public string PathOf(params string[] parts)
        {
            string path = Folder;
            foreach (string part in parts)
            {
                path = Path.Combine(path, part);
            }
            return path;
        }

        /// <summary>The stations listed in STATIONS.txt.</summary>
        public List<string> Stations()
        {
            List<string> stations = new List<string>();
            foreach (string[] row in ProjectFolder.ReadRows(PathOf("STATIONS.txt")))
            {
                stations.Add(row[0]);
            }
            return stations;
        }

        public bool HasStation(string station)
        {
            return station != null && Stations().Contains(station);
        }
    }
}
