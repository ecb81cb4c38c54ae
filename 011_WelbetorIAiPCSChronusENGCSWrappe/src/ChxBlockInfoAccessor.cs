/*
 * Implements the dispose pattern for the block accessor: the public Dispose releases native
 * resources through Dispose(true) and then keeps the finalizer from running for this object.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper {

    /// <summary>
    /// ブロックアクセスクラス
    /// </summary>
    public partial class ChxBlockInfoAccessor : IChxBlockInfoAccessor
    {
        /// <summary>
        /// Unmanaged pointer held by the accessor; it starts null.
        /// </summary>
        private unsafe ChxBKEEpaExtFunc* epaExtFunc = null;



        /// <summary>
        /// IBlockInfoAccessorリソースのリソースを解放します。
        /// 　ディストラクタに記述した処理を返します。
        /// </summary>
        /// <param name="disposing">
        /// マネージド解放しているかどうか。
        /// マネージド、アンマネージド解放しているかどうか。
        /// </param> 
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches make the same call, so resources are released the same way whatever
            // disposing is.
            if (disposing)
            {
                UnmanageResources();
            }
            else
            {
                UnmanageResources();
            }
        }

        /// <summary>
        /// IBlockInfoAccessorリソースのリソースを解放するDisposableのパターンを実装します。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Called after the release, so the object is no longer queued for finalization once
            // its resources are gone.
            global::System.GC.SuppressFinalize(this);
        }

    }
}
