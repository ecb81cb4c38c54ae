namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// One block statement found in a script, with the tag, alias and step and plane it sits in.
    /// </summary>
    struct BlockStatementInfo
    {
        public string declaration;   //statement class
        public string instName;   //system inst/user inst
        public string model;   //model name
        public string tagName;  //tag name
        public string aliasName;   //alias name
        public string stepNo;   //step no
        public string planeNo;   //plane no        
    }
}
