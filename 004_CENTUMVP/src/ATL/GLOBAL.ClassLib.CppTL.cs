/*
 * Wraps a 4-byte native lock handle as a value type. Copying and destroying it are not done by the
 * runtime but forwarded to native Module1 routines, with both handles passed as raw pointers.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    [DebugInfoInPDB]
    internal struct LockHandle
    {
        /// <summary>
        /// Assigning copies the state of s into p through the native routine, not field by field.
        /// </summary>
        [SpecialName]
        public static unsafe void AssignFrom(LockHandle* p, LockHandle* s)
        {
            CENTUMVP.ENG.UTY.HISCVLIB.Module1.LockHandle_Assign(p, s);
        }

        [SpecialName]
        public static unsafe void Destroy(LockHandle* p)
        {
            CENTUMVP.ENG.UTY.HISCVLIB.Module1.LockHandle_Destructor(p);
        }
    }
}
