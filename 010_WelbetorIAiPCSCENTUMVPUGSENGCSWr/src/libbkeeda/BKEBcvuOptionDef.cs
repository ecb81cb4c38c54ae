using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    /// <summary>
    /// Option bit definition of BKEBcvStnConstTbl2: one 32-bit word of option bits, which keeps
    /// the 4-byte boundary the station constant table lays out after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct BKEBcvuOptionDef
    {
    }
}
