// Stand-in for the native engineering library type CBKEDrawSrcSchemaAces (part 011): drawing source schema reader; state in EngineeringDatabase.DrawSchema.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CBKEDrawSrcSchemaAces
    {
    }
}
