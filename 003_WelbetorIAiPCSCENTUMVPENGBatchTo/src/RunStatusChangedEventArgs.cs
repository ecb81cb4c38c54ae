#region Using directives

using System;

#endregion

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Event argument when run status changed.
    /// </summary>
    public class RunStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The status is fixed at construction and is only exposed read-only, so every listener
        /// sees the same value.
        /// </summary>
        private RunStatus runStatus;

        /// <summary>
        /// Run status.
        /// </summary>
        public RunStatus RunStatus
        {
            get
            {
                return this.runStatus;
            }
        }

        /// <summary>
        /// Construct event arguments.
        /// </summary>
        /// <param name="status">Run status</param>
        public RunStatusChangedEventArgs(RunStatus status)
        {
            this.runStatus = status;
        }
    }
}
