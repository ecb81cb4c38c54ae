// Stand-in for the native function-block database controller (CBKEEdtEpaFBRDBCtrl): OpenFBRDB
// opens the function blocks of a station, <PJT>/<FCS>/FUNCTION_BLOCK/<DRAWING>/<TAG>.edf; the
// same project/station pair is closed by CloseFBRDB, and the controller's destructor closes the
// pairs it opened and left open. A pair is open at most once per process.
using System.Collections.Generic;
using System.IO;

namespace EngineeringDatabase
{
    internal sealed class FunctionBlockDb
    {
        private static readonly Dictionary<string, FunctionBlockDb> open = new Dictionary<string, FunctionBlockDb>();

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
                open.Add(key, this);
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

        /// <summary>Closes the pairs this controller opened (the controller's destructor).</summary>
        public void CloseAll()
        {
            lock (open)
            {
                foreach (string key in new List<string>(open.Keys))
                {
                    if (open[key] == this)
                    {
                        open.Remove(key);
                    }
                }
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
