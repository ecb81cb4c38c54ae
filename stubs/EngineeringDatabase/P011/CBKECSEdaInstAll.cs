// Stand-in for the native engineering library type CBKECSEdaInstAll (part 011): instrument definitions object, 308 bytes as the wrapper allocates; the wrapper's SetUseInst0015sp writes the 32-bit flag at +304 (whether the special instruction 0015 definitions are used), which this stand-in does not read: ReadFile reads the same definitions either way (state in EngineeringDatabase.InstrumentDefinitions).
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 308)]
    internal struct CBKECSEdaInstAll
    {
    }
}
