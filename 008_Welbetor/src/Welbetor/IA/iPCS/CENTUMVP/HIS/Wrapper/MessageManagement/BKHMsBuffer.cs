namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    /// <summary>
    /// One message read from a message buffer. Its members belong to the read methods of the interfaces, whose bodies are not in
    /// this build.
    /// </summary>
    public struct BKHMsBuffer
    {
    }
}
