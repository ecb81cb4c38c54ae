using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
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
                    _OdtElemInf* _to = (_OdtElemInf*)Module1.@new((uint)sizeof(_OdtElemInf));
                    _clean_up_list.AddLast(new OdtElemInfPtr(_to));
                    // OdtElemInf is laid out as the native record.
                    Marshal.StructureToPtr(*_from, (IntPtr)_to, false);
                    return _to;
                }
            }
        }
    }
}
