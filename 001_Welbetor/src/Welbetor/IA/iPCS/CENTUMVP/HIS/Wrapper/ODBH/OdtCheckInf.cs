/*
 * Holds one check record in a fixed layout for native interop: a check code, the two-byte dummy1
 * array, the bypassCode and entryAck bytes, and two values, each paired with a one-byte type code.
 * Data1 and Data2 turn the stored type code into a boxed managed value on read. On write they
 * choose the storage member and the type code from the runtime type of the given value, so
 * assigning a value also changes DType1 or DType2. Equals compares dummy1 by content and every
 * other field through the base value comparison, and == and != both route through Equals.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>Structure of Validate.</summary>
    public struct OdtCheckInf
    {
        /// <summary>
        /// A struct without a StructLayout attribute is laid out sequentially, so the order of
        /// these fields is the layout the native side sees; moving or retyping one shifts every
        /// later field.
        /// </summary>
        private ushort chkCode;
        /// <summary>
        /// Marshals as two inline bytes after chkCode. No property exposes it, and in a
        /// default-constructed struct the array is null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        private byte[] dummy1;
        private byte bypassCode;
        private byte entryAck;
        /// <summary>
        /// Type code for data1, written by the Data1 setter and read by its getter: 8 string bytes,
        /// 12 short, 16 ushort, 20 int, 24 uint, 28 float, 32 double, 40 four ushorts. DType1 can
        /// also set it directly without touching data1.
        /// </summary>
        private byte dType1;
        private byte dType2;
        /// <summary>
        /// Only dType1 decides which members of this value Data1 reads, so data1 and dType1 must be
        /// written together, as the Data1 setter does.
        /// </summary>
        private OdtCheckData data1;
        private OdtCheckData data2;

        /// <summary>Property of chkCode.</summary>
        public ushort ChkCode
        {
            get
            {
                return chkCode;
            }
            set
            {
                chkCode = value;
            }
        }
        /// <summary>Property of bypassCode.</summary>
        public byte BypassCode
        {
            get
            {
                return bypassCode;
            }
            set
            {
                bypassCode = value;
            }
        }
        /// <summary>Property of EntryAck.</summary>
        public byte EntryAck
        {
            get
            {
                return entryAck;
            }
            set
            {
                this.entryAck = value;
            }
        }
        /// <summary>Property of dType1.</summary>
        public byte DType1
        {
            get
            {
                return dType1;
            }
            set
            {
                dType1 = value;
            }
        }
        /// <summary>Property of dType2.</summary>
        public byte DType2
        {
            get
            {
                return dType2;
            }
            set
            {
                dType2 = value;
            }
        }
        /// <summary>Property of Data1.</summary>
        public object Data1
        {
            // Boxes the member selected by dType1. A short comes back as a boxed short, so callers
            // must unbox to that exact type, as (short)Data1; (int)Data1 throws
            // InvalidCastException.
            get
            {
                object result = null;
                // Any code outside the listed ones, including 0 in a fresh struct, returns null.
                switch (this.dType1)
                {
                    case 8:
                    {
                        // The eight byte fields are gathered in order, string0 to string7, into
                        // one array, and DataMarshal.ByteArrayToString turns that array into the
                        // returned string.
                        var bytes = new byte[8];
                        bytes[0] = this.data1.string0;
                        bytes[1] = this.data1.string1;
                        bytes[2] = this.data1.string2;
                        bytes[3] = this.data1.string3;
                        bytes[4] = this.data1.string4;
                        bytes[5] = this.data1.string5;
                        bytes[6] = this.data1.string6;
                        bytes[7] = this.data1.string7;
                        result = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon.DataMarshal.ByteArrayToString(
                           bytes);
                        break;
                    }
                    case 12:
                        result = this.data1.sint16;
                        break;
                    case 16:
                        result = this.data1.uint16;
                        break;
                    case 20:
                        result = this.data1.sint32;
                        break;
                    case 24:
                        result = this.data1.uint32;
                        break;
                    case 28:
                        result = this.data1.float32;
                        break;
                    case 32:
                        result = this.data1.float64;
                        break;
                    case 40:
                    {
                        // A new array is built on every read, so changing its elements does not
                        // alter the struct; assign the array back through Data1 to store the
                        // changes.
                        var bits = new ushort[4];
                        bits[0] = this.data1.bits0;
                        bits[1] = this.data1.bits1;
                        bits[2] = this.data1.bits2;
                        bits[3] = this.data1.bits3;
                        result = bits;
                        break;
                    }
                }
                return result;
            }
            set
            {
                // null clears only the eight string bytes and leaves dType1 as it was.
                if (value == null)
                {
                    this.data1.string0 = 0;
                    this.data1.string1 = 0;
                    this.data1.string2 = 0;
                    this.data1.string3 = 0;
                    this.data1.string4 = 0;
                    this.data1.string5 = 0;
                    this.data1.string6 = 0;
                    this.data1.string7 = 0;
                }
                else
                {
                    // Matching is on the exact runtime type, so a boxed long, byte, decimal or
                    // enum matches no branch and falls to the final else.
                    var valueType = value.GetType();
                    if (valueType == typeof(short))
                    {
                        this.data1.sint16 = (short) value;
                        // Each branch writes one member of data1 and then its code; the other
                        // members keep their earlier contents.
                        this.dType1 = 12;
                    }
                    else if (valueType == typeof(ushort))
                    {
                        this.data1.uint16 = (ushort) value;
                        this.dType1 = 16;
                    }
                    else if (valueType == typeof(int))
                    {
                        this.data1.sint32 = (int) value;
                        this.dType1 = 20;
                    }
                    else if (valueType == typeof(uint))
                    {
                        this.data1.uint32 = (uint) value;
                        this.dType1 = 24;
                    }
                    else if (valueType == typeof(float))
                    {
                        this.data1.float32 = (float) value;
                        this.dType1 = 28;
                    }
                    else if (valueType == typeof(double))
                    {
                        this.data1.float64 = (double) value;
                        this.dType1 = 32;
                    }
                    else if (valueType == typeof(string))
                    {
                        // Clearing all eight bytes first is what zero-pads strings shorter than
                        // eight bytes.
                        this.data1.string0 = 0;
                        this.data1.string1 = 0;
                        this.data1.string2 = 0;
                        this.data1.string3 = 0;
                        this.data1.string4 = 0;
                        this.data1.string5 = 0;
                        this.data1.string6 = 0;
                        this.data1.string7 = 0;
                        var str = (string) value;
                        // The byte count comes from Encoding.Default, so one character can take
                        // more than one byte, and the eight-byte limit counts bytes, not
                        // characters.
                        var bytes = System.Text.Encoding.Default.GetBytes(str);
                        // The switch index is the byte count capped at 8, and each case stores one
                        // byte and then jumps to the next lower case. Example: "ABC" gives 3
                        // bytes, so case 3 stores bytes[2], case 2 stores bytes[1] and case 1
                        // stores bytes[0], while string3 to string7 keep their zeros. A 12-byte
                        // encoding enters at case 8, and bytes 8 to 11 are dropped.
                        switch (8 < bytes.Length ? 8 : bytes.Length)
                        {
                            case 8:
                                this.data1.string7 = bytes[7];
                                goto case 7;
                            case 7:
                                this.data1.string6 = bytes[6];
                                goto case 6;
                            case 6:
                                this.data1.string5 = bytes[5];
                                goto case 5;
                            case 5:
                                this.data1.string4 = bytes[4];
                                goto case 4;
                            case 4:
                                this.data1.string3 = bytes[3];
                                goto case 3;
                            case 3:
                                this.data1.string2 = bytes[2];
                                goto case 2;
                            case 2:
                                this.data1.string1 = bytes[1];
                                goto case 1;
                            case 1:
                                this.data1.string0 = bytes[0];
                                break;
                            // An empty string lands here: all eight bytes stay zero and dType1
                            // still becomes 8.
                            default:
                                break;
                        }
                        this.dType1 = 8;
                    }
                    else if (valueType == typeof(ushort[]))
                    {
                        // Clearing first means an array with fewer than four elements leaves the
                        // remaining slots zero.
                        this.data1.bits0 = 0;
                        this.data1.bits1 = 0;
                        this.data1.bits2 = 0;
                        this.data1.bits3 = 0;
                        var bits = (ushort[]) value;
                        // Uses the same capped fall-through as strings. An array of 6 keeps
                        // elements 0 to 3, an array of 2 fills bits0 and bits1, and an empty array
                        // stores four zeros, with dType1 set to 40 in every case.
                        switch (4 < bits.Length ? 4 : bits.Length)
                        {
                            case 4:
                                this.data1.bits3 = bits[3];
                                goto case 3;
                            case 3:
                                this.data1.bits2 = bits[2];
                                goto case 2;
                            case 2:
                                this.data1.bits1 = bits[1];
                                goto case 1;
                            case 1:
                                this.data1.bits0 = bits[0];
                                break;
                            default:
                                break;
                        }
                        this.dType1 = 40;
                    }
                    else
                    {
                        // Any other type clears the string bytes and leaves dType1 unchanged; no
                        // exception is raised.
                        this.data1.string0 = 0;
                        this.data1.string1 = 0;
                        this.data1.string2 = 0;
                        this.data1.string3 = 0;
                        this.data1.string4 = 0;
                        this.data1.string5 = 0;
                        this.data1.string6 = 0;
                        this.data1.string7 = 0;
                    }
                }
            }
        }

        /// <summary>Property of Data2.</summary>
        public object Data2
        {
            // Uses the same mapping as the Data1 getter but reads dType2 and data2. The two
            // accessors are written out separately, so a new type code must be added to both.
            get
            {
                object result = null;
                switch (this.dType2)
                {
                    case 8:
                    {
                        var bytes = new byte[8];
                        bytes[0] = this.data2.string0;
                        bytes[1] = this.data2.string1;
                        bytes[2] = this.data2.string2;
                        bytes[3] = this.data2.string3;
                        bytes[4] = this.data2.string4;
                        bytes[5] = this.data2.string5;
                        bytes[6] = this.data2.string6;
                        bytes[7] = this.data2.string7;
                        result = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon.DataMarshal.ByteArrayToString(
                           bytes);
                        break;
                    }
                    case 12:
                        result = this.data2.sint16;
                        break;
                    case 16:
                        result = this.data2.uint16;
                        break;
                    case 20:
                        result = this.data2.sint32;
                        break;
                    case 24:
                        result = this.data2.uint32;
                        break;
                    case 28:
                        result = this.data2.float32;
                        break;
                    case 32:
                        result = this.data2.float64;
                        break;
                    case 40:
                    {
                        var bits = new ushort[4];
                        bits[0] = this.data2.bits0;
                        bits[1] = this.data2.bits1;
                        bits[2] = this.data2.bits2;
                        bits[3] = this.data2.bits3;
                        result = bits;
                        break;
                    }
                }
                return result;
            }
            // Mirrors the Data1 setter for data2 and dType2. This includes exact type matching,
            // truncation to 8 bytes or 4 elements, and leaving dType2 unchanged for null or an
            // unsupported type.
            set
            {
                if (value == null)
                {
                    this.data2.string0 = 0;
                    this.data2.string1 = 0;
                    this.data2.string2 = 0;
                    this.data2.string3 = 0;
                    this.data2.string4 = 0;
                    this.data2.string5 = 0;
                    this.data2.string6 = 0;
                    this.data2.string7 = 0;
                }
                else
                {
                    var valueType = value.GetType();
                    if (valueType == typeof(short))
                    {
                        this.data2.sint16 = (short) value;
                        this.dType2 = 12;
                    }
                    else if (valueType == typeof(ushort))
                    {
                        this.data2.uint16 = (ushort) value;
                        this.dType2 = 16;
                    }
                    else if (valueType == typeof(int))
                    {
                        this.data2.sint32 = (int) value;
                        this.dType2 = 20;
                    }
                    else if (valueType == typeof(uint))
                    {
                        this.data2.uint32 = (uint) value;
                        this.dType2 = 24;
                    }
                    else if (valueType == typeof(float))
                    {
                        this.data2.float32 = (float) value;
                        this.dType2 = 28;
                    }
                    else if (valueType == typeof(double))
                    {
                        this.data2.float64 = (double) value;
                        this.dType2 = 32;
                    }
                    else if (valueType == typeof(string))
                    {
                        this.data2.string0 = 0;
                        this.data2.string1 = 0;
                        this.data2.string2 = 0;
                        this.data2.string3 = 0;
                        this.data2.string4 = 0;
                        this.data2.string5 = 0;
                        this.data2.string6 = 0;
                        this.data2.string7 = 0;
                        var str = (string) value;
                        var bytes = System.Text.Encoding.Default.GetBytes(str);
                        switch (8 < bytes.Length ? 8 : bytes.Length)
                        {
                            case 8:
                                this.data2.string7 = bytes[7];
                                goto case 7;
                            case 7:
                                this.data2.string6 = bytes[6];
                                goto case 6;
                            case 6:
                                this.data2.string5 = bytes[5];
                                goto case 5;
                            case 5:
                                this.data2.string4 = bytes[4];
                                goto case 4;
                            case 4:
                                this.data2.string3 = bytes[3];
                                goto case 3;
                            case 3:
                                this.data2.string2 = bytes[2];
                                goto case 2;
                            case 2:
                                this.data2.string1 = bytes[1];
                                goto case 1;
                            case 1:
                                this.data2.string0 = bytes[0];
                                break;
                            default:
                                break;
                        }
                        this.dType2 = 8;
                    }
                    else if(valueType == typeof(ushort[]))
                    {
                        this.data2.bits0 = 0;
                        this.data2.bits1 = 0;
                        this.data2.bits2 = 0;
                        this.data2.bits3 = 0;
                        var bits = (ushort[]) value;
                        switch (4 < bits.Length ? 4 : bits.Length)
                        {
                            case 4:
                                this.data2.bits3 = bits[3];
                                goto case 3;
                            case 3:
                                this.data2.bits2 = bits[2];
                                goto case 2;
                            case 2:
                                this.data2.bits1 = bits[1];
                                goto case 1;
                            case 1:
                                this.data2.bits0 = bits[0];
                                break;
                            default:
                                break;
                        }
                        this.dType2 = 40;
                    }
                    else
                    {
                        this.data2.string0 = 0;
                        this.data2.string1 = 0;
                        this.data2.string2 = 0;
                        this.data2.string3 = 0;
                        this.data2.string4 = 0;
                        this.data2.string5 = 0;
                        this.data2.string6 = 0;
                        this.data2.string7 = 0;
                    }
                }
            }
        }

        /// <summary>Create hash code.</summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // Combines bypassCode, chkCode, both data hashes and entryAck with the multiplier 37.
            // dType1, dType2 and dummy1 are left out. Equals compares those fields too, so equal
            // structs still get equal hashes, while structs that differ only in them get the same
            // hash.
            return ((((bypassCode + 37) * 37 + chkCode) * 37 + data1.GetHashCode()) * 37 + data2.GetHashCode()) * 37 + entryAck;
        }

        /// <summary>Determines if this and another object have the same value.</summary>
        /// <param name="obj">An OdtCheckInf structure.</param>
        /// <returns>True if the objects are equal. False if the objects are not equal.</returns>
        public override bool Equals(object obj)
        {
            // null, or a boxed value of any other type, is never equal.
            if (!(obj is OdtCheckInf))
            {
                return false;
            }
            // The unboxing cast makes a local copy, so the change to other.dummy1 below does not
            // reach the caller's object.
            OdtCheckInf other = (OdtCheckInf)obj;
            // The padding bytes compare by content; the copy then takes this array, so
            // ValueType.Equals compares the other fields.
            if (!StructuralComparisons.StructuralEqualityComparer.Equals(this.dummy1, other.dummy1))
            {
                return false;
            }
            other.dummy1 = this.dummy1;
            // dummy1 is now the same reference on both sides, so it passes the base comparison,
            // which then decides on chkCode, the type codes, bypassCode, entryAck, data1 and
            // data2.
            return base.Equals(other);
        }

        /// <summary>Determines if two objects have the same value.</summary>
        /// <param name="arg1">An OdtCheckInf structure.</param>
        /// <param name="arg2">An OdtCheckInf structure.</param>
        /// <returns>True if the objects are equal. False if the objects are not equal.</returns>
        public static bool operator ==(OdtCheckInf arg1, OdtCheckInf arg2)
        {
            // Uses Equals, which compares every field.
            return arg1.Equals(arg2);
        }

        /// <summary>Determines if two objects do not have the same value.</summary>
        /// <param name="arg1">An OdtCheckInf structure.</param>
        /// <param name="arg2">An OdtCheckInf structure.</param>
        /// <returns>True if the objects are not equal. False if the objects are equal.</returns>
        public static bool operator !=(OdtCheckInf arg1, OdtCheckInf arg2)
        {
            // Defined as the negation of Equals, so == and != always give opposite results for the
            // same pair.
            return arg1.Equals(arg2) == false;
        }
    }
}
