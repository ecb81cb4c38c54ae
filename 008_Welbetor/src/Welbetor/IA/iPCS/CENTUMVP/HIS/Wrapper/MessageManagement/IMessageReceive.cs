using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    //==============================================================================
    /// <summary>
    /// BKHMsNoticeMessageインターフェースクラス
    /// </summary>
    //==============================================================================
    public interface IMessageReceive:IDisposable
    {
        //==============================================================================
        /// <summary>
        /// 通知メッセージの通知依頼を行う。
        /// 機能ID毎に受信可能な通知メッセージ数は最大10件。
        /// </summary>
        /// <param name="bigCategory">登録要求者の大分類名。</param>
        /// <param name="mediumCategory">登録要求者の中分類名。</param>
        /// <param name="smallCategory">登録要求者の小分類名。</param>
        /// <returns>
        /// [BKC_NORMAL_END]正常終了。
        /// [0x10020003]パラメータ不正。
        /// [0x10404008]バッファ容量不足。
        /// [0x10020006]コネクタ不正。
        /// </returns>
        /// <remarks>システムに登録されていない分類名を設定した場合、
        /// 当該分類名としてのメッセージ受信処理は行われない 。</remarks>
        /// <exception cref="ArgumentNullException">引数が不正な場合にスローする。</exception>
        /// <exception cref="ArgumentException">引数が不正な場合(文字列長超過)にスローする。</exception>
        /// <exception cref="Exception">BKHMsNoticeMessageの内部処理で例外処理が想定された場合にスローする。</exception>
        //==============================================================================
        ulong BKHMsRegNotice(string bigCategory, string mediumCategory, string smallCategory);

        //==============================================================================
        /// <summary>
        /// 通知メッセージ受信のリセット要求を行う。
        /// </summary>
        /// <returns>
        /// [BKC_NORMAL_END]正常終了。
        /// [0x10020003]パラメータ不正。
        /// [0x10020006]コネクタ不正。
        /// </returns>
        /// <exception cref="Exception">BKHMsNoticeMessageの内部処理で例外処理が想定された場合にスローする。</exception>
        //==============================================================================
        ulong BKHMsResetNotice();

        //==============================================================================
        /// <summary>
        /// 通知メッセージの受信を行う。
        /// </summary>
        /// <param name="message">受信した通知メッセージ</param>
        /// <returns>
        /// [BKC_NORMAL_END]正常終了
        /// [0x10020003]パラメータ不正
        /// [0x10020006]コネクタ不正
        /// </returns>
        /// <exception cref="Exception">BKHMsNoticeMessageの内部処理で例外処理が想定された場合にスローする</exception>
        //==============================================================================
        ulong BKHMsRecvNotice(out BKHMsNoticeMessage[] message);
    }
}
