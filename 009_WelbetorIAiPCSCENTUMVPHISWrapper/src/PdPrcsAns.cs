namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
    /// <summary>
    /// Answer of a process read; its members belong to the read methods, which are not in this
    /// build.
    /// </summary>
    public struct PdPrcsAns
    {
    }
}
