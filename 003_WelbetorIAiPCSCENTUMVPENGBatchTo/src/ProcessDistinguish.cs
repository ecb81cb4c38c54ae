/*
 * Internal enum of ten processing directions, each named From a source To a target list, such as
 * from a procedure to unit instrument lists; values run 0 to 9 in declaration order.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    enum ProcessDistinguish
    {
        FromProcToUnitInstList,
        FromReferencedSebolFuncToSebolFuncList,
        FromReferencedSeboFuncToSfcSeqList,
        FromReferencedSebolFuncToTagList,
        FromReferencedSfcSeqToTagList,
        FromReferencedSebolIncToSebolFuncList,
        FromReferencedSebolIncToSfcSeqList,
        FromReaferencedSebolIncToTagList,
        FromReferencedMatrixToUnitInstList,
        FromSebolFuncToReferencedSebolFuncList
    }
}
