// Stand-in for the native copy-shortcut list of the HIS conversion (part 004): the array of copy
// shortcut file entries the adapter holds; the block is owned through Module1.@new / delete.
using System.Runtime.InteropServices;

namespace CENTUMVP.ENG.UTY.HISCVLIB
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct CopyShortCut
    {
    }
}
