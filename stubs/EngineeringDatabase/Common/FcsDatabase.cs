// Stand-in for the native FCS (control custom) database object (CBKEEdaFcsDatabase): Open(file)
// opens an existing control custom file; Open(project, station) opens the station folder of a
// project (the station must be listed in STATIONS.txt) and makes that project and station the
// current ones. Each open replaces the previous one.
using System.IO;

namespace EngineeringDatabase
{
    internal sealed class FcsDatabase
    {
        /// <summary>The station last opened with Open(project, station), or null.</summary>
        public static string CurrentStation { get; private set; }

        public string OpenedPath { get; private set; }

        public uint OpenMode { get; private set; }

        public uint Open(string file, uint mode)
        {
            if (file == null)
            {
                return EdaStatus.InvalidArgument;
            }
            if (!File.Exists(file))
            {
                return EdaStatus.NotFound;
            }
            OpenedPath = Path.GetFullPath(file);
            OpenMode = mode;
            return EdaStatus.OK;
        }

        public uint Open(string project, string station, uint mode)
        {
            if (project == null || station == null)
            {
                return EdaStatus.InvalidArgument;
            }
            EngProject pjt = EngProject.Find(project);
            if (pjt == null || !pjt.HasStation(station) || !Directory.Exists(pjt.PathOf(station)))
            {
                return EdaStatus.NotFound;
            }
            EngProject.Current = pjt;
            CurrentStation = station;
            OpenedPath = pjt.PathOf(station);
            OpenMode = mode;
            return EdaStatus.OK;
        }
    }
}
