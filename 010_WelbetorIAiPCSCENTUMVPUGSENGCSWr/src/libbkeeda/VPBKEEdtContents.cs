/*
 * Holds one fixed-size entry: a 4-byte array and three uint values, marshaled in sequence as 16
 * bytes (4 + 4 + 4 + 4). The byte array is only exposed through copies.
 */
#pragma warning disable CS0660
#pragma warning disable CS0661

using System;
using Welbetor.IA.iPCS.CENTUMVP.UGS;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    public struct VPBKEEdtContents
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        internal byte[] item;

        uint offset;

        uint number;

        uint pitch;

        /// <summary>
        /// Reading throws on a default struct, where item is null. The result is a fresh copy, so
        /// writing into it leaves the struct unchanged.
        /// </summary>
        public byte[] Item
        {
            get
            {
                int index = 0;
                byte[] array = new byte[4];
                do
                {
                    array[index] = item[index];
                    index++;
                }
                while (index < 4);
                return array;
            }
            set
            {
                // Null stores four zero bytes. Longer input is cut to 4 bytes and shorter input is
                // zero-padded, so {1,2} stores {1,2,0,0}.
                item = new byte[4];
                if (value != null)
                {
                    int count = Math.Min(value.Length, 4);
                    int index = 0;
                    // This check keeps an empty array out of the do-while, which would otherwise
                    // read value[0] and throw.
                    if (index < count)
                    {
                        do
                        {
                            item[index] = value[index];
                            index++;
                        }
                        while (index < count);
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

        /// <summary>
        /// ValueType.Equals compares the item arrays by reference, and each Item set makes a new
        /// array. Two entries holding equal bytes therefore compare unequal unless one was copied
        /// from the other.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(VPBKEEdtContents arg1, VPBKEEdtContents arg2)
        {
            return arg1.Equals(arg2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(VPBKEEdtContents arg1, VPBKEEdtContents arg2)
        {
            return arg1.Equals(arg2) == false;
        }
    }
}
