/*
 * Holds an item information record as plain fields: two strings, a four-element OdtCheckInf array,
 * bytes and 16-bit values, a 32-bit error and a four-byte trailing array. Both string setters keep
 * values of up to eight characters and store an empty string for anything longer. Equals compares
 * the two arrays element by element and everything else through ValueType.Equals. The hash XORs
 * the scalar fields and the string hashes and leaves the arrays out, which stays consistent
 * because equal values match on every hashed field.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Sructure of Item Information data.
    /// </summary>
    public struct OdtItemInf
    {
        private String dataItemName;
        private UInt16 array1;
        private UInt16 array2;
        private Byte dataType;
        private Byte dataSize;
        private Byte fcsdType;
        private Byte fcsdSize;
        private String engUnit;
        /// <summary>
        /// Marshaled as an inline array of four OdtCheckInf. It is null until CheckInf is assigned,
        /// and the setter stores the caller's array itself, so later changes to that array show
        /// through this struct.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        private OdtCheckInf[] checkInf;
        private Byte figure;
        private Byte format;
        private Byte dispForm;
        private Byte decimalPoint;
        private Byte xPosition;
        private Byte yPosition;
        private Byte incDecMethod;
        private Byte manipulateValue;
        private Byte accessLevel;
        private Byte dpType;
        private Byte trendGather;
        private Byte trendType;
        private Byte dataConv;
        private Byte tableNo;
        private UInt16 dataControl;
        private UInt16 address1;
        private UInt16 address2;
        private UInt16 auxPtr1;
        private UInt16 auxPtr2;
        private UInt32 error;
        /// <summary>
        /// No member exposes or fills this array, so it stays null unless set by marshaling; Equals
        /// still compares it element by element.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        private Byte[] dummy;

        public String DataItemName
        {
            get { return this.dataItemName; }
            // A value longer than eight characters is replaced by String.Empty rather than
            // rejected or cut, so "ABCDEFGHI" (9 characters) stores "". Length counts UTF-16
            // characters, not encoded bytes. A null value throws NullReferenceException at
            // value.Length, after the field has already been set to empty.
            set
            {
                this.dataItemName = String.Empty;
                if (value.Length <= 8)
                {
                    this.dataItemName = value;
                }
            }
        }

        public UInt16 Array1
        {
            get { return this.array1; }
            set { this.array1 = value; }
        }

        public UInt16 Array2
        {
            get { return this.array2; }
            set { this.array2 = value; }
        }

        public Byte DataType
        {
            get { return this.dataType; }
            set { this.dataType = value; }
        }

        public Byte DataSize
        {
            get { return this.dataSize; }
            set { this.dataSize = value; }
        }

        public Byte FcsdType
        {
            get { return this.fcsdType; }
            set { this.fcsdType = value; }
        }

        public Byte FcsdSize
        {
            get { return this.fcsdSize; }
            set { this.fcsdSize = value; }
        }

        public String EngUnit
        {
            get { return this.engUnit; }
            // Same rule as DataItemName: up to eight characters are kept, longer values become
            // empty, and null throws after the field is cleared.
            set
            {
                this.engUnit = String.Empty;
                if (value.Length <= 8)
                {
                    this.engUnit = value;
                }
            }
        }

        public OdtCheckInf[] CheckInf
        {
            get { return this.checkInf; }
            set { this.checkInf = value; }
        }

        public Byte Figure
        {
            get { return this.figure; }
            set { this.figure = value; }
        }

        public Byte Format
        {
            get { return this.format; }
            set { this.format = value; }
        }

        public Byte DispForm
        {
            get { return this.dispForm; }
            set { this.dispForm = value; }
        }

        public Byte DecimalPoint
        {
            get { return this.decimalPoint; }
            set { this.decimalPoint = value; }
        }

        public Byte XPosition
        {
            get { return this.xPosition; }
            set { this.xPosition = value; }
        }

        public Byte YPosition
        {
            get { return this.yPosition; }
            set { this.yPosition = value; }
        }
        
        public Byte IncDecMethod
        {
            get { return this.incDecMethod; }
            set { this.incDecMethod = value; }
        }

        public Byte ManipulateValue
        {
            get { return this.manipulateValue; }
            set { this.manipulateValue = value; }
        }

        public Byte AccessLevel
        {
            get { return this.accessLevel; }
            set { this.accessLevel = value; }
        }

        public Byte DpType
        {
            get { return this.dpType; }
            set { this.dpType = value; }
        }

        public Byte TrendGather
        {
            get { return this.trendGather; }
            set { this.trendGather = value; }
        }

        public Byte TrendType
        {
            get { return this.trendType; }
            set { this.trendType = value; }
        }
        
        public Byte DataConv
        {
            get { return this.dataConv; }
            set { this.dataConv = value; }
        }

        public Byte TableNo
        {
            get { return this.tableNo; }
            set { this.tableNo = value; }
        }

        public UInt16 DataControl
        {
            get { return this.dataControl; }
            set { this.dataControl = value; }
        }
        
        public UInt16 Address1
        {
            get { return this.address1; }
            set { this.address1 = value; }
        }

        public UInt16 Address2
        {
            get { return this.address2; }
            set { this.address2 = value; }
        }

        public UInt16 AuxPtr1
        {
            get { return this.auxPtr1; }
            set { this.auxPtr1 = value; }
        }

        public UInt16 AuxPtr2
        {
            get { return this.auxPtr2; }
            set { this.auxPtr2 = value; }
        }
        
        /// <summary>
        /// Write-only; the UInt64 is narrowed to the 32-bit field, so in an unchecked context the
        /// upper 32 bits are dropped.
        /// </summary>
        public UInt64 Error
        {
            set { this.error = (UInt32)value; }
        }

        /// <summary>
        /// XORs every scalar field with the two string hashes, where a null string counts as 0.
        /// checkInf and dummy are left out, which keeps the hash consistent: values that Equals
        /// accepts also match on every field hashed here.
        /// </summary>
        public override int GetHashCode()
        {
            int dataItemNameHash = this.dataItemName == null ? 0 : this.dataItemName.GetHashCode();
            int engUnitHash = this.engUnit == null ? 0 : this.engUnit.GetHashCode();

            return this.accessLevel.GetHashCode() ^ this.address1.GetHashCode() ^ this.address2.GetHashCode() ^ this.array1.GetHashCode() ^ this.array2.GetHashCode() ^ this.auxPtr1.GetHashCode() ^ this.auxPtr2.GetHashCode() ^ this.dataControl.GetHashCode() ^ this.dataConv.GetHashCode() ^ this.dataSize.GetHashCode() ^ this.dataType.GetHashCode() ^ this.decimalPoint.GetHashCode() ^ this.dispForm.GetHashCode() ^ this.dpType.GetHashCode() ^ this.error.GetHashCode() ^ this.fcsdSize.GetHashCode() ^ this.fcsdType.GetHashCode() ^ this.figure.GetHashCode() ^ this.format.GetHashCode() ^ this.incDecMethod.GetHashCode() ^ this.manipulateValue.GetHashCode() ^ this.tableNo.GetHashCode() ^ this.trendGather.GetHashCode() ^ this.trendType.GetHashCode() ^ this.xPosition.GetHashCode() ^ this.yPosition.GetHashCode() ^ engUnitHash ^ dataItemNameHash;
        }

        /// <summary>
        /// Compares the checkInf and dummy arrays by content and every other field through
        /// ValueType.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is OdtItemInf))
            {
                return false;
            }
            OdtItemInf other = (OdtItemInf)obj;
            // StructuralEqualityComparer treats two nulls as equal and null against an array as
            // unequal. Otherwise it compares the lengths and then each element using that
            // element's own Equals.
            if (!StructuralComparisons.StructuralEqualityComparer.Equals(this.checkInf, other.checkInf) ||
                !StructuralComparisons.StructuralEqualityComparer.Equals(this.dummy, other.dummy))
            {
                return false;
            }
            // The copy takes these arrays, so ValueType.Equals compares the other fields.
            other.checkInf = this.checkInf;
            other.dummy = this.dummy;
            // With the arrays made identical, ValueType.Equals checks the remaining fields and
            // compares the two strings by content.
            return base.Equals(other);
        }

        public static bool operator ==(OdtItemInf arg1, OdtItemInf arg2)
        {
            // arg2 is boxed to call Equals(object), so the operators share its array and field
            // rules.
            return arg1.Equals(arg2);
        }

        public static bool operator !=(OdtItemInf arg1, OdtItemInf arg2)
        {
            return !arg1.Equals(arg2);
        }
    };
}
