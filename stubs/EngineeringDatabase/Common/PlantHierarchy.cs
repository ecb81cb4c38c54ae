// Stand-in for the native plant hierarchy object (CBKEEdaPlantClass): Open reads the project's
// <PJT>/PLANT.tsv (plant number, parent number (0 = top), plant name, plant type); every parent
// must be a plant of the file. Close releases it. The open mode is not used.
using System.Collections.Generic;
using System.IO;
using EngineeringProject;

namespace EngineeringDatabase
{
    internal sealed class PlantHierarchy
    {
        private List<string[]> plants;

        public uint Open(string project)
        {
            if (plants != null)
            {
                return EdaStatus.AlreadyOpen;
            }
            EngProject pjt = EngProject.Open(project);
            if (pjt == null || !File.Exists(pjt.PathOf("PLANT.tsv")))
            {
                return EdaStatus.NotFound;
            }
            List<string[]> rows = ProjectFolder.ReadRows(pjt.PathOf("PLANT.tsv"));
            HashSet<string> numbers = new HashSet<string>();
            foreach (string[] row in rows)
            {
                numbers.Add(row[0]);
            }
            foreach (string[] row in rows)
            {
                if (row.Length < 3 || (row[1] != "0" && !numbers.Contains(row[1])))
                {
                    return EdaStatus.NoInfo;
                }
            }
            plants = rows;
            return EdaStatus.OK;
        }

        public uint Close()
        {
            if (plants == null)
            {
                return EdaStatus.NotOpen;
            }
            plants = null;
            return EdaStatus.OK;
        }
    }
}
