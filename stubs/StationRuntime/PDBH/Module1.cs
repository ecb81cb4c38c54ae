// Stand-in for the operator station's process-database runtime (PDBH) as part 009 calls it
// through Module1: opening and closing a connection and cancelling its asynchronous request.
// The real runtime can't be had here. Each open connection is a live native block kept with its
// completion event; cancel works only on an open connection and sets its event, so a caller
// waiting for the request wakes up. PdbhOpen's project name and read count are not used: no
// process data is read here.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

internal static unsafe class Module1
{
    /// <summary>Status of a request on a handle that is not an open connection.</summary>
    internal const uint PDBH_E_HANDLE = 0x20200001u;

    /// <summary>The open connections, each with its completion event (may be null).</summary>
    private static readonly Dictionary<IntPtr, EventWaitHandle> connections = new Dictionary<IntPtr, EventWaitHandle>();

    /// <summary>Opens a connection.</summary>
    internal static IntPtr PdbhOpen(string projectName, int readMax, EventWaitHandle completion)
    {
        IntPtr handle = Marshal.AllocHGlobal(IntPtr.Size);
        lock (connections)
        {
            connections.Add(handle, completion);
        }
        return handle;
    }

    /// <summary>Closes a connection; 0, or PDBH_E_HANDLE for a handle that is not open.</summary>
    internal static uint PdbhClose(IntPtr handle)
    {
        lock (connections)
        {
            if (!connections.Remove(handle))
            {
                return PDBH_E_HANDLE;
            }
        }
        Marshal.FreeHGlobal(handle);
        return 0;
    }

    /// <summary>
    /// Cancels the asynchronous request of a connection and sets its completion event; 0, or
    /// PDBH_E_HANDLE for a handle that is not open.
    /// </summary>
    internal static uint PdProCancel(void* handle)
    {
        EventWaitHandle completion;
        lock (connections)
        {
            if (!connections.TryGetValue((IntPtr)handle, out completion))
            {
                return PDBH_E_HANDLE;
            }
        }
        if (completion != null)
        {
            completion.Set();
        }
        return 0;
    }
}
