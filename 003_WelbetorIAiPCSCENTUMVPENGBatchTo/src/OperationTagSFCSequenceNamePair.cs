/*
 * Pairs an operation tag name with an SFC sequence name, as strings.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    struct OperationTagSFCSequenceNamePair
    {
        public string operationTagName;
        public string sfcSequenceName;
    }
}
