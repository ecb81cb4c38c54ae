namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Links a unit recipe to the unit instrument it runs on.
    /// </summary>
    struct UnitRcpUnitInstPair
    {
        public string unitRcpName;   //unit recipe name
        public string unitInstName;   //unit instrument name
    }
}
