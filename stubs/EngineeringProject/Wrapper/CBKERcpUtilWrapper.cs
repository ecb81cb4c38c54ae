// Stand-in for the native recipe database libraries: recipe group details, read from the field
// COMMENT of <recipe group folder>/RcpGroup.edf (stubs/EngineeringProject/LAYOUT.md).
using System.IO;
using EngineeringProject;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Recipe database utilities.
    /// </summary>
    public static class CBKERcpUtilWrapper
    {
        public static uint GetRecipeGroupInfo(string recipeGroupPath, ref BKERcpGroupDetail detail)
        {
            string file = string.IsNullOrEmpty(recipeGroupPath) ? null : Path.Combine(recipeGroupPath, "RcpGroup.edf");
            if (file == null || !File.Exists(file))
            {
                return EngineeringProjectFolder.FAILED;
            }
            detail = new BKERcpGroupDetail();
            detail.Comment = EdfFile.Read(file).Field("COMMENT", string.Empty);
            return EngineeringProjectFolder.SUCCEED;
        }
    }
}
