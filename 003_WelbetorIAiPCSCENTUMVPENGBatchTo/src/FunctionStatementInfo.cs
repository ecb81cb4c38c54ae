namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// One function call found in a script, with its step and plane.
    /// </summary>
    struct FunctionStatementInfo
    {
        public string funtionName;   //function name
        public string stepNo;   //step no
        public string planeNo;   //plane no        
    }
}
