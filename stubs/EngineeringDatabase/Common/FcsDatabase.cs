// Stand-in for the native FCS (control custom) database object (CBKEEdaFcsDatabase): Open(file)
// opens an existing control custom file; Open(project, station) opens the station folder of a
// project (the station must be listed in STATIONS.txt) and makes that project and station the
// current ones. The open mode is not used.
using System.IO;

namespace EngineeringDatabase
{
    internal sealed class FcsDatabase
    {
        /// <summary>The station last opened with Open(project, station), or null.</summary>
        public static string CurrentStation { get; private set; }

        public uint Open(string file)
        {
            if (file == null)
            {
                return EdaStatus.InvalidArgument;
            }
            if (!File.Exists(file))
            {
                return EdaStatus.NotFound;
            }
            return EdaStatus.OK;
        }

        public uint Open(string project, string station)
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
            return EdaStatus.OK;
        }
    }
}
