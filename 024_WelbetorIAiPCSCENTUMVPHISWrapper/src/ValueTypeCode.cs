namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon
{
    /// <summary>
    /// Type code of a process-data value (0 = no value).
    /// </summary>
    public enum ValueTypeCode : byte
    {
        None = 0,
        Int16 = 1,
        UInt16 = 2,
        Int32 = 3,
        UInt32 = 4,
        Float = 5,
        Double = 6,
    }
}
