namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon
{
    /// <summary>
    /// Helpers of the wrappers; named by an alias in part 001.
    /// </summary>
    public static class Util
    {
    }
}
