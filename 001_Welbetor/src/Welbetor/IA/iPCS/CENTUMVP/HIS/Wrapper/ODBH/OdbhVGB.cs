using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    /// このクラスは、C++のODBHVGBのラッパーです。
    /// </summary>
    public class OdbhVGB
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OdbhVGB()
        {
        }
    }
}
