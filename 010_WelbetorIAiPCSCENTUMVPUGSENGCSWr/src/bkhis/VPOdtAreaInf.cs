/*
 * Managed mirror of a 32-byte native record. Under the default sequential struct layout, the
 * 8-byte and 7-byte inline arrays plus tagFileType fill offsets 0 to 15. stnNo sits at 16, areaNo
 * and unitNo at 18 and 19, and the three uint fields at 20, 24 and 28. The array properties copy
 * data in and out, so callers never share the marshalled buffers, and equality goes through
 * ValueType.Equals.
 */
using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.bkhis
{
    public struct VPOdtAreaInf
    {
        /// <summary>
        /// ByValArray with SizeConst makes the marshaler place exactly 8 bytes inline in the record
        /// rather than a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] areaName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        internal byte[] aux8;
        private byte tagFileType;
        private ushort stnNo;
        private byte areaNo;
        private byte unitNo;
        private uint aux20;
        private uint aux24;
        private uint aux28;
        public byte[] AreaName
        {
            // Reading before any set, as on a default struct, dereferences a null array and throws
            // NullReferenceException.
            get
            {
                int i;
                byte[] result = new byte[8];
                for (i = 0; i < 8; i = i + 1)
                {
                    result[i] = areaName[i];
                }
                return result;
            }
            set
            {
                // A new zeroed array is always allocated. Null therefore clears the name to eight
                // zeros, a 3-byte value leaves bytes 3 to 7 zero, and a 10-byte value keeps only
                // its first 8 bytes.
                areaName = new byte[8];
                if (value != null)
                {
                    int i;
                    int end = Math.Min(value.Length, 8);
                    for (i = 0; i < end; i = i + 1)
                    {
                        areaName[i] = value[i];
                    }
                }
            }
        }
        public byte[] Aux8
        {
            get
            {
                int i;
                byte[] result = new byte[7];
                for (i = 0; i < 7; i = i + 1)
                {
                    result[i] = aux8[i];
                }
                return result;
            }
            set
            {
                aux8 = new byte[7];
                if (value != null)
                {
                    int i;
                    int end = Math.Min(value.Length, 7);
                    for (i = 0; i < end; i = i + 1)
                    {
                        aux8[i] = value[i];
                    }
                }
            }
        }
        public byte TagFileType
        {
            get
            {
                return tagFileType;
            }
            set
            {
                tagFileType = value;
            }
        }
        public ushort StnNo
        {
            get
            {
                return stnNo;
            }
            set
            {
                stnNo = value;
            }
        }
        public byte AreaNo
        {
            get
            {
                return areaNo;
            }
            set
            {
                areaNo = value;
            }
        }
        public byte UnitNo
        {
            get
            {
                return unitNo;
            }
            set
            {
                unitNo = value;
            }
        }
        public uint Aux20
        {
            get
            {
                return aux20;
            }
            set
            {
                aux20 = value;
            }
        }
        public uint Aux24
        {
            get
            {
                return aux24;
            }
            set
            {
                aux24 = value;
            }
        }
        public uint Aux28
        {
            get
            {
                return aux28;
            }
            set
            {
                aux28 = value;
            }
        }

        /// <summary>
        /// U1 marshals the bool as one byte. Equals compares field by field, and the byte[] fields
        /// compare by reference, so two values whose arrays were set separately with equal bytes
        /// are not equal.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(VPOdtAreaInf arg1, VPOdtAreaInf arg2)
        {
            return arg1.Equals(arg2);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(VPOdtAreaInf arg1, VPOdtAreaInf arg2)
        {
            return !arg1.Equals(arg2);
        }

    }
}
