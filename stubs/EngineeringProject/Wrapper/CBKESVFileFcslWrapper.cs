// Stand-in for the native engineering database libraries: the station settings file, of which
// the matrices assigned to the station are read from <project>/<station>/MATRIX.txt
// (stubs/EngineeringProject/LAYOUT.md).
using System.Collections.Generic;
using System.IO;
using EngineeringProject;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Reads the settings of one station.
    /// </summary>
    public class CBKESVFileFcslWrapper
    {
        private string stationPath;

        public uint Init(string projectName, string stationName, int mode)
        {
            string projectPath = ProjectFolder.Find(projectName);
            if (projectPath == null || string.IsNullOrEmpty(stationName) || !Directory.Exists(Path.Combine(projectPath, stationName)))
            {
                return EngineeringProjectFolder.FAILED;
            }
            stationPath = Path.Combine(projectPath, stationName);
            return EngineeringProjectFolder.SUCCEED;
        }

        public uint GetFcslMatrixProperty(ref List<string> matrixNames)
        {
            if (stationPath == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            matrixNames = new List<string>();
            foreach (string line in ProjectFolder.ReadLines(Path.Combine(stationPath, "MATRIX.txt")))
            {
                matrixNames.Add(line.Trim());
            }
            return EngineeringProjectFolder.SUCCEED;
        }

        public uint Exit()
        {
            stationPath = null;
            return EngineeringProjectFolder.SUCCEED;
        }
    }
}
