// Stand-in for the native engineering library type CBKECHGHistLog (part 011): change-history log record; state in EngineeringDatabase.ChangeRecord.
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct CBKECHGHistLog
    {
    }
}
