/*
 * Managed holder for one CBKEFDACertifyManage pointer that follows the dispose pattern.
 * Dispose(true) runs Destroy, which clears the pointer and sets the disposed flag, while
 * Dispose(false) only clears the pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using static Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.Module1;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.LibBKEFDALogin
{
    public unsafe class VPBKEFDACertifyManage : IDisposable
    {
        private CBKEFDACertifyManage* fdaCertifyManage;

        private bool disposed = false;

        
        #region IDisposable Support

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                if (fdaCertifyManage != null)
                {
                    fdaCertifyManage = null;
                }
            }
        }

        private void Destroy()
        {
            if (fdaCertifyManage != null)
            {
                fdaCertifyManage = null;
            }

            disposed = true;
        }

        /// <summary>
        /// Clears the same pointer as Destroy but leaves the disposed flag unset.
        /// </summary>
        private void Release()
        {
            if (fdaCertifyManage != null)
            {
                fdaCertifyManage = null;
            }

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
