namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    /// <summary>
    /// One received notice message. Its members belong to the read methods of the interfaces, whose bodies are not in
    /// this build.
    /// </summary>
    public struct BKHMsNoticeMessage
    {
    }
}
