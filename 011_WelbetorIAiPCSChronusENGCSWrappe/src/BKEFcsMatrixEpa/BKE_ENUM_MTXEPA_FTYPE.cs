namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.BKEFcsMatrixEpa
{
    /// <summary>
    /// Which file a matrix's table numbers are read from: the project's or the FCS's.
    /// </summary>
    public enum BKE_ENUM_MTXEPA_FTYPE
    {
        BKE_ENUM_MTXEPA_PJT = 0,
        BKE_ENUM_MTXEPA_FCS = 1
    }
}
