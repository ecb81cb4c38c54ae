using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    /// <summary>
    /// EDA参照クラス(ユニットファイル)の吸収クラスです。
    /// </summary>
    public class VPBKEEdaRefCom : IDisposable
    {
        /// <summary>
        /// The edaRefCom
        /// </summary>
        private unsafe CBKEEdaRefCom* edaRefCom;

        /// <summary>
        /// The disposed
        /// </summary>
        private bool disposed;

        /// <summary>
        /// アプリケーションから、直接CBKEEdaRefCom 型及びその派生クラスは作成しないでください。
        /// CBKEEdaRefCom型又はその派生クラスのインスタンス生成は VPBKEEdaRefCom 型 経由で
        /// 作ってください。
        /// </summary>
        public unsafe VPBKEEdaRefCom()
        {//コンストラクタ
            // For a new instance the field is always null here, so allocation runs exactly once
            // per wrapper.
            if (edaRefCom == null)
            {
                // Raw storage is obtained first and the native constructor then runs on it in
                // place, so the two steps can fail separately. This byte count must stay identical
                // to the one passed to delete below.
                CBKEEdaRefCom* memory = (CBKEEdaRefCom*)Module1.@new(544u);
                // This stays false only if the in-place constructor throws. That is the one case
                // where the raw block is still owned here and has to be returned.
                bool constructed = false;
                CBKEEdaRefCom* created = null;
                try
                {
                    if (memory != null)
                    {
                        // If allocation yields null, the constructor is skipped and the field
                        // stays null. Every later call then hands a null object pointer to the
                        // native routines.
                        created = Module1.CBKEEdaRefCom_Constructor(memory);
                    }
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        // The block is freed with the same size it was allocated with, so a partly
                        // constructed object is never kept.
                        Module1.delete((void*)memory, 544u);
                    }
                }
                // The field is assigned only after the try block completes, so it never holds a
                // pointer to an object whose construction threw.
                edaRefCom = created;
            }
            disposed = false;
        }

        /// <summary>
        /// 明示的な解放で呼び出され、ネイティブオブジェクトへの参照を解放します。
        /// </summary>
        private unsafe void ReleaseOnDispose()
        {//デストラクタ
            if (edaRefCom != null)
            {
                // The native object is deleted with the size it was allocated with. Afterwards,
                // any further call passes a null object pointer.
                Module1.delete((void*)edaRefCom, 544u);
                edaRefCom = null;
            }
            disposed = true;
        }

        /// <summary>
        /// ネイティブオブジェクトへの参照を解放します。
        /// </summary>
        private unsafe void ReleaseOnFinalize()
        {//デストラクタ
            if (edaRefCom != null)
            {
                edaRefCom = null;
            }
        }



        /// <summary>エラーコードです。</summary>
        /// <constants value="(0x20000116)">[エラーコードです。]</constants>
        public static uint ERR_COM_NO_INFO = (uint)0x20000116;


        /// <summary>EDA-RDB/UGS を開きます。</summary>
        /// <param name="pcszName">[in] EDA-RDB/UGS のフォルダパスを指定します</param>
        /// <param name="bExclusive">[in] 排他オープンしたい場合は、TRUE を指定します<br />
        /// TRUE(1)を指定すると、多重に Open できなくなります。<br />
        /// FALSE(0)は現在の状態のままとなります。
        /// </param>
        /// <param name="bReadOnly">[in] Readonly にしたい場合は、TRUE を指定します<br />
        /// TRUE(1)を指定すると、RDB の OPEN の動作が Readonly になります。<br />
        /// Readonly とは、RDB からの読出はできますが、RDB からの書込みができなくなります。<br />
        /// FALSE(0)は現在の状態のままとなります。</param>
        /// <returns>処理コード</returns>
        public unsafe uint DbOpen(string pcszName, [MarshalAs(UnmanagedType.U1)] bool bExclusive, [MarshalAs(UnmanagedType.U1)] bool bReadOnly)
        {
            IntPtr csaPcszName = IntPtr.Zero;
            if (pcszName != null)
            {
                // The path is copied to a NUL-terminated string in the system ANSI code page, and
                // characters that code page cannot represent do not survive the conversion. A null
                // path stays IntPtr.Zero and reaches native code as a null pointer.
                csaPcszName = Marshal.StringToHGlobalAnsi(pcszName);
            }

            // The wrapped object is reinterpreted as CBKEEdaRDBFile so that one shared open
            // routine serves unit, FCS and tag files. This holds only while that type is reachable
            // at the same address with no pointer adjustment. Each flag is narrowed to a 1 or 0
            // byte for the native TRUE/FALSE.
            uint result = Module1.CBKEEdaRDBFile_DbOpen((CBKEEdaRDBFile*)edaRefCom, (sbyte*)csaPcszName.ToPointer(), bExclusive ? (byte)1 : (byte)0, bReadOnly ? (byte)1 : (byte)0);
            Marshal.FreeHGlobal(csaPcszName);
            return result;
        }
        /// <summary>EDA-RDB/UGS を開きます。</summary>
        /// <param name="pcszName">[in] EDA-RDB/UGS のフォルダパスを指定します</param>
        /// <param name="bExclusive">[in] 排他オープンしたい場合は、TRUE を指定します<br />
        /// TRUE(1)を指定すると、多重に Open できなくなります。<br />
        /// FALSE(0)は現在の状態のままとなります。
        /// </param>
        /// <returns>処理コード</returns>
        public unsafe uint DbOpen(string pcszName, [MarshalAs(UnmanagedType.U1)] bool bExclusive)
        {
            IntPtr csaPcszName = IntPtr.Zero;
            if (pcszName != null)
            {
                csaPcszName = Marshal.StringToHGlobalAnsi(pcszName);
            }

            // Passing 0 for read-only leaves the current read-only setting as it is rather than
            // forcing read-write, as the parameter notes state.
            uint result = Module1.CBKEEdaRDBFile_DbOpen((CBKEEdaRDBFile*)edaRefCom, (sbyte*)csaPcszName.ToPointer(), bExclusive ? (byte)1 : (byte)0, (byte)0);
            Marshal.FreeHGlobal(csaPcszName);
            return result;
        }
        /// <summary>
        /// EDA-RDB/UGS を開きます。
        /// </summary>
        /// <param name="pcszName">[in] EDA-RDB/UGS のフォルダパスを指定します。</param>
        /// <returns>処理コード。</returns>
        public unsafe uint DbOpen(string pcszName)
        {
            IntPtr csaPcszName = IntPtr.Zero;
            if (pcszName != null)
            {
                csaPcszName = Marshal.StringToHGlobalAnsi(pcszName);
            }

            // Both flags are 0, so neither the exclusive state nor the read-only state is changed.
            uint result = Module1.CBKEEdaRDBFile_DbOpen((CBKEEdaRDBFile*)edaRefCom, (sbyte*)csaPcszName.ToPointer(), (byte)0, (byte)0);
            Marshal.FreeHGlobal(csaPcszName);
            return result;
        }

        /// <summary>
        /// トランザクションを開始します。
        /// EDA リモートクライアント関数に対して処理の開始を通知します。
        /// この関数をコールしたときに、指定先の EDA リモートクライアント毎に個別にメモリ域を確保します。
        /// 以降、その EDA リモートクライアントに対して GetProc、PutProc の処理要求を出す場合は、
        /// メモリは同じものをアクセスします。
        /// 一度もトランザクション未開始の EDA のリモートクライアントに対して、
        /// 読み出し要求を送出した場合は、その時点で、トランザクションを
        /// 開始します。（暗黙的なトランザクションの開始）
        /// 既に、開始済の EDA リモートクライアントに対して、BeyinTrans をコールした場合は、
        /// 何もしないで、正常終了します。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint BeginTrans()
        {
            // Calling this while a transaction is already started completes normally and does
            // nothing. A read request also starts a transaction implicitly, so this call is not
            // required before reading.
            uint result = Module1.CBKEEdaRDBFile_BeginTrans((CBKEEdaRDBFile *)edaRefCom);
            return result;
        }
        /// <summary>
        /// ラベルテーブルを開きます。
        /// </summary>
        /// <param name="bDenyWrite">[in] ライトを拒否して、Open したい時は、TRUEを指定する<br />
        /// TRUE(1)の場合、Write 拒否の Open になります。FALSE(0)の場合、現在の状態から変更は行いません (拒否モードの変更を行いません)。
        /// </param>
        /// <param name="bReadOnly">[in] ReadOnly で Open したい時は、TRUEを指定する<br />
        /// TRUE(1)の場合、ReadOnly の Open になります。FALSE(0)の場合、現在の状態から変更は行いません (ReadOnly 設定を変更しない)。
        /// </param>
        /// <returns>処理コード</returns>
        public unsafe uint LabelTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite, [MarshalAs(UnmanagedType.U1)] bool bReadOnly)
        {
            // The table routines take the wrapper's own type directly, without the CBKEEdaRDBFile
            // cast that DbOpen, BeginTrans and IsOpen use.
            uint result = Module1.CBKEEdaRefCom_LabelTblOpen(edaRefCom, bDenyWrite ? (byte)1 : (byte)0, bReadOnly ? (byte)1 : (byte)0);
            return result;
        }
        /// <summary>
        /// ラベルテーブルを開きます。
        /// </summary>
        /// <param name="bDenyWrite">[in] ライトを拒否して、Open したい時は、TRUEを指定する<br />
        /// TRUE(1)の場合、Write 拒否の Open になります。FALSE(0)の場合、現在の状態から変更は行いません (拒否モードの変更を行いません)
        /// </param>
        /// <returns>処理コード</returns>
        public unsafe uint LabelTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite)
        {
            // Omitting bReadOnly sends 0, which means "leave unchanged", not "open writable".
            uint result = Module1.CBKEEdaRefCom_LabelTblOpen(edaRefCom, bDenyWrite ? (byte)1 : (byte)0, (byte)0);
            return result;
        }
        /// <summary>
        /// ラベルテーブルを開きます。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint LabelTblOpen()
        {
            uint result = Module1.CBKEEdaRefCom_LabelTblOpen(edaRefCom, (byte)0, (byte)0);
            return result;
        }

        /// <summary>
        /// ユニットテーブルを開きます。
        /// </summary>
        /// <param name="bDenyWrite">[in] ライトを拒否して、Open したい時は、TRUEを指定する<br />
        /// TRUE(1)の場合、Write拒否の Open になります。FALSE(0)の場合、現在の状態から変更は行いません (拒否モードの変更を行いません)
        /// </param>
        /// <param name="bReadOnly">[in] ReadOnly で Open したい時は、TRUEを指定する<br />
        ///TRUE(1)の場合、ReadOnly の Open になります。FALSE(0)の場合、現在の状態から変更は行いません (ReadOnly 設定を変更しない)
        /// </param>
        /// <returns>処理コード</returns>
        public unsafe uint UnitTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite, [MarshalAs(UnmanagedType.U1)] bool bReadOnly)
        {
            uint result = Module1.CBKEEdaRefCom_UnitTblOpen(edaRefCom, bDenyWrite ? (byte)1 : (byte)0, bReadOnly ? (byte)1 : (byte)0);
            return result;
        }
        /// <summary>
        /// ユニットテーブルを開きます。
        /// </summary>
        /// <param name="bDenyWrite">[in] ライトを拒否して、Open したい時は、TRUEを指定する<br />
        /// TRUE(1)の場合、Write 拒否の Open になります。FALSE(0)の場合、現在の状態から変更は行いません (拒否モードの変更を行いません)。
        /// </param>
        /// <returns>処理コード</returns>
        public unsafe uint UnitTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite)
        {
            uint result = Module1.CBKEEdaRefCom_UnitTblOpen(edaRefCom, bDenyWrite ? (byte)1 : (byte)0, (byte)0);
            return result;
        }
        /// <summary>
        /// ユニットテーブルを開きます。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint UnitTblOpen()
        {
            uint result = Module1.CBKEEdaRefCom_UnitTblOpen(edaRefCom, (byte)0, (byte)0);
            return result;
        }
        /// <summary>
        /// ラベルテーブルを閉じます。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint LabelTblClose()
        {
            uint result = Module1.CBKEEdaRefCom_LabelTblClose(edaRefCom);
            return result;
        }
        /// <summary>
        /// ユニットテーブルを閉じます。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint UnitTblClose()
        {
            uint result = Module1.CBKEEdaRefCom_UnitTblClose(edaRefCom);
            return result;
        }
        /// <summary>
        /// トランザクションによって行われたデータベースの
        /// 変更をコミットします。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint CommitTrans()
        {
            // Commit and rollback go through routines specific to this wrapper type. Open, begin
            // and the open check share routines through the CBKEEdaRDBFile cast.
            uint result = Module1.CBKEEdaRefCom_CommitTrans(edaRefCom);
            return result;
        }
        /// <summary>
        /// トランザクションキャンセルを行います。<br />
        /// EDA リモートクライアント関数に対して処理の終了を通知します。<br />
        /// この関数をコールしたときに、指定先の EDA リモートクライアント対応セグメント内に<br />
        /// 記録されている処理を指定先で全てキャンセルします。<br />
        /// （ワーキングメモリのクリア）<br />
        /// 指定先の EDA リモートクライアントで、トランザクションが開始して<br />
        /// いない場合は、本関数を実行しても何もしないで、正常終了します。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint Rollback()
        {
            // With no transaction started this completes normally without doing anything.
            // Otherwise all work recorded for the client is discarded.
            uint result = Module1.CBKEEdaRefCom_Rollback(edaRefCom);
            return result;
        }
        /// <summary>
        /// EDA DBオープンしているか調べます。
        /// </summary>
        /// <returns>オープンしているかどうかTRUE又はFALSE。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsOpen()
        {
            // Only an exact 1 counts as open. Any other value, including other nonzero ones,
            // yields false.
            bool result = Module1.CBKEEdaRDBFile_IsOpen((CBKEEdaRDBFile *)edaRefCom) == 1;
            return result;
        }
        /// <summary>
        /// EDAのデータベースを閉じます。
        /// </summary>
        public unsafe void DbClose()
        {
            // No status reaches the caller, unlike the other operations, which return a processing
            // code.
            Module1.CBKEEdaRefCom_DbClose(edaRefCom);
        }

        /// <summary>
        /// ManagedCodeクラスで使用され、<c>CBKEEdaRefCom</c>及びその派生クラスの参照するオブジェクトインスタンスを破棄するメソッドです。
        /// </summary>
        /// <param name="disposing">ユーザによる明示的な解放の場合に<c>true</c>。通常、ファイナライザから呼び出された場合に<c>false</c></param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Disposing twice is harmless: the second call finds the field already null and
                // only sets the flag again.
                ReleaseOnDispose();
            }
            else
            {
                // The finalizer path clears the pointer but leaves the disposed flag unchanged.
                if (edaRefCom != null)
                {
                    edaRefCom = null;
                }
            }
        }

        /// <summary>
        /// このオブジェクトが保持するリソースをすべて解放します。
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize is reached only after the release returns. If Dispose(true) throws,
            // the object stays registered for finalization.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// EDA参照クラス(FCSファイル)の吸収クラスです。
    /// </summary>
    public class VPBKEEdaRefFCS : IDisposable
    {
        /// <summary>
        /// The edaFcsRef
        /// </summary>
        private unsafe CBKEEdaRefFCS* edaFcsRef;

        /// <summary>
        /// The disposed
        /// </summary>
        private bool disposed;

        /// <summary>
        /// アプリケーションから、直接CBKEEdaRefFCS 型及びその派生クラスは作成しないでください。
        /// CBKEEdaRefFCS型又はその派生クラスのインスタンス生成は VPBKEEdaRefFCS 型 経由で
        /// 作ってください。
        /// </summary>
        public unsafe VPBKEEdaRefFCS()
        {//コンストラクタ
            if (edaFcsRef == null)
            {
                // This follows the same two-step allocation as the unit wrapper, with its own byte
                // count that must match the delete below.
                CBKEEdaRefFCS* memory = (CBKEEdaRefFCS*)Module1.@new(556u);
                bool constructed = false;
                CBKEEdaRefFCS* created = null;
                try
                {
                    if (memory != null)
                    {
                        created = Module1.CBKEEdaRefFCS_Constructor(memory);
                    }
                    constructed = true;
                }
                finally
                {
                    // The raw block is returned only when the in-place constructor threw, so a
                    // successfully built object is never freed here.
                    if (!constructed)
                    {
                        Module1.delete((void*)memory, 556u);
                    }
                }
                edaFcsRef = created;
            }
            disposed = false;
        }

        /// <summary>
        /// 明示的な解放で呼び出され、ネイティブオブジェクトへの参照を解放します。
        /// </summary>
        private unsafe void ReleaseOnDispose()
        {//デストラクタ
            if (edaFcsRef != null)
            {
                Module1.delete((void*)edaFcsRef, 556u);
                edaFcsRef = null;
            }
            disposed = true;
        }

        /// <summary>
        /// ネイティブオブジェクトへの参照を解放します。
        /// </summary>
        private unsafe void ReleaseOnFinalize()
        {//デストラクタ
            if (edaFcsRef != null)
            {
                edaFcsRef = null;
            }
        }



        /// <summary>EDA-RDB/FCS を開きます。</summary>
        /// <param name="pcszName">[in] EDA-RDB/FCS のフォルダパスを指定します。</param>
        /// <param name="bExclusive">[in] 排他オープンしたい場合は、TRUE を指定します<br />
        /// TRUE(1)を指定すると、多重に Open できなくなります。<br />
        /// FALSE(0)は現在の状態のままとなります。
        /// </param>
        /// <param name="bReadOnly">[in] Readonly にしたい場合は、TRUE を指定します<br />
        /// TRUE(1)を指定すると、RDB の OPEN の動作が Readonly になります。<br />
        /// Readonly とは、RDB からの読出はできますが、RDB からの書込みができなくなります。<br />
        /// FALSE(0)は現在の状態のままとなります。</param>
        /// <returns>処理コード</returns>
        public unsafe uint DbOpen(string pcszName, [MarshalAs(UnmanagedType.U1)] bool bExclusive, [MarshalAs(UnmanagedType.U1)] bool bReadOnly)
        {
            IntPtr csaPcszName = IntPtr.Zero;
            if (pcszName != null)
            {
                csaPcszName = Marshal.StringToHGlobalAnsi(pcszName);
            }

            // As in the unit wrapper, the cast to CBKEEdaRDBFile lets the shared open routine take
            // this object. Each flag becomes a 1 or 0 byte.
            uint result = Module1.CBKEEdaRDBFile_DbOpen((CBKEEdaRDBFile*)edaFcsRef, (sbyte*)csaPcszName.ToPointer(), bExclusive ? (byte)1 : (byte)0, bReadOnly ? (byte)1 : (byte)0);
            Marshal.FreeHGlobal(csaPcszName);
            return result;
        }
        /// <summary>EDA-RDB/FCS を開きます。</summary>
        /// <param name="pcszName">[in] EDA-RDB/FCS のフォルダパスを指定します。</param>
        /// <param name="bExclusive">[in] 排他オープンしたい場合は、TRUE を指定します<br />
        /// TRUE(1)を指定すると、多重に Open できなくなります。<br />
        /// FALSE(0)は現在の状態のままとなります。
        /// </param>
        /// <returns>処理コード</returns>
        public unsafe uint DbOpen(string pcszName, [MarshalAs(UnmanagedType.U1)] bool bExclusive)
        {
            IntPtr csaPcszName = IntPtr.Zero;
            if (pcszName != null)
            {
                csaPcszName = Marshal.StringToHGlobalAnsi(pcszName);
            }

            // A 0 read-only flag keeps the current read-only state.
            uint result = Module1.CBKEEdaRDBFile_DbOpen((CBKEEdaRDBFile*)edaFcsRef, (sbyte*)csaPcszName.ToPointer(), bExclusive ? (byte)1 : (byte)0, (byte)0);
            Marshal.FreeHGlobal(csaPcszName);
            return result;
        }
        /// <summary>
        /// EDA-RDB/FCS を開きます。
        /// </summary>
        /// <param name="pcszName">[in] EDA-RDB/FCS のフォルダパスを指定します。</param>
        /// <returns>処理コード。</returns>
        public unsafe uint DbOpen(string pcszName)
        {
            IntPtr csaPcszName = IntPtr.Zero;
            if (pcszName != null)
            {
                csaPcszName = Marshal.StringToHGlobalAnsi(pcszName);
            }

            uint result = Module1.CBKEEdaRDBFile_DbOpen((CBKEEdaRDBFile*)edaFcsRef, (sbyte*)csaPcszName.ToPointer(), (byte)0, (byte)0);
            Marshal.FreeHGlobal(csaPcszName);
            return result;
        }

        /// <summary>
        /// トランザクションを開始します。
        /// EDA リモートクライアント関数に対して処理の開始を通知します。
        /// この関数をコールしたときに、指定先の EDA リモートクライアント毎に個別にメモリ域を確保します。
        /// 以降、その EDA リモートクライアントに対して GetProc、PutProc の処理要求を出す場合は、
        /// メモリは同じものをアクセスします。
        /// 一度もトランザクション未開始の EDA のリモートクライアントに対して、
        /// 読み出し要求を送出した場合は、その時点で、トランザクションを
        /// 開始します。（暗黙的なトランザクションの開始）
        /// 既に、開始済の EDA リモートクライアントに対して、BeyinTrans をコールした場合は、
        /// 何もしないで、正常終了します。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint BeginTrans()
        {
            uint result = Module1.CBKEEdaRDBFile_BeginTrans((CBKEEdaRDBFile *)edaFcsRef);
            return result;
        }
        /// <summary>
        /// エレメントテーブルを開きます。
        /// </summary>
        /// <param name="bDenyWrite">[in] ライトを拒否して、Open したい時は、TRUEを指定する<br />
        /// TRUE(1)の場合、Write 拒否の Open になります。FALSE(0)の場合、現在の状態から変更は行いません (拒否モードの変更を行いません)。
        /// </param>
        /// <param name="bReadOnly">[in] ReadOnly で Open したい時は、TRUEを指定する<br />
        /// TRUE(1)の場合、ReadOnly の Open になります。FALSE(0)の場合、現在の状態から変更は行いません (ReadOnly 設定を変更しない)。
        /// </param>
        /// <returns>処理コード</returns>
        public unsafe uint ElemTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite, [MarshalAs(UnmanagedType.U1)] bool bReadOnly)
        {
            // Element tables are opened through this wrapper's own routine, with no base-type
            // cast.
            uint result = Module1.CBKEEdaRefFCS_ElemTblOpen(edaFcsRef, bDenyWrite ? (byte)1 : (byte)0, bReadOnly ? (byte)1 : (byte)0);
            return result;
        }
        /// <summary>
        /// エレメントテーブルを開きます。
        /// </summary>
        /// <param name="bDenyWrite">[in] ライトを拒否して、Open したい時は、TRUEを指定する<br />
        /// TRUE(1)の場合、Write 拒否の Open になります。FALSE(0)の場合、現在の状態から変更は行いません (拒否モードの変更を行いません)。
        /// </param>
        /// <returns>処理コード</returns>
        public unsafe uint ElemTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite)
        {
            uint result = Module1.CBKEEdaRefFCS_ElemTblOpen(edaFcsRef, bDenyWrite ? (byte)1 : (byte)0, (byte)0);
            return result;
        }
        /// <summary>
        /// エレメントテーブルを開きます。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint ElemTblOpen()
        {
            uint result = Module1.CBKEEdaRefFCS_ElemTblOpen(edaFcsRef, (byte)0, (byte)0);
            return result;
        }
        /// <summary>
        /// エレメントのレコード、およびパラメータ毎の下位テーブルのレコードをすべて削除します。
        /// </summary>
        /// <param name="pcszElemName">[in] 削除したいエレメント名を指定します。</param>
        /// <returns>処理コード</returns>
        public unsafe uint ElemTblDel(string pcszElemName)
        {
            IntPtr csaPcszElemName = IntPtr.Zero;
            if (pcszElemName != null)
            {
                csaPcszElemName = Marshal.StringToHGlobalAnsi(pcszElemName);
            }

            // A null element name reaches native code as a null pointer. The element record and
            // every per-parameter subtable record for that name are removed together.
            uint result = Module1.CBKEEdaRefFCS_ElemTblDel(edaFcsRef, (sbyte*)csaPcszElemName.ToPointer());
            Marshal.FreeHGlobal(csaPcszElemName);
            return result;
        }
        /// <summary>
        /// エレメントテーブルを閉じます。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint ElemTblClose()
        {
            uint result = Module1.CBKEEdaRefFCS_ElemTblClose(edaFcsRef);
            return result;
        }
        /// <summary>
        /// トランザクションによって行われたデータベースの
        /// 変更をコミットします。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint CommitTrans()
        {
            // Commit is specific to the FCS wrapper, while BeginTrans shares its routine with the
            // other wrappers.
            uint result = Module1.CBKEEdaRefFCS_CommitTrans(edaFcsRef);
            return result;
        }
        /// <summary>
        /// トランザクションキャンセルを行います。<br />
        /// EDA リモートクライアント関数に対して処理の終了を通知します。<br />
        /// この関数をコールしたときに、指定先の EDA リモートクライアント対応セグメント内に<br />
        /// 記録されている処理を指定先で全てキャンセルします。<br />
        /// （ワーキングメモリのクリア）<br />
        /// 指定先の EDA リモートクライアントで、トランザクションが開始して<br />
        /// いない場合は、本関数を実行しても何もしないで、正常終了します。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint Rollback()
        {
            uint result = Module1.CBKEEdaRefFCS_Rollback(edaFcsRef);
            return result;
        }
        /// <summary>
        /// EDA DBオープンしているか調べます。
        /// </summary>
        /// <returns>オープンしているかどうかTRUE又はFALSE。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsOpen()
        {
            // Only a return of exactly 1 reports the database as open.
            bool result = Module1.CBKEEdaRDBFile_IsOpen((CBKEEdaRDBFile *)edaFcsRef) == 1;
            return result;
        }
        /// <summary>
        /// EDAのデータベースを閉じます。
        /// </summary>
        public unsafe void DbClose()
        {
            Module1.CBKEEdaRefFCS_DbClose(edaFcsRef);
        }

        /// <summary>
        /// ManagedCodeクラスで使用され、<c>CBKEEdaRefFCS</c>及びその派生クラスの参照するオブジェクトインスタンスを破棄するメソッドです。
        /// </summary>
        /// <param name="disposing">ユーザによる明示的な解放の場合に<c>true</c>。通常、ファイナライザから呼び出された場合に<c>false</c></param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                if (edaFcsRef != null)
                {
                    edaFcsRef = null;
                }
            }
        }

        /// <summary>
        /// このオブジェクトが保持するリソースをすべて解放します。
        /// </summary>
        public void Dispose()
        {
            // Suppression follows the release, so a throwing release leaves finalization
            // registered.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// EDA参照クラス(タグファイル)の吸収クラスです。
    /// </summary>
    public class VPBKEEdaRefTag : IDisposable
    {
        /// <summary>
        /// The edaTagRef
        /// </summary>
        private unsafe CBKEEdaRefTag* edaTagRef;

        /// <summary>
        /// The disposed
        /// </summary>
        private bool disposed;

        /// <summary>
        /// アプリケーションから、直接CBKEEdaRefTag 型及びその派生クラスは作成しないでください。
        /// CBKEEdaRefTag型又はその派生クラスのインスタンス生成は VPBKEEdaRefTag 型 経由で
        /// 作ってください。
        /// </summary>
        public unsafe VPBKEEdaRefTag()
        {//コンストラクタ
            if (edaTagRef == null)
            {
                // This uses the same allocate-then-construct sequence, and the size given to
                // delete must equal this one.
                CBKEEdaRefTag* memory = (CBKEEdaRefTag*)Module1.@new(532u);
                bool constructed = false;
                CBKEEdaRefTag* created = null;
                try
                {
                    if (memory != null)
                    {
                        created = Module1.CBKEEdaRefTag_Constructor(memory);
                    }
                    constructed = true;
                }
                finally
                {
                    // Freeing happens only when construction threw before the flag was set.
                    if (!constructed)
                    {
                        Module1.delete((void*)memory, 532u);
                    }
                }
                edaTagRef = created;
            }
            disposed = false;
        }

        /// <summary>
        /// 明示的な解放で呼び出され、ネイティブオブジェクトへの参照を解放します。
        /// </summary>
        private unsafe void ReleaseOnDispose()
        {//デストラクタ
            if (edaTagRef != null)
            {
                Module1.delete((void*)edaTagRef, 532u);
                edaTagRef = null;
            }
            disposed = true;
        }

        /// <summary>
        /// ネイティブオブジェクトへの参照を解放します。
        /// </summary>
        private unsafe void ReleaseOnFinalize()
        {//デストラクタ
            if (edaTagRef != null)
            {
                edaTagRef = null;
            }
        }



        /// <summary>EDA-RDB/タグファイル を開きます。</summary>
        /// <param name="pcszName">[in] EDA-RDB/タグファイル のフォルダパスを指定します。</param>
        /// <param name="bExclusive">[in] 排他オープンしたい場合は、TRUE を指定します<br />
        /// TRUE(1)を指定すると、多重に Open できなくなります。<br />
        /// FALSE(0)は現在の状態のままとなります。
        /// </param>
        /// <param name="bReadOnly">[in] Readonly にしたい場合は、TRUE を指定します<br />
        /// TRUE(1)を指定すると、RDB の OPEN の動作が Readonly になります。<br />
        /// Readonly とは、RDB からの読出はできますが、RDB からの書込みができなくなります。<br />
        /// FALSE(0)は現在の状態のままとなります。</param>
        /// <returns>処理コード</returns>
        public unsafe uint DbOpen(string pcszName, [MarshalAs(UnmanagedType.U1)] bool bExclusive, [MarshalAs(UnmanagedType.U1)] bool bReadOnly)
        {
            IntPtr csaPcszName = IntPtr.Zero;
            if (pcszName != null)
            {
                csaPcszName = Marshal.StringToHGlobalAnsi(pcszName);
            }

            // The cast to CBKEEdaRDBFile shares the open routine with the other wrappers. A null
            // path becomes a null pointer.
            uint result = Module1.CBKEEdaRDBFile_DbOpen((CBKEEdaRDBFile*)edaTagRef, (sbyte*)csaPcszName.ToPointer(), bExclusive ? (byte)1 : (byte)0, bReadOnly ? (byte)1 : (byte)0);
            Marshal.FreeHGlobal(csaPcszName);
            return result;
        }
        /// <summary>EDA-RDB/タグファイル を開きます。</summary>
        /// <param name="pcszName">[in] EDA-RDB/タグファイル のフォルダパスを指定します。</param>
        /// <param name="bExclusive">[in] 排他オープンしたい場合は、TRUE を指定します<br />
        /// TRUE(1)を指定すると、多重に Open できなくなります。<br />
        /// FALSE(0)は現在の状態のままとなります。
        /// </param>
        /// <returns>処理コード</returns>
        public unsafe uint DbOpen(string pcszName, [MarshalAs(UnmanagedType.U1)] bool bExclusive)
        {
            IntPtr csaPcszName = IntPtr.Zero;
            if (pcszName != null)
            {
                csaPcszName = Marshal.StringToHGlobalAnsi(pcszName);
            }

            // bReadOnly is sent as 0, which leaves the current read-only state unchanged.
            uint result = Module1.CBKEEdaRDBFile_DbOpen((CBKEEdaRDBFile*)edaTagRef, (sbyte*)csaPcszName.ToPointer(), bExclusive ? (byte)1 : (byte)0, (byte)0);
            Marshal.FreeHGlobal(csaPcszName);
            return result;
        }
        /// <summary>
        /// EDA-RDB/タグファイル を開きます。
        /// </summary>
        /// <param name="pcszName">[in] EDA-RDB/タグファイル のフォルダパスを指定します。</param>
        /// <returns>処理コード。</returns>
        public unsafe uint DbOpen(string pcszName)
        {
            IntPtr csaPcszName = IntPtr.Zero;
            if (pcszName != null)
            {
                csaPcszName = Marshal.StringToHGlobalAnsi(pcszName);
            }

            uint result = Module1.CBKEEdaRDBFile_DbOpen((CBKEEdaRDBFile*)edaTagRef, (sbyte*)csaPcszName.ToPointer(), (byte)0, (byte)0);
            Marshal.FreeHGlobal(csaPcszName);
            return result;
        }

        /// <summary>
        /// トランザクションを開始します。
        /// EDA リモートクライアント関数に対して処理の開始を通知します。
        /// この関数をコールしたときに、指定先の EDA リモートクライアント毎に個別にメモリ域を確保します。
        /// 以降、その EDA リモートクライアントに対して GetProc、PutProc の処理要求を出す場合は、
        /// メモリは同じものをアクセスします。
        /// 一度もトランザクション未開始の EDA のリモートクライアントに対して、
        /// 読み出し要求を送出した場合は、その時点で、トランザクションを
        /// 開始します。（暗黙的なトランザクションの開始）
        /// 既に、開始済の EDA リモートクライアントに対して、BeyinTrans をコールした場合は、
        /// 何もしないで、正常終了します。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint BeginTrans()
        {
            uint result = Module1.CBKEEdaRDBFile_BeginTrans((CBKEEdaRDBFile *)edaTagRef);
            return result;
        }
        /// <summary>
        /// TAGテーブルを開きます。
        /// </summary>
        /// <param name="bDenyWrite">[in] ライトを拒否して、Open したい時は、TRUEを指定する<br />
        /// TRUE(1)の場合、Write 拒否の Open になります。FALSE(0)の場合、現在の状態から変更は行いません (拒否モードの変更を行いません)。
        /// </param>
        /// <param name="bReadOnly">[in] ReadOnly で Open したい時は、TRUEを指定する<br />
        /// TRUE(1)の場合、ReadOnly の Open になります。FALSE(0)の場合、現在の状態から変更は行いません (ReadOnly 設定を変更しない)。
        /// </param>
        /// <returns>処理コード</returns>
        public unsafe uint TagTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite, [MarshalAs(UnmanagedType.U1)] bool bReadOnly)
        {
            // TAG tables are opened through this wrapper's own routine, with no base-type cast.
            uint result = Module1.CBKEEdaRefTag_TagTblOpen(edaTagRef, bDenyWrite ? (byte)1 : (byte)0, bReadOnly ? (byte)1 : (byte)0);
            return result;
        }
        /// <summary>
        /// TAGテーブルを開きます。
        /// </summary>
        /// <param name="bDenyWrite">[in] ライトを拒否して、Open したい時は、TRUEを指定する<br />
        /// TRUE(1)の場合、Write 拒否の Open になります。FALSE(0)の場合、現在の状態から変更は行いません (拒否モードの変更を行いません)。
        /// </param>
        /// <returns>処理コード</returns>
        public unsafe uint TagTblOpen([MarshalAs(UnmanagedType.U1)] bool bDenyWrite)
        {
            uint result = Module1.CBKEEdaRefTag_TagTblOpen(edaTagRef, bDenyWrite ? (byte)1 : (byte)0, (byte)0);
            return result;
        }
        /// <summary>
        /// TAGテーブルを開きます。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint TagTblOpen()
        {
            uint result = Module1.CBKEEdaRefTag_TagTblOpen(edaTagRef, (byte)0, (byte)0);
            return result;
        }
        /// <summary>
        /// TAGのレコードをすべて削除します。
        /// </summary>
        /// <param name="pcszStationName">[in] 削除したいテーブルのステーション名を指定します。</param>
        /// <param name="pcszTagName">[in] 削除したいテーブルのモジュール名を指定します。</param>
        /// <returns>処理コード</returns>
        public unsafe uint TagTblDel(string pcszStationName, string pcszTagName)
        {
            IntPtr csaPcszStationName = IntPtr.Zero;
            IntPtr csaPcszTagName = IntPtr.Zero;
            if (pcszStationName != null)
            {
                csaPcszStationName = Marshal.StringToHGlobalAnsi(pcszStationName);
            }
            if (pcszTagName != null)
            {
                csaPcszTagName = Marshal.StringToHGlobalAnsi(pcszTagName);
            }

            // Each name is converted independently, so either one can reach native code as a null
            // pointer while the other is a string. The station name and tag name together select
            // which records are deleted.
            uint result = Module1.CBKEEdaRefTag_TagTblDel(edaTagRef, (sbyte*)csaPcszStationName.ToPointer(), (sbyte*)csaPcszTagName.ToPointer());
            Marshal.FreeHGlobal(csaPcszStationName);
            Marshal.FreeHGlobal(csaPcszTagName);
            return result;
        }
        /// <summary>
        /// TAGテーブルを閉じます。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint TagTblClose()
        {
            uint result = Module1.CBKEEdaRefTag_TagTblClose(edaTagRef);
            return result;
        }
        /// <summary>
        /// トランザクションによって行われたデータベースの
        /// 変更をコミットします。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint CommitTrans()
        {
            // Commit and rollback use routines specific to this wrapper type.
            uint result = Module1.CBKEEdaRefTag_CommitTrans(edaTagRef);
            return result;
        }
        /// <summary>
        /// トランザクションキャンセルを行います。<br />
        /// EDA リモートクライアント関数に対して処理の終了を通知します。<br />
        /// この関数をコールしたときに、指定先の EDA リモートクライアント対応セグメント内に<br />
        /// 記録されている処理を指定先で全てキャンセルします。<br />
        /// （ワーキングメモリのクリア）<br />
        /// 指定先の EDA リモートクライアントで、トランザクションが開始して<br />
        /// いない場合は、本関数を実行しても何もしないで、正常終了します。
        /// </summary>
        /// <returns>処理コード</returns>
        public unsafe uint Rollback()
        {
            uint result = Module1.CBKEEdaRefTag_Rollback(edaTagRef);
            return result;
        }
        /// <summary>
        /// EDA DBオープンしているか調べます。
        /// </summary>
        /// <returns>オープンしているかどうかTRUE又はFALSE。</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsOpen()
        {
            // Only an exact 1 counts as open; any other result reads as false.
            bool result = Module1.CBKEEdaRDBFile_IsOpen((CBKEEdaRDBFile *)edaTagRef) == 1;
            return result;
        }
        /// <summary>
        /// EDAのデータベースを閉じます。
        /// </summary>
        public unsafe void DbClose()
        {
            // The close status, if any, is not passed back to the caller.
            Module1.CBKEEdaRefTag_DbClose(edaTagRef);
        }

        /// <summary>
        /// ManagedCodeクラスで使用され、<c>CBKEEdaRefTag</c>及びその派生クラスの参照するオブジェクトインスタンスを破棄するメソッドです。
        /// </summary>
        /// <param name="disposing">ユーザによる明示的な解放の場合に<c>true</c>。通常、ファイナライザから呼び出された場合に<c>false</c></param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                // Like the other wrappers, this path leaves the disposed flag untouched.
                if (edaTagRef != null)
                {
                    edaTagRef = null;
                }
            }
        }

        /// <summary>
        /// このオブジェクトが保持するリソースをすべて解放します。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
