// Stand-in for the native engineering database libraries: the matrices of a project, the files
// <project>/Common/MATRIX/<name>.edf (field MODE=SIGNAL for signal matrices;
// stubs/EngineeringProject/LAYOUT.md).
using System.Collections.Generic;
using System.IO;
using EngineeringProject;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Lists the matrices of one engineering project.
    /// </summary>
    public class CBKEMatrixEpaWrapper
    {
        private string projectPath;

        public uint InitProject(string projectName)
        {
            projectPath = ProjectFolder.Find(projectName);
            return projectPath == null ? EngineeringProjectFolder.FAILED : EngineeringProjectFolder.SUCCEED;
        }

        public uint GetMatrixList(ref string[] matrixNames, MatrixMode mode)
        {
            if (projectPath == null)
            {
                return EngineeringProjectFolder.FAILED;
            }
            string folder = Path.Combine(projectPath, "Common", "MATRIX");
            List<string> found = new List<string>();
            foreach (string name in EngineeringProjectFolder.ItemNames(folder))
            {
                if (mode == MatrixMode.All
                    || EdfFile.Read(Path.Combine(folder, name + ".edf")).Field("MODE", string.Empty).ToUpperInvariant() == "SIGNAL")
                {
                    found.Add(name);
                }
            }
            matrixNames = found.ToArray();
            return EngineeringProjectFolder.SUCCEED;
        }
    }
}
