// Stand-in for the native engineering library type CBKEFDADBAccess (part 010): audit-trail database access (its calls are static).
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct CBKEFDADBAccess
    {
    }
}
