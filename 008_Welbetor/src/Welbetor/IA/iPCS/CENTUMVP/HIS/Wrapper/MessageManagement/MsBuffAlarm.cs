using System;
using System.Collections;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    /// <summary>
    /// Alarm information received as notification message in JAVA-API
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MsBuffAlarm
    {
        /// <summary>
        /// Offsets in the native record follow field order: dFlag 0, mType 1, elemType 2, dummy 3,
        /// elemNo 4, alarmImp 6, tagMark 7, reAlarm 8, rcvAlarm 9, aof 10, rFlag 11, instNo 12,
        /// dummy2 14, reserve 16, alarmStr 48, recoverStr 56, commentStr 64, ending at 144.
        /// Reordering or resizing a field moves everything after it.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte dFlag;

        /// <summary>
        /// Alarm control type
        /// [ JavaAPIInvalid - JavaAPIActive  , JavaAPIRecover - JavaAPIReturn , JavaAPIBlock = 1(Alarm Type Header = 50s) / 0(Alarm Type Header = other than 50s) , JavaAPINotice - JavaAPISwitch = 3 ]
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte mType;

        /// <summary>
        /// Object type used in the occurrence source
        /// [ JavaAPIElementInvalid - JavaAPINrLinkIn , JavaAPINrLinkOut ]
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte elemType;

        /// <summary>
        /// Fills offset 3 so the 2-byte elemNo lands on the even offset 4.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte dummy;

        /// <summary>
        /// Object number used in the occurrence source
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U2)]
        private ushort elemNo;

        /// <summary>
        /// Priority level 
        /// [ 1 - 16 ]
        /// Priority level 16 is the highest and priority 1 is the lowest
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte alarmImp;

        /// <summary>
        /// Status of tag mark (0 - 2)
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte tagMark;

        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte reAlarm;

        /// <summary>
        /// Management status
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte rcvAlarm;

        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte aof;

        /// <summary>
        /// Last of the six single bytes starting at offset 6. It sits at offset 11, leaving instNo
        /// on the even offset 12.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte rFlag;

        /// <summary>
        /// Stat number
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U2)]
        private ushort instNo;

        /// <summary>
        /// Two bytes that bring the fixed part to 16, so reserve starts at 16 and alarmStr at 16 +
        /// 32 = 48.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 2)]
        private byte[] dummy2;

        /// <summary>
        /// Reserved area
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 32)]
        private byte[] reserve;

        /// <summary>
        /// Alarm type(alarm type header+alarm number)
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] alarmStr;

        /// <summary>
        /// Alarm recovery type(alarm type header + recovery ID)
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] recoverStr;

        /// <summary>
        /// 80 bytes from offset 64 to the record end at 144. The CommentStr setter allocates the
        /// same 80.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 80)]
        internal byte[] commentStr;

        /// <summary>
        /// Registered / not registered in the realtime alarm display function (alarm monitor)
        /// [ JavaAPINotRegistration - JavaAPIRegistration ]
        /// </summary>
        public Byte DFlag
        {
            get { return dFlag; }
            set { dFlag = value; }
        }

        /// <summary>
        /// Alarm control type
        /// [ JavaAPIInvalid - JavaAPIActive  , JavaAPIRecover - JavaAPIReturn , JavaAPIBlock = 1(Alarm Type Header = 50s) / 0(Alarm Type Header = other than 50s) , JavaAPINotice - JavaAPISwitch = 3 ]
        /// </summary>
        public Byte MType
        {
            get { return mType; }
            set { mType = value; }
        }

        /// <summary>
        /// Object type used in the occurrence source.
        /// [ JavaAPIElementInvalid - JavaAPINrLinkOut ]
        /// </summary>
        public Byte ElemType
        {
            get { return elemType; }
            set { elemType = value; }
        }

        /// <summary>
        /// Object number used in the occurrence source
        /// </summary>
        public UInt16 ElemNo
        {
            get { return elemNo; }
            set { elemNo = value; }
        }

        /// <summary>
        /// Priority level
        /// </summary>
        public Byte AlarmImp
        {
            // The documented range is 1 to 16, with 16 the highest. The byte is passed through as
            // given, so values outside that range are kept unchanged.
            get { return alarmImp; }
            set { alarmImp = value; }
        }

        /// <summary>
        /// Status of tag mark (0 - 2)
        /// </summary>
        public Byte TagMark
        {
            // Only 0 to 2 are documented; the setter stores any byte.
            get { return tagMark; }
            set { tagMark = value; }
        }

        public Byte ReAlarm
        {
            get { return reAlarm; }
            set { reAlarm = value; }
        }

        /// <summary>
        /// Management status
        /// </summary>
        public Byte RcvAlarm
        {
            get { return rcvAlarm; }
            set { rcvAlarm = value; }
        }

        public Byte Aof
        {
            get { return aof; }
            set { aof = value; }
        }

        /// <summary>
        /// Registered / not registered in the historical alarm sum-up function (alarm summary)
        /// [ JavaAPINotRegistration - JavaAPIRegistration ]
        /// </summary>
        public Byte RFlag
        {
            get { return rFlag; }
            set { rFlag = value; }
        }

        /// <summary>
        /// Stat number
        /// </summary>
        public UInt16 InstNo
        {
            get { return instNo; }
            set { instNo = value; }
        }

        /// <summary>
        /// Alarm type(alarm type header + alarm number)
        /// </summary>
        public String AlarmStr
        {
            get { return DataMarshal.ByteArrayToString(this.alarmStr); }
            set
            {
                // Each set makes a new array at the SizeConst length (8), so struct copies do not
                // share it. The recoverStr (8) and commentStr (80) setters follow the same rule.
                this.alarmStr = new byte[8];
                DataMarshal.StringToByteArray(value, this.alarmStr);
            }
        }

        /// <summary>
        /// Alarm recovery type(alarm type header + recovery ID)
        /// </summary>
        public String RecoverStr
        {
            get { return DataMarshal.ByteArrayToString(this.recoverStr); }
            set
            {
                this.recoverStr = new byte[8];
                DataMarshal.StringToByteArray(value, this.recoverStr);
            }

        }

        public String CommentStr
        {
            get { return DataMarshal.ByteArrayToString(this.commentStr); }
            set
            {
                this.commentStr = new byte[80];
                DataMarshal.StringToByteArray(value, this.commentStr);
            }

        }

        /// <summary>
        /// Generates a hash code for the current object
        /// </summary>
        /// <returns>hash code.</returns>
        public override int GetHashCode()
        {
            // Each string buffer hashes by its decoded text, not by its reference. A null buffer
            // contributes 0.
            int alarmStrGetHashCode;
            if (this.alarmStr == null)
                alarmStrGetHashCode = 0;
            else
                alarmStrGetHashCode = DataMarshal.ByteArrayToString(this.alarmStr).GetHashCode();

            int commentStrGetHashCode;
            if (this.commentStr == null)
                commentStrGetHashCode = 0;
            else
                commentStrGetHashCode = DataMarshal.ByteArrayToString(this.commentStr).GetHashCode();

            int recoverStrGetHashCode;
            if (this.recoverStr == null)
                recoverStrGetHashCode = 0;
            else
                recoverStrGetHashCode = DataMarshal.ByteArrayToString(this.recoverStr).GetHashCode();


            // elemType, dummy, dummy2 and reserve are not mixed in, so records that differ only
            // there share a hash. XOR makes the result independent of field order.
            return (alarmImp.GetHashCode() ^ aof.GetHashCode() ^ dFlag.GetHashCode() ^
                elemNo.GetHashCode() ^ instNo.GetHashCode() ^ mType.GetHashCode() ^
                rcvAlarm.GetHashCode() ^ reAlarm.GetHashCode() ^ rFlag.GetHashCode() ^
                tagMark.GetHashCode() ^ recoverStrGetHashCode ^ commentStrGetHashCode ^ alarmStrGetHashCode);

        }

        /// <summary>
        /// Compares this instance with another object for equality.
        /// </summary>
        /// <param name="obj">Specify the object to compare.</param>
        /// <returns>If the two instances are equal, return true. Otherwise, return false.</returns>
        public override bool Equals(object obj)
        {
            // String buffers compare by decoded text, matching GetHashCode, and dummy2 and reserve
            // by content; the copy then takes these arrays, so ValueType.Equals compares the rest.
            if (!(obj is MsBuffAlarm))
                return false;
            MsBuffAlarm other = (MsBuffAlarm)obj;
            if (!TextEquals(this.alarmStr, other.alarmStr) || !TextEquals(this.recoverStr, other.recoverStr) ||
                !TextEquals(this.commentStr, other.commentStr) ||
                !StructuralComparisons.StructuralEqualityComparer.Equals(this.dummy2, other.dummy2) ||
                !StructuralComparisons.StructuralEqualityComparer.Equals(this.reserve, other.reserve))
                return false;
            other.alarmStr = this.alarmStr;
            other.recoverStr = this.recoverStr;
            other.commentStr = this.commentStr;
            other.dummy2 = this.dummy2;
            other.reserve = this.reserve;
            return base.Equals(other);
        }

        private static bool TextEquals(byte[] a, byte[] b)
        {
            if (a == null || b == null)
                return a == b;
            return DataMarshal.ByteArrayToString(a) == DataMarshal.ByteArrayToString(b);
        }

        /// <summary>
        /// Compares two instances for equality operator.
        /// </summary>
        /// <param name="arg1">Specify the first MsBuffAlarm instance to compare.</param>
        /// <param name="arg2">Specify the second MsBuffAlarm instance to compare.</param>
        /// <returns>If the two instances are equal, return true. Otherwise, return false.</returns>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool operator ==(MsBuffAlarm arg1, MsBuffAlarm arg2)
        {
            // Equality is delegated to Equals, so == and != always disagree.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Compares two instances for inequation operator.
        /// </summary>
        /// <param name="arg1">Specify the first MsBuffAlarm instance to compare.</param>
        /// <param name="arg2">Specify the second MsBuffAlarm instance to compare.</param>
        /// <returns>If the two instances are equal, return false. Otherwise, return true.</returns>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool operator !=(MsBuffAlarm arg1, MsBuffAlarm arg2)
        {
            return (!arg1.Equals(arg2));
        }

    }
}
