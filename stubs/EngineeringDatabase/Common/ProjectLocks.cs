// Stand-in for the native engineering lock objects (CBKEEdaLock): the locks held on the current
// project are the lines of <PJT>/LOCKS.txt (lock name TAB holder), as the engineering tools leave
// them. Unlock releases the lock taken last; with none held it returns NotLocked.
using System.Collections.Generic;
using EngineeringProject;

namespace EngineeringDatabase
{
    internal sealed class ProjectLocks
    {
        public uint Unlock()
        {
            EngProject project = EngProject.Current;
            if (project == null)
            {
                return EdaStatus.NoProject;
            }
            string path = project.PathOf("LOCKS.txt");
            List<string[]> locks = ProjectFolder.ReadRows(path);
            if (locks.Count == 0)
            {
                return EdaStatus.NotLocked;
            }
            locks.RemoveAt(locks.Count - 1);
            TsvFile.Write(path, locks);
            return EdaStatus.OK;
        }
    }
}
