/*
 * Groups fixed values for the ODBH wrapper: connection condition codes 1 to 3, net status strings,
 * maximum lengths for names and fields, the return codes 0 and -1, interface version numbers,
 * error numbers and ECD length values. Every field is a const, so the compiler copies its value
 * into each assembly that uses it, and those assemblies must be rebuilt to see a changed value.
 * OdScNameStrLen and MaxPlantClassNumber are internal, so they are visible only inside this
 * assembly.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>Constant namespace.</summary>
    public sealed class Constants
    {
        #region const

        /* Connection condition */
        /// <summary>連絡端局</summary>
        public const int OdKoff = 1;
        /// <summary>連絡稼動局（Opasからの場合の通常クライアントはこれ）</summary>
        public const int OdKon = 2;
        /// <summary>連絡工事(ENGUSER)</summary>
        public const int OdKeng = 3;

        /* Net status */
        /// <summary>オフライン</summary>
        public const string OdScOffUser  = "OFFUSER";
        /// <summary>オンライン</summary>
        public const string OdScOnUser   = "ONUSER";
        /// <summary>工事中</summary>
        public const string OdScEngUser  = "ENGUSER";
        /// <summary>プログラムローダ</summary>
        public const string OdScProg     = "PROG";
        /// <summary>テストステーション</summary>
        public const string OdScTestUser = "TESTUSER";
        /// <summary>最大文字数(8)</summary>
        public const int OdNLen = 8;
        /// <summary>最大文字数(16)</summary>
        public const int OdTLen = 16;
        /// <summary>最大文字数(2)</summary>
        public const int OdPlen = 2;
        /// <summary>最大文字数(8)</summary>
        public const int OdProLen = 8;
        /// <summary>最大文字数(16)</summary>
        public const int OdPCLen = 16;
        /// <summary>最大文字数(24)</summary>
        public const int OdCLen = 24;
        /// <summary>最大文字数(128)></summary>
        public const int OdRefPathLen = 128;
        /// <summary>最大字(8)数？</summary>
        public const int OdNPen = 8;
        /// <summary>最大文字数(8)></summary>
        public const int OdHLen = 8;
        /// <summary>最大文字数(8)></summary>
        public const int OdTgNmLen = 8;
        /// <summary>最大文字数(250)></summary>
        public const int OdGParaLen = 250;

        /**
         * Return code
         */
        /// <summary>コード値(0)</summary>
        public const int BkcOk = 0;
        /// <summary>コード値(-1)</summary>
        public const int BkcNg = -1;

        /* OPACK interface version */
        /// <summary>インタフェース版数(65537)</summary>
        public const uint PackageNumber = 65537;

        /* タグクエリー応答情報 */
        internal const int OdScNameStrLen = 16;     // 値(=16)
        /// <summary>プラント分類最大値</summary>
        internal const int MaxPlantClassNumber = 5; // 値(=5)

        /* Error No. */
        /// <summary>プラント切替エラー</summary>
        public const uint OdENoPlt  = 0x20100002;
        /// <summary>タグ未検出エラー</summary>
        public const uint OdENoTag  = 0x20100006;
        /// <summary>項目未サポートエラー</summary>
        public const uint OdENoItem = 0x20100007;

        /* OPACK interface version */
        /// <summary>インタフェース版数</summary>
        public const uint OdNfID = 12;

        /* H Connection */
        /// <summary>通信検査 　後位局</summary>
        public const uint OdFHConn = 28;

        /* ECD */

        public const uint OdBldFilelen = 24;
        /// <summary>
        /// These ECD lengths are uint while the other length constants are int, so using one as an
        /// int count or array index needs an explicit cast.
        /// </summary>
        public const uint OdBldInstlen = 8;
        public const uint OdBldDrawcmtlen = 80;
        public const uint OdBldConnectitemlen = 18;
        #endregion const

        /// <summary>
        /// The class is sealed and this constructor is private, so no instance or subclass can
        /// exist; members are read through the type, as in Constants.OdKon.
        /// </summary>
        private Constants()
        {
        }
    }

}
