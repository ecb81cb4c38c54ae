using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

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
                    _OdtTrAssign* _to = (_OdtTrAssign*)Module1.@new((uint)sizeof(_OdtTrAssign));
                    _clean_up_list.AddLast(new TrAssignHandle(_to));
                    // OdtTrAssign is laid out as the native record.
                    Marshal.StructureToPtr(*_from, (IntPtr)_to, false);
                    return _to;
                }
            }
        }
    }
}
