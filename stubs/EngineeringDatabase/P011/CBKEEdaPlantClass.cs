// Stand-in for the native engineering library type CBKEEdaPlantClass (part 011): plant hierarchy object, 144 bytes as the wrapper allocates; state in EngineeringDatabase.PlantHierarchy.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 144)]
    internal struct CBKEEdaPlantClass
    {
    }
}
