/*
 * Implements the block-type definition file accessor interface with disposal state only: a
 * disposed flag that becomes true on an explicit Dispose call, plus the standard Dispose and
 * SuppressFinalize pair.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    /// <summary>
    /// ブロックタイプの定義用ファイルのアクセスラッパークラス
    /// </summary>
    public class ChxBKETypicalFileAccessor : IChxBKETypicalFileAccessor
    {
        /// <summary>
        /// Becomes true once Dispose(true) has run and stays true; repeated Dispose calls leave it
        /// unchanged.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ChxBKETypicalFileAccessor()
        {
            this.disposed = false;
        }

        /// <summary>
        /// IBKETypicalFileAccessorリソースのリソースを解放します。
        /// 　ディストラクタに記述した処理を返します。
        /// </summary>
        /// <param name="disposing">
        /// マネージド解放しているかどうか。
        /// マネージド、アンマネージド解放しているかどうか。
        /// </param> 
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the explicit path (disposing true) marks the object as disposed; a call with
            // false changes nothing.
            if (disposing)
            {
                this.disposed = true;
            }
        }

        /// <summary>
        /// IBKETypicalFileAccessorリソースのリソースを解放するDisposableのパターンを実装します。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
