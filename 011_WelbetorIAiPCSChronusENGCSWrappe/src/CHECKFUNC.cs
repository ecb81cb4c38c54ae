namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    /// <summary>
    /// チェック関数種別
    /// </summary>
    public enum CHECKFUNC
    {
        /// <summary>
        /// タグ名チェック
        /// </summary>
        BKE_CHKFUNC_TAG = 0,
        /// <summary>
        /// Help番号チェック
        /// </summary>
        BKE_CHKFUNC_HELP = 1,
        /// <summary>
        /// TEMPUナントチェック
        /// </summary>
        BKE_CHKFUNC_TPUN = 2,
        /// <summary>
        /// PRUNIT単位チェック
        /// </summary>
        BKE_CHKFUNC_PRUNI = 3,
        /// <summary>
        /// ITEM数チェック
        /// </summary>
        BKE_CHKFUNC_ITEM = 4,
        /// <summary>
        /// ANSBACチェック
        /// </summary>
        BKE_CHKFUNC_ABID = 5,
        /// <summary>
        /// 数値文字列チェック
        /// </summary>
        BKE_CHKFUNC_DIGIT = 6,
        /// <summary>
        /// 無限大（ +1.7976931348623
        /// </summary>
        BKE_CHKFUNC_EXTFLOAT_INF = 7,
        /// <summary>
        /// (-∞未満） -1.7976931348623
        /// </summary>
        BKE_CHKFUNC_EXTFLOAT_MINUS_INF = 8,
        /// <summary>
        /// LABELチェック
        /// </summary>  
        BKE_CHKFUNC_LABEL = 9,
        /// <summary>
        /// ALIASチェック
        /// </summary>
        BKE_CHKFUNC_ALIAS = 10,
        /// <summary>
        /// ブロックID
        /// </summary>
        BKE_CHKFUNC_BLOCKID = 11,
        /// <summary>
        /// Channel番号
        /// </summary>
        BKE_CHKFUNC_CHANNEL = 12,
        /// <summary>
        /// Signal Generation Tag和号
        /// </summary>
        BKE_CHKFUNC_MATRIX = 13,
        /// <summary>
        /// PIOTagチェック
        /// </summary>
        BKE_CHKFUNC_PIOTAG = 14,
        /// <summary>
        /// 変化点チェック
        /// </summary>
        BKE_CHKFUNC_STSCHANGE = 15
    }
}
