/*
 * Wraps a native check-function object through a pointer that starts out null. It releases that
 * object through the dispose pattern, where both the explicit and the non-explicit path call
 * UnmanageResources.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper {
    /// <summary>
    /// チェック関数を扱うクラス
    /// </summary>
    public partial class ChxCheckFunctionAccessor : IChxCheckFunctionAccessor {
        /// <summary>
        /// Starts as null on every new instance.
        /// </summary>
        private unsafe ChxBKEEpaExtFunc* epaExtFunc = null;

        /// <summary>
        /// ICheckFunctionAccessorリソースのリソースを解放します。
        /// 　ディストラクタに記述した処理を返します。
        /// </summary>
        /// <param name="disposing">
        /// マネージド解放しているかどうか。
        /// マネージド、アンマネージド解放しているかどうか。
        /// </param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                UnmanageResources();
            } else {
                UnmanageResources();
            }
        }

        /// <summary>
        /// ICheckFunctionAccessorリソースのリソースを解放するDisposableのパターンを実装します。
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            // This is called after the release so the runtime does not also finalize this object.
            global::System.GC.SuppressFinalize(this);
        }

    }

}
