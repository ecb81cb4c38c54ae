using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
    /// <summary>
    /// Native request and answer records of the process database.
    /// </summary>
    public class PdbhManagementInformationCommon
    {
        /// <summary>
        /// One read request: three ANSI name pointers (plant, tag, item), then the two element
        /// numbers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct _PdReadReq
        {
            public IntPtr plantName;
            public IntPtr tagName;
            public IntPtr itemName;
            public UInt16 elmno1;
            public UInt16 elmno2;
        }

        /// <summary>
        /// One answer of a process read; its fields belong to the read methods, which are not in
        /// this build.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct _PdPrcsAns
        {
        }
    }
}
