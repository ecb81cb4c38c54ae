using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.CommonCPP.EngDB;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.ResidentCPP.EngDB
{
    /// <summary>
    /// CheckEngDBMadeTime
    /// </summary>
    public class CCheckEngDBMadeTime : IDisposable
    {
        #region Contructor.
        /// <summary>
        /// Default constructor.
        /// </summary>
        public CCheckEngDBMadeTime()
        {
        }
        #endregion

        #region Public methods.
        /// <summary>
        /// A getter of the Engineering DB's made time.
        /// </summary>
        /// <param name="eng_file">Engineering DB file.</param>
        /// <param name="made_time">Made time of the Engineering DB.</param>
        /// <returns>True if the made time was read.</returns>
        unsafe public bool GetMadeTime(string eng_file, out uint made_time)
        {
            // The out value is 0 whenever the reader cannot be initialized, so callers can read it
            // even when false is returned.
            made_time = 0;
            using (CBKHAlarmSetpointEngFileReader cbksr = new CBKHAlarmSetpointEngFileReader())
            {
                // The reader takes a null-terminated ANSI byte string, so the path is copied to
                // unmanaged memory. Characters outside the system ANSI code page may not convert
                // exactly.
                IntPtr ptr = Marshal.StringToHGlobalAnsi(eng_file);
                sbyte* pEngFile = (sbyte*)ptr;
                try
                {
                    if (!cbksr.Initialize(pEngFile))
                    {
                        return false;
                    }

                    return cbksr.GetObjMadeTime(ref made_time);
                }
                finally
                {
                    // The string copy is freed on every path, including the early false return and
                    // exceptions. This runs before the using block disposes the reader.
                    Marshal.FreeHGlobal(ptr);
                }
            }
        }
        #endregion

        #region IDisposable:
        /// <summary>
        /// Disposing process.
        /// </summary>
        /// <param name="isDispose"></param>
        protected virtual void Dispose(bool isDispose)
        {
        }

        /// <summary>
        /// Call for disposing this instance.
        /// This invokes Dispose(true) and ask GC SuppressFinalize
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
