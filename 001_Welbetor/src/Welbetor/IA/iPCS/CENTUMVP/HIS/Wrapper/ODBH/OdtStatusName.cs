/*
 * Holds an item name and a status text as two inline eight-byte buffers that DataMarshal converts
 * to and from strings. Each setter throws ArgumentException for null or for more than eight
 * characters, and each accepted assignment allocates a fresh buffer. Equality and hashing both
 * work on the decoded strings, so buffers holding the same text match.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    using System.Runtime.InteropServices;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

    /// <summary>
    /// Structure for item Name and Status Char.
    /// </summary>
    public struct OdtStatusName
    {
        /// <summary>
        /// Null in a default struct, in which case ItemName returns null; the same holds for
        /// statusChar and StatusChar.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal Byte[] itemName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal Byte[] statusChar;

        public System.String ItemName
        {
            get
            {
                Byte[] strVal = this.itemName;
                if (strVal == null)
                {
                    return null;
                }
                return DataMarshal.ByteArrayToString(strVal);            
            }
            set 
            {
                // The new zeroed buffer is stored before validation, so a rejected value still
                // replaces the previous name with this buffer.
                Byte[] strVal = new Byte[8];
                strVal[0] = 0;
                this.itemName = strVal;
                if (value == null)
                {
                    throw new System.ArgumentException("ItemName is null");
                }
                else if (value.Length > 8)
                {
                    // Length counts characters, not encoded bytes; the text is then written into
                    // the eight-byte buffer by StringToByteArray.
                    throw new System.ArgumentException("The length of ItemName is inaccurate.");
                }
                DataMarshal.StringToByteArray(value, this.itemName); 
            }
        }

        public System.String StatusChar
        {
            get
            {
                Byte[] strVal = this.statusChar;
                if (strVal == null)
                {
                    return null;
                }
                return DataMarshal.ByteArrayToString(strVal);
            }
            set
            {
                // Unlike ItemName, validation comes first here, so a rejected value keeps the
                // previous status buffer.
                if (value == null)
                {
                    throw new System.ArgumentException("ItemName is null");
                }
                else if (value.Length > 8)
                {
                    throw new System.ArgumentException("The length of ItemName is inaccurate.");
                }
                Byte[] strVal = new Byte[8];
                this.statusChar = strVal;
                DataMarshal.StringToByteArray(value, strVal);
            }
        }

        /// <summary>
        /// Each buffer is decoded to text; a null buffer contributes 0 and otherwise the text's
        /// hash is used, and the two results are combined by XOR.
        /// </summary>
        public override int GetHashCode()
        {
            Byte[] strVal = this.itemName;

            String itemNameText;
            if (strVal == null)
            {
                itemNameText = null;
            }
            else 
            {
                itemNameText = DataMarshal.ByteArrayToString(strVal);
            }

            int itemNameHash;
            if (itemNameText == null)
            {
                itemNameHash = 0;
            }
            else 
            {
                strVal = this.itemName;

                String itemNameToHash;
                if (strVal == null)
                {
                    itemNameToHash = null;
                }
                else
                {
                    itemNameToHash = DataMarshal.ByteArrayToString(strVal);
                }

                itemNameHash = itemNameToHash.GetHashCode();
            }    
        
            int statusCharHash;

            strVal = this.statusChar;

            String statusCharText;
            if (strVal == null)
            {
                statusCharText = null;
            }
            else
            {
                statusCharText = DataMarshal.ByteArrayToString(strVal);
            }

            if (statusCharText == null)
            {
                statusCharHash = 0;
            }
            else 
            {
                strVal = this.statusChar;

                String statusCharToHash;
                if (strVal == null)
                {
                    statusCharToHash = null;
                }
                else
                {
                    statusCharToHash = DataMarshal.ByteArrayToString(strVal);
                }
                statusCharHash = statusCharToHash.GetHashCode();
            }

            // When both buffers are null the result is 0 ^ 0 = 0; with the name set and the status
            // unset, the result is just the name's hash.
            return statusCharHash ^ itemNameHash;
        }

        /// <summary>
        /// Compares the decoded name and status, as the hash does.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is OdtStatusName))
            {
                return false;
            }
            OdtStatusName other = (OdtStatusName)obj;
            // String == compares content, and two unset buffers compare equal as null, matching
            // the hash, which uses the same decoded texts.
            return this.ItemName == other.ItemName && this.StatusChar == other.StatusChar;
        }

        public static bool operator ==(OdtStatusName arg1, OdtStatusName arg2)
        {
            return arg1.Equals(arg2);
        }

        public static bool operator !=(OdtStatusName arg1, OdtStatusName arg2)
        {
            return !arg1.Equals(arg2);
        }
    };
}
