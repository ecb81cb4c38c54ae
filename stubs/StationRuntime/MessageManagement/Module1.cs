// Stand-in for the operator station's message runtime as part 008 calls it: the notice
// registrations behind MessageReceive (open, reset, close) and the buffer-change registrations
// behind MessageRead (register, cancel), plus the log and error codes. The real runtime can't be
// had here. Each notice registration keeps its categories and the event the runtime sets when a
// notice arrives; reset clears that event; close ends the registration. A change registration
// keeps the window, the message to post and the buffers watched.
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using Welbetor.IA.iPCS.Platform.Infra.Common;

internal static unsafe class Module1
{
    /// <summary>[0x10020003] parameter not valid.</summary>
    internal const uint BKC_E_PARAMETER = 0x10020003u;
    /// <summary>[0x10020006] connector (registration) not valid.</summary>
    internal const uint BKC_E_CONNECTOR = 0x10020006u;
    /// <summary>Every buffer kind a change registration may watch (system, alarm, operator guide).</summary>
    private const uint AllBufferKinds = 1u | 2u | 4u;

    private sealed class NoticeRegistration
    {
        public string BigCategory;
        public string MediumCategory;
        public string SmallCategory;
        public EventWaitHandle Received;
    }

    private sealed class ChangeRegistration
    {
        public uint MessageId;
        public uint BufferKinds;
    }

    private static readonly Dictionary<int, NoticeRegistration> notices = new Dictionary<int, NoticeRegistration>();
    private static readonly Dictionary<IntPtr, ChangeRegistration> changes = new Dictionary<IntPtr, ChangeRegistration>();
    private static int lastRegId;

    /// <summary>
    /// Opens a notice registration for the given categories; gives out its number and the handle
    /// of the event set when a notice arrives.
    /// </summary>
    internal static uint BKHMsOpenNotice(string bigCategory, string mediumCategory, string smallCategory, out int regId, out SafeWaitHandle received)
    {
        regId = 0;
        received = null;
        if (string.IsNullOrEmpty(bigCategory) || mediumCategory == null || smallCategory == null)
        {
            return BKC_E_PARAMETER;
        }
        EventWaitHandle ev = new EventWaitHandle(false, EventResetMode.ManualReset);
        lock (notices)
        {
            regId = ++lastRegId;
            notices.Add(regId, new NoticeRegistration { BigCategory = bigCategory, MediumCategory = mediumCategory, SmallCategory = smallCategory, Received = ev });
        }
        received = ev.SafeWaitHandle;
        return 0;
    }

    /// <summary>Clears the received state of a registration before its notices are read.</summary>
    internal static uint BKHMsResetNotice(int regId)
    {
        lock (notices)
        {
            NoticeRegistration registration;
            if (!notices.TryGetValue(regId, out registration))
            {
                return BKC_E_CONNECTOR;
            }
            registration.Received.Reset();
            return 0;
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

    /// <summary>Registers (or replaces) the change message a window gets for the given buffers.</summary>
    internal static int BKHMsRegistChange(HWND__* window, uint messageId, uint bufferKinds)
    {
        if (window == null || bufferKinds == 0 || (bufferKinds & ~AllBufferKinds) != 0)
        {
            return (int)BKC_E_PARAMETER;
        }
        lock (changes)
        {
            changes[(IntPtr)window] = new ChangeRegistration { MessageId = messageId, BufferKinds = bufferKinds };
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

    /// <summary>Error code: severity in the top 4 bits, the module code in the next 28, the detail in the low 32.</summary>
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
