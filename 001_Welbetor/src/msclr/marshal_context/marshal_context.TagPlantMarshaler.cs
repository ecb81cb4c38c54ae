using System.Collections.Generic;
using _OdtTagPlant = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtTagPlant._OdtTagPlant;
namespace msclr
{
    namespace interop
    {
        internal partial class marshal_context
        {
            public partial class TagPlantMarshaler
            {
                /// <summary>
                /// Copies the managed record into a new native one and hands its release to the
                /// context's clean-up list.
                /// </summary>
                public static unsafe _OdtTagPlant* marshal_as(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtTagPlant* _from, LinkedList<object> _clean_up_list)
                {
                    _OdtTagPlant* _to = (_OdtTagPlant*)Module1.@new((uint)sizeof(_OdtTagPlant));
                    _clean_up_list.AddLast(new OdtTagPlantPtr(_to));
                    CopyText(_from->PlantName, _to->plantName, 8);
                    CopyText(_from->TagName, _to->tagName, 16);
                    return _to;
                }
            }
        }
    }
}
