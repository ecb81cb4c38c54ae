/*
 * Holds a full window information record. It starts with three fixed-length text buffers, 16, 24
 * and 16 bytes, followed by numeric fields, and its field order and SizeConst values set its
 * layout when marshaled. The three text properties convert through DataMarshal, and each setter
 * installs a fresh buffer of its fixed length. GetHashCode and Equals both treat the buffers as
 * decoded text and every numeric field by value, error included, though error has only a setter.
 * Equals compares the text first, then points a local copy's buffers at this record's buffers so
 * ValueType.Equals can compare the remaining fields.
 */
using System;
using System.Runtime.InteropServices;

using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    public struct OdtWndFullInf
    {
#pragma warning disable 1591

        /// <summary>
        /// Internal 16-byte inline buffer; outside code reaches it only as text, through TagName.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal Byte[] tagName;
        /// <summary>
        /// Internal 24-byte inline buffer, reached as text through TagCmnt.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        internal Byte[] tagCmnt;
        /// <summary>
        /// Internal 16-byte inline buffer, reached as text through UpperPanel.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal Byte[] upperPanel;
        /// <summary>
        /// All fields from here on are value types; Equals compares them through ValueType.Equals
        /// once the text buffers have been matched.
        /// </summary>
        private Byte alarmType;
        private Byte accessLevel;
        private Byte elemType1;
        private Byte elemType2;
        private UInt16 elemNo;
        private UInt16 helpNo;
        private UInt16 instNo;
        private Int16 plantNo;
        private UInt16 stnNo;
        private Byte areaNo;
        private Byte unitNo;
        private UInt32 auxPointer;
        private UInt16 wndAttr;
        private UInt16 upperWndIdx;
        private UInt16 leftWndIdx;
        private UInt16 rightWndIdx;
        private UInt16 lowerWndIdx;
        private Byte saleFlag;
        private Byte rsv1;
        private UInt16 cxDesign;
        private UInt16 cyDesign;
        private UInt16 tGPhysicalIdx;
        private UInt16 obsOK;
        private UInt32 aux1;
        private UInt32 auxPointer1;
        private UInt32 auxPointer2;
        private UInt16 selfWndIdx;
        private UInt16 rsv2;
        /// <summary>
        /// Only the Error setter writes this field and nothing reads it back. It still takes part
        /// in GetHashCode and Equals, so setting Error changes equality.
        /// </summary>
        private Int32 error;

#pragma warning restore 1591

        public String TagName
        {
            get
            {
                byte[] val = this.tagName;

                // A default-constructed record holds null buffers, so this getter returns null
                // until TagName is set.
                if (val == null)
                {
                    return null;
                }

                return DataMarshal.ByteArrayToString(val);
            }
            set
            {
                // The new buffer is stored before it is filled, so if StringToByteArray throws,
                // the field already holds the fresh 16-byte array. Struct copies taken earlier
                // keep their previous buffer.
                Byte[] tmpVal = new Byte[16];
                this.tagName = tmpVal;
                DataMarshal.StringToByteArray(value, tmpVal);
            }
        }
        public String TagCmnt
        {
            get
            {
                byte[] val = this.tagCmnt;

                if (val == null)
                {
                    return null;
                }

                return DataMarshal.ByteArrayToString(val);
            }
            set
            {
                // Same pattern as TagName with a 24-byte buffer; text beyond what fits has to be
                // handled inside DataMarshal.StringToByteArray.
                Byte[] tmpVal = new Byte[24];
                this.tagCmnt = tmpVal;
                DataMarshal.StringToByteArray(value, tmpVal);
            }
        }
        public String UpperPanel
        {
            get
            {
                byte[] val = this.upperPanel;

                if (val == null)
                {
                    return null;
                }

                return DataMarshal.ByteArrayToString(val);
            }
            set
            {
                // Same pattern with a 16-byte buffer; the fresh array means earlier struct copies
                // are not affected by this write.
                Byte[] tmpVal = new Byte[16];
                this.upperPanel = tmpVal;
                DataMarshal.StringToByteArray(value, tmpVal); 
            }
        }
        public Byte AlarmType
        {
            get { return this.alarmType; }
            set { this.alarmType = value; }
        }
        public Byte AccessLevel
        {
            get { return this.accessLevel; }
            set { this.accessLevel = value; }
        }
        public Byte ElemType1
        {
            get { return this.elemType1; }
            set { this.elemType1 = value; }
        }
        public Byte ElemType2
        {
            get { return this.elemType2; }
            set { this.elemType2 = value; }
        }
        public UInt16 ElemNo
        {
            get { return this.elemNo; }
            set { this.elemNo = value; }
        }
        public UInt16 HelpNo
        {
            get { return this.helpNo; }
            set { this.helpNo = value; }
        }
        public UInt16 InstNo
        {
            get { return this.instNo; }
            set { this.instNo = value; }
        }
        public Int16 PlantNo
        {
            get { return this.plantNo; }
            set { this.plantNo = value; }
        }
        public UInt16 StnNo
        {
            get { return this.stnNo; }
            set { this.stnNo = value; }
        }
        public Byte AreaNo
        {
            get { return this.areaNo; }
            set { this.areaNo = value; }
        }
        public Byte UnitNo
        {
            get { return this.unitNo; }
            set { this.unitNo = value; }
        }
        public UInt32 AuxPointer
        {
            get { return this.auxPointer; }
            set { this.auxPointer = value; }
        }
        public UInt16 WndAttr
        {
            get { return this.wndAttr; }
            set { this.wndAttr = value; }
        }
        public UInt16 UpperWndIdx
        {
            get { return this.upperWndIdx; }
            set { this.upperWndIdx = value; }
        }
        public UInt16 LeftWndIdx
        {
            get { return this.leftWndIdx; }
            set { this.leftWndIdx = value; }
        }
        public UInt16 RightWndIdx
        {
            get { return this.rightWndIdx; }
            set { this.rightWndIdx = value; }
        }
        public UInt16 LowerWndIdx
        {
            get { return this.lowerWndIdx; }
            set { this.lowerWndIdx = value; }
        }
        public Byte SaleFlag
        {
            get { return this.saleFlag; }
            set { this.saleFlag = value; }
        }
        public Byte Rsv1
        {
            get { return this.rsv1; }
            set { this.rsv1 = value; }
        }
        public UInt16 CxDesign
        {
            get { return this.cxDesign; }
            set { this.cxDesign = value; }
        }
        public UInt16 CyDesign
        {
            get { return this.cyDesign; }
            set { this.cyDesign = value; }
        }
        public UInt16 TGPhysicalIdx
        {
            get { return this.tGPhysicalIdx; }
            set { this.tGPhysicalIdx = value; }
        }
        public UInt16 ObsOK
        {
            get { return this.obsOK; }
            set { this.obsOK = value; }
        }
        public UInt32 Aux1
        {
            get { return this.aux1; }
            set { this.aux1 = value; }
        }
        public UInt32 AuxPointer1
        {
            get { return this.auxPointer1; }
            set { this.auxPointer1 = value; }
        }
        public UInt32 AuxPointer2
        {
            get { return this.auxPointer2; }
            set { this.auxPointer2 = value; }
        }
        public UInt16 SelfWndIdx
        {
            get { return this.selfWndIdx; }
            set { this.selfWndIdx = value; }
        }
        public UInt16 Rsv2
        {
            get { return this.rsv2; }
            set { this.rsv2 = value; }
        }
        public UInt64 Error
        {
            // The explicit cast narrows a 64-bit value to 32 bits. In an unchecked context,
            // 0x100000005 is stored as 5.
            set { this.error = (Int32)value; }
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            int tagNameHash;
            if (this.tagName == null)
            {
                tagNameHash = 0;
            }
            else
            {
                // Hashing the decoded text rather than the array keeps the hash in line with
                // Equals, which compares TagName as text, so separate buffers holding the same
                // text hash alike.
                tagNameHash = DataMarshal.ByteArrayToString(this.tagName).GetHashCode();
            }

            // コメント
            int tagCmntHash;
            if (this.tagCmnt == null)
            {
                tagCmntHash = 0;
            }
            else
            {
                tagCmntHash = DataMarshal.ByteArrayToString(this.tagCmnt).GetHashCode();
            }

            int upperPanelHash;

            // A null buffer contributes 0, which leaves the XOR of the other terms unchanged.
            if (this.upperPanel == null)
            {
                upperPanelHash = 0;
            }
            else
            {
                upperPanelHash = DataMarshal.ByteArrayToString(this.upperPanel).GetHashCode();
            }

            // ハッシュ値算出
            return this.alarmType.GetHashCode()
            ^ this.accessLevel.GetHashCode()
            ^ upperPanelHash
            ^ tagNameHash
            ^ tagCmntHash
            ^ this.aux1.GetHashCode()
            ^ this.auxPointer.GetHashCode()
            ^ this.auxPointer1.GetHashCode()
            ^ this.auxPointer2.GetHashCode()
            ^ this.cxDesign.GetHashCode()
            ^ this.cyDesign.GetHashCode()
            ^ this.elemNo.GetHashCode()
            ^ this.elemType1.GetHashCode()
            ^ this.elemType2.GetHashCode()
            ^ this.error.GetHashCode()
            ^ this.helpNo.GetHashCode()
            ^ this.instNo.GetHashCode()
            ^ this.leftWndIdx.GetHashCode()
            ^ this.lowerWndIdx.GetHashCode()
            ^ this.plantNo.GetHashCode()
            ^ this.rightWndIdx.GetHashCode()
            ^ this.rsv1.GetHashCode()
            ^ this.rsv2.GetHashCode()
            ^ this.saleFlag.GetHashCode()
            ^ this.selfWndIdx.GetHashCode()
            ^ this.stnNo.GetHashCode()
            ^ this.tGPhysicalIdx.GetHashCode()
            ^ this.unitNo.GetHashCode()
            ^ this.upperWndIdx.GetHashCode()
            ^ this.wndAttr.GetHashCode()
            ^ this.areaNo.GetHashCode()
            ^ this.obsOK.GetHashCode();
        }

        /// <summary>
        /// Compares the three text buffers by their text, as GetHashCode does, and the remaining
        /// fields through ValueType.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null and any object that is not a boxed OdtWndFullInf give false.
            if (!(obj is OdtWndFullInf))
            {
                return false;
            }
            // Unboxing gives a local copy, so the buffer assignments below change only that copy,
            // never the caller's object.
            OdtWndFullInf other = (OdtWndFullInf)obj;
            // Each property decodes its buffer, so a call decodes up to six buffers. The string
            // operators compare text ordinally, and two null texts count as equal.
            if (this.TagName != other.TagName || this.TagCmnt != other.TagCmnt || this.UpperPanel != other.UpperPanel)
            {
                return false;
            }
            // The texts are equal, so the copy takes this record's buffers and ValueType.Equals
            // compares the remaining fields.
            other.tagName = this.tagName;
            other.tagCmnt = this.tagCmnt;
            other.upperPanel = this.upperPanel;
            // ValueType.Equals compares array fields by reference, not by content. Without the
            // three assignments above, two records with equal text held in separate buffers would
            // compare unequal.
            return base.Equals(other);
        }

        /// <summary>
        /// Equality comes from Equals above; the U1 attribute gives a one-byte boolean to native
        /// callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OdtWndFullInf arg1, OdtWndFullInf arg2)
        {
            return arg1.Equals(arg2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OdtWndFullInf arg1, OdtWndFullInf arg2)
        {
            // This is the exact negation of Equals, so it also compares the buffers as text.
            return !arg1.Equals(arg2);
        }
    }
}
