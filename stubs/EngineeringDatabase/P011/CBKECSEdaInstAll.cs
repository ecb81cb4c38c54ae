// Stand-in for the native engineering library type CBKECSEdaInstAll (part 011): instrument definitions object, 308 bytes as the wrapper allocates; the 32-bit flag at +304 says whether the special instruction 0015 definitions are used (state in EngineeringDatabase.InstrumentDefinitions).
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 308)]
    internal struct CBKECSEdaInstAll
    {
    }
}
