/*
 * Defines the enums that the message wrapper passes to native calls. MessageBufferKind uses
 * single-bit values that can be combined, and BKHMsRegistChange sends them as a uint.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    //==============================================================================
    /// <summary>
    /// バッファ種別
    /// </summary>
    //==============================================================================
    public enum MessageBufferKind
    {
        None = 0,
        System = 1,
        Alarm = 2,
        Opeguide = 4,
        /// <summary>
        /// 1 + 2 + 4 = 7, which equals System | Alarm | Opeguide, so All selects every buffer kind.
        /// </summary>
        All = 1 + 2 + 4
    }

    //==============================================================================
    /// <summary>
    /// フィルタ種別
    /// </summary>
    //==============================================================================
    public enum MessageFilter
    {
        /// <summary>
        /// These are plain codes, not flags: there are no values 2 or 3, and Batch (5) is declared
        /// after MsgNo (7), so declaration order does not match numeric order.
        /// </summary>
        Non = 0,
        Stn = 1,
        Class = 4,
        MsgNo = 7,
        Batch = 5,
        Tag = 6,
        PjtClass = 8
    }

    //==============================================================================
    /// <summary>
    /// 通知メッセージ受信情報：ユーザグループ番号
    /// </summary>
    //==============================================================================
    public enum UserGroup
    {
        Current = 0,    // 現在設定のユーザグループ
        /// <summary>
        /// MsGPrint, Program and Console take the implicit values 1, 2 and 3 after Current = 0.
        /// AllGroupMark (30) and AllGroup (31) are set explicitly.
        /// </summary>
        MsGPrint,       // MsGPrint
        Program,        // プログラム
        Console,        // OPE画面
        AllGroup = 31,    // 全ユーザグループ
        AllGroupMark = 30    // 全ユーザグループ
    }

    //============================================================
    // MSGST    ALMVV.DLL    :アラームデータ取込
    //============================================================
    /// <summary>
    /// <para>アラームデータ取込関数の引数  MSGST用定数</para>メッセージ文字列の表示状態
    /// </summary>
    //============================================================
    public enum MessageStatus
    {
        /// <summary>
        /// None (-1) falls outside the On/Off pair of 1 and 0, so it can be told apart from both.
        /// </summary>
        None = -1,
        On = 1,
        Off = 0
    }

    //============================================================
    // MSGST    ALMVV.DLL    :アラームデータ取込
    //============================================================
    /// <summary>
    /// <para>アラームデータ取込関数の引数  MSGST用定数</para>アラーム種別
    /// </summary>
    //============================================================
    /// @cond INTERNAL
    [Flags]
    public enum AlarmImp : byte
    {
        /// <summary>
        /// All is 0x01 | 0x02 = 0x03, so it does not include the ExLo, ExHi or ExEmg bits 0x20,
        /// 0x40 and 0x80.
        /// </summary>
        All = AlarmImp.Emg | AlarmImp.EmgAndHi,
        None = 0x00,
        EmgAndHi = 0x02,
        Emg = 0x01,
        ExLo = 0x20,
        ExHi = 0x40,
        ExEmg = 0x80
    }
    /// @endcond

    //============================================================
    // iPCSメッセージ機能.未確認/未復旧情報
    //============================================================
    /// <summary>
    /// 機能タグ名称のプロパティでタグ種別に従った種別値(内部種別)の判定を行うための定数
    /// </summary>
    //============================================================
    /// @cond INTERNAL
    [Flags]
    public enum FilterTagTypes : byte
    {
        /// <summary>
        /// 0xFF sets every bit of the byte, not just Blk | Ann | Oth (0x07), so masking with All
        /// keeps unnamed bits as well.
        /// </summary>
        All = 0xFF,
        None = 0,

        /// <summary>
        /// ビルドブロックタグ
        /// </summary>
        Blk = (1 << 0),

        /// <summary>
        /// フィールド機器アノテーションタグ
        /// </summary>
        Ann = (1 << 1),

        /// <summary>
        /// オプションタグ
        /// </summary>
        Oth = (1 << 2)
    }
    /// @endcond
}
