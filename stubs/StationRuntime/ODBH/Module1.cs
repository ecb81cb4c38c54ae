// Stand-in for the operator station's native runtime as part 001 (ODBH wrapper) calls it through
// Module1: the native heap (sized new/delete, the unsized free "sy"), the error log and the
// error-code maker. The real runtime can't be had here. The heap keeps every live block with its
// size, so a free of a block it never gave out, or with another size, is caught.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.Platform.Infra.Common;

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
    internal static void sy(void* block)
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

    /// <summary>
    /// Error code: severity in the top 4 bits, the module code in the next 28, the detail code in
    /// the low 32.
    /// </summary>
    internal static ulong MakeErrorCode(SeverityCode severity, uint module, uint detail)
    {
        return ((ulong)severity << 60) | ((ulong)(module & 0x0FFFFFFFu) << 32) | detail;
    }

    /// <summary>Writes one entry of the station log from two ANSI C strings.</summary>
    internal static void WriteLog(LogType type, ulong code, sbyte* source, sbyte* message)
    {
        Logger.SetLog(type, code, source == null ? null : new string(source), message == null ? null : new string(message));
    }
}
