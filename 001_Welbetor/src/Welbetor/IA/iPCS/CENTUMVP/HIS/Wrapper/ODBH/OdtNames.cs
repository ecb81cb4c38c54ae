using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    using Welbetor.IA.iPCS.Platform.Infra.Common;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Holds an item name of at most 8 characters. An invalid name is logged and then rejected.
    /// </summary>
    public struct OdtNames
    {
        private String name;

        public unsafe System.String Name
        {
            get { return this.name; }
            set
            {
                ArgumentException exs1;
                System.IntPtr ptr1;
                // Null is checked before the length, so a null value never reaches value.Length.
                if (value == null)
                {
                    exs1 = new ArgumentException("ItemName is null");
                    System.IntPtr ptr0;
                    // The logger takes ANSI pointers, so the method name and message are copied
                    // into unmanaged memory and freed before the throw.
                    ptr0 = Marshal.StringToHGlobalAnsi(this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    ptr1 = Marshal.StringToHGlobalAnsi(exs1.Message);

                    LogicalLogger.OutputLog(LogType.ERROR, MessageCode.Build(SeverityCode.ERROR, 0x10001u, 0x20100007u), (SByte*)ptr0.ToPointer(), (SByte*)ptr1.ToPointer());

                    Marshal.FreeHGlobal(ptr0);
                    Marshal.FreeHGlobal(ptr1);
                    throw exs1;
                }
                else if (value.Length > 8)
                {
                    exs1 = new ArgumentException("The length of ItemName is inaccurate.");

                    ptr1 = Marshal.StringToHGlobalAnsi(this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
                    System.IntPtr ptr0 = Marshal.StringToHGlobalAnsi(exs1.Message);

                    LogicalLogger.OutputLog(LogType.ERROR, MessageCode.Build(SeverityCode.ERROR, 0x10001u, 0x20100007u), (SByte*)ptr1.ToPointer(), (SByte*)ptr0.ToPointer());

                    Marshal.FreeHGlobal(ptr1);
                    Marshal.FreeHGlobal(ptr0);
                    throw exs1;
                }
                this.name = value;
            }
        }

        public override int GetHashCode()
        {
            int hashCode = this.name == null ? 0 : this.name.GetHashCode();

            return hashCode;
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
