using System;
using System.Collections;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    /// <summary>
    /// System Information received as MessageWindow notification message in JAVA-API
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MsBuffSystem
    {
        /// <summary>
        /// [ JavaAPISpace = 0 , JavaAPIExtSpace = 1 , JavaAPIIntSpace = 2 , JavaAPISysSpace = 3 , JavaAPIStatus = 4 , JavaAPIExtMenu = 6 , JavaAPISysmsg = 7 , JavaAPICommon = 8 , JavaAPIFName = 9]
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U2)]
        private ushort keyWord;

        /// <summary>
        /// Alarm class.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte alarmClass;

        /// <summary>
        /// Padding: keyWord (2 bytes), alarmClass (1) and these 5 bytes make an 8-byte header, so
        /// reserve starts at offset 8 and sysAlarm at 40. Changing the count shifts every later
        /// field against the native record.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 5)]
        private byte[] dummyR306;

        /// <summary>
        /// Reserved  area
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 32)]
        private byte[] reserve;

        /// <summary>
        /// Alarm message
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 256)]
        internal byte[] sysAlarm;

        /// <summary>
        /// [ JavaAPISpace = 0 , JavaAPIExtSpace = 1 , JavaAPIIntSpace = 2 , JavaAPISysSpace = 3 , JavaAPIStatus = 4 , JavaAPIExtMenu = 6 , JavaAPISysmsg = 7 , JavaAPICommon = 8 , JavaAPIFName = 9]
        /// </summary>
        public UInt16 KeyWord
        {
            get { return keyWord; }
            set { keyWord = value; }
        }

        /// <summary>
        /// Alarm class.
        /// </summary>
        public Byte AlarmClass
        {
            get { return alarmClass; }
            set { alarmClass = value; }
        }

        /// <summary>
        /// Alarm message
        /// </summary>
        public String SysAlarm
        {
            get { return DataMarshal.ByteArrayToString(this.sysAlarm); }
            set
            {
                // Each set makes a new 256-byte array, matching SizeConst on sysAlarm, so struct
                // copies do not share it; keep the two sizes equal.
                this.sysAlarm = new byte[256];
                DataMarshal.StringToByteArray(value, this.sysAlarm);
            }
        }

        /// <summary>
        /// Generates a hash code for the current object
        /// </summary>
        /// <returns>hash code.</returns>
        public override int GetHashCode()
        {
            // Hashes the decoded text, not the array reference, so records with the same message
            // text hash alike. A null buffer contributes 0.
            int sysAlarmGetHashCode;
            if (this.sysAlarm == null)
                sysAlarmGetHashCode = 0;
            else
                sysAlarmGetHashCode = DataMarshal.ByteArrayToString(this.sysAlarm).GetHashCode();

            // XOR ignores order and cancels equal parts. Byte and ushort hash to their own value,
            // so keyWord 7 with alarmClass 7 gives 0 before the text is mixed in.
            return (alarmClass.GetHashCode() ^ keyWord.GetHashCode() ^ sysAlarmGetHashCode);
        }

        /// <summary>
        /// Compares this instance with another object for equality.
        /// </summary>
        /// <param name="obj">Specify the object to compare.</param>
        /// <returns>If the two instances are equal, return true. Otherwise, return false.</returns>
        public override bool Equals(object obj)
        {
            // The message compares by decoded text, matching GetHashCode, and the padding and
            // reserve bytes by content.
            if (!(obj is MsBuffSystem))
                return false;
            MsBuffSystem other = (MsBuffSystem)obj;
            return keyWord == other.keyWord && alarmClass == other.alarmClass &&
                TextEquals(this.sysAlarm, other.sysAlarm) &&
                StructuralComparisons.StructuralEqualityComparer.Equals(this.dummyR306, other.dummyR306) &&
                StructuralComparisons.StructuralEqualityComparer.Equals(this.reserve, other.reserve);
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
        /// <param name="arg1">Specify the first MsBuffSystem instance to compare.</param>
        /// <param name="arg2">Specify the second MsBuffSystem instance to compare.</param>
        /// <returns>If the two instances are equal, return true. Otherwise, return false.</returns>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool operator ==(MsBuffSystem arg1, MsBuffSystem arg2)
        {
            // Both operators go through Equals, so == and != always give opposite answers.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Compares two instances for inequation operator.
        /// </summary>
        /// <param name="arg1">Specify the first MsBuffSystem instance to compare.</param>
        /// <param name="arg2">Specify the second MsBuffSystem instance to compare.</param>
        /// <returns>If the two instances are equal, return false. Otherwise, return true.</returns>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool operator !=(MsBuffSystem arg1, MsBuffSystem arg2)
        {
            return (!arg1.Equals(arg2));
        }

    }
}
