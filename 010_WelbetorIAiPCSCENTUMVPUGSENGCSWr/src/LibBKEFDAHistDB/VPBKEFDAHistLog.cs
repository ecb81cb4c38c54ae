/*
 * Holds two native log-record pointers and fills both from one SetData call, so one managed object
 * feeds the two native log APIs. VPBKEFDADBAccess.PutLogAndFile later reads those pointers through
 * GetHistLog and GetCHGHistLog. Each SetData copies its strings into unmanaged ANSI buffers and
 * calls the first log's setter with every field. It calls the second log's setter with only the
 * IDs, program name and operand, then frees the buffers and merges the two status codes. Destroy
 * clears both pointers and frees the library handle if one is held.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using static Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.Module1;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.LibBKEFDAHistDB
{
    public unsafe class VPBKEFDAHistLog: IDisposable
    {
        private CBKEFDAHistLog* fdaHistLog;
        private CBKECHGHistLog* chgHistLog;

        private HINSTANCE__* s_hInstance;

        private bool disposed = false;

        /// <summary>
        /// bSetUserName reaches the native setter as the integer 1 or 0.
        /// </summary>
        public uint SetData(uint u32OperationID, uint u32ProgramID, string pcszProgramName, string pcszOperand, string pcszResult, string pcszComment, bool bSetUserName)
        {
            uint fdaResult;
            uint chgResult;
            ushort programID;
            IntPtr comment;
            IntPtr Result;
            IntPtr Operand;
            // Null arguments stay IntPtr.Zero and reach native code as null pointers; FreeHGlobal
            // ignores IntPtr.Zero.
            IntPtr programName = IntPtr.Zero;
            if (pcszProgramName != null)
            {
                programName = Marshal.StringToHGlobalAnsi(pcszProgramName);
            }
            Operand = IntPtr.Zero;
            if (pcszOperand != null)
            {
                Operand = Marshal.StringToHGlobalAnsi(pcszOperand);
            }
            Result = IntPtr.Zero;
            if (pcszResult != null)
            {
                Result = Marshal.StringToHGlobalAnsi(pcszResult);
            }
            comment = IntPtr.Zero;
            if (pcszComment != null)
            {
                comment = Marshal.StringToHGlobalAnsi(pcszComment);
            }
            // Only the low 16 bits of the program ID survive, so 70000 becomes 4464.
            programID = (ushort)u32ProgramID;
            fdaResult = Module1.CBKEFDAHistLog_SetData(fdaHistLog, u32OperationID, programID, (sbyte*)programName.ToPointer(), (sbyte*)Operand.ToPointer(), (sbyte*)Result.ToPointer(), (sbyte*)comment.ToPointer(), bSetUserName ? 1 : 0);
            // Result and comment are not passed here; they go only to the first log.
            chgResult = Module1.CBKECHGHistLog_SetData(chgHistLog, u32OperationID, programID, (sbyte*)programName.ToPointer(), (sbyte*)Operand.ToPointer());
            Marshal.FreeHGlobal(programName);
            Marshal.FreeHGlobal(Operand);
            Marshal.FreeHGlobal(Result);
            Marshal.FreeHGlobal(comment);
            uint result;
            // The second call's code takes priority when it is nonzero, so the method returns 0
            // only when both calls returned 0.
            if (chgResult == 0)
            {
                result = fdaResult;
            }
            else
            {
                result = chgResult;
            }
            return result;
        }

        /// <summary>
        /// Works like the other overload, but it first loads a library by a fixed name and always
        /// passes 1 as the user-name flag.
        /// </summary>
        public uint SetData(uint u32OperationID, uint u32ProgramID, string pcszProgramName, string pcszOperand, string pcszResult, string pcszComment)
        {
            uint fdaResult;
            uint chgResult;
            ushort programID;
            IntPtr comment;
            IntPtr Result;
            IntPtr Operand;
            IntPtr programName;
            // The library name is copied into a temporary ANSI buffer, which is freed right after
            // the load call.
            IntPtr sz = Marshal.StringToHGlobalAnsi("LibBKEComMsgRes");
            BKEEngLoadLibrary((sbyte*)sz.ToPointer());
            Marshal.FreeHGlobal(sz);
            programName = IntPtr.Zero;
            if (pcszProgramName != null)
            {
                programName = Marshal.StringToHGlobalAnsi(pcszProgramName);
            }
            Operand = IntPtr.Zero;
            if (pcszOperand != null)
            {
                Operand = Marshal.StringToHGlobalAnsi(pcszOperand);
            }
            Result = IntPtr.Zero;
            if (pcszResult != null)
            {
                Result = Marshal.StringToHGlobalAnsi(pcszResult);
            }
            comment = IntPtr.Zero;
            if (pcszComment != null)
            {
                comment = Marshal.StringToHGlobalAnsi(pcszComment);
            }
            programID = (ushort)u32ProgramID;
            fdaResult = Module1.CBKEFDAHistLog_SetData(fdaHistLog, u32OperationID, programID, (sbyte*)programName.ToPointer(), (sbyte*)Operand.ToPointer(), (sbyte*)Result.ToPointer(), (sbyte*)comment.ToPointer(), 1);
            chgResult = Module1.CBKECHGHistLog_SetData(chgHistLog, u32OperationID, programID, (sbyte*)programName.ToPointer(), (sbyte*)Operand.ToPointer());
            Marshal.FreeHGlobal(programName);
            Marshal.FreeHGlobal(Operand);
            Marshal.FreeHGlobal(Result);
            Marshal.FreeHGlobal(comment);
            uint result;
            if (chgResult == 0)
            {
                result = fdaResult;
            }
            else
            {
                result = chgResult;
            }
            return result;
        }

        /// <summary>
        /// Returns the raw pointer, not a copy; after Dispose this returns null.
        /// </summary>
        public CBKEFDAHistLog* GetHistLog()
        {
            return fdaHistLog;
        }

        public CBKECHGHistLog* GetCHGHistLog()
        {
            return chgHistLog;
        }

        #region IDisposable Support

        /// <summary>
        /// Release runs first, and the library handle is then freed only when it is non-null, so an
        /// object holding no handle skips the free.
        /// </summary>
        private void Destroy()
        {
            Release();

            disposed = true;

            if(s_hInstance != null)
                BKEEngFreeLibrary(s_hInstance);
        }

        private void Release()
        {
            if (fdaHistLog != null)
            {
                fdaHistLog = null;
            }

            if (chgHistLog != null)
            {
                chgHistLog = null;
            }

        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                // The disposing-false path clears both pointers but leaves the library handle and
                // the disposed flag as they are.
                Release();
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
