using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    public partial class CBKECSEdaInstWrapper
    {
        /// <summary>
        /// Reads the instrument definition files of a project's station; a null project means the
        /// current project and a null station every station. Null names pass null pointers, and
        /// the native status is returned unchanged.
        /// </summary>
        public unsafe uint ReadFile(string projectName, string stationName)
        {
            IntPtr project = IntPtr.Zero;
            if (projectName != null)
            {
                project = Marshal.StringToHGlobalAnsi(projectName);
            }
            IntPtr station = IntPtr.Zero;
            if (stationName != null)
            {
                station = Marshal.StringToHGlobalAnsi(stationName);
            }
            uint result = Module1.CBKECSEdaInstAll_ReadFile(m_pBKECSEdaInstAll, (sbyte*)project.ToPointer(), (sbyte*)station.ToPointer());
            Marshal.FreeHGlobal(project);
            Marshal.FreeHGlobal(station);
            return result;
        }
    }
}
