/*
 * Holds one item name of at most eight characters. The setter rejects null or longer names by
 * writing an error entry through LogicalLogger and then throwing ArgumentException, leaving the
 * stored name unchanged. The struct declares no Equals, so the operators use ValueType.Equals,
 * which compares the single string field by content and agrees with the hash.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    using Welbetor.IA.iPCS.Platform.Infra.Common;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
    using System.Runtime.InteropServices;

    public struct OdtNames
    {
        /// <summary>
        /// Null in a default struct, in which case Name returns null and the hash is 0.
        /// </summary>
        private String name;

        public unsafe System.String Name
        {
            get { return this.name; }
            set
            {
                ArgumentException exception;
                if (value == null)
                {
                    exception = new ArgumentException("ItemName is null");
                    System.IntPtr source;
                    // The source text is the type name joined to the accessor name,
                    // "OdtNames.set_Name". It and the message are copied to unmanaged ANSI memory
                    // because OutputLog takes SByte pointers.
                    source = Marshal.StringToHGlobalAnsi(this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    System.IntPtr message = Marshal.StringToHGlobalAnsi(exception.Message);

                    LogicalLogger.OutputLog(LogType.ERROR, MessageCode.Build(SeverityCode.ERROR, 0x10001u, Constants.OdENoItem), (SByte*)source.ToPointer(), (SByte*)message.ToPointer());

                    // Both unmanaged copies are freed after logging and before the throw, and
                    // neither pointer is used after that.
                    Marshal.FreeHGlobal(source);
                    Marshal.FreeHGlobal(message);
                    throw exception;
                }
                else if (value.Length > 8)
                {
                    // The limit counts characters: a nine-character name is rejected, while
                    // exactly eight is stored.
                    exception = new ArgumentException("The length of ItemName is inaccurate.");

                    System.IntPtr source = Marshal.StringToHGlobalAnsi(this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    System.IntPtr message = Marshal.StringToHGlobalAnsi(exception.Message);

                    LogicalLogger.OutputLog(LogType.ERROR, MessageCode.Build(SeverityCode.ERROR, 0x10001u, Constants.OdENoItem), (SByte*)source.ToPointer(), (SByte*)message.ToPointer());

                    Marshal.FreeHGlobal(source);
                    Marshal.FreeHGlobal(message);
                    throw exception;
                }
                this.name = value;
            }
        }

        public override int GetHashCode()
        {
            return this.name == null ? 0 : this.name.GetHashCode();
        }

        public static bool operator ==(OdtNames arg1, OdtNames arg2)
        {
            return arg1.Equals(arg2);
        }

        public static bool operator !=(OdtNames arg1, OdtNames arg2)
        {
            return !arg1.Equals(arg2);
        }
    }
}
