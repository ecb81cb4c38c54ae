/*
 * Wraps a native object through the m_pCBKESVFileFcsl pointer. Exit forwards that pointer to
 * Module1.ExitSVFileFcsl, and disposal goes through UnmanageResources on both dispose paths.
 */
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeSysVFile {
    public partial class ChxBKESVFileFcsl : System.IDisposable {
        private unsafe CBKESVFileFcsl* m_pCBKESVFileFcsl;

        /// <summary>
        /// 終了処理を行ないます。
        /// </summary>
        public unsafe void Exit() {
            // Exit only forwards the pointer and leaves the field unchanged, so the wrapper still
            // holds the same pointer when UnmanageResources later runs during disposal.
            Module1.ExitSVFileFcsl(m_pCBKESVFileFcsl);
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
            // UnmanageResources runs whether disposing is true or false.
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
            // Suppresses finalization once the resources have been released.
            System.GC.SuppressFinalize(this);
        }
    }
}
