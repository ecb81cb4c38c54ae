using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeSEQLibepa
{
    ///<summary>
    ///FCSSEQリスト情報(エンジニアリング実行ライブラリ用 )構造体
    ///</summary>
    public struct ChxFCSSEQLibEpaSeqList
    {
        /// <summary>
        /// Holds the name as a managed string; the native side expects a 33-byte name buffer.
        /// </summary>
        private string strName;                         /*IN ①SEQ名称          *l_cb_name    [33]*/
        /// <summary>
        /// The native side expects a 51-byte comment buffer, so longer comments cannot pass whole.
        /// </summary>
        private string strComment;                      /*IN ②SEQコメント      *l_cb_comment [51]*/
        /// <summary>
        /// SEQ名称
        /// </summary>
        public string Name { get { return strName; } set { strName = value; } }
        /// <summary>
        /// コメント
        /// </summary>
        public string Comment { get { return strComment; } set { strComment = value; } }
    }
    /// <summary>
    /// library interface
    /// SEQライブラリ for エンジニアリング実行ライブラリ
    /// </summary>
    public class ChxBKESeqLibEpa
    {
        /// <summary>
        /// constructor
        /// </summary>
        public ChxBKESeqLibEpa(){;}
    }
}
