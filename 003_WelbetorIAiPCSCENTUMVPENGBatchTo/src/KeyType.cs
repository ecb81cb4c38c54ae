/*
 * Internal enum of nine key kinds, RecipeOperation through Recipe; an unset KeyType defaults to
 * RecipeOperation.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    enum KeyType
    {
        RecipeOperation,

        Matrix,

        IncludeFile,

        UnitProcedure,

        Sebol,

        SfcSequence,

        ResidentUnitInstrument,

        SfcBlock,

        Recipe
    }
}
