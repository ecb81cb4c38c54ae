// Stand-in helper for the native engineering libraries: ANSI C strings (sbyte*) in and out.
using System;
using System.Runtime.InteropServices;

namespace EngineeringDatabase
{
    internal static unsafe class AnsiText
    {
        /// <summary>The string at p, or null for a null pointer.</summary>
        public static string Read(sbyte* p)
        {
            return p == null ? null : Marshal.PtrToStringAnsi((IntPtr)p);
        }

        /// <summary>Writes text NUL-terminated into a buffer of size bytes (cut to fit).</summary>
        public static void Write(string text, sbyte* buffer, int size)
        {
            if (buffer == null || size <= 0)
            {
                return;
            }
            byte[] bytes = System.Text.Encoding.Default.GetBytes(text ?? string.Empty);
            int n = Math.Min(bytes.Length, size - 1);
            for (int i = 0; i < n; i++)
            {
                buffer[i] = (sbyte)bytes[i];
            }
            buffer[n] = 0;
        }
    }
}
