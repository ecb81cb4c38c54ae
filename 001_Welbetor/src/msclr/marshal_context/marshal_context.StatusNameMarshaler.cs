using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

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
                    _OdtStatusName* _to = (_OdtStatusName*)Module1.@new((uint)sizeof(_OdtStatusName));
                    _clean_up_list.AddLast(new OdtStatusNameHandle(_to));
                    // OdtStatusName is laid out as the native record.
                    Marshal.StructureToPtr(*_from, (IntPtr)_to, false);
                    return _to;
                }
            }
        }
    }
}
