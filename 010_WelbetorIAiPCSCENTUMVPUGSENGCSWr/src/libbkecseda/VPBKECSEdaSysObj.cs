#pragma warning disable CS0660
#pragma warning disable CS0661

using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkecseda
{
    /// <summary>
    /// This follows the same pattern as the big-system wrapper: one native object is made in the
    /// constructor and deleted when the wrapper is disposed.
    /// </summary>
    public class VPBKECSEdaSysObj : IDisposable
    {
        unsafe CBKECSEdaSysObj* bkeCSEdaSysObj;
        bool disposed;

        public unsafe VPBKECSEdaSysObj()
        {
            if (bkeCSEdaSysObj == null)
            {
                CBKECSEdaSysObj* ptr = (CBKECSEdaSysObj*)Module1.@new(44u);
                // This is set only once CBKECSEdaSysObj_Constructor returns. If it throws, the
                // finally deletes the 44-byte block with the size it was allocated with.
                bool constructed = false;
                try
                {
                    if (ptr != null)
                    {
                        bkeCSEdaSysObj = Module1.CBKECSEdaSysObj_Constructor(ptr);
                        constructed = true;
                    }
                    else
                    {
                        bkeCSEdaSysObj = null;
                        constructed = true;
                    }
                }
                finally
                {
                    if (constructed == false)
                    {
                        Module1.delete(ptr, 44u);
                    }
                }
            }
            this.disposed = false;
        }

        unsafe void ReleaseManaged()
        {
            if (bkeCSEdaSysObj != null)
            {
                Module1.delete(bkeCSEdaSysObj, 44u);
                bkeCSEdaSysObj = null;
            }
            disposed = true;
        }

        unsafe void ReleaseUnmanaged()
        {
            if (bkeCSEdaSysObj != null)
            {
                bkeCSEdaSysObj = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The managed path sets disposed and returns early. The other path clears the field
            // but leaves disposed false.
            if (disposing)
            {
                this.ReleaseManaged();
                return;
            }
            if (bkeCSEdaSysObj != null)
            {
                bkeCSEdaSysObj = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
