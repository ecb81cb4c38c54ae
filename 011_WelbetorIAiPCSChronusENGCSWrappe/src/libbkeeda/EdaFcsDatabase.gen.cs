/*
 * Opens a native control-custom database held behind the edaFcsDatabase pointer, either from a
 * single file path or from a project and a station name. Each Open overload copies its strings
 * into unmanaged ANSI buffers and passes them, with the pointer and a fixed 1u argument, to
 * Module1.OpenFcsDatabase. It then frees the buffers and returns the native uint result unchanged.
 * Disposal sends both dispose paths to UnmanageResources.
 */
namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda {
    /// <summary>
    /// コントロールカスタムファイルを扱うクラス
    /// </summary>
    public partial class ChxCBKEEdaFcsDatabase : System.IDisposable {
        private unsafe CBKEEdaFcsDatabase* edaFcsDatabase;

        /// <summary>
        /// ファイルをオープンする
        /// </summary>
        /// <param name="pcszFile">対象ファイル</param>
        public unsafe uint Open(string pcszFile) {
            // Starts as IntPtr.Zero, so a null path reaches the native call as a null pointer and
            // no buffer is allocated.
            System.IntPtr file = System.IntPtr.Zero;
            if (pcszFile != null) {
                file = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(pcszFile);
            }
            // The trailing 1u is the same in both overloads and is passed through unchanged.
            uint result = Module1.OpenFcsDatabase(edaFcsDatabase, (sbyte*)file.ToPointer(), 1u);
            // The buffer is freed as soon as the call returns, so the native side must not keep
            // the pointer. FreeHGlobal on IntPtr.Zero does nothing, which covers a null path.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(file);
            return result;
        }
        /// <summary>
        /// リレーションプロジェクト用途のデータベースオープン用関数
        /// </summary>
        /// <param name="pcszProject">IEC61131プロジェクト</param>
        /// <param name="pcszStnName">ステーション名</param>
        public unsafe uint Open(string pcszProject, string pcszStnName) {
            System.IntPtr stnName;
            System.IntPtr project = System.IntPtr.Zero;
            stnName = System.IntPtr.Zero;
            // Each argument is converted on its own. For example, Open("proj", null) allocates one
            // ANSI buffer for the project and passes a null station pointer.
            if (pcszProject != null) {
                project = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(pcszProject);
            }
            if (pcszStnName != null) {
                stnName = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(pcszStnName);
            }
            uint result = Module1.OpenFcsDatabase(edaFcsDatabase, (sbyte*)project.ToPointer(), (sbyte*)stnName.ToPointer(), 1u);
            // Both buffers are released after the call. Freeing the Zero handle left by an omitted
            // argument does nothing.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(project);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(stnName);
            return result;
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
            // Both branches call UnmanageResources.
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
