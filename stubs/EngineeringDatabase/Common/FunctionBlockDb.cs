// Stand-in for the native function-block database controller (CBKEEdtEpaFBRDBCtrl): OpenFBRDB
// opens the function blocks of a station, <PJT>/<FCS>/FUNCTION_BLOCK/<DRAWING>/<TAG>.edf; the
// same project/station pair is closed by CloseFBRDB. A pair is open at most once per process.
using System.Collections.Generic;
using System.IO;

namespace EngineeringDatabase
{
    internal sealed class FunctionBlockDb
    {
        private static readonly Dictionary<string, string[]> open = new Dictionary<string, string[]>();

        public uint Open(string project, string station)
        {
            string key;
            uint status = Key(project, station, out key);
            if (status != EdaStatus.OK)
            {
                return status;
            }
            string folder = Path.Combine(key, "FUNCTION_BLOCK");
            if (!Directory.Exists(folder))
            {
                return EdaStatus.NotFound;
            }
            lock (open)
            {
                if (open.ContainsKey(key))
                {
                    return EdaStatus.AlreadyOpen;
                }
                open.Add(key, Directory.GetFiles(folder, "*.edf", SearchOption.AllDirectories));
            }
            return EdaStatus.OK;
        }

        public uint Close(string project, string station)
        {
            string key;
            uint status = Key(project, station, out key);
            if (status != EdaStatus.OK)
            {
                return status;
            }
            lock (open)
            {
                return open.Remove(key) ? EdaStatus.OK : EdaStatus.NotOpen;
            }
        }

        private static uint Key(string project, string station, out string key)
        {
            key = null;
            if (project == null || station == null)
            {
                return EdaStatus.InvalidArgument;
            }
            EngProject pjt = EngProject.Find(project);
            if (pjt == null || !pjt.HasStation(station))
            {
                return EdaStatus.NotFound;
            }
            key = pjt.PathOf(station);
            return EdaStatus.OK;
        }
    }
}
