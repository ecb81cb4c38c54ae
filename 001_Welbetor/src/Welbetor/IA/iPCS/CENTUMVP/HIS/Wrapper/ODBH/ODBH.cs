using System;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Util = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon.Util;
using System.Drawing;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using System.Windows.Forms;


namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    /// チェックデータ
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 8, Size = 8)]
    public struct OdtCheckData
    {
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(0)] public Int16 sint16;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(0)] public UInt16 uint16;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(0)] public Int32 sint32;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(0)] public UInt32 uint32;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(0)] public float float32;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(0)] public double float64;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(0)] public byte string0;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(1)] public byte string1;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(2)] public byte string2;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(3)] public byte string3;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(4)] public byte string4;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(5)] public byte string5;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(6)] public byte string6;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(7)] public byte string7;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(0)] public UInt16 bits0;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(2)] public UInt16 bits1;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(4)] public UInt16 bits2;
        /// <summary>
        /// ビットデータ
        /// </summary>
        [FieldOffset(6)] public UInt16 bits3;
    }
    /// <summary>
    /// 上下限データ
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 8)]
    public struct OdtRange
    {
        /// <summary>
        /// Short 整数型
        /// </summary>
        [FieldOffset(0)] public Int16 sint16;
        /// <summary>
        /// Short 正整数型
        /// </summary>
        [FieldOffset(0)] public UInt16 uint16;
        /// <summary>
        /// Long 整数型
        /// </summary>
        [FieldOffset(0)] public Int32 sint32;
        /// <summary>
        /// Long 正整数型
        /// </summary>
        [FieldOffset(0)] public UInt32 uint32;
        /// <summary>
        /// 単精度実数型
        /// </summary>
        [FieldOffset(0)] public float float32;
        /// <summary>
        /// 倍精度実数型
        /// </summary>
        [FieldOffset(0)] public double float64;
        /// <summary>
        /// 文字データ
        /// </summary>
        [FieldOffset(0)] public byte string1;
        /// <summary>
        /// 文字データ
        /// </summary>
        [FieldOffset(1)] public byte string2;
        /// <summary>
        /// 文字データ
        /// </summary>
        [FieldOffset(2)] public byte string3;
        /// <summary>
        /// 文字データ
        /// </summary>
        [FieldOffset(3)] public byte string4;
        /// <summary>
        /// 文字データ
        /// </summary>
        [FieldOffset(4)] public byte string5;
        /// <summary>
        /// 文字データ
        /// </summary>
        [FieldOffset(5)] public byte string6;
        /// <summary>
        /// 文字データ
        /// </summary>
        [FieldOffset(6)] public byte string7;
        /// <summary>
        /// 文字データ
        /// </summary>
        [FieldOffset(7)] public byte string8;
    }
    /// <summary>
    /// 機能・通信局プロジェクト
    /// </summary>
    public interface IOdbhMultiProject
    {
        /// <summary>
        ///  機能・通信局プロジェクト情報の取得。
        /// </summary>
        /// <param name="projectId">プロジェクトID</param>
        /// <param name="multiProject">機能・通信局プロジェクト参照</param>
        /// <param name="projectInf">機能・通信局プロジェクト情報</param>
        /// <returns>返却値</returns>
        ulong OdMultiProject(string projectId, ref OdtMultiProject multiProject, ref OdtProjectInf projectInf);
        /// <summary>
        /// 機能・通信局プロジェクト情報の取得
        /// </summary>
        /// <param name="startNo">取得開始プロジェクト情報番号</param>
        /// <param name="multiProject">機能・通信局プロジェクト参照</param>
        /// <param name="projectInf">機能・通信局プロジェクト情報</param>
        /// <returns>返却値</returns>
        /// <remarks>RMS1互換の取り方( 通算何番目のものを返す、そういうインターフェイス。）</remarks>
        ulong OdEnumMultiProject(int startNo, ref OdtMultiProject multiProject, ref OdtProjectInf projectInf);
        /// <summary>
        /// 機能・通信局プロジェクト情報の取得
        /// </summary>
        /// <param name="projectId">プロジェクトID</param>
        /// <param name="plantNo">機能・通信局番号</param>
        /// <param name="plantClass">機能・通信局別実装情報</param>
        /// <returns>返却値</returns>
        ulong OdMpClassInf(string projectId, short plantNo, out OdtPlantClass[] plantClass);
        /// <summary>
        /// スイッチ画面用色コード１
        /// </summary>
        ulong OdMpColor1(string projectId, short swcr, ref int colorCode);
        /// <summary>
        /// スイッチ画面用色コード２
        /// </summary>
        ulong OdMpColor2(string projectId, short swcr, ref int colorCode);
        /// <summary>
        /// スイッチ画面用色コード３
        /// </summary>
        ulong OdMpColor3(string projectId, short swcr, ref int colorCode);
        /// <summary>
        /// 機能・通信局プロジェクト情報の取得
        /// </summary>
        /// <param name="projectId">プロジェクトID</param>
        /// <param name="plantName">装置名</param>
        /// <param name="plantClass">機能・通信局別プロジェクト情報</param>
        ulong OdMpClassNo(string projectId, string plantName, out OdtPlantClass plantClass);
        /// <summary>
        /// 機能・通信局プロジェクト情報の取得
        /// </summary>
        ulong OdMpTagPjtID(OdtTagPlant tagPlant, ref string projectId);
        /// <summary>
        /// 機能・通信局プロジェクト情報の取得
        /// </summary>
        ulong OdMpAccessConfirm(string projectId, byte imp, ref int chkstat);
        /// <summary>
        /// タグ名/装置名情報の取得
        /// </summary>
        ulong OdMpTagStn(OdtStnNo stnNo, ref OdtTagPlant tagPlant);

        /// <summary>
        /// タグ名/装置名情報の取得
        /// </summary>
        /// <param name="tagPlant">機能・通信局名称＋タグ名</param>
        ulong OdMpTagName(ref OdtTagPlant tagPlant);

        /// <summary>
        /// 機能・通信局プロジェクト情報の取得
        /// </summary>
        ulong OdMpStnConf(string projectId, Int32 dtn, Int32 size, out OdtStnConf[] stnConfs);
    }

    /// <summary>
    /// 表示切り替え画面へのアクセスを行うクラス群
    /// </summary>
    public interface IOdbhOpecon
    {
        /// <summary>
        /// トレンドドット定義情報の取得
        /// </summary>
        /// <param name="bno">バンク番号</param>
        /// <param name="trDef">トレンドドット定義情報参照</param>
        /// <returns>返却値</returns>
        ulong OdTrDef(int bno, ref OdtTrDef trDef);
        /// <summary>
        /// トレンド付属情報の取得
        /// </summary>
        /// <param name="tgName">指定した画面を参照するトレンド画面タグ(標準装置、検出機器)</param>
        /// <param name="trAssign">トレンド付属情報構造体への参照ポインタ</param>
        ulong OdTrAssign(OdtTagPlant tgName, out OdtTrAssign[] trAssign);
        /// <summary>
        /// ウィンドウ全体情報の取得
        /// </summary>
        /// <param name="wndIndex">画面インデクス</param>
        /// <param name="wndFullInf">ウィンドウ情報参照</param>
        ulong OdWndFullInfIdx(ushort wndIndex, ref OdtWndFullInf wndFullInf);
        /// <summary>
        /// トレンド付属情報の取得
        /// </summary>
        /// <param name="gNo">ゲート番号</param>
        /// <param name="trDspAssign">トレンド付属情報参照</param>
        ulong OdTrDspAssignIdx(uint gNo, ref OdtTrDspAssign trDspAssign);
        /// <summary>
        /// トレンド付属情報の取得
        /// </summary>
        /// <param name="grNo">グループ番号</param>
        /// <param name="trAssign">トレンド付属情報構造体への参照ポインタ</param>
        ulong OdTrAcqAssign(uint grNo, out OdtTrAssign[] trAssign);
        /// <summary>
        /// 画面リソース情報エリア情報の取得
        /// </summary>
        /// <param name="wndIndex">画面インデクス</param>
        /// <param name="wndSInf">ウィンドウ情報参照</param>
        ulong OdWndSInfIdx(ushort wndIndex, ref OdtWndSInf wndSInf);
        /// <summary>
        /// ウィンドウ全体情報のデータを返します。
        /// </summary>
        ulong OdWndFullInf(OdtTagPlant tagPlant, ref OdtWndFullInf wndFullInf);
    }

    /// <summary>
    /// セキュリティ
    /// </summary>
    public interface IOdbhSecurity
    {

        /// <summary>
        /// 権限番号情報を取得します。
        /// </summary>
        /// <param name="crt">CRT局番</param>
        /// <param name="name">オペレータ名</param>
        /// <param name="aid">権限番号情報</param>
        ulong OdGetAcsID(Int32 crt, string name, out Int32 aid);
        /// <summary>
        /// Passes the same access-check identifier and check type as the enums below; CheckId.None
        /// and CheckType.None are both 0, so a default-initialised argument asks for no particular
        /// identifier or check type.
        /// </summary>
        ulong OdTagGroup(Int32 crt, CheckId checkId, CheckType checkType, OdtTagPlant tagPlant);
        /// <summary>
        /// マスターオペレータ情報の取得
        /// </summary>
        ulong OdConsInf(Int32 crt, out OdtConsInf cinf);
        /// <summary>
        /// ユーザー情報の取得
        /// </summary>
        ulong OdGetStnInfByAddr2(uint ipAddr, String pComputerName, out OdtStnInf stnInf);
        /// <summary>
        /// ユーザー情報
        /// </summary>
        ulong OdUserInf(uint crt, string name, out OdtUserInf userInf, ref Int32 userNo);

        /// <summary>
        /// ユーザー情報
        /// </summary>
        ulong OdUserNumber(uint number, out OdtUserInf userInf);
    }

    /// <summary>
    /// システム定義系の情報を取得します。
    /// </summary>
    public interface IOdbhSystem
    {
        /// <summary>
        /// The access queries below all take an authority number such as the one OdGetAcsID returns
        /// through its out parameter, and write their result into accessInfo by reference, so the
        /// caller must hold a variable to receive it.
        /// </summary>
        ulong OdAccessCRT(Int32 aid, UInt16 crt, ref Int32 accessInfo);
        /// <summary>
        /// Same authority number as OdAccessCRT, but the check is made against a tag given as plant
        /// name plus tag name rather than against a CRT station number.
        /// </summary>
        ulong OdAccessTag(Int32 aid, OdtTagPlant tagPlant, ref Int32 accessInfo);
        /// <summary>
        /// Narrows the check from OdAccessTag down to a single item of the tag, named with
        /// OdtNames.
        /// </summary>
        ulong OdAccessItem(Int32 aid, OdtTagPlant tagPlant, OdtNames itemName, ref Int32 accessInfo);
        /// <summary>
        /// Checks an access level against a table, taking a single byte for acs and a 32-bit value
        /// for the table, with the result written into accessInfo.
        /// </summary>
        ulong OdAccessTblLevel(Int32 aid, byte acs, Int32 acsTbl, ref Int32 accessInfo);
        /// <summary>
        /// 局配置定義情報の取得
        /// </summary>
        ulong OdStnConf(Int32 dtn, Int32 size, out OdtStnConf[] stnConfs);
        /// <summary>
        /// 自局の局情報の取得
        /// </summary>
        /// <param name="stnName">局名</param>
        /// <param name="stnArea">局番号情報</param>
        ulong OdStnNo(OdtNames stnName, ref OdtStnArea stnArea);
        /// <summary>
        /// 局定義情報の取得
        /// </summary>
        /// <param name="stnNo">局番号情報</param>
        ulong OdStnInf(OdtStnNo stnNo, ref OdtStnInf stnInf);
        /// <summary>
        /// 装置名より、CPU番号を取る。
        /// </summary>
        /// <param name="plantName">装置名</param>
        /// <param name="plantClass">機能・通信局別実装情報</param>
        ulong OdClassNo(string plantName, out OdtPlantClass plantClass);
        /// <summary>
        /// 機能・通信局実装情報の取得
        /// </summary>
        /// <param name="plantNo">機能・通信局番号</param>
        /// <param name="plantClass">機能・通信局別実装情報</param>
        ulong OdClassInf(short plantNo, out OdtPlantClass[] plantClass);
        /// <summary>
        /// プロジェクト情報の取得
        /// </summary>
        /// <param name="ProjectInf">プロジェクト情報</param>
        ulong OdProject(out OdtProjectInf ProjectInf);



    }
    /// <summary>
    /// プラント階層ビュー定義の取得に用いるクラス群
    /// </summary>
    public interface IOdbhVGB
    {
        /// <summary>
        /// タグ名階層構造情報を取得します。
        /// </summary>
        ulong OdTagHierNodes(
            OdtTagHierNodeInfo TagHierNode, THDirectionType direction, uint numberOfRequest,
            ref uint numberOfData, out OdtTagHierNodeInfo[] nodeList);
        /// <summary>
        /// タグ名階層構造情報に記載された、振り分け情報を取得
        /// </summary>
        ulong OdTagHierViews(
            OdtTagHierNodeInfo TagHierNode, uint numberOfRequest,
            ref uint numberOfData, out OdtTagHierViewInfo[] viewList);
    }
    /// <summary>
    /// メーター画面情報の取得
    /// </summary>
    public interface IOdbhMeter
    {
        /// <summary>
        /// ユニット属性情報の取得
        /// </summary>
        /// <param name="tagPlant">機能・通信局名称＋タグ名</param>
        /// <param name="itemName">項目名配列</param>
        /// <param name="itemAtr">ユニット属性情報構造体</param>
        ulong OdItemAtr2(OdtTagPlant tagPlant, OdtNames[] itemName, out OdtItemAtr[] itemAtr);
        /// <summary>
        /// コメントの取得
        /// </summary>
        /// <param name="tagPlant">機能・通信局名称＋タグ名</param>
        /// <param name="itemName">項目名</param>
        /// <param name="itemCmnt">コメント情報構造体</param>
        ulong OdItemCmnt(OdtTagPlant tagPlant, OdtNames itemName, out OdtItemCmnt itemCmnt);
        /// <summary>
        /// タグ情報の取得
        /// </summary>
        ulong OdTagInf(OdtTagPlant[] tagPlant, out OdtTagInf[] tagInf);
        /// <summary>
        /// メーター画面情報を取得します。
        /// </summary>
        ulong OdInstInf(OdtTagPlant tagPlant, ref	OdtInstInf	instInf);
        /// <summary>
        /// メーター画面情報の取得
        /// </summary>
        ulong OdInstPanel(OdtTagPlant tagPlant, ref OdtInstPanel instPanel);
        /// <summary>
        /// ユニット詳細情報の取得
        /// </summary>
        ulong OdItemInf(OdtTagPlant tagPlant, OdtNames[] itemName, out OdtItemInf[] itemInf);
        /// <summary>
        /// ステータスビット情報の取得
        /// </summary>
        ulong OdStatusBit(OdtStatusName[] statusName, out UInt32[] bitData);
        /// <summary>
        /// タグ名リストを返します。
        /// </summary>
        ulong OdTagList(ref OdtTagPlant tagPlant, ref OdtTagList tagList);
        /// <summary>
        /// タグ名リストを返します。
        /// </summary>
        ulong OdTagList1(OdtTagPlant tagPlant, ref OdtTagList tagList);
        /// <summary>
        /// タグ名リストを返します。
        /// </summary>
        /// <param name="tagList2">tagPlant、ElementNameの順、配列で返す。</param>
        ulong OdTagList3(ref OdtStnArea stnArea, ref OdtElemInf elemInf, out OdtTagList2[] tagList2, ref int sno, int num);
        /// <summary>
        /// エレメント情報の取得
        /// </summary>
        ulong OdElemInf(ref OdtStnArea stnArea, out OdtElemInf[] elemInf, Int32 num);
    }

    /// <summary>
    /// タグ名階層構造情報
    /// </summary>
    public enum TagNameNodeType
    {
        /// <summary>
        /// フォルダ
        /// </summary>
        OdTaghierFolder = 1,
        /// <summary>
        /// タグ名
        /// </summary>
        OdTaghierTag,
        /// <summary>
        /// 描画
        /// </summary>
        OdTaghierDRAW
    }
    /// <summary>
    /// タグ名階層構造の検索方向
    /// </summary>
    public enum THDirectionType
    {
        /// <summary>
        /// 兄弟
        /// </summary>
        OdThSibling = 1,
        /// <summary>
        /// 子
        /// </summary>
        OdThChild,
    }
    /// <summary>
    /// 表示画面種別
    /// </summary>
    public enum ViewType
    {
        /// <summary>
        /// Starts at 1, so a zero value of this enum matches none of its named members; code that
        /// switches on it needs a default branch for 0.
        /// </summary>
        OdViewPSet = 1,
        /// <summary>
        /// Implicitly 2, one more than OdViewPSet; inserting a member above shifts every value
        /// after it, so values exchanged as integers would change meaning.
        /// </summary>
        OdViewGR,
        /// <summary>
        /// Implicitly 3.
        /// </summary>
        OdViewDraw,
        /// <summary>
        /// Implicitly 4, and the last member.
        /// </summary>
        OdViewTrend,
    }
    /// <summary>
    /// チェックの種別
    /// </summary> 
    public enum CheckType
    {  /// <summary>
        /// 無し
        /// </summary>
       None = 0,
       /// <summary>
       /// 可視
       /// </summary>
       OdScObs,
       /// <summary>
       /// 操作
       /// </summary>
       OdScOpe,
       /// <summary>
       /// 確認
       /// </summary>
       OdScAck,
       /// <summary>
       /// メッセージ
       /// </summary>
       OdScMsg,
       /// <summary>
       /// システム_
       /// </summary>
       OdScSys
    }
    /// <summary>
    /// チェックID
    /// </summary>
 public enum CheckId
    {
        /// <summary>
        /// 無し
        /// </summary>
        None = 0,
        /// <summary>
        /// Implicitly 1, directly after None = 0; the members after it follow as 2, 3 and 4, so
        /// reordering them changes the numbers they carry.
        /// </summary>
        OdCurrentUser,
        /// <summary>
        /// Implicitly 2.
        /// </summary>
        OdMsgPrint,
        /// <summary>
        /// Implicitly 3.
        /// </summary>
        OdProgram,
        /// <summary>
        /// Implicitly 4, and the last member.
        /// </summary>
        OdConsole
    }
 /// <summary>
    /// 表示画面種別
    /// </summary>
    public enum NumVietType
    {
        /// <summary>
        /// Given explicitly as 1, so 0 is not a named value of this enum.
        /// </summary>
        OdSingleView=1,
        /// <summary>
        /// Given explicitly as 2, so a member added in between will not renumber this one.
        /// </summary>
        OdMultiView=2
    }
 /// <summary>
 /// ビューの種別
 /// </summary>
 public enum InstViewType
 {
     /// <summary>
     /// Starts at 1, and the members after it follow implicitly as 2, 3 and 4; a zero value names
     /// none of them.
     /// </summary>
     OdInstBL = 1,
     /// <summary>
     /// Implicitly 2.
     /// </summary>
     OdInstLC,
     /// <summary>
     /// Implicitly 3.
     /// </summary>
     OdInstST,
     /// <summary>
     /// Implicitly 4, and the last member.
     /// </summary>
     OdInstSFC
 }
}
