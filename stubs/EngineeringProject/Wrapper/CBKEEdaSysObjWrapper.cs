// Stand-in for the native engineering database libraries: the system objects (stations) of a
// project, read from STATIONS.txt (stubs/EngineeringProject/LAYOUT.md).
using EngineeringProject;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Lists the stations of one engineering project.
    /// </summary>
    public class CBKEEdaSysObjWrapper
    {
        private string projectPath;

        public uint Init(string projectName)
        {
            projectPath = ProjectFolder.Find(projectName);
            return projectPath == null ? EngineeringProjectFolder.FAILED : EngineeringProjectFolder.SUCCEED;
        }

        public uint FCSList(ref string[] stationNames)
        {
            if (projectPath == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            stationNames = EngineeringProjectFolder.Stations(projectPath);
            return EngineeringProjectFolder.SUCCEED;
        }
    }
}
