/*
 * Wraps a fixed sixteen-byte comment buffer and converts it to and from text through DataMarshal.
 * Equality and hashing are both defined on the decoded text, so two buffers with the same text
 * compare equal and hash alike.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    using System.Runtime.InteropServices;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

    /// <summary>
    /// Structure for item Comment of a process variable.
    /// </summary>
    public struct OdtItemCmnt
    {
        /// <summary>
        /// Null in a default struct, in which case ItemCmnt returns null; every assignment through
        /// the property replaces it with a new sixteen-byte array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal Byte[] itemCmnt;

        /// <summary>
        /// Item Comment(16 char max)
        /// </summary>
        public System.String ItemCmnt
        {
            get
            {
                Byte[] strVal = this.itemCmnt;
                if (strVal == null)
                {
                    return null;
                }
                return DataMarshal.ByteArrayToString(strVal);
            }
            set
            {
                Byte[] strVal = new Byte[16];
                this.itemCmnt = strVal;
                DataMarshal.StringToByteArray(value, strVal);
            }
        }

        /// <summary>
        /// A null buffer hashes as 0, which agrees with Equals treating two unset comments as equal
        /// null strings.
        /// </summary>
        public override int GetHashCode()
        {
            Byte[] strVal = this.itemCmnt;

            int hashCode;
            if (strVal == null)
            {
                hashCode = 0;
            }
            else
            {
                hashCode = DataMarshal.ByteArrayToString(strVal).GetHashCode();
            }

            return hashCode;
        }

        /// <summary>
        /// Compares the decoded string, as the hash does.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is OdtItemCmnt && this.ItemCmnt == ((OdtItemCmnt)obj).ItemCmnt;
        }

        public static bool operator ==(OdtItemCmnt arg1, OdtItemCmnt arg2)
        {
            return arg1.Equals(arg2);
        }

        public static bool operator !=(OdtItemCmnt arg1, OdtItemCmnt arg2)
        {
            return !arg1.Equals(arg2);
        }
    };
}
