// Stand-in for the native project attribute file (CFileProjectAtr): the current project's
// <PJT>/PJTATTR.edf, field REVISION_UP = 1 while the project is being revised.
using EngineeringProject;

namespace EngineeringDatabase
{
    internal static class ProjectAttributes
    {
        public static bool IsRevisionUp()
        {
            EngProject pjt = EngProject.Current;
            EdfFile edf = pjt == null ? null : EdfFile.Read(pjt.PathOf("PJTATTR.edf"));
            return edf != null && edf.Field("REVISION_UP", "0") == "1";
        }
    }
}
