using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH {
    /// <summary>
    /// Structure for Elem Information.
    /// </summary>
    public struct OdtElemInf {
        /// <summary>
        /// ElemId byte
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2/*ODBH_ELEM_ID_LENGH*/)]//CENTUM_CS_EXTERN_OK
        internal byte[] elemID;

        /// <summary>
        /// ShiftNo byte
        /// </summary>
        internal byte shiftNo;

        /// <summary>
        /// StartNo byte
        /// </summary>
        internal byte startNo;

        /// <summary>
        /// ElemType1 byte
        /// </summary>
        internal byte elemType1;

        /// <summary>
        /// ElemType2 byte
        /// </summary>
        internal byte elemType2;

        /// <summary>
        /// ElemMaxNo byte
        /// </summary>
        internal ushort elemMaxNo;

        /// <summary>
        /// ElemId of publice gets, it is set
        /// </summary>
        public String ElemID{
            // Returns null for a default struct whose two-byte ID was never set.
            get { 
                if(elemID == null){
                    return null;
                }
                return DataMarshal.ByteArrayToString( elemID );
            }
            // Each set allocates a fresh 2-byte buffer. Earlier struct copies keep their old ID
            // and are not affected.
            set{
                elemID = new byte[2/*ODBH_ELEM_ID_LENGH*/];//CENTUM_CS_EXTERN_OK
                DataMarshal.StringToByteArray( value, elemID );
            }               
        }

        /// <summary>
        /// ShiftNo of public gets, it is set
        /// </summary>
        public byte ShiftNo{
            get { return shiftNo; }
            set { shiftNo = value; }
        }

        /// <summary>
        /// StartNo of public gets, it is set
        /// </summary>
        public byte StartNo{
            get { return startNo; }
            set { startNo = value; }
        }

        /// <summary>
        /// ElemType1 of public gets, it is set
        /// </summary>
        public byte ElemType1{
            get { return elemType1; }
            set { elemType1 = value; }
        }

        /// <summary>
        /// ElemType2 of public gets, it is set
        /// </summary>
        public byte ElemType2{
            get { return elemType2; }
            set { elemType2 = value; }
        }

        /// <summary>
        /// ElemMaxNo of public gets, it is set
        /// </summary>
        public ushort ElemMaxNo{
            get { return elemMaxNo; }
            set { elemMaxNo = value; }
        }

        /// <summary>
        /// Generate Hash Code
        /// </summary>
        /// <returns>The generated Hash Code.</returns>
        public override int GetHashCode() //noBracketCheck
        { 
            // Hashes the converted string, so a null buffer contributes 0.
            int id;
            if(ElemID == null){
                id = 0;
            }
            else{
                id = ElemID.GetHashCode();
            }
            return id ^
            ((uint)shiftNo).GetHashCode() ^
            ((uint)startNo).GetHashCode() ^
            ((uint)elemType1).GetHashCode() ^
            ((uint)elemType2).GetHashCode() ^
            elemMaxNo.GetHashCode();
        }

        /// <summary>
        /// Compares the ID by its converted string, as GetHashCode does.
        /// </summary>
        /// <param name="obj">Object to compare</param>
        /// <returns>If the both are equal, true is returned.</returns>
        public override bool Equals( Object obj ){
            if(!(obj is OdtElemInf)){
                return false;
            }
            OdtElemInf other = (OdtElemInf)obj;
            return ElemID == other.ElemID && shiftNo == other.shiftNo && startNo == other.startNo &&
                elemType1 == other.elemType1 && elemType2 == other.elemType2 && elemMaxNo == other.elemMaxNo;
        }

                   
        /// <summary>
        /// Overloaded Equal Operator
        /// </summary>
        /// <param name="arg1">Left-side operand</param>
        /// <param name="arg2">Right-side operand</param>
        /// <returns>If the both operands are equal, 1 is returned.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator==( OdtElemInf arg1, OdtElemInf arg2 ){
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
        public static bool operator!=( OdtElemInf arg1, OdtElemInf arg2 ){
            return !arg1.Equals(arg2);
        }
    }
}
