// Stand-in for the native engineering database libraries: the file paths of an engineering
// project (layout in stubs/EngineeringProject/LAYOUT.md).
using EngineeringProject;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Makes the paths of the files of one engineering project from the names given, whether or not
    /// the file exists; fails only when there is no project.
    /// </summary>
    public class CBKEFilePathWrapper
    {
        private string projectPath;

        public uint InitProject(string projectName)
        {
            projectPath = ProjectFolder.Find(projectName);
            return projectPath == null ? EngineeringProjectFolder.FAILED : EngineeringProjectFolder.SUCCEED;
        }

        /// <summary>
        /// The tag database of the project: the project folder, whose function block files make the tag table.
        /// </summary>
        public uint GetSystemTagRefPath(ref string path)
        {
            if (projectPath == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            path = projectPath;
            return EngineeringProjectFolder.SUCCEED;
        }

        public uint GetFCSEngRefPath(string stationName, ref string path)
        {
            return Make(ref path, stationName, "ENGREF.tsv");
        }

        public uint GetFCSBlockPathByName(string stationName, string drawingName, string tagName, ref string path)
        {
            return Make(ref path, stationName, "FUNCTION_BLOCK", System.IO.Path.GetFileNameWithoutExtension(drawingName), tagName + ".edf");
        }

        public uint GetFCSSeqLibSebolFncPath(string stationName, string name, ref string path)
        {
            return SeqLibPath(stationName, "SEBOL_USER_FUNCTION", name, ref path);
        }

        public uint GetFCSSeqLibSfcSeqPath(string stationName, string name, ref string path)
        {
            return SeqLibPath(stationName, "SFC_SEQUENCE", name, ref path);
        }

        public uint GetFCSSeqLibUnitProcPath(string stationName, string name, ref string path)
        {
            return SeqLibPath(stationName, "UNIT_PROCEDURE", name, ref path);
        }

        /// <summary>
        /// The project's SEBOL include folder, or a file in it when a name is given.
        /// </summary>
        public uint GetSebolIncludePath(string name, ref string path)
        {
            return string.IsNullOrEmpty(name)
                ? Make(ref path, "Common", "SEBOL", "INCLUDE")
                : Make(ref path, "Common", "SEBOL", "INCLUDE", name);
        }

        public uint GetSystemBatchCommonPath(uint fileNumber, ref string path)
        {
            return Make(ref path, "Batch", "COMMON", fileNumber + ".edf");
        }

        public uint GetSystemBatchRGPath(uint recipeGroupNo, string fileName, ref string path)
        {
            return Make(ref path, "Batch", "RG" + recipeGroupNo, fileName);
        }

        private uint SeqLibPath(string stationName, string kind, string name, ref string path)
        {
            return string.IsNullOrEmpty(name)
                ? Make(ref path, stationName, "SEQ_LIBRARY", kind)
                : Make(ref path, stationName, "SEQ_LIBRARY", kind, name + ".edf");
        }

        private uint Make(ref string path, params string[] parts)
        {
            if (projectPath == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            path = System.IO.Path.Combine(projectPath, System.IO.Path.Combine(System.Array.ConvertAll(parts, part => part ?? string.Empty)));
            return EngineeringProjectFolder.SUCCEED;
        }
    }
}
