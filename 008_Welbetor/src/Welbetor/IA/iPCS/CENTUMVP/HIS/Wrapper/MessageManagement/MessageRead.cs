/*
 * Forwards change-notification registration and cancellation to native calls and turns any nonzero
 * native status into a BKC error code through BkCommon.ToErrorCode. That code is built from the
 * method name, the runtime type name and the fixed value 0x00010001u. A private helper writes
 * out-of-memory failures to the native log before throwing.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH;


namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    public partial class MessageRead
    {
        public MessageRead()
            : base()
        {
        }

        /// <summary>
        /// The window handle is cast to a native HWND pointer, and mKind is passed as its uint
        /// value, so MessageBufferKind.All arrives as 7. A zero native result returns 0. Any
        /// nonzero result returns the error code.
        /// </summary>
        public virtual unsafe UInt64 BKHMsRegistChange(IntPtr handle, uint messageId, MessageBufferKind mKind)
        {
            UInt64 returnValue = 0;

            if (0 != (uint)T_BKHMsRegistChange((HWND__*)handle.ToPointer(), messageId, (uint)mKind))
            {
                returnValue = (UInt64)BkCommon.ToErrorCode(
                                                              System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                              this.GetType().Name,
                                                              0x00010001u,
                                                              false
                                                              );
            }

            return returnValue;
        }

        /// <summary>
        /// Maps the native result exactly as BKHMsRegistChange does. Because GetType().Name is
        /// used, a subclass passes its own class name into the error code.
        /// </summary>
        public virtual unsafe UInt64 BKHMsCancelChange(IntPtr handle)
        {
            UInt64 returnValue = 0;

            if (0 != (uint)T_BKHMsCancelChange((HWND__*)handle.ToPointer()))
            {
                returnValue = (UInt64)BkCommon.ToErrorCode(
                                                                System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                                this.GetType().Name,
                                                                0x00010001u,
                                                                false
                                                              );
            }

            return returnValue;
        }

        /// <summary>
        /// メモリ領域不足時に発生する例外をスローするメソッド
        /// </summary>
        /// <param name="errorPlace">エラー発生場所</param>
        /// <param name="errorMessage">エラーメッセージ</param>
        private unsafe void RaiseOutOfMemoryException(string errorPlace, string errorMessage)
        {
            // The exception is created first so that the text written to the log is the same
            // Message the caller receives.
            OutOfMemoryException ex = new OutOfMemoryException(errorMessage);
            // エラーログに出力しつつ、例外をPublicに向けてスローしなおす。
            IntPtr errorPlaceIntPtr;
            // The native log call takes sbyte pointers, so both strings are copied into unmanaged
            // ANSI memory, which must be freed by hand afterwards.
            errorPlaceIntPtr = Marshal.StringToHGlobalAnsi(errorPlace);
            IntPtr errorMsgIntPtr;
            errorMsgIntPtr = Marshal.StringToHGlobalAnsi(ex.Message);
            // ログの出力
            T_BasLog(LogType.NORMAL, T_BpeMakeErrorCode(SeverityCode.FATAL, 0x00010001u,
                0x20000101u), (sbyte*)errorPlaceIntPtr.ToPointer(), (sbyte*)errorMsgIntPtr.ToPointer());
            // Both buffers are freed after the log call and before the throw; the throw would skip
            // anything placed after it.
            Marshal.FreeHGlobal(errorPlaceIntPtr);
            Marshal.FreeHGlobal(errorMsgIntPtr);
            // Rethrows the same exception object whose message was logged.
            throw ex;
        }
    }
}
