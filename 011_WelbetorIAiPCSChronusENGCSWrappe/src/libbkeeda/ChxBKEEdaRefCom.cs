/*
 * Owns a native CBKEEdaRefCom object in a 544-byte block. It exposes database open and close,
 * label, unit and user-group table open and close, and an open check. The same native pointer
 * serves the CBKEEdaRefCom functions and, cast to CBKEEdaRDBFile, the DbOpen and IsOpen calls.
 * Overloads that leave out a flag pass 0 for it, and every method returns the native result as is.
 * Dispose, Delete and the finalizer end in Deinitialize, which runs the native destructor and
 * frees the block.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda
{
    public class ChxBKEEdaRefCom : IDisposable
    {
        public unsafe ChxBKEEdaRefCom()
        {
            if (this.edaRefCom == null)
            {
                // If Allocate returns null the field stays null; if the native constructor throws,
                // the 544 bytes are freed with delete and the exception rethrown.
                CBKEEdaRefCom* ptr = (CBKEEdaRefCom*)Module1.Allocate(544U);
                try
                {
                    if (ptr != null)
                    {
                        this.edaRefCom = Module1.CBKEEdaRefCom_Constructor(ptr);
                    }
                    else
                    {
                        this.edaRefCom = null;
                    }
                }
                catch
                {
                    Module1.delete((void*)ptr, 544U);
                    throw;
                }
            }
        }

        ~ChxBKEEdaRefCom()
        {
            this.Dispose(false);
        }

        private void Delete()
        {
            this.Deinitialize();
        }

        private unsafe void Deinitialize()
        {
            // The destructor runs before the block is freed, and the field is cleared afterwards,
            // so a second call finds null and does nothing. Methods called after this pass a null
            // pointer to the native side.
            CBKEEdaRefCom* ptr = this.edaRefCom;
            if (ptr != null)
            {
                Module1.CBKEEdaRefCom_Destructor(ptr);
                Module1.delete((void*)ptr, 544U);
                this.edaRefCom = null;
            }
        }

        /// <summary>
        /// The name is copied to an ANSI buffer for the call and freed afterwards, and a null name
        /// is passed as a null pointer. Each bool becomes 1 or 0.
        /// </summary>
        public unsafe uint DbOpen(string pcszName, [MarshalAs(UnmanagedType.U1)] bool bExclusive, [MarshalAs(UnmanagedType.U1)] bool bReadOnly)
        {
            IntPtr name = IntPtr.Zero;
            if (pcszName != null)
            {
                name = Marshal.StringToHGlobalAnsi(pcszName);
            }
            uint result = Module1.CBKEEdaRDBFile_DbOpen((CBKEEdaRDBFile*)this.edaRefCom, (sbyte*)name.ToPointer(), bExclusive ? 1 : 0, bReadOnly ? 1 : 0);
            Marshal.FreeHGlobal(name);
            return result;
        }

        /// <summary>
        /// Same as the three-argument overload with bReadOnly false: DbOpen(name, true) passes 1
        /// and 0.
        /// </summary>
        public unsafe uint DbOpen(string pcszName, [MarshalAs(UnmanagedType.U1)] bool bExclusive)
        {
            IntPtr name = IntPtr.Zero;
            if (pcszName != null)
            {
                name = Marshal.StringToHGlobalAnsi(pcszName);
            }
            uint result = Module1.CBKEEdaRDBFile_DbOpen((CBKEEdaRDBFile*)this.edaRefCom, (sbyte*)name.ToPointer(), bExclusive ? 1 : 0, 0);
            Marshal.FreeHGlobal(name);
            return result;
        }

        /// <summary>
        /// Passes 0 for both flags, matching DbOpen(name, false, false).
        /// </summary>
        public unsafe uint DbOpen(string pcszName)
        {
            IntPtr name = IntPtr.Zero;
            if (pcszName != null)
            {
                name = Marshal.StringToHGlobalAnsi(pcszName);
            }
            uint result = Module1.CBKEEdaRDBFile_DbOpen((CBKEEdaRDBFile*)this.edaRefCom, (sbyte*)name.ToPointer(), 0, 0);
            Marshal.FreeHGlobal(name);
            return result;
        }

        /// <summary>
        /// bDenyWrite and bReadOnly become 1 or 0. The shorter overloads below pass 0 for each flag
        /// they leave out, and the unit and user-group table methods follow the same pattern.
        /// </summary>
        public unsafe uint LabelTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite, [MarshalAs(UnmanagedType.U1)] bool bReadOnly)
        {
            return Module1.CBKEEdaRefCom_LabelTblOpen(this.edaRefCom, bDenyWrite ? 1 : 0, bReadOnly ? 1 : 0);
        }

        public unsafe uint LabelTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite)
        {
            return Module1.CBKEEdaRefCom_LabelTblOpen(this.edaRefCom, bDenyWrite ? 1 : 0, 0);
        }

        public unsafe uint LabelTblOpen()
        {
            return Module1.CBKEEdaRefCom_LabelTblOpen(this.edaRefCom, 0, 0);
        }

        public unsafe uint UnitTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite, [MarshalAs(UnmanagedType.U1)] bool bReadOnly)
        {
            return Module1.CBKEEdaRefCom_UnitTblOpen(this.edaRefCom, bDenyWrite ? 1 : 0, bReadOnly ? 1 : 0);
        }

        public unsafe uint UnitTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite)
        {
            return Module1.CBKEEdaRefCom_UnitTblOpen(this.edaRefCom, bDenyWrite ? 1 : 0, 0);
        }

        public unsafe uint UnitTblOpen()
        {
            return Module1.CBKEEdaRefCom_UnitTblOpen(this.edaRefCom, 0, 0);
        }

        public unsafe uint UserGroupTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite, [MarshalAs(UnmanagedType.U1)] bool bReadOnly)
        {
            return Module1.CBKEEdaRefCom_UserGroupTblOpen(this.edaRefCom, bDenyWrite ? 1 : 0, bReadOnly ? 1 : 0);
        }

        public unsafe uint UserGroupTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite)
        {
            return Module1.CBKEEdaRefCom_UserGroupTblOpen(this.edaRefCom, bDenyWrite ? 1 : 0, 0);
        }

        public unsafe uint UserGroupTblOpen()
        {
            return Module1.CBKEEdaRefCom_UserGroupTblOpen(this.edaRefCom, 0, 0);
        }

        public unsafe uint LabelTblClose()
        {
            return Module1.CBKEEdaRefCom_LabelTblClose(this.edaRefCom);
        }

        public unsafe uint UnitTblClose()
        {
            return Module1.CBKEEdaRefCom_UnitTblClose(this.edaRefCom);
        }

        public unsafe uint UserGroupTblClose()
        {
            return Module1.CBKEEdaRefCom_UserGroupTblClose(this.edaRefCom);
        }

        public unsafe void DbClose()
        {
            Module1.CBKEEdaRefCom_DbClose(this.edaRefCom);
        }

        /// <summary>
        /// True only when the native function returns exactly 1; any other value, including other
        /// nonzero values, gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsOpen()
        {
            return Module1.CBKEEdaRDBFile_IsOpen((CBKEEdaRDBFile*)this.edaRefCom) == 1;
        }

        /// <summary>
        /// Explicit disposal and finalization release the native object the same way, since it
        /// lives in unmanaged memory the garbage collector does not free.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Deinitialize();
            }
            else
            {
                this.Deinitialize();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe CBKEEdaRefCom* edaRefCom;
    }
}
