/*
 * Managed mirror of a 16-byte native record: a 4-byte inline item array at offset 0, followed by
 * offset, number and pitch as uints at 4, 8 and 12 under the default sequential layout.
 */
using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.bkhis
{
    public struct VPOdtContents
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
                int i;
                byte[] result = new byte[4];
                for (i = 0; i < 4; i = i + 1)
                {
                    result[i] = item[i];
                }
                return result;
            }
            // The setter allocates four zero bytes and copies at most four, so null gives all
            // zeros and a 6-byte value is cut to its first 4 bytes.
            set
            {
                item = new byte[4];
                if (value != null)
                {
                    int i;
                    int end = Math.Min(value.Length, 4);
                    for (i = 0; i < end; i = i + 1)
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
        public static bool operator ==(VPOdtContents arg1, VPOdtContents arg2)
        {
            return arg1.Equals(arg2);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(VPOdtContents arg1, VPOdtContents arg2)
        {
            // Equality relies on ValueType.Equals, where the item array compares by reference, so
            // arrays set separately with equal bytes make this operator return true.
            return (!arg1.Equals(arg2) ? true : false);
        }

    }
}
