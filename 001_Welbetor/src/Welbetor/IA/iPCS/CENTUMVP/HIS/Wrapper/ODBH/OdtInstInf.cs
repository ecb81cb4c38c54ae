/*
 * Holds one fixed-layout record of single bytes, 16-bit and 32-bit integers and an 8-byte name
 * block, with a property for each field so callers can read or set it by name. The struct has no
 * layout attribute, so it is laid out sequentially: the field order, the field widths and the
 * 8-element name array together define the unmanaged image that marshaling writes or reads. The
 * name is kept as raw bytes and turned into text through the DataMarshal helpers. Equality and
 * hashing both use that converted text for the name and plain values for every other field, so the
 * two stay consistent.
 */
using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    /// A default instance has every number at zero and a null name array. For such an instance the
    /// name getter returns null and the name adds 0 to the hash.
    /// </summary>
    public struct OdtInstInf
    {
        /// <summary>
        /// Field order here is the marshaling order. Inserting, removing, reordering or widening a
        /// field shifts every later offset in the unmanaged image. These sixteen single bytes fill
        /// offsets 0 to 15.
        /// </summary>
        private byte instType;
        private byte auxCode1;
        private byte dataDisp;
        private byte auxCode2;
        private byte instMark;
        private byte tagMark;
        private byte dP;
        private byte tP;
        private byte rP;
        private byte mV_DP;
        private byte oCMark;
        private byte divideNo;
        private byte labelCode;
        private byte userCode1;
        private byte userCode2;
        private byte userCode3;
        /// <summary>
        /// Because sixteen bytes precede them, these two 16-bit fields start at offsets 16 and 18
        /// with no padding.
        /// </summary>
        private ushort mV_Unit;
        private ushort engUnit;
        /// <summary>
        /// The six 32-bit fields occupy offsets 20 to 43, and each starts on a 4-byte boundary.
        /// </summary>
        private int sH;
        private int sL;
        private int rH;
        private int rL;
        private int mVH;
        private int mVL;
        /// <summary>
        /// The name is marshaled inline as exactly 8 bytes at offsets 44 to 51. Being internal, the
        /// raw bytes can be reached from the rest of the assembly, while code outside it sees only
        /// the text property.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] instName;
        /// <summary>
        /// The two 16-bit fields after the name sit at offsets 52 and 54.
        /// </summary>
        private ushort instNo;
        private ushort numberDataItem;
        /// <summary>
        /// Twenty-four single bytes follow, at offsets 56 to 79.
        /// </summary>
        private byte dataItemType;
        private byte dataItemLength;
        private byte alarmStatus;
        private byte modeStatus;
        private byte faceplateType;
        private byte faceplateParts;
        private byte centerBar;
        private byte leftIndex;
        private byte rightIndex1;
        private byte rightIndex2;
        private byte operationPoint1;
        private byte operationPoint2;
        private byte rightLimitG;
        private byte rightLimitR;
        private byte leftLimit;
        private byte scale;
        private byte outputComment;
        private byte buttonType;
        private byte buttonMark;
        private byte lampMark2;
        private byte codeStep;
        private byte meter;
        private byte cpDataSize;
        private byte auxIN43;
        /// <summary>
        /// The last two 16-bit fields fill offsets 80 to 83, giving 84 bytes in all. That is a
        /// multiple of the 4-byte alignment of the int fields, so no tail padding is added.
        /// </summary>
        private ushort auxPtr1;
        private ushort auxPtr2;

        /// <summary>
        /// Each numeric property reads and writes its field directly, with no range check, so any
        /// byte, ushort or int value is stored as given.
        /// </summary>
        public byte InstType
        {
            get { return this.instType; }
            set { this.instType = value; }
        }

        public byte AuxCode1
        {
            get { return this.auxCode1; }
            set { this.auxCode1 = value; }
        }

        public byte DataDisp
        {
            get { return this.dataDisp; }
            set { this.dataDisp = value; }
        }

        public byte AuxCode2
        {
            get { return this.auxCode2; }
            set { this.auxCode2 = value; }
        }

        public byte InstMark
        {
            get { return this.instMark; }
            set { this.instMark = value; }
        }

        public byte TagMark
        {
            get { return this.tagMark; }
            set { this.tagMark = value; }
        }

        public byte DP
        {
            get { return this.dP; }
            set { this.dP = value; }
        }

        public byte TP
        {
            get { return this.tP; }
            set { this.tP = value; }
        }

        public byte RP
        {
            get { return this.rP; }
            set { this.rP = value; }
        }

        public byte MV_DP
        {
            get { return this.mV_DP; }
            set { this.mV_DP = value; }
        }

        public byte OCMark
        {
            get { return this.oCMark; }
            set { this.oCMark = value; }
        }

        public byte DivideNo
        {
            get { return this.divideNo; }
            set { this.divideNo = value; }
        }

        public byte LabelCode
        {
            get { return this.labelCode; }
            set { this.labelCode = value; }
        }

        public byte UserCode1
        {
            get { return this.userCode1; }
            set { this.userCode1 = value; }
        }

        public byte UserCode2
        {
            get { return this.userCode2; }
            set { this.userCode2 = value; }
        }

        public byte UserCode3
        {
            get { return this.userCode3; }
            set { this.userCode3 = value; }
        }

        public ushort MV_Unit
        {
            get { return this.mV_Unit; }
            set { this.mV_Unit = value; }
        }

        public ushort EngUnit
        {
            get { return this.engUnit; }
            set { this.engUnit = value; }
        }

        public int SH
        {
            get { return this.sH; }
            set { this.sH = value; }
        }

        public int SL
        {
            get { return this.sL; }
            set { this.sL = value; }
        }

        public int RH
        {
            get { return this.rH; }
            set { this.rH = value; }
        }

        public int RL
        {
            get { return this.rL; }
            set { this.rL = value; }
        }

        public int MVH
        {
            get { return this.mVH; }
            set { this.mVH = value; }
        }

        public int MVL
        {
            get { return this.mVL; }
            set { this.mVL = value; }
        }

        /// <summary>
        /// The stored 8 bytes are converted to text on every read, so each get returns a new string
        /// and changing that string leaves the struct untouched.
        /// </summary>
        public string InstName
        {
            get
            {
                // A null array, as in a default instance, yields null rather than a call into the
                // converter.
                byte[] ins = this.instName;
                return ins == null ? null : DataMarshal.ByteArrayToString(ins);
            }

            set
            {
                // A fresh 8-byte array is installed before it is filled, instead of writing into
                // the existing one. Copies of a struct share the same array reference, so
                // overwriting in place would rename every copy, whereas this way the change stays
                // in the instance being set.
                byte[] ins = new byte[8];
                this.instName = ins;
                // The array has room for 8 bytes only. How the text is fitted into it is left to
                // StringToByteArray.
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

        public byte CenterBar
        {
            get { return this.centerBar; }
            set { this.centerBar = value; }
        }

        public byte LeftIndex
        {
            get { return this.leftIndex; }
            set { this.leftIndex = value; }
        }

        public byte RightIndex1
        {
            get { return this.rightIndex1; }
            set { this.rightIndex1 = value; }
        }

        public byte RightIndex2
        {
            get { return this.rightIndex2; }
            set { this.rightIndex2 = value; }
        }

        public byte OperationPoint1
        {
            get { return this.operationPoint1; }
            set { this.operationPoint1 = value; }
        }

        public byte OperationPoint2
        {
            get { return this.operationPoint2; }
            set { this.operationPoint2 = value; }
        }

        public byte RightLimitG
        {
            get { return this.rightLimitG; }
            set { this.rightLimitG = value; }
        }

        public byte RightLimitR
        {
            get { return this.rightLimitR; }
            set { this.rightLimitR = value; }
        }

        public byte LeftLimit
        {
            get { return this.leftLimit; }
            set { this.leftLimit = value; }
        }

        public byte Scale
        {
            get { return this.scale; }
            set { this.scale = value; }
        }

        public byte OutputComment
        {
            get { return this.outputComment; }
            set { this.outputComment = value; }
        }

        public byte ButtonType
        {
            get { return this.buttonType; }
            set { this.buttonType = value; }
        }

        public byte ButtonMark
        {
            get { return this.buttonMark; }
            set { this.buttonMark = value; }
        }

        public byte LampMark2
        {
            get { return this.lampMark2; }
            set { this.lampMark2 = value; }
        }

        public byte CodeStep
        {
            get { return this.codeStep; }
            set { this.codeStep = value; }
        }

        public byte Meter
        {
            get { return this.meter; }
            set { this.meter = value; }
        }

        public byte CpDataSize
        {
            get { return this.cpDataSize; }
            set { this.cpDataSize = value; }
        }

        public byte AuxIN43
        {
            get { return this.auxIN43; }
            set { this.auxIN43 = value; }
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
        /// XORs together the hash of every field, hashing the name through its converted text so
        /// that equal text held in separate arrays hashes alike, as Equals requires. A byte hashes
        /// to its own value, so equal values cancel under XOR: AuxCode1 and AuxCode2 both set to 5
        /// give 5 ^ 5 = 0, the same as both 0. Such collisions are allowed, and Equals still tells
        /// those instances apart.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.instName == null ? 0 : DataMarshal.ByteArrayToString(this.instName).GetHashCode()) ^
                   this.alarmStatus.GetHashCode() ^ this.auxCode1.GetHashCode() ^ this.auxCode2.GetHashCode() ^
                   this.auxIN43.GetHashCode() ^ this.auxPtr1.GetHashCode() ^ this.auxPtr2.GetHashCode() ^
                   this.buttonMark.GetHashCode() ^ this.buttonType.GetHashCode() ^ this.centerBar.GetHashCode() ^
                   this.codeStep.GetHashCode() ^ this.cpDataSize.GetHashCode() ^ this.dataDisp.GetHashCode() ^
                   this.dataItemLength.GetHashCode() ^ this.dataItemType.GetHashCode() ^
                   this.divideNo.GetHashCode() ^ this.dP.GetHashCode() ^ this.engUnit.GetHashCode() ^
                   this.faceplateParts.GetHashCode() ^ this.faceplateType.GetHashCode() ^ this.instMark.GetHashCode() ^
                   this.instNo.GetHashCode() ^ this.instType.GetHashCode() ^ this.labelCode.GetHashCode() ^
                   this.lampMark2.GetHashCode() ^ this.leftIndex.GetHashCode() ^ this.leftLimit.GetHashCode() ^
                   this.meter.GetHashCode() ^ this.modeStatus.GetHashCode() ^ this.mV_DP.GetHashCode() ^
                   this.mV_Unit.GetHashCode() ^ this.mVH.GetHashCode() ^ this.mVL.GetHashCode() ^
                   this.numberDataItem.GetHashCode() ^ this.oCMark.GetHashCode() ^ this.operationPoint1.GetHashCode() ^
                   this.operationPoint2.GetHashCode() ^ this.outputComment.GetHashCode() ^ this.rH.GetHashCode() ^
                   this.rightIndex1.GetHashCode() ^ this.rightIndex2.GetHashCode() ^
                   this.rightLimitG.GetHashCode() ^ this.rightLimitR.GetHashCode() ^ this.rL.GetHashCode() ^
                   this.rP.GetHashCode() ^ this.scale.GetHashCode() ^ this.sH.GetHashCode() ^ this.sL.GetHashCode() ^
                   this.tagMark.GetHashCode() ^ this.tP.GetHashCode() ^ this.userCode1.GetHashCode() ^
                   this.userCode2.GetHashCode() ^ this.userCode3.GetHashCode();
        }

        /// <summary>
        /// Compares the name as converted text, as the hash above does, and every other field
        /// through ValueType.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null, or a boxed value of any other type, is never equal.
            if (!(obj is OdtInstInf))
            {
                return false;
            }
            // Unboxing yields a copy, so the name swap below changes only this local and not the
            // caller's boxed value.
            OdtInstInf other = (OdtInstInf)obj;
            // The converted names are compared with string equality, which is ordinal and
            // case-sensitive. Two null arrays give two null strings and pass this check.
            if (this.InstName != other.InstName)
            {
                return false;
            }
            // The names are equal, so the copy takes this name array and ValueType.Equals compares
            // the remaining fields.
            other.instName = this.instName;
            // Without the swap, ValueType.Equals would compare the two arrays by reference and
            // report instances with the same name text but separate arrays as different.
            return base.Equals(other);
        }

        /// <summary>
        /// The U1 attribute affects only how the bool result would be marshaled; managed callers
        /// get an ordinary bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OdtInstInf arg1, OdtInstInf arg2)
        {
            // Delegates to Equals, which compares the name by text as the hash above does.
            return arg1.Equals(arg2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OdtInstInf arg1, OdtInstInf arg2)
        {
            // Negates the same Equals call, so == and != never both hold for one pair.
            return arg1.Equals(arg2) == false;
        }
    }
}
