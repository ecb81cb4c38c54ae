using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32.SafeHandles;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    /// <summary>
    /// Two signed bytes with no padding: alarm at offset 0 and flash at 1, 2 bytes in all. The
    /// field order is the native layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct BKHMsStatus
    {
        private sbyte alarm;

        private sbyte flash;

        /// <summary>
        /// Alarm status
        /// </summary>
        public SByte Alarm
        {
            get { return alarm; }
            set { alarm = value; }
        }

        /// <summary>
        /// Status of flashing
        /// </summary>
        public SByte Flash
        {
            get { return flash; }
            set { flash = value; }
        }

        /// <summary>
        /// Generates a hash code for the current object
        /// </summary>
        /// <returns>hash code.</returns>
        public override int GetHashCode()
        {
            // XOR is symmetric, so swapping the alarm and flash values leaves the hash unchanged.
            // Equal values cancel to 0.
            return (alarm.GetHashCode() ^ flash.GetHashCode());
        }

        /// <summary>
        /// Compares two instances for equality operator.
        /// </summary>
        /// <param name="arg1">Specify the first BKHMsStatus instance to compare.</param>
        /// <param name="arg2">Specify the second BKHMsStatus instance to compare.</param>
        /// <returns>If the two instances are equal, return true. Otherwise, return false.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(BKHMsStatus arg1, BKHMsStatus arg2)
        {
            // == and != both delegate to Equals, so they always give opposite answers.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Compares two instances for inequation operator.
        /// </summary>
        /// <param name="arg1">Specify the first BKHMsStatus instance to compare.</param>
        /// <param name="arg2">Specify the second BKHMsStatus instance to compare.</param>
        /// <returns>If the two instances are equal, return false. Otherwise, return true.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(BKHMsStatus arg1, BKHMsStatus arg2)
        {
            return (!arg1.Equals(arg2));
        }
    }
}
