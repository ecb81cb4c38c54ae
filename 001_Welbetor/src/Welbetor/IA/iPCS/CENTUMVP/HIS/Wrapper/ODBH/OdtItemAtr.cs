/*
 * Holds an item's attribute record in a fixed field order. The low and high range limits are each
 * kept as an eight-byte OdtRange plus a one-byte type code. The RangeLo and RangeHi setters pick
 * the code from the runtime type of the boxed value and write the matching OdtRange member. The
 * getters read that code back to choose which member to box, so each code a setter writes selects
 * the member it filled. The engineering unit is an eight-byte array converted through DataMarshal,
 * and Equals and GetHashCode compare it by its decoded text.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    using System.Runtime.InteropServices;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

    public struct OdtItemAtr
    {
        private UInt16 array1;
        private UInt16 array2;
        private Byte dataType;
        private Byte dataSize;
        private Byte decimalPoint;
        private Byte accessLevel;
        /// <summary>
        /// Storage for the low limit; which OdtRange member holds the meaningful value is decided
        /// only by rLoType, not by anything stored in rangeLo itself.
        /// </summary>
        private OdtRange rangeLo;
        private OdtRange rangeHi;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal Byte[] engUnit;
        /// <summary>
        /// Type code for rangeLo as the RangeLo setter writes it: 8 string, 12 Int16, 16 UInt16, 20
        /// Int32, 24 UInt32, 28 Single, 32 Double.
        /// </summary>
        internal Byte rLoType;
        /// <summary>
        /// Type code for rangeHi, using the same values as rLoType.
        /// </summary>
        internal Byte rHiType;
        private Byte dummy1;
        private Byte dummy2;
        private UInt32 error;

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

        public Byte DecimalPoint
        {
            get { return this.decimalPoint; }
            set { this.decimalPoint = value; }
        }

        public Byte AccessLevel
        {
            get { return this.accessLevel; }
            set { this.accessLevel = value; }
        }

        public System.Object RangeLo
        {
            get
            {
                // Subtracting 8 maps the setter's codes onto these cases. For example, a UInt32
                // stored with code 24 gives 16 and reads uint32, and a string stored with code 8
                // gives 0. A code of 40 also reads as a string through case 32.
                switch (this.rLoType - 8)
                {
                    case 0:
                    case 32:
                        Byte[] strVal;
                        // The eight bytes are copied in order into a fresh array before
                        // DataMarshal decodes them, so the caller never gets the struct's own
                        // storage.
                        strVal = new Byte[8];
                        strVal[0] = this.rangeLo.string1;
                        strVal[1] = this.rangeLo.string2;
                        strVal[2] = this.rangeLo.string3;
                        strVal[3] = this.rangeLo.string4;
                        strVal[4] = this.rangeLo.string5;
                        strVal[5] = this.rangeLo.string6;
                        strVal[6] = this.rangeLo.string7;
                        strVal[7] = this.rangeLo.string8;
                        return DataMarshal.ByteArrayToString(strVal);

                    case 4:
                        return this.rangeLo.sint16;


                    case 8:
                        return this.rangeLo.uint16;


                    case 12:
                        return this.rangeLo.sint32;


                    case 16:
                        return this.rangeLo.uint32;


                    case 20:
                        return this.rangeLo.float32;


                    case 24:
                        return this.rangeLo.float64;
                }

                // Any code with no case yields null, including 0 in a default-constructed struct,
                // since 0 - 8 = -8 matches nothing.
                return null;
            }
            set
            {
                // Null clears the eight string bytes but leaves rLoType as it was, so the getter
                // still reads whichever member the existing code selects.
                if (value == null)
                {
                    this.rangeLo.string1 = 0;
                    this.rangeLo.string2 = 0;
                    this.rangeLo.string3 = 0;
                    this.rangeLo.string4 = 0;
                    this.rangeLo.string5 = 0;
                    this.rangeLo.string6 = 0;
                    this.rangeLo.string7 = 0;
                    this.rangeLo.string8 = 0;
                    return;
                }

                // Only an exact runtime type matches; a boxed Byte or Int64, for example, is not
                // widened and falls through to the final else.
                System.Type valueType = value.GetType();

                if (valueType == typeof(Int16))
                {
                    this.rLoType = 12;
                    this.rangeLo.sint16 = (Int16)value;
                }
                else if (valueType == typeof(UInt16))
                {
                    this.rLoType = 16;
                    this.rangeLo.uint16 = (UInt16)value;
                }
                else if (valueType == typeof(Int32))
                {
                    this.rLoType = 20;
                    this.rangeLo.sint32 = (Int32)value;
                }
                else if (valueType == typeof(UInt32))
                {
                    this.rLoType = 24;
                    this.rangeLo.uint32 = (UInt32)value;
                }
                else if (valueType == typeof(Single))
                {
                    this.rLoType = 28;
                    this.rangeLo.float32 = (Single)value;
                }
                else if (valueType == typeof(Double))
                {
                    this.rLoType = 32;
                    this.rangeLo.float64 = (Double)value;
                }
                else if (valueType == typeof(System.String))
                {
                    // The bytes are cleared before copying, so a shorter string leaves zeros after
                    // its last byte; "ABC" written over an eight-byte value leaves three bytes,
                    // then five zeros.
                    this.rLoType = 8;
                    this.rangeLo.string1 = 0;
                    this.rangeLo.string2 = 0;
                    this.rangeLo.string3 = 0;
                    this.rangeLo.string4 = 0;
                    this.rangeLo.string5 = 0;
                    this.rangeLo.string6 = 0;
                    this.rangeLo.string7 = 0;
                    this.rangeLo.string8 = 0;
                    Int32 len;
                    String strVal = (String)value;
                    // Encoding.Default is the system's default encoding, so the eight-byte limit
                    // counts encoded bytes, not characters, and a multi-byte character can be cut
                    // at the end.
                    Byte[] valBytes = System.Text.Encoding.Default.GetBytes(strVal);

                    len = valBytes.Length;
                    // The switch enters at the highest index to copy and each case falls through
                    // with goto down to index 0. A 3-byte value enters at case 2 and fills
                    // string3, string2 and string1. Twelve bytes are capped at 8 and enter at case
                    // 7. An empty string gives -1, matches no case and leaves all bytes zero.
                    switch ((len > 8 ? 8 : len) - 1)
                    {
                        case 7:
                            this.rangeLo.string8 = valBytes[7];
                            goto case 6;
                        case 6:
                            this.rangeLo.string7 = valBytes[6];
                            goto case 5;
                        case 5:
                            this.rangeLo.string6 = valBytes[5];
                            goto case 4;
                        case 4:
                            this.rangeLo.string5 = valBytes[4];
                            goto case 3;
                        case 3:
                            this.rangeLo.string4 = valBytes[3];
                            goto case 2;
                        case 2:
                            this.rangeLo.string3 = valBytes[2];
                            goto case 1;
                        case 1:
                            this.rangeLo.string2 = valBytes[1];
                            goto case 0;
                        case 0:
                            this.rangeLo.string1 = valBytes[0];
                            break;
                    }
                }
                else
                {
                    // Unsupported types clear the string bytes and, like null, keep the previous
                    // type code.
                    this.rangeLo.string1 = 0;
                    this.rangeLo.string2 = 0;
                    this.rangeLo.string3 = 0;
                    this.rangeLo.string4 = 0;
                    this.rangeLo.string5 = 0;
                    this.rangeLo.string6 = 0;
                    this.rangeLo.string7 = 0;
                    this.rangeLo.string8 = 0;
                }
            }
        }

        /// <summary>
        /// Mirrors RangeLo on rangeHi and rHiType, with the same codes, the same minus-8 mapping,
        /// the same null handling and the same eight-byte string truncation.
        /// </summary>
        public System.Object RangeHi
        {
            get
            {
                switch (this.rHiType - 8)
                {
                    case 0:
                    case 32:
                        Byte[] strVal;
                        strVal = new Byte[8];
                        strVal[0] = this.rangeHi.string1;
                        strVal[1] = this.rangeHi.string2;
                        strVal[2] = this.rangeHi.string3;
                        strVal[3] = this.rangeHi.string4;
                        strVal[4] = this.rangeHi.string5;
                        strVal[5] = this.rangeHi.string6;
                        strVal[6] = this.rangeHi.string7;
                        strVal[7] = this.rangeHi.string8;
                        return DataMarshal.ByteArrayToString(strVal);

                    case 4:
                        return this.rangeHi.sint16;


                    case 8:
                        return this.rangeHi.uint16;


                    case 12:
                        return this.rangeHi.sint32;


                    case 16:
                        return this.rangeHi.uint32;


                    case 20:
                        return this.rangeHi.float32;


                    case 24:
                        return this.rangeHi.float64;
                }

                return null;
            }
            set
            {
                if (value == null)
                {
                    this.rangeHi.string1 = 0;
                    this.rangeHi.string2 = 0;
                    this.rangeHi.string3 = 0;
                    this.rangeHi.string4 = 0;
                    this.rangeHi.string5 = 0;
                    this.rangeHi.string6 = 0;
                    this.rangeHi.string7 = 0;
                    this.rangeHi.string8 = 0;
                    return;
                }

                System.Type valueType = value.GetType();

                if (valueType == typeof(Int16))
                {
                    this.rHiType = 12;
                    this.rangeHi.sint16 = (Int16)value;
                }
                else if (valueType == typeof(UInt16))
                {
                    this.rHiType = 16;
                    this.rangeHi.uint16 = (UInt16)value;
                }
                else if (valueType == typeof(Int32))
                {
                    this.rHiType = 20;
                    this.rangeHi.sint32 = (Int32)value;
                }
                else if (valueType == typeof(UInt32))
                {
                    this.rHiType = 24;
                    this.rangeHi.uint32 = (UInt32)value;
                }
                else if (valueType == typeof(Single))
                {
                    this.rHiType = 28;
                    this.rangeHi.float32 = (Single)value;
                }
                else if (valueType == typeof(Double))
                {
                    this.rHiType = 32;
                    this.rangeHi.float64 = (Double)value;
                }
                else if (valueType == typeof(System.String))
                {
                    this.rHiType = 8;
                    this.rangeHi.string1 = 0;
                    this.rangeHi.string2 = 0;
                    this.rangeHi.string3 = 0;
                    this.rangeHi.string4 = 0;
                    this.rangeHi.string5 = 0;
                    this.rangeHi.string6 = 0;
                    this.rangeHi.string7 = 0;
                    this.rangeHi.string8 = 0;
                    Int32 len;
                    String strVal = (String)value;
                    Byte[] valBytes = System.Text.Encoding.Default.GetBytes(strVal);

                    len = valBytes.Length;
                    switch ((len > 8 ? 8 : len) - 1)
                    {
                        case 7:
                            this.rangeHi.string8 = valBytes[7];
                            goto case 6;
                        case 6:
                            this.rangeHi.string7 = valBytes[6];
                            goto case 5;
                        case 5:
                            this.rangeHi.string6 = valBytes[5];
                            goto case 4;
                        case 4:
                            this.rangeHi.string5 = valBytes[4];
                            goto case 3;
                        case 3:
                            this.rangeHi.string4 = valBytes[3];
                            goto case 2;
                        case 2:
                            this.rangeHi.string3 = valBytes[2];
                            goto case 1;
                        case 1:
                            this.rangeHi.string2 = valBytes[1];
                            goto case 0;
                        case 0:
                            this.rangeHi.string1 = valBytes[0];
                            break;
                    }
                }
                else
                {
                    this.rangeHi.string1 = 0;
                    this.rangeHi.string2 = 0;
                    this.rangeHi.string3 = 0;
                    this.rangeHi.string4 = 0;
                    this.rangeHi.string5 = 0;
                    this.rangeHi.string6 = 0;
                    this.rangeHi.string7 = 0;
                    this.rangeHi.string8 = 0;
                }
            }
        }

        public System.String EngUnit
        {
            get
            {
                Byte[] strVal = this.engUnit;
                if (strVal == null)
                {
                    return null;
                }
                return DataMarshal.ByteArrayToString(strVal);
            }
            set
            {
                // A new 8-byte buffer on each assignment, matching the ByValArray size of 8, so
                // struct copies do not share it.
                this.engUnit = new Byte[8];
                DataMarshal.StringToByteArray(value, this.engUnit);
            }
        }

        /// <summary>
        /// Write-only. The UInt64 is narrowed to the 32-bit field, which in the default unchecked
        /// context keeps only the low 32 bits; 0x100000002 is stored as 2.
        /// </summary>
        public UInt64 Error
        {
            set { this.error = (UInt32)value; }
        }



        /// <summary>
        /// XORs the scalar fields with the hash of the decoded unit text, and leaves out the ranges
        /// and their type codes. This stays consistent with Equals, because values that Equals
        /// calls equal agree on every field hashed here.
        /// </summary>
        public override int GetHashCode()
        {
            int engUnitHash;
            Byte[] strVal = this.engUnit;

            if (strVal == null)
            {
                // An unset unit hashes as 0, matching Equals, where two unset units compare equal
                // as null strings.
                engUnitHash = 0;
            }
            else 
            {
                engUnitHash = DataMarshal.ByteArrayToString(strVal).GetHashCode();
            }

            return this.accessLevel.GetHashCode() ^ this.array1.GetHashCode() ^ this.array2.GetHashCode() ^ this.dataSize.GetHashCode() ^ this.dataType.GetHashCode() ^ this.decimalPoint.GetHashCode() ^ this.error.GetHashCode() ^ engUnitHash;
        }

        /// <summary>
        /// Compares the unit by its decoded string, as the hash does, and every other field through
        /// ValueType.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null obj or an object of any other type gives false before unboxing.
            if (!(obj is OdtItemAtr))
            {
                return false;
            }
            // Unboxing makes a local copy, so overwriting its engUnit below never touches the
            // caller's value.
            OdtItemAtr other = (OdtItemAtr)obj;
            if (this.EngUnit != other.EngUnit)
            {
                return false;
            }
            // The copy takes this buffer, so ValueType.Equals compares the other fields.
            other.engUnit = this.engUnit;
            return base.Equals(other);
        }

        public static bool operator ==(OdtItemAtr arg1, OdtItemAtr arg2)
        {
            // arg2 is boxed for Equals(object), so both operators follow the unit-text and field
            // rules of Equals.
            return arg1.Equals(arg2);
        }

        public static bool operator !=(OdtItemAtr arg1, OdtItemAtr arg2)
        {
            return !arg1.Equals(arg2);
        }
    }
}
