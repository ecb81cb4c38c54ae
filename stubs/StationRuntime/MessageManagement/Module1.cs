// Stand-in for the operator station's message runtime as part 008 calls it: the notice
// registrations behind MessageReceive (open, reset, close) and the buffer-change registrations
// behind MessageRead (register, cancel); the station log and error codes are in ../StationLog.cs.
// The real runtime can't be had here, and no notice ever arrives in it: a notice registration is
// only its number (no event to wait on), reset checks the registration, close ends it. A change
// registration keeps the window it was made for; the message number it is given (messageId) is
// not used, as no change message is ever sent.
using System;
using System.Collections.Generic;

internal static unsafe partial class Module1
{
    /// <summary>[0x10020003] parameter not valid.</summary>
    internal const uint BKC_E_PARAMETER = 0x10020003u;
    /// <summary>[0x10020006] connector (registration) not valid.</summary>
    internal const uint BKC_E_CONNECTOR = 0x10020006u;
    /// <summary>Every buffer kind a change registration may watch (system, alarm, operator guide).</summary>
    private const uint AllBufferKinds = 1u | 2u | 4u;

    /// <summary>Open notice registrations by number.</summary>
    private static readonly HashSet<int> notices = new HashSet<int>();
    /// <summary>Windows with a change registration.</summary>
    private static readonly HashSet<IntPtr> changes = new HashSet<IntPtr>();
    private static int lastRegId;

    /// <summary>
    /// Opens a notice registration for the given categories (never null: the wrapper refuses
    /// that); gives out its number.
    /// </summary>
    internal static uint BKHMsOpenNotice(string bigCategory, string mediumCategory, string smallCategory, out int regId)
    {
        regId = 0;
        if (bigCategory.Length == 0)
        {
            return BKC_E_PARAMETER;
        }
        lock (notices)
        {
            regId = ++lastRegId;
            notices.Add(regId);
        }
        return 0;
    }

    /// <summary>Resets a registration before its notices are read; 0 if it is open.</summary>
    internal static uint BKHMsResetNotice(int regId)
    {
        lock (notices)
        {
            return notices.Contains(regId) ? 0u : BKC_E_CONNECTOR;
        }
    }

    /// <summary>Ends a notice registration.</summary>
    internal static uint BKHMsCloseNotice(int regId)
    {
        lock (notices)
        {
            return notices.Remove(regId) ? 0u : BKC_E_CONNECTOR;
        }
    }

    /// <summary>Registers the change message a window gets for the given buffers.</summary>
    internal static int BKHMsRegistChange(HWND__* window, uint messageId, uint bufferKinds)
    {
        if (window == null || bufferKinds == 0 || (bufferKinds & ~AllBufferKinds) != 0)
        {
            return (int)BKC_E_PARAMETER;
        }
        lock (changes)
        {
            changes.Add((IntPtr)window);
        }
        return 0;
    }

    /// <summary>Cancels the change registration of a window.</summary>
    internal static int BKHMsCancelChange(HWND__* window)
    {
        lock (changes)
        {
            return changes.Remove((IntPtr)window) ? 0 : (int)BKC_E_CONNECTOR;
        }
    }
}
