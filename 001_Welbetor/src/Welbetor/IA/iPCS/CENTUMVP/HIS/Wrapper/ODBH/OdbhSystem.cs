using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    /// Empty wrapper with no state; the constructor does nothing. The methods of IOdbhSystem
    /// have no bodies here, so the class does not declare that interface.
    /// </summary>
    public class OdbhSystem
    {
        public OdbhSystem()
        {
        }
    }
}
