using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    /// Empty wrapper with no state; the constructor does nothing, so all behaviour must come
    /// through the interface it implements.
    /// </summary>
    public class OdbhSecurity : IOdbhSecurity
    {
        public OdbhSecurity()
        {
        }
    }
}
