namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    /// <summary>
    /// データ取得関数
    /// </summary>
    public enum DATAFUNC
    {
        /// <summary>
        /// UNITデータ
        /// </summary>
        BKE_DATAFUNC_UNIT = 0,
        /// <summary>
        /// LABELデータ
        /// </summary>
        BKE_DATAFUNC_LABEL = 1,
        /// <summary>
        /// PLANTデータ
        /// </summary>
        BKE_DATAFUNC_PLANT = 2,
        /// <summary>
        /// SFCSEQデータ
        /// </summary>
        BKE_DATAFUNC_SFCSEQ = 3,
        /// <summary>
        /// UNITPROCデータ
        /// </summary>
        BKE_DATAFUNC_UNITPROC = 4,
        /// <summary>
        /// Signal Generation Tagデータ
        /// </summary>
        BKE_DATAFUNC_MATRIX = 5,
        /// <summary>
        /// DEVICEデータ
        /// </summary>
        BKE_DATAFUNC_DEVICE = 6,
        /// <summary>
        /// ブロックID用
        /// </summary>
        BKE_DATAFUNC_BLOCKID = 7
    }
}
