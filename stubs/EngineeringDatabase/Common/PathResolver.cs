// Stand-in for the native engineering path resolver (CBKEFilePath): InitProject roots it at a
// project folder; system files resolve to <PJT>/Common/SYSTEM/<type>.edf, BCVO folders of a
// station to <PJT>/<station>/BCVO/<sub-menu key>[/<tag file type>] (the station must be listed).
namespace EngineeringDatabase
{
    internal sealed class PathResolver
    {
        private EngProject project;

        public uint InitProject(string name)
        {
            if (name == null)
            {
                return EdaStatus.InvalidArgument;
            }
            EngProject pjt = EngProject.Open(name);
            if (pjt == null)
            {
                return EdaStatus.NotFound;
            }
            project = pjt;
            return EdaStatus.OK;
        }

        public uint SystemFilePath(string type, out string path)
        {
            path = null;
            if (project == null)
            {
                return EdaStatus.NotInitialized;
            }
            if (string.IsNullOrEmpty(type))
            {
                return EdaStatus.InvalidArgument;
            }
            path = project.PathOf("Common", "SYSTEM", type + ".edf");
            return EdaStatus.OK;
        }

        public uint BcvoFilePath(string station, string subMenu, string tagFileType, out string path)
        {
            path = null;
            if (project == null)
            {
                return EdaStatus.NotInitialized;
            }
            if (!project.HasStation(station) || string.IsNullOrEmpty(subMenu))
            {
                return EdaStatus.NotFound;
            }
            path = tagFileType == null ? project.PathOf(station, "BCVO", subMenu) : project.PathOf(station, "BCVO", subMenu, tagFileType);
            return EdaStatus.OK;
        }
    }
}
