/*
 * Describes fixed-layout records that the interop marshaller fills from native memory, and exposes
 * their fixed-width fields to managed callers. Each struct declares its fields in native order
 * with MarshalAs ByValArray sizes, so the marshaller reads exactly that many bytes or elements per
 * field. Character fields become strings through DataMarshal.ByteArrayToString, or null when the
 * array was never set. Raw byte fields are handed out as fresh copies, so callers cannot change
 * the struct's own arrays. EdItemData nests CateInfStruc and SeqMenuStruc arrays inline.
 */
using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    /// <summary>
    /// Field order and the SizeConst values set the native layout, so reordering or resizing any
    /// field shifts every field after it.
    /// </summary>
    public struct InstPointTbl
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] instType;
        public ushort InstNo;
        public ushort ItemNumber;
        public ushort GroupNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        private byte[] aux;
        /// <summary>
        /// Eight inline VPBKEEdtContents elements follow the fixed header fields.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public VPBKEEdtContents[] Contents;

        public string InstType
        {
            // Returns null rather than throwing when the array is null, as it is in a
            // default-constructed struct.
            get
            {
                if (this.instType == null)
                {
                    return null;
                }
                return DataMarshal.ByteArrayToString(this.instType);
            }
        }

        public byte[] Aux
        {
            // Copies the two bytes into a new array; the loop expects the marshaller to have
            // filled aux, so on a default-constructed struct it throws NullReferenceException.
            get
            {
                var temp = new byte[2];
                for (var i=0; i < 2; i++)
                {
                    temp[i] = this.aux[i];
                }
                return temp;
            }
        }
    }
     
    public struct OdtEngUnitTbl
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] unit;
        public uint UnitID;
        /// <summary>
        /// Null when the struct was not filled by marshalling; otherwise the eight bytes converted
        /// by DataMarshal.ByteArrayToString.
        /// </summary>
        public string Unit
        {
            get
            {
                if (this.unit == null)
                {
                    return null;
                }
                return DataMarshal.ByteArrayToString(this.unit);
            }
        }
    }

    /// <summary>
    /// Four 8-byte label fields come before InstLabelID in the native record.
    /// </summary>
    public struct OdtInstLabelTbl
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] label1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] label2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] label3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] label4;
        public uint InstLabelID;
        public string Label1
        {
            get
            {
                if (this.label1 == null)
                {
                    return null;
                }
                return DataMarshal.ByteArrayToString(this.label1);
            }
        }

        public string Label2
        {
            get
            {
                if (this.label2 == null)
                {
                    return null;
                }
                return DataMarshal.ByteArrayToString(this.label2);
            }
        }

        public string Label3
        {
            get
            {
                if (this.label3 == null)
                {
                    return null;
                }
                return DataMarshal.ByteArrayToString(this.label3);
            }
        }

        public string Label4
        {
            get
            {
                if (this.label4 == null)
                {
                    return null;
                }
                return DataMarshal.ByteArrayToString(this.label4);
            }
        }

        public string Labels
        {
            // Joins the four labels with commas, and a null label adds an empty string because C#
            // concatenation treats null as empty; if labels 1, 2 and 4 convert to A, B and D and
            // label 3 is null, the result is "A,B,,D", and an unfilled struct gives ",,,".
            get
            {
                return
                    (label1 == null ? null : DataMarshal.ByteArrayToString(label1)) + ","+ 
                    (label2 == null ? null : DataMarshal.ByteArrayToString(label2)) + "," +
                    (label3 == null ? null : DataMarshal.ByteArrayToString(label3)) + "," +
                    (label4 == null ? null : DataMarshal.ByteArrayToString(label4));
            }
        }
    }

    public struct CateInfStruc
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] msgID;
        public ushort DispNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] aux;


        public byte[] MsgID
        {
            // Returns a copy of all eight bytes, so changes to the result leave the struct
            // unchanged.
            get
            {
                var temp = new byte[8];
                for (var i=0; i < 8; i++)
                {
                    temp[i] = this.msgID[i];
                }
                return temp;

            }
        }

        public byte[] Aux
        {
            // Does the same copy as MsgID over the six aux bytes; the public aux field itself can
            // still be written directly.
            get
            {
                var temp = new byte[6];
                for (var i=0; i < 6; i++)
                {
                    temp[i] = this.aux[i];
                }
                return temp;
            }
        }
    }


    public struct SeqMenuStruc
    {
        public ushort Type;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        private byte[] aux;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] parameta;

        public byte[] Aux
        {
            get
            {
                var temp = new byte[6];
                for (var i=0; i < 6; i++)
                {
                    temp[i] = this.aux[i];
                }
                return temp;
            }
        }

        /// <summary>
        /// Copies the eight parameter bytes and, like the other copy getters, assumes the array was
        /// filled by marshalling.
        /// </summary>
        public byte[] Parameta
        {
            get
            {
                var temp = new byte[8];
                for (var i=0; i < 8; i++)
                {
                    temp[i] = this.parameta[i];
                }
                return temp;
            }
        }
    }

    /// <summary>
    /// CateInf and SeqMenu are arrays of structs laid out inline, with eight and four elements, so
    /// their element layouts also set the offsets of every later field.
    /// </summary>
    public struct EdItemData
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.Struct)]
        public CateInfStruc[] CateInf;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.Struct)]
        public SeqMenuStruc[] SeqMenu;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        private byte[] rangeLow;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        private byte[] rangeHigh;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        private byte[] initCalcType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        private byte[] initCalcMethod;
        /// <summary>
        /// Six single-byte fields follow the 16-byte blocks, and then RecordNo and Offset come as
        /// 16-bit values.
        /// </summary>
        public byte DataConect;
        public byte Aux1;
        public byte Comment;
        public byte Const;
        public byte Tuning;
        public byte TuningPrType;
        public ushort RecordNo;
        public ushort Offset;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        private byte[] aux2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        private byte[] aux3;

        public byte[] RangeLow
        {
            // Each 16-byte block getter returns a new array, so RangeLow and RangeHigh can be
            // compared or edited without touching the struct.
            get
            {
                var temp = new byte[16];
                for (var i=0; i < 16; i++)
                {
                    temp[i] = this.rangeLow[i];
                }
                return temp;
            }
        }

        public byte[] RangeHigh
        {
            get
            {
                var temp = new byte[16];
                for (var i=0; i < 16; i++)
                {
                    temp[i] = this.rangeHigh[i];
                }
                return temp;
            }
        }

        public byte[] InitCalcType
        {
            get
            {
                var temp = new byte[16];
                for (var i=0; i < 16; i++)
                {
                    temp[i] = this.initCalcType[i];
                }
                return temp;
            }
        }

        public byte[] InitCalcMethod
        {
            get
            {
                var temp = new byte[16];
                for (var i=0; i < 16; i++)
                {
                    temp[i] = this.initCalcMethod[i];
                }
                return temp;
            }
        }

        public byte[] Aux2
        {
            get
            {
                var temp = new byte[6];
                for (var i=0; i < 6; i++)
                {
                    temp[i] = this.aux2[i];
                }
                return temp;
            }
        }

        public byte[] Aux3
        {
            // Copies the trailing 32 bytes; the length matches the SizeConst declared for aux3.
            get
            {
                var temp = new byte[32];
                for (var i=0; i < 32; i++)
                {
                    temp[i] = this.aux3[i];
                }
                return temp;
            }
        }
    }
}
