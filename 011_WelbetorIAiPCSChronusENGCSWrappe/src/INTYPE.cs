namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    /// <summary>
    /// Signalタイプ
    /// </summary>
    public enum INTYPE
    {
        /// <summary>
        /// キャラクタ入力型
        /// </summary>
        BKE_INTYPE_CHAR = 0,
        /// <summary>
        /// 浮動小数点入力型
        /// </summary>
        BKE_INTYPE_FLOAT = 1,
        /// <summary>
        /// 整数型
        /// </summary>
        BKE_INTYPE_INTEGER = 2,
        /// <summary>
        /// コンビネーションボックス型
        /// </summary>
        BKE_INTYPE_COMB = 3,
        /// <summary>
        /// ユーザ定義コンビボックス
        /// </summary>
        BKE_INTYPE_COMB2 = 4,
        /// <summary>
        /// 読み出し専用（コンビが出ない）
        /// </summary>
        BKE_INTYPE_READONLY = 5,
        /// <summary>
        /// 入力不可能（非表示）
        /// </summary>
        BKE_INTYPE_HIDE = 6
    }
}
