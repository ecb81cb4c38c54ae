namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon
{
    /// <summary>
    /// Type code of a process-data value (0 = no value).
    /// </summary>
    public enum ValueTypeCode : byte
    {
        None = 0,
    }
}
