using System;
using System.Text;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon
{
    /// <summary>
    /// Converts between strings and the fixed-size character buffers of the native records.
    /// </summary>
    public static class DataMarshal
    {
        /// <summary>
        /// Reads the text of a buffer up to its first NUL byte (or its end).
        /// </summary>
        public static string ByteArrayToString(byte[] buffer)
        {
            int length = Array.IndexOf(buffer, (byte)0);
            return Encoding.Default.GetString(buffer, 0, length < 0 ? buffer.Length : length);
        }

        /// <summary>
        /// Writes a string into a buffer: as many bytes as the buffer holds, the rest zero.
        /// A null string leaves the buffer all zero.
        /// </summary>
        public static void StringToByteArray(string value, byte[] buffer)
        {
            Array.Clear(buffer, 0, buffer.Length);
            if (value == null)
            {
                return;
            }
            byte[] bytes = Encoding.Default.GetBytes(value);
            Array.Copy(bytes, buffer, Math.Min(bytes.Length, buffer.Length));
        }
    }
}
