/*
 * Event data for a progress report: two unsigned counts, completed and total, set once by the
 * constructor and exposed read-only.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    public class ProgressChangedEventArgs : EventArgs
    {
        private uint completedSize;
        private uint sumSize;

        public uint CompletedSize
        {
            get
            {
                return this.completedSize;
            }
        }

        public uint SumSize
        {
            get
            {
                return this.sumSize;
            }
        }

        /// <summary>
        /// Values are stored as given, with no check that progressSize stays within totalSize.
        /// </summary>
        public ProgressChangedEventArgs(uint progressSize, uint totalSize)
        {
            this.completedSize = progressSize;
            this.sumSize = totalSize;
        }
    }
}
