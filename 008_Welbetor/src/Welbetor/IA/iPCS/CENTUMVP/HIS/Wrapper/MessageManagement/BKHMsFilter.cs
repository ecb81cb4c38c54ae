namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    /// <summary>
    /// One filter condition of a buffer read. Its members belong to the read methods of the interfaces, whose bodies are not in
    /// this build.
    /// </summary>
    public struct BKHMsFilter
    {
    }
}
