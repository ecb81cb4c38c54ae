using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    /// このクラスは、C++のODBHVGBのラッパーです。
    /// </summary>
    public class OdbhVGB : IOdbhVGB
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OdbhVGB()
        {
        }
    }
}
