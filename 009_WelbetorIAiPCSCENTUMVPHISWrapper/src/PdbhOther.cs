using System;
using System.Reflection;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
    /// <summary>
    /// Process-database requests that are not reads or writes.
    /// </summary>
    public class PdbhOther : IPdbhOther
    {
        /// <summary>
        /// Cancels the asynchronous request running on the connection; a nonzero native status
        /// becomes the wrapper error code (and is logged).
        /// </summary>
        public virtual unsafe UInt64 PdProCancel(IntPtr handle)
        {
            uint ret = Module1.PdProCancel((void*)handle);
            if (ret != 0)
            {
                return (UInt64)BkCommon.ToErrorCode(MethodBase.GetCurrentMethod().Name, GetType().Name, ret, true);
            }
            return 0;
        }
    }
}
