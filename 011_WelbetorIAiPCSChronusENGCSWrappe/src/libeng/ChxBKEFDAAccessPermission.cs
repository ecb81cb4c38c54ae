using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libeng
{
    /// <summary>
    /// library interface
    /// アクセス権限
    /// </summary>
    public class ChxBKEFDAAccessPermission
    {
        /// <summary>
        /// constructor
        /// </summary>
        public ChxBKEFDAAccessPermission(){;}
    }
}
