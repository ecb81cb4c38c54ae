namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// One step of a procedure and the operation it runs, with the recipe operation file it comes
    /// from.
    /// </summary>
    struct StepInfo
    {
        public string stepNo;   //step no
        public OperationType operationType;   
        public string operationName;
        public string recipeOperationFileName; //name of the recipe operation file
    }
}
