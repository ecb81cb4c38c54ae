using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.BKEFcsMatrixEpa
{
    public partial class ChxBKEFcsMatrixEpa
    {
        /// <summary>
        /// Reads the block-status and status-change table numbers of a matrix from the given file
        /// type. The numbers are set only when the native status is 0, which is returned unchanged;
        /// a null matrix name passes a null pointer.
        /// </summary>
        private unsafe uint GetTableNumberByMatrix(BKE_ENUM_MTXEPA_FTYPE fileType, string pszMatrix, ref ushort blkStsTbl, ref ushort stsChgTbl)
        {
            IntPtr matrix = IntPtr.Zero;
            if (pszMatrix != null)
            {
                matrix = Marshal.StringToHGlobalAnsi(pszMatrix);
            }
            ushort blkSts = 0;
            ushort stsChg = 0;
            uint result = Module1.CBKEFcsMatrixEpa_GetTableNumberByMatrix(this.matrixEpa, (int)fileType, (sbyte*)matrix.ToPointer(), &blkSts, &stsChg);
            Marshal.FreeHGlobal(matrix);
            if (result == 0)
            {
                blkStsTbl = blkSts;
                stsChgTbl = stsChg;
            }
            return result;
        }

        /// <summary>
        /// Runs the native destructor and frees the block; clearing the field makes a second call
        /// do nothing.
        /// </summary>
        private unsafe void Deinitialize()
        {
            CBKEFcsMatrixEpa* ptr = this.matrixEpa;
            if (ptr != null)
            {
                Module1.CBKEFcsMatrixEpa_Destructor(ptr);
                Module1.OperatorDelete(ptr);
                this.matrixEpa = null;
            }
        }
    }
}
