/*
 * Internal enum of eleven analyser kinds, SFCBlockOperationTag through SebolInclude, with implicit
 * values 0 to 10.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    enum AnalyserType
    {
        SFCBlockOperationTag,
        UnitInstTag,
        RcpOpProcedure,
		UnitProcedure,
        UnitRcpProcedure,
        UserFunc,
		Sequence,
		RecipeHeader,
        CommonBlock,
        TrainPathDef,
        SebolInclude
    }
}
