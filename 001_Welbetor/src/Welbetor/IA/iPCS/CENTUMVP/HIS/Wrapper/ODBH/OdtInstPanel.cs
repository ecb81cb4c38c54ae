/*
 * Holds a fixed-layout record whose ten text fields are each stored as an 8-byte block, alongside
 * single bytes and 16-bit integers, and exposes every field through a property. Each text property
 * converts between the stored bytes and a string through the DataMarshal helpers on every get and
 * set, and each setter installs a new 8-byte array. Equality, through SameText, and hashing both
 * read the text fields as converted strings. As a result, instances with equal text in different
 * arrays compare equal and hash alike. The field order and widths define the sequential unmanaged
 * layout.
 */
using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    /// A default instance has all ten arrays null. Each text property then returns null and each
    /// text field adds 0 to the hash. It equals another instance only when that one's arrays are
    /// also null and its numbers are also zero.
    /// </summary>
    public struct OdtInstPanel
    {
        /// <summary>
        /// Here the engineering unit is an 8-byte text block at offsets 0 to 7, not a 16-bit
        /// number. Each ByValArray with SizeConst 8 is marshaled inline as exactly 8 bytes, and the
        /// name block follows at offsets 8 to 15.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] engUnit;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] instName;
        /// <summary>
        /// These two 16-bit fields sit at offsets 16 and 18, right after the name block.
        /// </summary>
        private ushort instNo;
        private ushort numberDataItem;
        /// <summary>
        /// Eight single bytes fill offsets 20 to 27, which keeps the following text blocks starting
        /// at 28.
        /// </summary>
        private byte dataItemType;
        private byte dataItemLength;
        private byte tuningTrend;
        private byte softKey;
        private byte alarmStatus;
        private byte modeStatus;
        private byte faceplateType;
        private byte faceplateParts;
        /// <summary>
        /// The four pen blocks take offsets 28 to 59, and the four panel blocks below take offsets
        /// 60 to 91.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] trendPen1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] trendPen2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] trendPen3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] trendPen4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] controlPanel1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] controlPanel2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] controlPanel3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] controlPanel4;
        /// <summary>
        /// The two 16-bit fields close the image at offsets 92 to 95, giving 96 bytes in all. No
        /// field is wider than 2 bytes and every 16-bit field starts on an even offset, so no
        /// padding appears anywhere.
        /// </summary>
        private ushort auxPtr1;
        private ushort auxPtr2;

        /// <summary>
        /// Every text property follows one pattern. The getter converts the stored bytes on each
        /// call and returns null for an unset array. The setter builds a new 8-byte array, installs
        /// it, then fills it from the text.
        /// </summary>
        public string EngUnit
        {
            get
            {
                byte[] eng = this.engUnit;
                return eng == null ? null : DataMarshal.ByteArrayToString(eng);
            }

            set
            {
                // Installing a new array, rather than writing into the old one, keeps struct
                // copies that share an array reference from seeing each other's changes.
                byte[] eng = new byte[8];
                this.engUnit = eng;
                DataMarshal.StringToByteArray(value, eng);
            }
        }

        public string InstName
        {
            get
            {
                byte[] ins = this.instName;
                return ins == null ? null : DataMarshal.ByteArrayToString(ins);
            }

            set
            {
                byte[] ins = new byte[8];
                this.instName = ins;
                DataMarshal.StringToByteArray(value, ins);
            }
        }

        public ushort InstNo
        {
            get { return this.instNo; }
            set { this.instNo = value; }
        }

        public ushort NumberDataItem
        {
            get { return this.numberDataItem; }
            set { this.numberDataItem = value; }
        }

        public byte DataItemType
        {
            get { return this.dataItemType; }
            set { this.dataItemType = value; }
        }

        public byte DataItemLength
        {
            get { return this.dataItemLength; }
            set { this.dataItemLength = value; }
        }

        public byte TuningTrend
        {
            get { return this.tuningTrend; }
            set { this.tuningTrend = value; }
        }

        public byte SoftKey
        {
            get { return this.softKey; }
            set { this.softKey = value; }
        }

        public byte AlarmStatus
        {
            get { return this.alarmStatus; }
            set { this.alarmStatus = value; }
        }

        public byte ModeStatus
        {
            get { return this.modeStatus; }
            set { this.modeStatus = value; }
        }

        public byte FaceplateType
        {
            get { return this.faceplateType; }
            set { this.faceplateType = value; }
        }

        public byte FaceplateParts
        {
            get { return this.faceplateParts; }
            set { this.faceplateParts = value; }
        }

        /// <summary>
        /// Each pen and panel has its own array, so setting one never alters another, even when two
        /// of them hold the same text.
        /// </summary>
        public string TrendPen1
        {
            get
            {
                byte[] tre = this.trendPen1;
                return tre == null ? null : DataMarshal.ByteArrayToString(tre);
            }

            set
            {
                byte[] tre = new byte[8];
                this.trendPen1 = tre;
                DataMarshal.StringToByteArray(value, tre);
            }
        }

        public string TrendPen2
        {
            get
            {
                byte[] tre = this.trendPen2;
                return tre == null ? null : DataMarshal.ByteArrayToString(tre);
            }

            set
            {
                byte[] tre = new byte[8];
                this.trendPen2 = tre;
                DataMarshal.StringToByteArray(value, tre);
            }
        }

        public string TrendPen3
        {
            get
            {
                byte[] tre = this.trendPen3;
                return tre == null ? null : DataMarshal.ByteArrayToString(tre);
            }

            set
            {
                byte[] tre = new byte[8];
                this.trendPen3 = tre;
                DataMarshal.StringToByteArray(value, tre);
            }
        }

        public string TrendPen4
        {
            get
            {
                byte[] tre = this.trendPen4;
                return tre == null ? null : DataMarshal.ByteArrayToString(tre);
            }

            set
            {
                byte[] tre = new byte[8];
                this.trendPen4 = tre;
                DataMarshal.StringToByteArray(value, tre);
            }
        }

        public string ControlPanel1
        {
            get
            {
                byte[] con = this.controlPanel1;
                return con == null ? null : DataMarshal.ByteArrayToString(con);
            }

            set
            {
                byte[] con = new byte[8];
                this.controlPanel1 = con;
                DataMarshal.StringToByteArray(value, con);
            }
        }

        public string ControlPanel2
        {
            get
            {
                byte[] con = this.controlPanel2;
                return con == null ? null : DataMarshal.ByteArrayToString(con);
            }

            set
            {
                byte[] con = new byte[8];
                this.controlPanel2 = con;
                DataMarshal.StringToByteArray(value, con);
            }
        }

        public string ControlPanel3
        {
            get
            {
                byte[] con = this.controlPanel3;
                return con == null ? null : DataMarshal.ByteArrayToString(con);
            }

            set
            {
                byte[] con = new byte[8];
                this.controlPanel3 = con;
                DataMarshal.StringToByteArray(value, con);
            }
        }

        public string ControlPanel4
        {
            get
            {
                byte[] con = this.controlPanel4;
                return con == null ? null : DataMarshal.ByteArrayToString(con);
            }

            set
            {
                byte[] con = new byte[8];
                this.controlPanel4 = con;
                DataMarshal.StringToByteArray(value, con);
            }
        }

        public ushort AuxPtr1
        {
            get { return this.auxPtr1; }
            set { this.auxPtr1 = value; }
        }

        public ushort AuxPtr2
        {
            get { return this.auxPtr2; }
            set { this.auxPtr2 = value; }
        }

        /// <summary>
        /// XORs the text hashes of all ten blocks with the hashes of the numeric fields, and a null
        /// block adds 0. Equal text in two blocks cancels out: if TrendPen1 and TrendPen2 hold the
        /// same text, their hashes XOR to 0, just as if both were null. Equals still tells those
        /// cases apart.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.controlPanel1 == null ? 0 : DataMarshal.ByteArrayToString(this.controlPanel1).GetHashCode()) ^
                   (this.controlPanel2 == null ? 0 : DataMarshal.ByteArrayToString(this.controlPanel2).GetHashCode()) ^
                   (this.controlPanel3 == null ? 0 : DataMarshal.ByteArrayToString(this.controlPanel3).GetHashCode()) ^
                   (this.controlPanel4 == null ? 0 : DataMarshal.ByteArrayToString(this.controlPanel4).GetHashCode()) ^
                   (this.engUnit == null ? 0 : DataMarshal.ByteArrayToString(this.engUnit).GetHashCode()) ^
                   (this.instName == null ? 0 : DataMarshal.ByteArrayToString(this.instName).GetHashCode()) ^
                   (this.trendPen1 == null ? 0 : DataMarshal.ByteArrayToString(this.trendPen1).GetHashCode()) ^
                   (this.trendPen2 == null ? 0 : DataMarshal.ByteArrayToString(this.trendPen2).GetHashCode()) ^
                   (this.trendPen3 == null ? 0 : DataMarshal.ByteArrayToString(this.trendPen3).GetHashCode()) ^
                   (this.trendPen4 == null ? 0 : DataMarshal.ByteArrayToString(this.trendPen4).GetHashCode()) ^
                   this.alarmStatus.GetHashCode() ^ this.auxPtr1.GetHashCode() ^ this.auxPtr2.GetHashCode() ^
                   this.dataItemLength.GetHashCode() ^ this.dataItemType.GetHashCode() ^
                   this.faceplateParts.GetHashCode() ^ this.faceplateType.GetHashCode() ^ this.instNo.GetHashCode() ^
                   this.modeStatus.GetHashCode() ^ this.numberDataItem.GetHashCode() ^ this.softKey.GetHashCode() ^
                   this.tuningTrend.GetHashCode();
        }

        /// <summary>
        /// String fields are compared by converted content, matching GetHashCode; a null array
        /// equals only another null array.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null, or a boxed value of any other type, returns false.
            if (!(obj is OdtInstPanel))
            {
                return false;
            }

            // Unboxing gives a local copy, and only reads follow, so the argument is never
            // changed.
            OdtInstPanel other = (OdtInstPanel)obj;
            // The && chain stops at the first mismatch. All ten text comparisons run, in this
            // order, before any numeric field is checked.
            return SameText(this.controlPanel1, other.controlPanel1) &&
                   SameText(this.controlPanel2, other.controlPanel2) &&
                   SameText(this.controlPanel3, other.controlPanel3) &&
                   SameText(this.controlPanel4, other.controlPanel4) &&
                   SameText(this.engUnit, other.engUnit) &&
                   SameText(this.instName, other.instName) &&
                   SameText(this.trendPen1, other.trendPen1) &&
                   SameText(this.trendPen2, other.trendPen2) &&
                   SameText(this.trendPen3, other.trendPen3) &&
                   SameText(this.trendPen4, other.trendPen4) &&
                   this.alarmStatus == other.alarmStatus && this.auxPtr1 == other.auxPtr1 &&
                   this.auxPtr2 == other.auxPtr2 && this.dataItemLength == other.dataItemLength &&
                   this.dataItemType == other.dataItemType && this.faceplateParts == other.faceplateParts &&
                   this.faceplateType == other.faceplateType && this.instNo == other.instNo &&
                   this.modeStatus == other.modeStatus && this.numberDataItem == other.numberDataItem &&
                   this.softKey == other.softKey && this.tuningTrend == other.tuningTrend;
        }

        /// <summary>
        /// Null matches only null: a null array and an 8-byte array differ whatever bytes the
        /// latter holds. Two non-null arrays are equal when their converted strings are equal under
        /// ordinal comparison. This matches the hash, since both-null gives 0 on each side and
        /// equal text gives the same string hash.
        /// </summary>
        private static bool SameText(byte[] a, byte[] b)
        {
            if (a == null || b == null)
            {
                return a == b;
            }

            return DataMarshal.ByteArrayToString(a) == DataMarshal.ByteArrayToString(b);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OdtInstPanel arg1, OdtInstPanel arg2)
        {
            // Uses Equals, which compares the fields one by one, text fields by content.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Negates the same Equals result, so == and != never both hold for one pair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OdtInstPanel arg1, OdtInstPanel arg2)
        {
            return arg1.Equals(arg2) == false;
        }
    }
}
