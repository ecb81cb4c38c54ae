using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using _OdtStnArea = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtStnArea._OdtStnArea;
namespace msclr
{
    namespace interop
    {
        internal partial class marshal_context
        {
            public partial class StnAreaMarshaler
            {
                /// <summary>
                /// Copies the managed record into a new native one and hands its release to the
                /// context's clean-up list.
                /// </summary>
                public static unsafe _OdtStnArea* marshal_as(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtStnArea* _from, LinkedList<object> _clean_up_list)
                {
                    _OdtStnArea* _to = (_OdtStnArea*)Module1.@new((uint)sizeof(_OdtStnArea));
                    _clean_up_list.AddLast(new OdtStnAreaPtr(_to));
                    // OdtStnArea is laid out as the native record.
                    Marshal.StructureToPtr(*_from, (IntPtr)_to, false);
                    return _to;
                }
            }
        }
    }
}
