// Stand-in for the native engineering database libraries: the project lock. A project is locked
// by at most one holder at a time within this process.
using System;
using System.Collections.Generic;
using EngineeringProject;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Locks one engineering project against other users.
    /// </summary>
    public class CBKEEdaLockWrapper
    {
        private static readonly HashSet<string> Locked = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        private string lockedProject;

        /// <summary>
        /// Fails when the project does not exist or is locked already; the reason goes to message.
        /// </summary>
        public uint LockProject(string projectName, string user, ulong messageNo, ulong detailNo, ref string message)
        {
            if (ProjectFolder.Find(projectName) == null)
            {
                message = "Project " + projectName + " does not exist.";
                return EngineeringProjectFolder.FAILED;
            }
            lock (Locked)
            {
                if (lockedProject != null || !Locked.Add(projectName))
                {
                    message = "Project " + projectName + " is locked.";
                    return EngineeringProjectFolder.FAILED;
                }
            }
            lockedProject = projectName;
            return EngineeringProjectFolder.SUCCEED;
        }

        public uint Unlock()
        {
            lock (Locked)
            {
                if (lockedProject != null)
                {
                    Locked.Remove(lockedProject);
                    lockedProject = null;
                }
            }
            return EngineeringProjectFolder.SUCCEED;
        }
    }
}
