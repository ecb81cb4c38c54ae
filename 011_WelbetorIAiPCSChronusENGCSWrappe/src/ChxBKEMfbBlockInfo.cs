namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    /// <summary>
    /// One function block of a block information list (IChxBlockInfoAccessor.CreateBlockInfoList).
    /// </summary>
    public struct ChxBKEMfbBlockInfo
    {
    }
}
