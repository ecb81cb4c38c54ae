/*
 * Wraps a native drawing-schema accessor behind a raw pointer. ReadDrawSrcSchema copies a managed
 * folder path into an unmanaged ANSI string, hands it with the pointer to
 * Module1.ReadDrawSrcSchema and then frees the copy. Disposal routes both paths into
 * UnmanageResources.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper {

    /// <summary>
    /// 図面文までを実装したクラス
    /// </summary>
    public partial class ChxCBKEDrawingSchemaAccessor : IChxCBKEDrawingSchemaAccessor {

        private unsafe CBKEDrawSrcSchemaAces* schemaAces;

        /// <summary>
        /// 図面スキーマの読み込み
        /// </summary>
        /// <param name="schemaFolderPath">図面スキーマファイルのフォルダへのpath</param>
        /// <returns>True:成功 False:失敗</returns>
        public virtual unsafe uint ReadDrawSrcSchema(string schemaFolderPath) {
            IntPtr argPtr = IntPtr.Zero;
            // StringToHGlobalAnsi allocates a null-terminated ANSI copy on the unmanaged heap; a
            // null path yields IntPtr.Zero, so the native side then receives a null pointer.
            argPtr = Marshal.StringToHGlobalAnsi(schemaFolderPath);
            // The native result is returned unchanged as a uint, so callers compare it with the
            // native side's codes rather than with a boolean.
            uint retvalue = Module1.ReadDrawSrcSchema(schemaAces, (sbyte*)argPtr.ToPointer());
            // The buffer is freed right after the call, so the native side must not keep the
            // pointer. FreeHGlobal on IntPtr.Zero does nothing, which covers a null path.
            Marshal.FreeHGlobal(argPtr);
            return retvalue;
        }

        /// <summary>
        /// IBKEDrawingSchemaAccessorリソースのリソースを解放します。
        /// 　ディストラクタに記述した処理を返します。
        /// </summary>
        /// <param name="disposing">
        /// マネージド解放しているかどうか。
        /// マネージド、アンマネージド解放しているかどうか。
        /// </param> 
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            // UnmanageResources runs for both values of disposing.
            if (disposing) {
                UnmanageResources();
            } else {
                UnmanageResources();
            }
        }

        /// <summary>
        /// IBKEDrawingSchemaAccessorリソースのリソースを解放するDisposableのパターンを実装します。
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
