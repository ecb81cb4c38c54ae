/*
 * Holds a short window information record made only of value-type fields, in the same order as the
 * numeric tail of OdtWndFullInf. It overrides GetHashCode but not Equals, so == and != reach the
 * inherited ValueType.Equals, which compares every field. The hash XORs all seventeen fields, so
 * records equal under Equals always share a hash. The error field can be set through Error but not
 * read back.
 */
using System;
using System.Runtime.InteropServices;

using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    public struct OdtWndSInf
    {
#pragma warning disable 1591

        /// <summary>
        /// Field order here sets the marshaled layout; reordering fields changes the native layout.
        /// </summary>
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
        /// Written only through the Error setter, yet included in GetHashCode and in the inherited
        /// Equals.
        /// </summary>
        private Int32 error;

#pragma warning restore 1591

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
            // The cast narrows a 64-bit value to 32 bits; in an unchecked context 0x100000005 is
            // stored as 5.
            set { this.error = (Int32)value; }
        }

        public override int GetHashCode()
        {
            // Fields of the same type are combined by XOR without weighting, so swapping values
            // cancels out. leftWndIdx 2 with rightWndIdx 9 hashes the same as leftWndIdx 9 with
            // rightWndIdx 2.
            return this.aux1.GetHashCode()
            ^ this.obsOK.GetHashCode()
            ^ this.auxPointer1.GetHashCode()
            ^ this.auxPointer2.GetHashCode()
            ^ this.cxDesign.GetHashCode()
            ^ this.cyDesign.GetHashCode()
            ^ this.error.GetHashCode()
            ^ this.leftWndIdx.GetHashCode()
            ^ this.lowerWndIdx.GetHashCode()
            ^ this.rightWndIdx.GetHashCode()
            ^ this.rsv1.GetHashCode()
            ^ this.rsv2.GetHashCode()
            ^ this.saleFlag.GetHashCode()
            ^ this.selfWndIdx.GetHashCode()
            ^ this.tGPhysicalIdx.GetHashCode()
            ^ this.upperWndIdx.GetHashCode()
            ^ this.wndAttr.GetHashCode();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OdtWndSInf arg1, OdtWndSInf arg2)
        {
            // With no Equals override, this calls ValueType.Equals, boxing arg2 on each call; that
            // compares every field.
            return arg1.Equals(arg2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OdtWndSInf arg1, OdtWndSInf arg2)
        {
            // This is the exact negation of ==, so it also compares every field.
            return !arg1.Equals(arg2);
        }

    }
}
