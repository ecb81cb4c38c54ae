// Stand-in for the native engineering library type CBKEEdtEpaFBRDBCtrl (part 011): function-block database controller, 32 bytes as the wrapper allocates; state in EngineeringDatabase.FunctionBlockDb.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct CBKEEdtEpaFBRDBCtrl
    {
    }
}
