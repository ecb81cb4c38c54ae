/*
 * Builds a native tag-hierarchy node record from the managed one for a marshal_context. Memory
 * comes from Module1.@new, and a handle wrapping the new record is added to the context's clean-up
 * list. Scalar fields are then assigned one by one, and the three text fields go through CopyText
 * into fixed-length byte fields.
 */
using System.Collections.Generic;

namespace msclr
{
    namespace interop
    {
        internal partial class marshal_context
        {
            public partial class TagHierNodeInfoMarshaler
            {
                /// <summary>
                /// Copies the managed record into a new native one and hands its release to the
                /// context's clean-up list.
                /// </summary>
                public static unsafe _OdtTagHierNodeInfo* marshal_as(Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH.OdtTagHierNodeInfo* _from, LinkedList<object> _clean_up_list)
                {
                    _OdtTagHierNodeInfo* _to = (_OdtTagHierNodeInfo*)Module1.@new((uint)sizeof(_OdtTagHierNodeInfo));
                    // The handle is queued before any field is written, so if a CopyText call
                    // throws, the allocated record is already on the clean-up list.
                    _clean_up_list.AddLast(new OdtTagHierNodeInfoNativeHandle(_to));
                    _to->tagHierID = _from->TagHierID;
                    // The lengths 16, 16 and 80 set the size of the buffer CopyText fills and then
                    // copies byte by byte, so each must match the size of its native field.
                    CopyText(_from->TagHierName, _to->tagHierName, 16);
                    CopyText(_from->LongName, _to->longName, 16);
                    CopyText(_from->Comment, _to->comment, 80);
                    // This record is filled field by field rather than copied whole with
                    // Marshal.StructureToPtr as several others are, so a field added to the native
                    // record stays unset unless it is assigned here.
                    _to->tagHierNo = _from->TagHierNo;
                    _to->tagHierType = _from->TagHierType;
                    _to->elemType2 = _from->ElemType2;
                    _to->hasView = _from->HasView;
                    _to->instType = _from->InstType;
                    _to->parentTagHierID = _from->ParentTagHierID;
                    _to->childTagHierID = _from->ChildTagHierID;
                    _to->siblingTagHierID = _from->SiblingTagHierID;
                    _to->contentsID = _from->ContentsID;
                    _to->contentsID2 = _from->ContentsID2;
                    return _to;
                }
            }
        }
    }
}
