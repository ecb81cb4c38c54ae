/*
 * Gives the SFC classes a process-database connection that adds nothing to PdbhCommon; each
 * constructor opens the connection through the base class.
 */
using System;
using System.Threading;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.BKHCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
    /// <summary>
    /// The process-database connection of the SFC classes.
    /// </summary>
    public class PdbhSfcCommon : PdbhCommon
    {
        /// <summary>
        /// Passes every argument unchanged to the base constructor, which opens the connection at
        /// once.
        /// </summary>
        public PdbhSfcCommon(String projectName, Int32 readMax, EventWaitHandle hEvent)
            : base(projectName, readMax, hEvent)
        {
        }

        /// <summary>
        /// With no initializer, the base parameterless constructor runs, so this opens with a null
        /// project, 0 records and no event.
        /// </summary>
        public PdbhSfcCommon()
        {
        }
    }
}
