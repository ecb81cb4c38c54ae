using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using System.Runtime.CompilerServices;
using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    /// <overview>
    /// OdtTrTagDef
    /// </overview>
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct OdtTrTagDef
    {
        /// <summary>
        /// Field order and sizes are the native layout, so do not reorder, resize or insert fields.
        /// Offsets are name 0, block numbers 8 and 10, group 12, pen 14, tag 16, item 32, arrays 40
        /// and 42, period 44, type 48, reserve 49, for 64 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] refStnName;
        internal UInt16 refBlockNo;
        internal UInt16 ownBlockNo;
        internal UInt16 groupNo;
        internal UInt16 penNo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal byte[] tagName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] itemName;
        internal UInt16 array1;
        internal UInt16 array2;
        internal UInt32 gatherPeriod;
        internal byte gatherType;
        /// <summary>
        /// The reserve bytes pad the record to 64 bytes. No property exposes them, so they are not
        /// part of the public shape.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        internal byte[] reserve;
        /// <summary>
        /// Reference Station name
        /// </summary> 
        public string RefStnName
        {
            // A default struct has a null buffer, so this returns null rather than an empty
            // string.
            get
            {
                // Convert to String
                return (refStnName == null) ? null : DataMarshal.ByteArrayToString(refStnName);
            }
            set
            {
                // A fresh 8-byte buffer keeps the length equal to SizeConst for marshalling. It
                // also stops a write from changing another struct copy that shares the old array.
                refStnName = new byte[8];
                DataMarshal.StringToByteArray(value, refStnName);
            }
        }
        /// <summary>
        /// Reference block number
        /// </summary>
        public UInt16 RefBlockNo
        {
            get
            {
                return refBlockNo;
            }
            set
            {
                refBlockNo = value;
            }
        }
        /// <summary>
        /// Block number
        /// </summary>
        public UInt16 OwnBlockNo
        {
            get
            {
                return ownBlockNo;
            }
            set
            {
                ownBlockNo = value;
            }
        }
        /// <summary>
        /// Group number
        /// </summary>
        public UInt16 GroupNo
        {
            get
            {
                return groupNo;
            }
            set
            {
                groupNo = value;
            }
        }
        /// <summary>
        /// Pen number
        /// </summary> 
        public UInt16 PenNo
        {
            get
            {
                return penNo;
            }
            set
            {
                penNo = value;
            }
        }
        /// <summary>
        /// Tagname
        /// </summary> 
        public string TagName
        {
            get
            {
                // Convert to String
                return (tagName == null) ? null : DataMarshal.ByteArrayToString(tagName);
            }
            set
            {
                // The buffer is always 16 bytes to match the marshalled tagName field.
                tagName = new byte[16];
                DataMarshal.StringToByteArray(value, tagName);
            }
        }
        /// <summary>
        /// Item Name
        /// </summary>
        public string ItemName
        {
            get
            {
                // Convert to String
                return (itemName == null) ? null : DataMarshal.ByteArrayToString(itemName);
            }
            set
            {
                // The buffer is always 8 bytes to match the marshalled itemName field.
                itemName = new byte[8];
                DataMarshal.StringToByteArray(value, itemName);
            }
        }
        /// <summary>
        /// Array pointer1
        /// </summary> 
        public UInt16 Array1
        {
            get
            {
                return array1;
            }
            set
            {
                array1 = value;
            }
        }
        /// <summary>
        /// Array pointer2
        /// </summary> 
        public UInt16 Array2
        {
            get
            {
                return array2;
            }
            set
            {
                array2 = value;
            }
        }
        /// <summary>
        /// Gathering period
        /// </summary> 
        public UInt32 GatherPeriod
        {
            get
            {
                return gatherPeriod;
            }
            set
            {
                gatherPeriod = value;
            }
        }
        /// <summary>
        /// History Gathering Type
        /// </summary> 
        public byte GatherType
        {
            get
            {
                return gatherType;
            }
            set
            {
                gatherType = value;
            }
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // A null name buffer counts as 0, so a default-constructed struct still hashes without
            // throwing.
            int hashCodeforrefStnName, hashCodeforTagName, hashcodeforItemName;
            byte[] keyValue = this.refStnName;

            if (keyValue == null)
                hashCodeforrefStnName = 0;
            else
                hashCodeforrefStnName = DataMarshal.ByteArrayToString(keyValue).GetHashCode();
            keyValue = this.tagName;
            if (keyValue == null)
                hashCodeforTagName = 0;
            else
                hashCodeforTagName = DataMarshal.ByteArrayToString(keyValue).GetHashCode();

            keyValue = this.itemName;
            if (keyValue == null)
                hashcodeforItemName = 0;
            else
                hashcodeforItemName = DataMarshal.ByteArrayToString(keyValue).GetHashCode();

            // This XORs every public field and the three name hashes. The reserve bytes are left
            // out.
            return refBlockNo.GetHashCode() ^ ownBlockNo.GetHashCode() ^ groupNo.GetHashCode()
              ^ penNo.GetHashCode() ^ array1.GetHashCode() ^ array2.GetHashCode()
              ^ gatherPeriod.GetHashCode() ^ gatherType.GetHashCode() ^ hashcodeforItemName
              ^ hashCodeforTagName ^ hashCodeforrefStnName;
        }

        /// <summary>
        /// Compares the names by their decoded text, as GetHashCode does, and the reserve bytes by
        /// content.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is OdtTrTagDef))
                return false;
            OdtTrTagDef other = (OdtTrTagDef)obj;
            if (RefStnName != other.RefStnName || TagName != other.TagName || ItemName != other.ItemName
                || !StructuralComparisons.StructuralEqualityComparer.Equals(reserve, other.reserve))
                return false;
            // The copy takes these buffers, so ValueType.Equals compares the other fields.
            other.refStnName = refStnName;
            other.tagName = tagName;
            other.itemName = itemName;
            other.reserve = reserve;
            return base.Equals(other);
        }

        /// <summary>
        /// Overload operator '=='
        /// </summary>
        public static bool operator ==(OdtTrTagDef arg1, OdtTrTagDef arg2)
        {

            // Both operators delegate to Equals, so == and != always agree with Equals.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Overload operator '!='
        /// </summary>
        public static bool operator !=(OdtTrTagDef arg1, OdtTrTagDef arg2)
        {

            return !arg1.Equals(arg2);
        }

    } //end of struct OdtTrTagDef

    internal partial class OdbhTrTagDef
    {
        public OdbhTrTagDef()
        {

        }
    } //end of class OdbhTrTagDef
    /// <summary>
    /// <overview>
    /// OdbhOpecon
    /// </overview>
    /// </summary>
    public partial class OdbhOpecon
    {
        public OdbhOpecon()
        {

        }

        /// <summary>
        /// Get information on TR Tag
        /// </summary>
        /// <param name="tgName"> Plant name </param>  
        /// <param name="trTagDef"> TR Tag information(block number, gathering period and so on) </param>  
        /// <returns> Function has successfully completed processing </returns> 
        public ulong OdTrTagDef(OdtTagPlant tgName, out OdtTrTagDef[] trTagDef)
        {
            // Instanciate odbhTrTagDef
            OdbhTrTagDef odbhTrTagDef = new OdbhTrTagDef();

            // The three extra arguments are always zero on this overload, so callers supply only
            // the plant name.
            return odbhTrTagDef.OdTrTagDef(tgName, 0, 0, 0, out trTagDef);
        }
    } //end of class OdbhOpecon

    /// <summary>
    /// <overview>
    /// OdtConsInf
    /// </overview>
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct OdtConsInf
    {
        /// <summary>
        /// Field order and sizes are the native layout, 52 bytes in all. The offsets are login name
        /// 0, default user 16, user number 32, console 34, TSE mode 35, login time 36, session 40,
        /// tsSession 44, aux1D 45, aux2E 46 and key position 48.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal byte[] loginName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        internal byte[] defUser;
        UInt16 userNo;
        byte consoleNo;
        byte tseMode;
        /// <summary>
        /// The login time is kept as a 32-bit time_t in the record and converted only at the
        /// property boundary.
        /// </summary>
        internal Int32 loginTime;
        UInt32 sessionId;
        byte tsSession;
        /// <summary>
        /// aux1D and aux2E have no properties, but they still take part in the hash code.
        /// </summary>
        internal byte aux1D;
        internal UInt16 aux2E;
        Int32 keyPos;
        /// <summary>
        /// Login name
        /// </summary>

        public string LoginName
        {
            get
            {
                // Convert to String
                return (loginName == null) ? null : DataMarshal.ByteArrayToString(loginName);
            }
            set
            {
                // A fresh 16-byte buffer matches SizeConst and leaves other struct copies holding
                // the old array unchanged.
                loginName = new byte[16];
                DataMarshal.StringToByteArray(value, loginName);
            }
        }

        /// <summary>
        /// User Number
        /// </summary>
        public UInt16 UserNo
        {
            get
            {
                return userNo;
            }
            set
            {
                userNo = value;
            }
        }

        /// <summary>
        /// Console number
        /// </summary>
        public byte ConsoleNo
        {
            get
            {
                return consoleNo;
            }
            set
            {
                consoleNo = value;
            }
        }

        /// <summary>
        /// TSE mode
        /// </summary>
        public byte TseMode
        {
            get
            {
                return tseMode;
            }
            set
            {
                tseMode = value;
            }
        }

        /// <summary>
        /// Login time
        /// </summary>
        public DateTime LoginTime
        {
            // Reading and writing converts between DateTime and time_t, so a value assigned here
            // may read back differently if the conversion loses precision.
            get
            {
                // convert value from time_t
                return Utility.ConvertToDateTime(loginTime);
            }
            // The time_t is stored as Int32, so the value must convert to a time that fits 32
            // bits.
            set
            {
                // convert value to time_t
                loginTime = Utility.ConvertToTimeT(value);
            }
        }

        /// <summary>
        /// TSE session ID
        /// </summary>
        public UInt32 SessionId
        {
            get
            {
                return sessionId;
            }
            set
            {
                sessionId = value;
            }
        }

        /// <summary>
        /// Session type area for security control
        /// </summary>
        public byte TsSession
        {
            get
            {
                return tsSession;
            }
            set
            {
                tsSession = value;
            }
        }

        /// <summary>
        /// Key drive position
        /// </summary>
        public Int32 KeyPos
        {
            get
            {
                return keyPos;
            }
            set
            {
                keyPos = value;
            }
        }

        /// <summary>
        /// Default user name
        /// </summary>
        public string DefUser
        {
            get
            {
                // Convert to String
                return (defUser == null) ? null : DataMarshal.ByteArrayToString(defUser);
            }
            set
            {
                // The buffer is always 16 bytes to match the marshalled defUser field.
                defUser = new byte[16];
                DataMarshal.StringToByteArray(value, defUser);
            }
        }

        public override int GetHashCode()
        {

            // Names are hashed by their decoded string content, so two records with equal names
            // give equal name hashes even when their buffers are different arrays.
            int defUserHash, loginNameHash, fieldsHash;
            byte[] keyValue = defUser;
            if (keyValue == null)
                defUserHash = 0;
            else
                defUserHash = DataMarshal.ByteArrayToString(keyValue).GetHashCode();

            keyValue = loginName;
            if (keyValue == null)
                loginNameHash = 0;
            else
                loginNameHash = DataMarshal.ByteArrayToString(keyValue).GetHashCode();
            // Casting each field to int before XOR keeps the sessionId and loginTime bits intact.
            // For example, a sessionId of 0xFFFFFFFF becomes -1.
            fieldsHash = (int)userNo ^ (int)tsSession ^ (int)tseMode ^ (int)sessionId ^ (int)loginTime ^ (int)keyPos ^ (int)consoleNo ^ (int)aux2E ^ (int)aux1D;

            // Null name buffers count as 0, matching the default struct.
            return defUserHash ^ loginNameHash ^ fieldsHash;
        }

        /// <summary>
        /// Compares the names by their decoded string content, as GetHashCode does.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is OdtConsInf))
                return false;
            OdtConsInf other = (OdtConsInf)obj;
            if (LoginName != other.LoginName || DefUser != other.DefUser)
                return false;
            // The copy takes these buffers, so ValueType.Equals compares the other fields.
            other.loginName = loginName;
            other.defUser = defUser;
            return base.Equals(other);
        }

        /// <summary>
        /// Overload operator '=='
        /// </summary>
        public static bool operator ==(OdtConsInf arg1, OdtConsInf arg2)
        {

            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Overload operator '!='
        /// </summary>
        public static bool operator !=(OdtConsInf arg1, OdtConsInf arg2)
        {

            return !arg1.Equals(arg2);
        }

    } //end of OdtConsInf struct
}
