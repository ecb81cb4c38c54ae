/*
 * Wraps a native object held through a raw pointer. IsRevisionUp passes that pointer to
 * Module1.IsProjectRevisionUp, and Dispose sends both the disposing and non-disposing paths to
 * UnmanageResources.
 */
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper {
    public partial class ChxCFileProjectAtr : System.IDisposable {
        private unsafe CFileProjectAtr* fileProjectAtr;

        /// <summary>
        /// プロジェクトが更新中かどうかを取得します。
        /// </summary>
        /// <returns>プロジェクトが更新中はTrueを返す</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsRevisionUp() {
            // The native call returns an integer: any nonzero value becomes true and zero becomes
            // false. The U1 attribute marks the boolean as one byte when marshalled.
            return Module1.IsProjectRevisionUp(fileProjectAtr) != 0;
        }

        /// <summary>
        ///  Wrapperリソースのリソースを解放します。
        /// 　ディストラクタに記述した処理を返します。
        /// </summary>
        /// <param name="disposing">
        ///マネージド解放しているかどうか。
        ///マネージド、アンマネージド解放しているかどうか。
        /// </param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // UnmanageResources runs whichever way disposing is set.
            if (disposing) {
                UnmanageResources();
            } else {
                UnmanageResources();
            }
        }

        /// <summary>
        /// Wrapperリソースのリソースを解放するDisposableのパターンを実装します。
        /// </summary>
        public void Dispose() {
            Dispose(true);
            // This runs after the release, so the runtime does not also finalize this object.
            System.GC.SuppressFinalize(this);
        }
    }
}
