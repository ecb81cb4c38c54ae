using System.Collections.Generic;

namespace msclr
{
    namespace interop
    {
        internal partial class marshal_context
        {
            public partial class NamesMarshaler
            {
                /// <summary>
                /// Copies the managed record into a new native one and hands its release to the
                /// context's clean-up list.
                /// </summary>
                public static unsafe _OdtNames* marshal_as(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtNames* _from, LinkedList<object> _clean_up_list)
                {
                    _OdtNames* _to = (_OdtNames*)Module1.@new((uint)sizeof(_OdtNames));
                    _clean_up_list.AddLast(new OdtNamesHandle(_to));
                    CopyText(_from->Name, _to->name, 8);
                    return _to;
                }
            }
        }
    }
}
