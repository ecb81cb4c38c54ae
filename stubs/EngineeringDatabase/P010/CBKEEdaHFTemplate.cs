// Stand-in for the native engineering library type CBKEEdaHFTemplate (part 010): header/footer template: border flag (int) at +8, first node at +20, item count (int) at +28 (see EngineeringDatabase.HFDrawingState).
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct CBKEEdaHFTemplate
    {
    }
}
