namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Locates one unit recipe by group, recipe number and unit recipe number, with its path.
    /// </summary>
    struct UnitRcpInfo
    {
        public string recipeGroupName;   //recipe group name
        public int recipeNo;   //recipe no
        public int unitRcpNo;   //unit recipe no
        public string unitRcpPath;   //unit recipe path
    }
}
