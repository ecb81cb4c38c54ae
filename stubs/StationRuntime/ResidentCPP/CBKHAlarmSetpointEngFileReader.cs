// Stand-in for the native engineering-database file reader of the alarm-setpoint common library
// (C++ class CBKHAlarmSetpointEngFileReader), which can't be had here. It really reads the file:
// Initialize reads its 512-byte ODT file header (the layout of OdtFileHeader in part 001), and
// GetObjMadeTime returns the header's objTime, the time_t the file was written, at offset 52.
using System;
using System.IO;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.CommonCPP.EngDB
{
    internal class CBKHAlarmSetpointEngFileReader : IDisposable
    {
        private const int HeaderSize = 512;
        private const int ObjTimeOffset = 52;

        private byte[] header;

        /// <summary>Reads the header of the file named by an ANSI C string; false if it can't.</summary>
        public unsafe bool Initialize(sbyte* engFile)
        {
            header = null;
            if (engFile == null)
            {
                return false;
            }
            try
            {
                using (FileStream stream = new FileStream(new string(engFile), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    byte[] buffer = new byte[HeaderSize];
                    int read = 0;
                    int n;
                    while (read < HeaderSize && (n = stream.Read(buffer, read, HeaderSize - read)) > 0)
                    {
                        read += n;
                    }
                    if (read < HeaderSize)
                    {
                        return false;
                    }
                    header = buffer;
                    return true;
                }
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public bool GetObjMadeTime(ref uint madeTime)
        {
            if (header == null)
            {
                return false;
            }
            madeTime = BitConverter.ToUInt32(header, ObjTimeOffset);
            return true;
        }

        public void Dispose()
        {
            header = null;
        }
    }
}
