using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    public unsafe partial class VPBKEFilePath
    {
        /// <summary>
        /// Longest path the native resolver writes back, terminator included.
        /// </summary>
        private const int PathBufferSize = 1024;

        /// <summary>
        /// Gets the path of a BCVO folder of a station. The strings go to the native resolver as
        /// ANSI (null as a null pointer); the path is set only when the native status is 0, which
        /// is returned unchanged.
        /// </summary>
        public uint GetBCVOFilePath(string pszStnName, int nIndex, string pszSubMenuName, string pszTagFileType, ref string pstrPath, int nFlags)
        {
            IntPtr stnName = pszStnName != null ? Marshal.StringToHGlobalAnsi(pszStnName) : IntPtr.Zero;
            IntPtr subMenuName = pszSubMenuName != null ? Marshal.StringToHGlobalAnsi(pszSubMenuName) : IntPtr.Zero;
            IntPtr tagFileType = pszTagFileType != null ? Marshal.StringToHGlobalAnsi(pszTagFileType) : IntPtr.Zero;
            sbyte* buffer = stackalloc sbyte[PathBufferSize];
            buffer[0] = 0;
            uint result = Module1.CBKEFilePath_GetBCVOFilePath(filePath, (sbyte*)stnName.ToPointer(), nIndex, (sbyte*)subMenuName.ToPointer(), (sbyte*)tagFileType.ToPointer(), buffer, PathBufferSize, nFlags);
            Marshal.FreeHGlobal(stnName);
            Marshal.FreeHGlobal(subMenuName);
            Marshal.FreeHGlobal(tagFileType);
            if (result == 0)
            {
                pstrPath = new string(buffer);
            }
            return result;
        }

        /// <summary>
        /// Gets the path of a system file by its type key; the path is set only when the native
        /// status is 0, which is returned unchanged.
        /// </summary>
        public uint GetSystemFilePath(string pszType, ref string pstrPath)
        {
            IntPtr type = pszType != null ? Marshal.StringToHGlobalAnsi(pszType) : IntPtr.Zero;
            sbyte* buffer = stackalloc sbyte[PathBufferSize];
            buffer[0] = 0;
            uint result = Module1.CBKEFilePath_GetSystemFilePath(filePath, (sbyte*)type.ToPointer(), buffer, PathBufferSize);
            Marshal.FreeHGlobal(type);
            if (result == 0)
            {
                pstrPath = new string(buffer);
            }
            return result;
        }
    }
}
