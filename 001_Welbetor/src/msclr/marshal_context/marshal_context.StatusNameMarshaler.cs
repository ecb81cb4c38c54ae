using System.Collections.Generic;

namespace msclr
{
    namespace interop
    {
        internal partial class marshal_context
        {
            public partial class StatusNameMarshaler
            {
                /// <summary>
                /// Copies the managed record into a new native one and hands its release to the
                /// context's clean-up list.
                /// </summary>
                public static unsafe _OdtStatusName* marshal_as(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtStatusName* _from, LinkedList<object> _clean_up_list)
                {
                    _OdtStatusName* _to = (_OdtStatusName*)NewNative(sizeof(_OdtStatusName));
                    _clean_up_list.AddLast(new OdtStatusNameHandle(_to));
                    CopyText(_from->ItemName, _to->itemName, 8);
                    CopyText(_from->StatusChar, _to->statusChar, 8);
                    return _to;
                }
            }
        }
    }
}
