using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    //==============================================================================
    /// <summary>
    /// アラームデータ取得クラスインターフェイス
    /// </summary>
    //==============================================================================
    public interface IAlarmDataRead
    {
        //==============================================================================
        /// <summary>
        ///  MSGSTで表示されているメッセージが使用している色を取得する
        /// </summary>
        /// <param name="pjtID">プロジェクトを一意に識別するID</param>
        /// <param name="aType">アラームの種別</param>
        /// <param name="alarm">アラームの種別名</param>
        /// <param name="aof">アラーム状態</param>
        /// <param name="blink">ブリンク状態</param>
        /// <param name="rtncode">入力パラメータのチェック状態</param>
        /// <param name="color">アラーム文字列の表示色</param>
        /// <returns>BKC戻り値</returns>
        /// <exception cref="ArgumentNullException">必須引数が存在しない場合にスローする</exception>
        /// <exception cref="ArgumentException">有効な引数でない(0以下である)場合にスローする</exception>
        //==============================================================================
        ulong BKHMsMpAlarmColor(string pjtID, byte aType, string alarm, byte aof, byte blink, ulong rtncode, ref ushort color);

        //==============================================================================
        /// <summary>
        ///  タグNo指定で、メッセージが使用している色を取得する
        /// </summary>
        /// <param name="pjtID">プロジェクトを一意に識別するID</param>
        /// <param name="tagName">タグNo</param>
        /// <param name="stnNo">ステーションNo</param>
        /// <param name="aType">アラームの種別</param>
        /// <param name="alarm">アラームの種別名</param>
        /// <param name="aof">アラーム状態</param>
        /// <param name="blink">ブリンク状態</param>
        /// <param name="rtncode">入力パラメータのチェック状態</param>
        /// <param name="color">アラーム文字列の表示色</param>
        /// <returns>BKC戻り値</returns>
        /// <remarks>
        /// vistoryBKH互換関数。
        /// </remarks>
        /// <exception cref="ArgumentNullException">必須引数が存在しない場合にスローする</exception>
        /// <exception cref="ArgumentException">有効な引数でない(0以下である)場合にスローする</exception>
        /// <exception cref="OutOfMemoryException">メモリ領域不足が発生した場合にスローする</exception>
        /// <exception cref="System.TypeInitializationException">
        ///      共通コンポーネント未起動により、イベント管理機能が入手できない場合にスローする(ライブラリ接続による自動起動時)
        /// </exception>
        //==============================================================================
        ulong BKHMsMpAlarmColorCAMS(string pjtID, string tagName, ushort stnNo, byte aType, string alarm, byte aof, byte blink, ulong rtncode, ref ushort color);

        //==============================================================================
        /// <summary>
        ///  メッセージに対応する文字列、マークを取得する
        /// </summary>
        /// <param name="alarmType">メッセージ種別（0：通常メッセージ(T_MSG_MSINFO)、それ以外:アラームメッセージ(T_MSG_ALARM)）</param>
        /// <param name="pjtID">プロジェクトを一意に識別するID</param>
        /// <param name="tagName">タグNo</param>
        /// <param name="stnNo">ステーションNo</param>
        /// <param name="aType">アラームの種別</param>
        /// <param name="alarm">アラームの種別名</param>
        /// <param name="recover">アラーム復帰文字表示フラグ</param>
        /// <param name="aof">アラーム状態</param>
        /// <param name="blink">ブリンク状態</param>
        /// <param name="priority">優先度</param>
        /// <param name="tagImportance">タグ重要度</param>
        /// <param name="rtncode">入力パラメータのチェック状態</param>
        /// <param name="size">第２引数の配列サイズ</param>
        /// <param name="nMark">マーク数</param>
        /// <param name="filename">マークファイル名</param>
        /// <param name="folderpath">マークファイル配置フォルダ</param>
        /// <param name="color">アラーム文字列の表示色</param>
        /// <returns>BKC戻り値</returns>
        /// <exception cref="ArgumentNullException">必須引数が存在しない場合にスローする</exception>
        /// <exception cref="ArgumentException">有効な引数でない(0以下である)場合にスローする</exception>
        //==============================================================================
        ulong BKHMsMpAlarmMarkCAMS(byte alarmType, string pjtID, string tagName, ushort stnNo, byte aType, string alarm, byte recover, byte aof,
               byte blink, byte priority, byte tagImportance, ulong rtncode, byte size, ref ushort nMark, ref string filename, ref string folderpath, ref ushort color);

    }
}
