/*
 * Declares a disposable interface to assign drawings manually or automatically, read back the
 * assigned drawing number and GUID, build an EDF file and fetch the last error text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.BKEEdtCtlDrw
{
    public interface IChxBKEEdtCtlDrwAccessor : IDisposable
    {
        /// <summary>
        /// Each method's bool return is marshalled as a one-byte value (U1) rather than the default
        /// four-byte Win32 BOOL when it crosses to unmanaged code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool ManaualAssign(string strPjtName, string strPjtGuid, string strFcsName, string strChxPath, List<string> detailList, out string apmComMsg);

        [return: MarshalAs(UnmanagedType.U1)]
        bool AutoAssign(string strPjtName, string strPjtGuid, string strFcsName, string strChxPath, List<string> drawingList, List<string> appGuidList, out string info, out string apmComMsg);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetAssignResult(out string drawingNo, out string apmGuid);

        [return: MarshalAs(UnmanagedType.U1)]
        bool MakeEdfFile(string strModuleFilePath, string strOutputFolder, string strModuleName, string strWorkPath);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetLastError(out string detailError);
    }
}
