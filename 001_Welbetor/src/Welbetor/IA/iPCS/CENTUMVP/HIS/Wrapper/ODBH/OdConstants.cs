/*
 * Holds element type codes in two forms, private uint constants and the public enums
 * OdbhElementType1 and OdbhElementType2 nested in this class, together with public directory name
 * strings. Each enum member has a private uint constant with the same name plus _W and the same
 * value, and the private copies are reachable only inside this class, so outside code uses the
 * enums. The enums are int-based while the constants are uint, so comparing the two needs a cast.
 * Type2 values are sparse, for example 24 is followed by 26 and 74 by 97, so an arbitrary int cast
 * to OdbhElementType2 can yield a value that no member names; Enum.IsDefined tells the two apart.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>Constant namespace.</summary>
    public sealed class OdConstants
    {
        #region const

        /* Element type */
        /// <summary>O/S パネル情報</summary>
        private const uint OD_E1_PNL_W = 0;
        /// <summary>プロセスエンジニアリングステーション情報</summary>
        private const uint OD_E1_EFCS_W = 1;
        /// <summary>フィールドコントロールステーション情報</summary>
        private const uint OD_E1_XFCS_W = 2;
        /// <summary>エンジニアリングコントロールステーション情報</summary>
        private const uint OD_E1_XECS_W = 3;
        /// <summary>ヒューマンインターフェースステーション情報</summary>
        private const uint OD_E1_XOPS_W = 4;
        /// <summary>計装設定情報入力ステーション情報</summary>
        private const uint OD_E1_XEWS_W = 5;

        /* Element type */
        /// <summary>カバレッジファイル情報</summary>
        private const uint OD_E2_ER_W = 1;
        /// <summary>画面情報</summary>
        private const uint OD_E2_GR_W = 8;
        /// <summary>タグ情報</summary>
        private const uint OD_E2_TG_W = 10;
        /// <summary>プラント情報</summary>
        private const uint OD_E2_TP_W = 11;
        /// <summary>ハードステーション情報</summary>
        private const uint OD_E2_HW_W = 12;
        /// <summary>アラーム状態情報</summary>
        private const uint OD_E2_AL_W = 13;
        /// <summary>プロセスオーダ情報</summary>
        private const uint OD_E2_OG_W = 14;
        /// <summary>プロセス接続情報</summary>
        private const uint OD_E2_PR_W = 15;
        /// <summary>負荷情報</summary>
        private const uint OD_E2_LW_W = 16;
        /// <summary>システム情報</summary>
        private const uint OD_E2_SM_W = 17;
        /// <summary>イメージエリア情報</summary>
        private const uint OD_E2_IM_W = 18;
        /// <summary>オブジェクト情報</summary>
        private const uint OD_E2_OU_W = 19;
        /// <summary>アラームサマリ情報</summary>
        private const uint OD_E2_AW_W = 20;
        /// <summary>コモン設定情報</summary>
        private const uint OD_E2_CM_W = 21;
        /// <summary>ダイナシステム情報</summary>
        private const uint OD_E2_GM_W = 22;
        /// <summary>ドキュメント情報</summary>
        private const uint OD_E2_DW_W = 23;
        /// <summary>システム定義情報</summary>
        private const uint OD_E2_SY_W = 24;
        /// <summary>その他バージョン情報</summary>
        private const uint OD_E2_TV_W = 26;
        /// <summary>ワークスペース情報</summary>
        private const uint OD_E2_WK_W = 27;
        /// <summary>グラフィック情報</summary>
        private const uint OD_E2_XZ_W = 42;
        /// <summary>マップ情報</summary>
        private const uint OD_E2_XY_W = 43;
        /// <summary>ボックス情報</summary>
        private const uint OD_E2_XA_W = 44;
        /// <summary>仮タグ情報</summary>
        private const uint OD_E2_XB_W = 45;
        /// <summary>拡張アラームサマリ情報</summary>
        private const uint OD_E2_XC_W = 46;
        /// <summary>プロセスグラフィックユーザ定義テーブル情報</summary>
        private const uint OD_E2_XD_W = 47;
        /// <summary>拡張定義ファイル情報</summary>
        private const uint OD_E2_XE_W = 48;
        /// <summary>シーケンシャルログイン情報</summary>
        private const uint OD_E2_ED_W = 49;
        /// <summary>フェイスプレート情報</summary>
        private const uint OD_E2_IW_W = 54;
        /// <summary>ボックス指定情報</summary>
        private const uint OD_E2_BD_W = 61;
        /// <summary>アラームマネージメント拡張定義情報</summary>
        private const uint OD_E2_AG_W = 62;
        /// <summary>アラームマネージメント適用定義情報</summary>
        private const uint OD_E2_AP_W = 63;
        /// <summary>トレンド説明ファイル情報</summary>
        private const uint OD_E2_PF_W = 65;
        /// <summary>レシピ機能説明ファイル情報</summary>
        private const uint OD_E2_PA_W = 66;
        /// <summary>共通事項説明ファイル情報</summary>
        private const uint OD_E2_PS_W = 67;
        /// <summary>パソコン機能説明ファイル情報</summary>
        private const uint OD_E2_PC_W = 68;
        /// <summary>帳票機能説明ファイル情報</summary>
        private const uint OD_E2_CS_W = 69;
        /// <summary>PC-Plant Interface機能説明ファイル情報</summary>
        private const uint OD_E2_CP_W = 70;
        /// <summary>SEBOL機能説明ファイル情報</summary>
        private const uint OD_E2_SP_W = 71;
        /// <summary>グラフィック機能説明ファイル情報</summary>
        private const uint OD_E2_GC_W = 72;
        /// <summary>保守総括ガイダンスファイル情報</summary>
        private const uint OD_E2_OM_W = 73;
        /// <summary>運用履歴ログファイル情報</summary>
        private const uint OD_E2_FH_W = 74;
        /// <summary>稼働実績情報情報</summary>
        private const uint OD_E2_RL_W = 97;
        /// <summary>スレーブ情報情報</summary>
        private const uint OD_E2_RS_W = 98;
        /// <summary>オペレータ情報情報</summary>
        private const uint OD_E2_RO_W = 99;
        /// <summary>メンテ情報情報</summary>
        private const uint OD_E2_RM_W = 100;
        /// <summary>アラーム情報情報</summary>
        private const uint OD_E2_RA_W = 101;
        /// <summary>プロダクション情報情報</summary>
        private const uint OD_E2_RP_W = 102;
        /// <summary>ユーザテーブル情報情報</summary>
        private const uint OD_E2_RU_W = 103;
        /// <summary>拡張ファイル情報情報</summary>
        private const uint OD_E2_RX_W = 104;
        /// <summary>Quick Library情報</summary>
        private const uint OD_E2_TB_W = 105;
        /// <summary>通信ファイル情報</summary>
        private const uint OD_E2_FD_W = 106;
        /// <summary>子システム環境ファイル情報</summary>
        private const uint OD_E2_SO_W = 17;
        /// <summary>子システム設定ファイル情報</summary>
        private const uint OD_E2_SF_W = 110;
        /// <summary>子システムヒストリログファイル情報</summary>
        private const uint OD_E2_SH_W = 111;
        /// <summary>子システムアラームメッセージファイル情報情報</summary>
        private const uint OD_E2_SA_W = 112;
        /// <summary>ユーザ別時刻情報情報。V2.0Iからのサポート情報。</summary>
        private const uint OD_E2_HR_W = 113;
        /// <summary>アラーム情報応答。V2.0Jからのサポート。</summary>
        private const uint OD_E2_AF_W = 114;

        /// <summary>システム定義情報 (ディレクトリ名)</summary>
        public const string OD_PathSys  = "system";
        /// <summary>ＯＰＳ (ディレクトリ名)</summary>
        public const string OD_PathOps  = "ops";
        /// <summary>フィールド制御 (ディレクトリ名)</summary>
        public const string OD_PathFcs  = "fcs";
        /// <summary>ヘルプ文 (ディレクトリ名)</summary>
        public const string OD_PathHelp = "help";
        /// <summary>グラフィック、ＣＲＴ (ディレクトリ名)</summary>
        public const string OD_PathGrph = "graphic";
        /// <summary>メッセージ、Ｉ／Ｆ定義 (ディレクトリ名)</summary>
        public const string OD_PathMsg  = "message";
        /// <summary>ＣＰ３５００管理用 (ディレクトリ名)</summary>
        public const string OD_PathCp35 = "cp3500";
        /// <summary>ＭＩＦ格納用 (ディレクトリ名)</summary>
        public const string OD_PathMif  = "mif";
        /// <summary>一時作業用 (ディレクトリ名)</summary>
        public const string OD_PathTmp  = "tmp";
        /// <summary>BTM (ディレクトリ名)</summary>
        public const string OD_EqBtmp   = "btm";
        /// <summary>A&E エンジニアリング用ディレクトリ名 (ディレクトリ名)</summary>
        public const string OD_PathWkb  = "wkbench";
        /// <summary>CS 1000用オンラインプログラムのディレクトリ (ディレクトリ名)</summary>
        public const string OD_PathRcp  = "recipe";
        /// <summary>略式検索ファイル保存用ディレクトリ (ディレクトリ名)</summary>
        public const string OD_PathSrch = "srch";
        #endregion const

        /// <summary>
        /// The class is sealed and this constructor is private, so nothing can instantiate or
        /// extend it; the nested enums and public strings are still used through the type name, as
        /// in OdConstants.OdbhElementType1.OD_E1_XOPS or OdConstants.OD_PathSys.
        /// </summary>
        private OdConstants()
        {
        }

        #region コンスタント

        /** Element type1相当の型(H側仕様) */
        /// <summary>O/S パネル情報</summary>
        public enum OdbhElementType1 : int
        {
            /// <summary>O/S パネル (値(0))</summary>
            OD_E1_PNL                      = 0,
            /// <summary>プロセスエンジニアリングステーション情報 (値(1))</summary>
            OD_E1_EFCS                     = 1,
            /// <summary>フィールドコントロールステーション情報 (値(2))</summary>
            OD_E1_XFCS                     = 2,
            /// <summary>エンジニアリングコントロールステーション情報 (値(3))</summary>
            OD_E1_XECS                     = 3,
            /// <summary>ヒューマンインターフェースステーション情報 (値(4))</summary>
            OD_E1_XOPS                     = 4,
            /// <summary>計装設定情報入力ステーション情報 (値(5))</summary>
            OD_E1_XEWS                     = 5,
        }

        /// <summary>Element type2相当の型(H側仕様)</summary>
        public enum OdbhElementType2 : int
        {
            /// <summary>カバレッジファイル情報 (値(1))</summary>
            OD_E2_ER                = 1,
            /// <summary>グラフィック情報 (値(8))</summary>
            OD_E2_GR                = 8,
            /// <summary>タグ情報 (値(10))</summary>
            OD_E2_TG                = 10,
            /// <summary>プラント情報 (値(11))</summary>
            OD_E2_TP                = 11,
            /// <summary>ハードステーション情報 (値(12))</summary>
            OD_E2_HW                = 12,
            /// <summary>アラーム状態情報 (値(13))</summary>
            OD_E2_AL                = 13,
            /// <summary>プロセスオーダ情報 (値(14))</summary>
            OD_E2_OG                = 14,
            /// <summary>プロセス接続情報 (値(15))</summary>
            OD_E2_PR                = 15,
            /// <summary>負荷情報 (値(16))</summary>
            OD_E2_LW                = 16,
            /// <summary>システム情報 (値(17))</summary>
            OD_E2_SM                = 17,
            /// <summary>イメージエリア情報 (値(18))</summary>
            OD_E2_IM                = 18,
            /// <summary>オブジェクト情報 (値(19))</summary>
            OD_E2_OU                = 19,
            /// <summary>アラームサマリ情報 (値(20))</summary>
            OD_E2_AW                = 20,
            /// <summary>コモン設定情報 (値(21))</summary>
            OD_E2_CM                = 21,
            /// <summary>ダイナシステム情報 (値(22))</summary>
            OD_E2_GM                = 22,
            /// <summary>ドキュメント情報 (値(23))</summary>
            OD_E2_DW                = 23,
            /// <summary>システム定義情報 (値(24))</summary>
            OD_E2_SY                = 24,
            /// <summary>その他バージョン情報 (値(26))</summary>
            OD_E2_TV                = 26,
            /// <summary>ワークスペース情報 (値(27))</summary>
            OD_E2_WK                = 27,
            /// <summary>グラフィック情報 (値(42))</summary>
            OD_E2_XZ                = 42,
            /// <summary>マップ情報 (値(43))</summary>
            OD_E2_XY                = 43,
            /// <summary>ボックス情報 (値(44))</summary>
            OD_E2_XA                = 44,
            /// <summary>仮タグ情報 (値(45))</summary>
            OD_E2_XB                = 45,
            /// <summary>拡張アラームサマリ情報 (値(46))</summary>
            OD_E2_XC                = 46,
            /// <summary>プロセスグラフィックユーザ定義テーブル情報 (値(47))</summary>
            OD_E2_XD                = 47,
            /// <summary>拡張定義ファイル情報 (値(48))</summary>
            OD_E2_XE                = 48,
            /// <summary>シーケンシャルログイン情報 (値(49))</summary>
            OD_E2_ED                = 49,
            /// <summary>フェイスプレート情報 (値(54))</summary>
            OD_E2_IW                = 54,
            /// <summary>ボックス指定情報 (値(61))</summary>
            OD_E2_BD                = 61,
            /// <summary>アラームマネージメント拡張定義情報 (値(62))</summary>
            OD_E2_AG                = 62,
            /// <summary>アラームマネージメント適用定義情報 (値(63))</summary>
            OD_E2_AP                = 63,
            /// <summary>トレンド説明ファイル情報 (値(65))</summary>
            OD_E2_PF                = 65,
            /// <summary>レシピ機能説明ファイル情報 (値(66))</summary>
            OD_E2_PA                = 66,
            /// <summary>共通事項説明ファイル情報 (値(67))</summary>
            OD_E2_PS                = 67,
            /// <summary>パソコン機能説明ファイル情報 (値(68))</summary>
            OD_E2_PC                = 68,
            /// <summary>帳票機能説明ファイル情報 (値(69))</summary>
            OD_E2_CS                = 69,
            /// <summary>PC-Plant Interface機能説明ファイル情報 (値(70))</summary>
            OD_E2_CP                = 70,
            /// <summary>SEBOL機能説明ファイル情報 (値(71))</summary>
            OD_E2_SP                = 71,
            /// <summary>グラフィック機能説明ファイル情報 (値(72))</summary>
            OD_E2_GC                = 72,
            /// <summary>保守総括ガイダンスファイル情報 (値(73))</summary>
            OD_E2_OM                = 73,
            /// <summary>運用履歴ログファイル情報 (値(74))</summary>
            OD_E2_FH                = 74,
            /// <summary>稼働実績情報情報 (値(97))</summary>
            OD_E2_RL                = 97,
            /// <summary>スレーブ情報情報 (値(98))</summary>
            OD_E2_RS                = 98,
            /// <summary>オペレータ情報情報 (値(99))</summary>
            OD_E2_RO                = 99,
            /// <summary>メンテ情報情報 (値(100))</summary>
            OD_E2_RM                = 100,
            /// <summary>アラーム情報情報 (値(101))</summary>
            OD_E2_RA                = 101,
            /// <summary>プロダクション情報情報 (値(102))</summary>
            OD_E2_RP                = 102,
            /// <summary>ユーザテーブル情報情報 (値(103))</summary>
            OD_E2_RU                = 103,
            /// <summary>拡張ファイル情報情報 (値(104))</summary>
            OD_E2_RX                = 104,
            /// <summary>Quick Library情報 (値(105))</summary>
            OD_E2_TB                = 105,
            /// <summary>通信ファイル情報 (値(106))</summary>
            OD_E2_FD                = 106,
            /// <summary>子システム設定ファイル情報 (値(110))</summary>
            OD_E2_SF                = 110,
            /// <summary>子システムヒストリログファイル情報 (値(111))</summary>
            OD_E2_SH                = 111,
            /// <summary>子システムアラームメッセージファイル情報情報 (値(112))</summary>
            OD_E2_SA                = 112,
            /// <summary>ユーザ別時刻情報情報。V2.0Iからのサポート情報。 (値(113))</summary>
            OD_E2_HR                = 113,
            /// <summary>アラーム情報応答。V2.0Jからのサポート。 (値(114))</summary>
            OD_E2_AF                = 114,
        }

        #endregion コンスタント
    }
}
