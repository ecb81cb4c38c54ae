namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// One generic-name statement found in a script, with the step and plane it sits in.
    /// </summary>
    struct GennameStatementInfo
    {
        public string declaration;   //statement class
        public string instName;   //system inst/user inst
        public string model;   //model name
        public string genericName;   //generic name 
        public string fullGenericName;   //fullgeneric name
        public string stepNo;   //step no
        public string planeNo;   //plane no     
    }
}
