using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr
{
    namespace interop
    {
        internal partial class marshal_context
        {
            public partial class StnNoMarshaler
            {
                /// <summary>
                /// Copies the managed record into a new native one and hands its release to the
                /// context's clean-up list.
                /// </summary>
                public static unsafe _OdtStnNo* marshal_as(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtStnNo* _from, LinkedList<object> _clean_up_list)
                {
                    _OdtStnNo* _to = (_OdtStnNo*)Module1.@new((uint)sizeof(_OdtStnNo));
                    _clean_up_list.AddLast(new StnNoHandle(_to));
                    // OdtStnNo is laid out as the native record.
                    Marshal.StructureToPtr(*_from, (IntPtr)_to, false);
                    return _to;
                }
            }
        }
    }
}
