using System.Collections.Generic;

namespace msclr
{
    namespace interop
    {
        internal partial class marshal_context
        {
            public partial class TrAssignMarshaler
            {
                /// <summary>
                /// Copies the managed record into a new native one and hands its release to the
                /// context's clean-up list.
                /// </summary>
                public static unsafe _OdtTrAssign* marshal_as(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtTrAssign* _from, LinkedList<object> _clean_up_list)
                {
                    _OdtTrAssign* _to = (_OdtTrAssign*)NewNative(sizeof(_OdtTrAssign));
                    _clean_up_list.AddLast(new TrAssignHandle(_to));
                    CopyText(_from->AssignPlant, _to->assignPlant, 8);
                    CopyText(_from->AssignTag, _to->assignTag, 16);
                    CopyText(_from->AssignItem, _to->assignItem, 8);
                    _to->trDispHigh = _from->TrDispHigh;
                    _to->trDispLow = _from->TrDispLow;
                    _to->trDispDP = _from->TrDispDP;
                    _to->trDispForm = _from->TrDispForm;
                    _to->assignType = _from->AssignType;
                    _to->trExtFunc = _from->TrExtFunc;
                    return _to;
                }
            }
        }
    }
}
