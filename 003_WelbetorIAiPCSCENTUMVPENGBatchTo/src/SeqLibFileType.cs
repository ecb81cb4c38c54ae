/*
 * Public enum naming three file kinds: UnitProcedure, SFCSequence and SebolUserFunction.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    public enum SeqLibFileType
    {
        UnitProcedure,
        SFCSequence,
        SebolUserFunction
    }
}
