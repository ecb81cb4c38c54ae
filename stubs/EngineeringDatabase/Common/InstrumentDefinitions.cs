// Stand-in for the native instrument definitions object (CBKECSEdaInstAll): ReadFile reads the
// data items per instrument model from <PJT>/<FCS>/INSTRUMENT.tsv (instName, dataItem, dataType)
// of one station or of every listed station (null station); a null project means the current one.
using System.Collections.Generic;
using System.IO;
using EngineeringProject;

namespace EngineeringDatabase
{
    internal sealed class InstrumentDefinitions
    {
        private readonly Dictionary<string, List<string[]>> items = new Dictionary<string, List<string[]>>();

        public uint ReadFile(string project, string station)
        {
            EngProject pjt = EngProject.FindOrCurrent(project);
            if (pjt == null)
            {
                return project == null ? EdaStatus.NoProject : EdaStatus.NotFound;
            }
            List<string> stations = pjt.Stations();
            if (station != null)
            {
                if (!stations.Contains(station))
                {
                    return EdaStatus.NotFound;
                }
                stations = new List<string> { station };
            }
            items.Clear();
            bool found = false;
            foreach (string stn in stations)
            {
                string path = pjt.PathOf(stn, "INSTRUMENT.tsv");
                if (!File.Exists(path))
                {
                    continue;
                }
                found = true;
                foreach (string[] row in ProjectFolder.ReadRows(path))
                {
                    List<string[]> list;
                    if (!items.TryGetValue(row[0], out list))
                    {
                        list = new List<string[]>();
                        items.Add(row[0], list);
                    }
                    list.Add(row);
                }
            }
            return found ? EdaStatus.OK : EdaStatus.NotFound;
        }
    }
}
