using System.Collections.Generic;
using _OdtElemInf = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtElemInf._OdtElemInf;
namespace msclr
{
    namespace interop
    {
        internal partial class marshal_context
        {
            public partial class ElemInfMarshaler
            {
                /// <summary>
                /// Copies the managed record into a new native one and hands its release to the
                /// context's clean-up list.
                /// </summary>
                public static unsafe _OdtElemInf* marshal_as(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtElemInf* _from, LinkedList<object> _clean_up_list)
                {
                    _OdtElemInf* _to = (_OdtElemInf*)NewNative(sizeof(_OdtElemInf));
                    _clean_up_list.AddLast(new OdtElemInfPtr(_to));
                    CopyText(_from->ElemID, _to->elemID, _OdtElemInf.ID_LENGTH);
                    _to->shiftNo = _from->ShiftNo;
                    _to->startNo = _from->StartNo;
                    _to->elemType1 = _from->ElemType1;
                    _to->elemType2 = _from->ElemType2;
                    _to->elemMaxNo = _from->ElemMaxNo;
                    return _to;
                }
            }
        }
    }
}
