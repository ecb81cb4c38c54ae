using System;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkecommon
{
    /// <summary>
    /// Holds no state and its Dispose does nothing. It still implements IDisposable so it can be
    /// used in a using block like the other wrappers.
    /// </summary>
    public class VPBKEMsgBuf: IDisposable
    {
        public VPBKEMsgBuf()
        {
        }
        #region IDisposable Support

        private void Destroy()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Summary for Dispose
        /// </summary>
        public void Dispose()
        {
            // Do not change this code.  Put cleanup here inside class Dispose(bool disposing).
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
