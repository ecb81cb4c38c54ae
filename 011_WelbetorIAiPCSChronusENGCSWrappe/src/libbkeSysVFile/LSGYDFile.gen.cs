/*
 * Holds a native file-editing object behind the editFile pointer and releases it through the
 * dispose pattern. Both the explicit and the non-explicit path go to UnmanageResources, and the
 * runtime is then told not to finalize the object.
 */
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeSysVFile {
    /// <summary>
    /// SVEdatファイルの編集クラス
    /// </summary>
    public partial class ChxEditFile : System.IDisposable {
        private unsafe CEditFile* editFile;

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
            // Both branches run the same release, so the value of disposing does not change the
            // outcome.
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
            System.GC.SuppressFinalize(this);
        }
    }
}
