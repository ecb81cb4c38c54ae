// Stand-in for the native engineering lock objects (CBKEEdaLock): the locks held on the current
// project are the lines of <PJT>/LOCKS.txt (lock name TAB holder), as the engineering tools leave
// them. A lock object is the project lock (PROJECT) unless its constructor names it otherwise;
// Unlock releases the last line of its name; with none held it returns NotLocked.
using System.Collections.Generic;
using EngineeringProject;

namespace EngineeringDatabase
{
    internal sealed class ProjectLocks
    {
        public string Name { get; set; } = "PROJECT";

        public uint Unlock()
        {
            EngProject project = EngProject.Current;
            if (project == null)
            {
                return EdaStatus.NoProject;
            }
            string path = project.PathOf("LOCKS.txt");
            List<string[]> locks = ProjectFolder.ReadRows(path);
            int last = locks.FindLastIndex(row => row[0] == Name);
            if (last < 0)
            {
                return EdaStatus.NotLocked;
            }
            locks.RemoveAt(last);
            TsvFile.Write(path, locks);
            return EdaStatus.OK;
        }
    }
}
