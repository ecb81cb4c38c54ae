namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Tag and generic name of the operation used at one step.
    /// </summary>
    struct TagGenericName
    {
        public string stepNo;   //step no
        public string operationTagName;   //operation tag name
        public string operationGenericName;   //operation generic name
    }
}
