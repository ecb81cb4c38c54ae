using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH {
    /// <summary>
    /// Structure for Tag List Information.
    /// </summary>
    public struct OdtTagList2 {
        //--------------------------------------------
        // Static Definition
        //--------------------------------------------

        /// <summary>
        /// TagName for Byte
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = /*TAG_NAME_LENGTH*/ 16)]//CENTUM_CS_EXTERN_OK
        internal byte[] tagName;

        /// <summary>
        /// TagComment for Byte
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = /*TAG_COMMENT_LENGTH*/ 24)]//CENTUM_CS_EXTERN_OK
        internal byte[] tagCmnt;

        /// <summary>
        /// SysName for Byte
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = /*SYSNAME_LENGTH*/ 16)]//CENTUM_CS_EXTERN_OK
        internal byte[] sysName;

        /// <summary>
        /// TagName of public gets, it is set
        /// </summary>
        public String TagName{
            // Returns null for a default struct whose buffer was never set.
            get { 
                if(tagName == null){
                    return null;
                }
                return DataMarshal.ByteArrayToString( tagName );
            }
            // Each set allocates a fresh 16-byte buffer, so struct copies never share name
            // storage.
            set{
                tagName = new byte[16/*ODBH_TAG_NAME_LENGH*/];//CENTUM_CS_EXTERN_OK
                DataMarshal.StringToByteArray( value, tagName );
            }               
        }

        /// <summary>
        /// TagComment of public gets, it is set
        /// </summary>
        public String TagCmnt{
            get{           
                if(tagCmnt == null){
                    return null;
                }
                return DataMarshal.ByteArrayToString( tagCmnt );
            }
            // Each set allocates a fresh 24-byte buffer, with the same no-sharing rule as TagName.
            set{
                tagCmnt = new byte[24/*ODBH_TAG_COMMENT_LENGH*/];//CENTUM_CS_EXTERN_OK
                DataMarshal.StringToByteArray( value, tagCmnt );
            }
        }
        /// <summary>
        /// SysName of public gets, it is set
        /// </summary>
        public String SysName{
             get{           
                if(sysName == null){
                    return null;
                }
                return DataMarshal.ByteArrayToString( sysName );
            }
            // Each set allocates a fresh 16-byte buffer, with the same no-sharing rule.
            set{
                sysName = new byte[16/*ODBH_SYSNAME_LENGH*/];//CENTUM_CS_EXTERN_OK
                DataMarshal.StringToByteArray( value, sysName );
            }
        }
              
        /// <summary>
        /// Generate Hash Code
        /// </summary>
        /// <returns>The generated Hash Code.</returns>
        public override int GetHashCode() {//noBracketCheck
            // Each property converts its bytes again on every call, so a hash costs three
            // conversions per null check plus three more for the values.
            int tag;
            if(TagName == null){
                tag = 0;
            }
            else{
                tag = TagName.GetHashCode();
            }

            int tagC;
            if(TagCmnt == null){
                tagC = 0;
            }
            else{
                tagC = TagCmnt.GetHashCode();
            }

            int sys;
            if(SysName == null){
                sys = 0;
            }
            else{
                sys = SysName.GetHashCode();
            }
            // XOR of the three strings. A default struct hashes to 0.
            return sys ^ tagC ^ tag;
        }

        /// <summary>
        /// Compares the three strings, as GetHashCode does.
        /// </summary>
        /// <param name="obj">Object to compare</param>
        /// <returns>If the both are equal, true is returned.</returns>
        public override bool Equals( Object obj ){
            if(!(obj is OdtTagList2)){
                return false;
            }
            OdtTagList2 other = (OdtTagList2)obj;
            return TagName == other.TagName && TagCmnt == other.TagCmnt && SysName == other.SysName;
        }

                   
        /// <summary>
        /// Overloaded Equal Operator
        /// </summary>
        /// <param name="arg1">Left-side operand</param>
        /// <param name="arg2">Right-side operand</param>
        /// <returns>If the both operands are equal, 1 is returned.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator==( OdtTagList2 arg1, OdtTagList2 arg2 ){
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
        public static bool operator!=( OdtTagList2 arg1, OdtTagList2 arg2 ){
            return !arg1.Equals(arg2);
        }               
    }
}
