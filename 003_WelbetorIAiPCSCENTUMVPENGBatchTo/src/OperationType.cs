/*
 * Two-way choice of Type_Tag or Type_Gen; an unset value is Type_Tag.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    enum OperationType
    {
        Type_Tag,
        Type_Gen
    }
}
