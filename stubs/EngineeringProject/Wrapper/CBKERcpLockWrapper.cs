// Stand-in for the native recipe database libraries: the recipe project lock. A project is locked
// by at most one holder at a time within this process.
using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Locks one recipe project against other users.
    /// </summary>
    public class CBKERcpLockWrapper
    {
        private static readonly HashSet<string> Locked = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        private string lockedProject;

        /// <summary>
        /// Fails when the recipe project is locked already; the reason goes to message.
        /// </summary>
        public uint LockProject(string projectName, ulong messageNo, ref string message, ref string detail)
        {
            lock (Locked)
            {
                if (lockedProject != null || !Locked.Add(projectName))
                {
                    message = "Recipe project " + projectName + " is locked.";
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
