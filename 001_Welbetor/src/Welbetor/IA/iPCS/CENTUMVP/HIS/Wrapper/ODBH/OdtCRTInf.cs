/*
 * Holds a CRT property record as a value type whose field order and fixed-length array attributes
 * set its layout when marshaled. Each field has a plain get/set property except the two aux byte
 * buffers, which only code in this assembly can reach. Equals compares every field, including the
 * aux buffers by content through BytesEqual. GetHashCode XORs every field except those two
 * buffers, so records that differ only there are unequal but share a hash. The == and != operators
 * go through Equals and follow the same rules.
 */
using System;
using System.Runtime.InteropServices;

using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    /// CRTのプロパティのデータ構造
    /// </summary>
    public struct OdtCRTInf
    {
#pragma warning disable 1591

        /// <summary>
        /// Compared with String.Equals, so two null names are equal and a null name never equals a
        /// non-null one.
        /// </summary>
        private String dispName;
        private Byte crtDef;
        private Byte touchScreen;
        private Byte opeKeyboard;
        /// <summary>
        /// Marshaled inline as exactly 4 bytes; it is internal with no property, so only this
        /// assembly reads or sets it.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        internal Byte[] aux27;
        private Byte opeGuideDisp;
        private Byte level;
        private Byte defAid;
        private Byte extendCRT;
        private Byte shiftCRT;
        private Byte ack;
        private Byte ackType;
        private Byte ackAW;
        private Byte alarmDisp;
        /// <summary>
        /// Each period is hashed separately and combined by XOR, so swapping two of them changes
        /// equality but not the hash: ovPeriod 5 with cgPeriod 7 and ovPeriod 7 with cgPeriod 5
        /// hash the same.
        /// </summary>
        private UInt32 ovPeriod;
        private UInt32 cgPeriod;
        private UInt32 grPeriod;
        private UInt32 tnPeriod;
        private UInt32 inPeriod;
        private UInt32 trPeriod;
        /// <summary>
        /// Marshaled inline as 64 bytes, like aux27, and left out of GetHashCode, as aux27 is.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        internal Byte[] aux64;

#pragma warning restore 1591

        public String DispName
        {
            get { return this.dispName; }
            set { this.dispName = value; }
        }
        public Byte CRTDef
        {
            get { return this.crtDef; }
            set { this.crtDef = value; }
        }
        public Byte TouchScreen
        {
            get { return this.touchScreen; }
            set { this.touchScreen = value; }
        }
        public Byte OpeKeyboard
        {
            get { return this.opeKeyboard; }
            set { this.opeKeyboard = value; }
        }
        public Byte OpeGuideDisp
        {
            get { return this.opeGuideDisp; }
            set { this.opeGuideDisp = value; }
        }
        public Byte Level
        {
            get { return this.level; }
            set { this.level = value; }
        }
        public Byte DefAid
        {
            get { return this.defAid; }
            set { this.defAid = value; }
        }
        public Byte ExtendCRT
        {
            get { return this.extendCRT; }
            set { this.extendCRT = value; }
        }
        public Byte ShiftCRT
        {
            get { return this.shiftCRT; }
            set { this.shiftCRT = value; }
        }
        public Byte Ack
        {
            get { return this.ack; }
            set { this.ack = value; }
        }
        public Byte AckType
        {
            get { return this.ackType; }
            set { this.ackType = value; }
        }
        public Byte AckAW
        {
            get { return this.ackAW; }
            set { this.ackAW = value; }
        }
        public Byte AlarmDisp
        {
            get { return this.alarmDisp; }
            set { this.alarmDisp = value; }
        }
        public UInt32 OVPeriod
        {
            get { return this.ovPeriod; }
            set { this.ovPeriod = value; }
        }
        public UInt32 CGPeriod
        {
            get { return this.cgPeriod; }
            set { this.cgPeriod = value; }
        }
        public UInt32 GRPeriod
        {
            get { return this.grPeriod; }
            set { this.grPeriod = value; }
        }
        public UInt32 TNPeriod
        {
            get { return this.tnPeriod; }
            set { this.tnPeriod = value; }
        }
        public UInt32 INPeriod
        {
            get { return this.inPeriod; }
            set { this.inPeriod = value; }
        }
        public UInt32 TRPeriod
        {
            get { return this.trPeriod; }
            set { this.trPeriod = value; }
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            // 画面名
            int dispNameHash;
            // A null name contributes 0, and XOR with 0 leaves the other terms unchanged, so a
            // null name adds nothing to the hash.
            if (this.dispName == null)
            {
                dispNameHash = 0;
            }
            else
            {
                dispNameHash = this.dispName.GetHashCode();
            }

            // Fields of the same type with equal values give equal terms that cancel in the XOR:
            // ack 3 with ackAW 3 hashes the same as ack 0 with ackAW 0.
            return this.ack.GetHashCode()
            ^ this.ackAW.GetHashCode()
            ^ this.ackType.GetHashCode()
            ^ this.alarmDisp.GetHashCode()
            ^ this.cgPeriod.GetHashCode()
            ^ this.crtDef.GetHashCode()
            ^ this.defAid.GetHashCode()
            ^ this.extendCRT.GetHashCode()
            ^ this.grPeriod.GetHashCode()
            ^ this.inPeriod.GetHashCode()
            ^ this.level.GetHashCode()
            ^ this.opeGuideDisp.GetHashCode()
            ^ this.opeKeyboard.GetHashCode()
            ^ this.ovPeriod.GetHashCode()
            ^ this.shiftCRT.GetHashCode()
            ^ this.tnPeriod.GetHashCode()
            ^ this.touchScreen.GetHashCode()
            ^ this.trPeriod.GetHashCode()
            ^ dispNameHash;
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null and any object that is not a boxed OdtCRTInf give false here.
            if (!(obj is OdtCRTInf))
            {
                return false;
            }
            OdtCRTInf other = (OdtCRTInf)obj;
            // The && chain stops at the first field that differs, so BytesEqual for aux27 runs
            // only after dispName and the three preceding bytes match.
            return String.Equals(this.dispName, other.dispName)
            && this.crtDef == other.crtDef
            && this.touchScreen == other.touchScreen
            && this.opeKeyboard == other.opeKeyboard
            && BytesEqual(this.aux27, other.aux27)
            && this.opeGuideDisp == other.opeGuideDisp
            && this.level == other.level
            && this.defAid == other.defAid
            && this.extendCRT == other.extendCRT
            && this.shiftCRT == other.shiftCRT
            && this.ack == other.ack
            && this.ackType == other.ackType
            && this.ackAW == other.ackAW
            && this.alarmDisp == other.alarmDisp
            && this.ovPeriod == other.ovPeriod
            && this.cgPeriod == other.cgPeriod
            && this.grPeriod == other.grPeriod
            && this.tnPeriod == other.tnPeriod
            && this.inPeriod == other.inPeriod
            && this.trPeriod == other.trPeriod
            && BytesEqual(this.aux64, other.aux64);
        }

        /// <summary>
        /// Two null arrays are equal, and a null and a non-null array are not. Arrays of different
        /// lengths are unequal. Otherwise it compares byte by byte, so two empty arrays are equal,
        /// and {1,2} against {1,3} returns false at index 1.
        /// </summary>
        private static bool BytesEqual(Byte[] a, Byte[] b)
        {
            if (a == null || b == null)
            {
                return a == b;
            }
            if (a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Equality uses Equals, which compares the reserved buffers by content, while U1 gives a
        /// one-byte boolean to native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OdtCRTInf arg1, OdtCRTInf arg2)
        {
            return arg1.Equals(arg2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OdtCRTInf arg1, OdtCRTInf arg2)
        {
            // This is the exact negation of Equals, so for any pair exactly one of == and != is
            // true.
            return !arg1.Equals(arg2);
        }
    }
}
