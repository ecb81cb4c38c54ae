using System;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    //==============================================================================
    /// <summary>
    /// メッセージ情報読み込み用インターフェースクラス
    /// </summary>
    //==============================================================================
    public interface IMessageRead
    {
        //==============================================================================
        /// <summary>
        /// 指定バッファの現在の登録件数を取得する
        /// </summary>
        /// <param name="kind">バッファ種別</param>
        /// <param name="number">取得したバッファの現在の登録件数</param>
        /// <returns>BKC戻り値</returns>
        /// <remarks>
        /// vistoryBKH互換関数。
        /// </remarks>
        /// <exception cref="ArgumentOutOfRangeException">引数に不正な値が設定された場合にスローする</exception>
        /// <exception cref="OutOfMemoryException">メモリの確保に失敗した場合にスローする</exception>
        /// <exception cref="TypeInitializationException">共通コンポーネント未起動により、イベント管理機能が入手できない場合にスローする</exception>
        //==============================================================================
        ulong BKHMsGetBuffNumber(MessageBufferKind kind, ref int number);

        //==============================================================================
        /// <summary>
        /// 指定バッファよりメッセージを取得し、既読とする
        /// </summary>
        /// <param name="kind">バッファ種別</param>
        /// <param name="userGrpNo">ユーザグループ番号</param>
        /// <param name="number">取得対象番号とそのバッファ数</param>
        /// <param name="offset">指定した取得対象番号からのオフセット値</param>
        /// <param name="max">バッファ最大数</param>
        /// <param name="mesBuff">バッファ(本メソッドが内部でメモリ領域を確保する)</param>
        /// <param name="filter">フィルタ条件(最大で5つまで指定可能)</param>
        /// <returns>BKC戻り値</returns>
        /// <remarks>
        /// vistoryBKH互換関数。
        /// </remarks>
        /// <exception cref="ArgumentNullException">mesBuffが指定されていない場合にスローする</exception>
        /// <exception cref="ArgumentOutOfRangeException">引数に不正な値が設定された場合にスローする</exception>
        /// <exception cref="OutOfMemoryException">メモリの確保に失敗した場合にスローする</exception>
        /// <exception cref="System.TypeInitializationException">共通コンポーネント未起動により、イベント管理機能が入手できない場合にスローする</exception>
        //==============================================================================
        ulong BKHMsReadBuffer(MessageBufferKind kind,
                                int userGrpNo,
                                ref int number,
                                int offset,
                                ref int max,
                                out BKHMsBuffer[] mesBuff,
                                BKHMsFilter[] filter);

        //==============================================================================
        /// <summary>
        /// 指定バッファに格納されているメッセージの情報を表示状態に従ってバッファステータスを
        /// 取得する
        /// </summary>
        /// <param name="kind">バッファ種別</param>
        /// <param name="userGrpNo">ユーザグループ番号</param>
        /// <param name="number">取得対象番号とそのバッファ数</param>
        /// <param name="buffStatus">バッファ情報(本メソッドで領域を確保する。
        ///                                     処理終了時に確保したバッファ情報を引数に指定
        ///                                     したパラメータに設定する)</param>
        /// <param name="filter">フィルタ条件(最大で5つまで指定可能)</param>
        /// <returns>BKC戻り値</returns>
        /// <remarks>
        /// vistoryBKH互換関数。
        /// </remarks>
        /// <exception cref="ArgumentOutOfRangeException">引数に不正な値が設定された場合にスローする</exception>
        /// <exception cref="OutOfMemoryException">メモリの確保に失敗した場合にスローする</exception>
        /// <exception cref="System.TypeInitializationException">共通コンポーネント未起動により、イベント管理機能が入手できない場合にスローする</exception>
        //==============================================================================
        ulong BKHMsReadBufferStat(MessageBufferKind kind,
                                    int userGrpNo,
                                    int number,
                                    out BKHMsStatus[] buffStatus,
                                    BKHMsFilter[] filter);

        //==============================================================================
        /// <summary>
        /// パネル名で指定したウィンドウが表示している、もっとも古いメッセージのバッファ名と件数を
        /// 取得する
        /// </summary>
        /// <param name="panelName">システムでのウィンドウ名</param>
        /// <param name="buffStatus">取得した件数</param>
        /// <returns>BKC戻り値</returns>
        /// <remarks>
        /// vistoryBKH互換関数。
        /// </remarks>
        /// <exception cref="OutOfMemoryException">メモリの確保に失敗した場合にスローする</exception>
        /// <exception cref="System.TypeInitializationException">
        ///      共通コンポーネント未起動により、イベント管理機能が入手できない場合にスローする(ライブラリ接続による自動起動時)
        /// </exception>
        //==============================================================================
        ulong BKHMsReadWindowStat(string panelName, ref BKHMsStatus buffStatus);

        //==============================================================================
        /// <summary>
        /// パネル名と引数で指定したウィンドウが表示している、もっとも古いメッセージのバッファ名と件数を
        /// 取得する
        /// </summary>
        /// <param name="panelName">システムでのウィンドウ名</param>
        /// <param name="argument">引数</param>
        /// <param name="buffStatus">取得した件数</param>
        /// <returns>BKC戻り値</returns>
        /// <remarks>
        /// vistoryBKH互換関数。
        /// vistoryBKHとの違いは、プロファイル未定義時にPDBHが呼ばれてパフォーマンスが劣化する点のみ。
        /// ※グループ画面でのみ使用のため、כはこのままとする。
        /// </remarks>
        /// <exception cref="OutOfMemoryException">メモリの確保に失敗した場合にスローする</exception>
        /// <exception cref="System.TypeInitializationException">
        ///      共通コンポーネント未起動により、イベント管理機能が入手できない場合にスローする(ライブラリ接続による自動起動時)
        /// </exception>
        //==============================================================================
        ulong BKHMsReadWindowStatArg(string panelName, string argument, ref BKHMsStatus buffStatus);

        //==============================================================================
        /// <summary>
        /// 指定したバッファの追加・変更・削除のいずれかが発生した場合にWindowsメッセージを返すように
        /// 依頼する
        /// </summary>
        /// <param name="handle">変更を受け取ったアプリケーションのウィンドウハンドル</param>
        /// <param name="messageId">変更を受け取ったアプリケーション情報メッセージのID</param>
        /// <param name="mKind">監視するバッファの種別</param>
        /// <returns>BKC戻り値</returns>
        /// <remarks>
        /// vistoryBKH互換関数。
        /// </remarks>
        /// <exception cref="System.TypeInitializationException">
        ///      共通コンポーネント未起動により、イベント管理機能が入手できない場合にスローする(ライブラリ接続による自動起動時)
        /// </exception>
        //==============================================================================
        ulong BKHMsRegistChange(IntPtr handle, uint messageId, MessageBufferKind mKind);

        //==============================================================================
        /// <summary>
        /// BKBMsRegistChangeを使用してメッセージ管理に依頼した情報をキャンセルする
        /// </summary>
        /// <param name="handle">変更を受け取ったアプリケーションのウィンドウハンドル</param>
        /// <returns>BKC戻り値</returns>
        /// <remarks>
        /// vistoryBKH互換関数。
        /// </remarks>
        /// <exception cref="System.TypeInitializationException">
        ///      共通コンポーネント未起動により、イベント管理機能が入手できない場合にスローする(ライブラリ接続による自動起動時)
        /// </exception>
        //==============================================================================
        ulong BKHMsCancelChange(IntPtr handle);

        //==============================================================================
        /// <summary>
        /// 高速化対応多言語化メッセージ情報読み込みメソッド
        /// </summary>
        /// <param name="existence">有効データ数</param>
        /// <param name="mesBuff">バッファ(本メソッドが内部でメモリ領域を確保する)</param>
        /// <param name="filter">フィルタ条件(最大で5つまで指定可能)</param>
        /// <returns>BKC戻り値</returns>
        /// <remarks>
        /// vistoryBKH互換関数。
        /// </remarks>
        /// <exception cref="ArgumentNullException">mesBuffが指定されていない場合にスローする</exception>
        /// <exception cref="ArgumentOutOfRangeException">引数に不正な値が設定された場合にスローする</exception>
        /// <exception cref="OutOfMemoryException">メモリの確保に失敗した場合にスローする</exception>
        /// <exception cref="System.TypeInitializationException">共通コンポーネント未起動により、イベント管理機能が入手できない場合にスローする</exception>
        //==============================================================================
        ulong BKHMsReadDialogue(ref uint existence, ref BKHMsBuffer mesBuff, BKHMsFilter[] filter);

        //==============================================================================
        /// <summary>
        /// タグID付き高速化対応多言語化メッセージ情報読み込みメソッド
        /// </summary>
        /// <param name="tagPlant">タグID情報</param>
        /// <param name="existence">有効データ数</param>
        /// <param name="mesBuff">バッファ(本メソッドが内部でメモリ領域を確保する)</param>
        /// <returns>BKC戻り値</returns>
        /// <remarks>
        /// vistoryBKH互換関数。
        /// </remarks>
        /// <exception cref="ArgumentNullException">mesBuffが指定されていない場合にスローする</exception>
        /// <exception cref="ArgumentOutOfRangeException">引数に不正な値が設定された場合にスローする</exception>
        /// <exception cref="OutOfMemoryException">メモリの確保に失敗した場合にスローする</exception>
        /// <exception cref="System.TypeInitializationException">共通コンポーネント未起動により、イベント管理機能が入手できない場合にスローする</exception>
        //==============================================================================
        ulong BKHMsReadDialogue(OdtTagPlant tagPlant, ref uint existence, ref BKHMsBuffer mesBuff);

    }
}
