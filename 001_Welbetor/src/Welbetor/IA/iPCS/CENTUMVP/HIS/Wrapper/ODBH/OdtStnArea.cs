using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtStnArea; // Add-on

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH {
    /// <summary>
    /// Structure for Stn Area Information.
    /// </summary>
    public struct OdtStnArea {
        /// <summary>
        /// StnNo Number
        /// </summary>
        private ushort stnNo;

        /// <summary>
        /// AreaNo Number
        /// </summary>
        private byte areaNo;

        /// <summary>
        /// UnitNo Number
        /// </summary>
        private byte unitNo;

        /// <summary>
        /// StnNo Number
        /// </summary>
        public ushort StnNo{
            get { return stnNo; }
            set { stnNo = value; }
        }
        /// <summary>
        /// AreaNo Number
        /// </summary>
        public byte AreaNo{
            get { return areaNo; }
            set { areaNo = value; }
        }
        /// <summary>
        /// UnitNo Number
        /// </summary>
        public byte UnitNo{
            get { return unitNo; }
            set { unitNo = value; }
        }
              
        /// <summary>
        /// Generate Hash Code
        /// </summary>
        /// <returns>The generated Hash Code.</returns>
        public override int GetHashCode() {//noBracketCheck
            // XOR of station, area and unit numbers. A default struct hashes to 0.
            return stnNo.GetHashCode() ^ 
                areaNo.GetHashCode() ^ 
                unitNo.GetHashCode() ;
        }

                   
        /// <summary>
        /// Overloaded Equal Operator
        /// </summary>
        /// <param name="arg1">Left-side operand</param>
        /// <param name="arg2">Right-side operand</param>
        /// <returns>If the both operands are equal, 1 is returned.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator==( OdtStnArea arg1, OdtStnArea arg2 ){
            // Boxes both operands and compares through Equals(object).
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Overloaded Unequal Operator
        /// </summary>
        /// <param name="arg1">Left-side operand</param>
        /// <param name="arg2">Right-side operand</param>
        /// <returns>If the both operands are unequal, 1 is returned.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator!=( OdtStnArea arg1, OdtStnArea arg2 ){
            return !arg1.Equals(arg2);
        }
    }
}
