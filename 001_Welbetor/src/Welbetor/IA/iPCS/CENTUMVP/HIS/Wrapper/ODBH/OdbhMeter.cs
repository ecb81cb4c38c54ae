using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /*!
       class OdbhMeter 
    */
    public class OdbhMeter
    { 
       /*! constructor
           @return
               None
       */ 
       public OdbhMeter() : base() {} 
    };
}
