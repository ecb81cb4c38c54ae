/*
 * Describes one content entry as embedded in the file header struct: a fixed 4-byte item field
 * followed by three 32-bit values, 16 bytes when marshaled. Item copies on read and on write, so
 * callers of Item never share the backing array.
 */
using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda
{
    public struct ChxBKEEdtContents
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        internal byte[] item;

        private uint offset;

        private uint number;

        private uint pitch;

        public byte[] Item
        {
            get
            {
                // Reading Item throws when item is still null, as in a default struct before Item
                // is set.
                int i;
                byte[] array = new byte[4];
                for (i = 0; i < 4; i++)
                {
                    array[i] = item[i];
                }
                return array;
            }
            set
            {
                int i;
                // Shorter input leaves trailing zeros and longer input is cut to 4: {1,2} becomes
                // {1,2,0,0}, and null gives four zero bytes.
                item = new byte[4];
                if (value != null)
                {
                    int count = Math.Min(value.Length, 4);
                    for (i = 0; i < count; i++)
                    {
                        item[i] = value[i];
                    }
                }
            }
        }

        public uint Offset
        {
            get
            {
                return offset;
            }
            set
            {
                offset = value;
            }
        }

        public uint Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }

        public uint Pitch
        {
            get
            {
                return pitch;
            }
            set
            {
                pitch = value;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(ChxBKEEdtContents arg1, ChxBKEEdtContents arg2)
        {
            // Default value-type Equals compares field by field and compares the item array by
            // reference.
            return arg1.Equals(arg2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(ChxBKEEdtContents arg1, ChxBKEEdtContents arg2)
        {
            return arg1.Equals(arg2) ? false : true;
        }
    }
}
