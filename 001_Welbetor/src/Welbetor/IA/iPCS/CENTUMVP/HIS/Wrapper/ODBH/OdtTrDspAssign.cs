/*
 * Holds an assignment record made of fixed-length arrays and a block number, with SizeConst
 * setting the inline length of each array when marshaled. Every array property except WindowsName
 * returns the stored array itself. WindowsName converts between text and a 16-byte buffer through
 * DataMarshal. GetHashCode uses only the block number and the decoded window name. Equals also
 * compares every array, so records equal under Equals share a hash, while records that differ only
 * in array content usually collide.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    public struct OdtTrDspAssign
    {
#pragma warning disable 1591

        /// <summary>
        /// Marshaled inline as 8 OdtTrAssign elements; Equals compares the elements through the
        /// structural comparer, which falls back to each element's own Equals.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private OdtTrAssign[] assignPen;
        private UInt16 blockNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
        private Byte[] dummy1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private UInt16[] penNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private UInt16[] penAssignFlag;
        /// <summary>
        /// Internal 16-byte buffer that outside code reads and writes only as text, through
        /// WindowsName.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal Byte[] windowsName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
        private Byte[] fileName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private UInt16[] gatherPoint;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private Byte[] limitSetFlag;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        private Byte[] dummy2;

#pragma warning restore 1591

        /// <summary>
        /// The getter returns the stored array, not a copy. Writing an element through it changes
        /// this record and every struct copy that still shares the array.
        /// </summary>
        public OdtTrAssign[] AssignPen
        {
            get { return this.assignPen; }
            set { this.assignPen = value; }
        }
        public UInt16 BlockNo
        {
            get { return this.blockNo; }
            set { this.blockNo = value; }
        }
        public byte[] Dummy1
        {
            get { return this.dummy1; }
            set { this.dummy1 = value; }
        }
        public UInt16[] PenNo
        {
            get { return this.penNo; }
            set { this.penNo = value; }
        }
        public UInt16[] PenAssignFlag
        {
            get { return this.penAssignFlag; }
            set { this.penAssignFlag = value; }
        }
        public string WindowsName
        {
            get { 
                byte[] val = this.windowsName;

                // A default-constructed record has a null buffer here, so the getter returns null
                // until the setter runs.
                if (val == null)
                {
                    return null;
                }

                return DataMarshal.ByteArrayToString(val);
            }
            set
            {
                // A fresh buffer is made on every set, so struct copies taken earlier keep their
                // old buffer. A null value leaves 16 zero bytes rather than a null field.
                this.windowsName = new Byte[16];

                if (value != null)
                {
                    DataMarshal.StringToByteArray(value, this.windowsName);
                }
            }
        }
        public byte[] FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }
        public UInt16[] GatherPoint
        {
            get { return this.gatherPoint; }
            set { this.gatherPoint = value; }
        }
        public byte[] LimitSetFlag
        {
            get { return this.limitSetFlag; }
            set { this.limitSetFlag = value; }
        }
        public byte[] Dummy2
        {
            get { return this.dummy2; }
            set { this.dummy2 = value; }
        }

        public override int GetHashCode()
        {
            int windowsNameHash;

            byte[] val = this.windowsName;

            if (val == null)
            {
                windowsNameHash = 0;
            }
            else
            {
                // The decoded text is hashed, not the buffer reference, so two separate buffers
                // with the same text hash alike, which matches Equals comparing WindowsName as
                // text.
                windowsNameHash = DataMarshal.ByteArrayToString(val).GetHashCode();
            }

            // Only two inputs: records with the same block number and window name collide whatever
            // their arrays hold.
            return this.blockNo.GetHashCode() ^ windowsNameHash;
        }

        /// <summary>
        /// Compares the window name by its decoded text, as GetHashCode does, and the arrays by
        /// content.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is OdtTrDspAssign))
            {
                return false;
            }
            OdtTrDspAssign other = (OdtTrDspAssign)obj;
            // For arrays, this comparer treats two nulls as equal, a null and a non-null as
            // unequal, and otherwise requires equal length and equal elements.
            IEqualityComparer content = StructuralComparisons.StructuralEqualityComparer;
            // The cheap block number check runs first, and the chain stops at the first mismatch,
            // so later arrays are not walked.
            return this.blockNo == other.blockNo && this.WindowsName == other.WindowsName &&
                content.Equals(this.assignPen, other.assignPen) && content.Equals(this.dummy1, other.dummy1) &&
                content.Equals(this.penNo, other.penNo) && content.Equals(this.penAssignFlag, other.penAssignFlag) &&
                content.Equals(this.fileName, other.fileName) && content.Equals(this.gatherPoint, other.gatherPoint) &&
                content.Equals(this.limitSetFlag, other.limitSetFlag) && content.Equals(this.dummy2, other.dummy2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OdtTrDspAssign arg1, OdtTrDspAssign arg2)
        {
            // Equals compares the window name by text, as GetHashCode does, and the arrays by
            // content.
            return arg1.Equals(arg2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OdtTrDspAssign arg1, OdtTrDspAssign arg2)
        {
            return !arg1.Equals(arg2);
        }

    }
}
