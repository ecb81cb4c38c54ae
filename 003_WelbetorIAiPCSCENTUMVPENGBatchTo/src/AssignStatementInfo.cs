namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// One assign statement tying a tag to a generic name at a step and plane.
    /// </summary>
    struct AssignStatementInfo
    {
        public string tagName;   //tag name
        public string fullGenericName;   //fullgeneric name
        public string genericName;   //generic name 
        public string stepNo;   //step no
        public string planeNo;   //plane no     
    }
}
