// Stand-in for the operator station's native runtime as part 001 (ODBH wrapper) calls it through
// Module1: the native heap (sized new/delete, the unsized free "OperatorDeleteArray"); the station
// log and error codes are in ../StationLog.cs. The real runtime can't be had here. The heap keeps
// every live block with its size, so a free of a block it never gave out, or with another size,
// is caught.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal static unsafe partial class Module1
{
    private static readonly Dictionary<IntPtr, uint> liveBlocks = new Dictionary<IntPtr, uint>();

    /// <summary>operator new: a zeroed block of the given size.</summary>
    internal static void* @new(uint size)
    {
        IntPtr block = Marshal.AllocHGlobal((int)Math.Max(size, 1u));
        byte* p = (byte*)block;
        for (uint i = 0; i < size; i++)
        {
            p[i] = 0;
        }
        lock (liveBlocks)
        {
            liveBlocks.Add(block, size);
        }
        return (void*)block;
    }

    /// <summary>Sized operator delete: the size must be the one the block was allocated with.</summary>
    internal static void delete(void* block, uint size)
    {
        if (block == null)
        {
            return;
        }
        lock (liveBlocks)
        {
            uint allocated;
            if (!liveBlocks.TryGetValue((IntPtr)block, out allocated))
            {
                throw new InvalidOperationException("delete of a block the native heap did not give out.");
            }
            if (allocated != size)
            {
                throw new InvalidOperationException(string.Format("delete of a {0}-byte block with size {1}.", allocated, size));
            }
            liveBlocks.Remove((IntPtr)block);
        }
        Marshal.FreeHGlobal((IntPtr)block);
    }

    /// <summary>Unsized free of a block from the native heap; a null block is ignored.</summary>
    internal static void OperatorDeleteArray(void* block)
    {
        if (block == null)
        {
            return;
        }
        lock (liveBlocks)
        {
            if (!liveBlocks.Remove((IntPtr)block))
            {
                throw new InvalidOperationException("free of a block the native heap did not give out.");
            }
        }
        Marshal.FreeHGlobal((IntPtr)block);
    }
}
