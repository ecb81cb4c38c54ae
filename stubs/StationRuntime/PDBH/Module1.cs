// Stand-in for the operator station's process-database runtime (PDBH) as part 009 calls it
// through Module1: opening and closing a connection and cancelling its asynchronous request.
// The real runtime can't be had here. Each open connection is a live native block kept with its
// project, record count and completion event; cancel works only on an open connection and sets
// its event, so a caller waiting for the request wakes up.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

internal static unsafe class Module1
{
    /// <summary>Status of a request on a handle that is not an open connection.</summary>
    internal const uint PDBH_E_HANDLE = 0x20200001u;

    private sealed class Connection
    {
        public string ProjectName;
        public int ReadMax;
        public EventWaitHandle Event;
    }

    private static readonly Dictionary<IntPtr, Connection> connections = new Dictionary<IntPtr, Connection>();

    /// <summary>Opens a connection; IntPtr.Zero for a negative record count.</summary>
    internal static IntPtr PdbhOpen(string projectName, int readMax, EventWaitHandle completion)
    {
        if (readMax < 0)
        {
            return IntPtr.Zero;
        }
        IntPtr handle = Marshal.AllocHGlobal(IntPtr.Size);
        lock (connections)
        {
            connections.Add(handle, new Connection { ProjectName = projectName, ReadMax = readMax, Event = completion });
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
        Connection connection;
        lock (connections)
        {
            if (!connections.TryGetValue((IntPtr)handle, out connection))
            {
                return PDBH_E_HANDLE;
            }
        }
        if (connection.Event != null)
        {
            connection.Event.Set();
        }
        return 0;
    }
}
