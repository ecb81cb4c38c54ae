using System;
using System.Collections;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH {
    /// <summary>
    /// Structure for Tag List Information.
    /// </summary>
    public struct OdtTagList {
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
        /// AlarmType
        /// </summary>
        private byte alarmType;

        /// <summary>
        /// AccessLevel
        /// </summary>
        private byte accessLevel;

        /// <summary>
        /// ElementType1
        /// </summary>
        private byte elemType1;

        /// <summary>
        /// ElementType2
        /// </summary>
        private byte elemType2;

        /// <summary>
        /// ElementNo
        /// </summary>
        private ushort elemNo;

        /// <summary>
        /// HelpNo
        /// </summary>
        private ushort helpNo;

        /// <summary>
        /// InstNo
        /// </summary>
        private ushort instNo;

        /// <summary>
        /// PlantNo
        /// </summary>
        private short plantNo;

        /// <summary>
        /// StnNo
        /// </summary>
        private ushort stnNo;

        /// <summary>
        /// AreaNo
        /// </summary>
        private byte areaNo;

        /// <summary>
        /// UnitNo
        /// </summary>
        private byte unitNo;

        /// <summary>
        /// InstType
        /// </summary>
        private byte instType;

        /// <summary>
        /// AuxCode1
        /// </summary>
        private byte auxCode1;

        /// <summary>
        /// AuxCode2
        /// </summary>
        private byte auxCode2;

        /// <summary>
        /// TagMark
        /// </summary>
        private byte tagMark;

        /// <summary>
        /// Extension Related Rersion Information
        /// </summary>
        private uint pextInf;

        /// <summary>
        /// ExtItem
        /// </summary>
        private byte extItem;

        /// <summary>
        /// Extension Related Rersion Information
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]//CENTUM_CS_EXTERN_OK
        private byte[] aux;

        //--------------------------------------------
        // END Static Definition
        //--------------------------------------------
        /// <summary>
        /// TagName
        /// </summary>
        public String TagName{
            // Returns null for a default struct whose buffer was never set.
            get { 
                if(tagName == null){
                    return null;
                }
                return DataMarshal.ByteArrayToString( tagName );
            }
            // Allocates a new 16-byte buffer on each set, so copies of the struct do not share it.
            set{
                tagName = new byte[16/*ODBH_TAG_NAME_LENGH*/];//CENTUM_CS_EXTERN_OK
                DataMarshal.StringToByteArray( value, tagName );
            }               
        }

        /// <summary>
        /// TagComment
        /// </summary>
        public String TagComment{
            get {
                if(tagCmnt == null){
                    return null;
                }
                return DataMarshal.ByteArrayToString( tagCmnt );
            }
            // Same new-buffer rule as TagName, with 24 bytes.
            set{
                tagCmnt = new byte[24/*ODBH_TAG_COMMENT_LENGH*/];//CENTUM_CS_EXTERN_OK
                DataMarshal.StringToByteArray( value, tagCmnt );
            }
        }

        /// <line number="12" file="OdtTagList.h"/>
        public byte AlarmType {
            get { return alarmType; }
            set { alarmType = value; }
        }
        /// <line number="13" file="OdtTagList.h"/>
        public byte AccessLevel {
            get { return accessLevel; }
            set { accessLevel = value; }
        }
        /// <line number="14" file="OdtTagList.h"/>
        public byte AccessLevel1 {
            // Second name for the same accessLevel field, so writing either property changes both.
            get { return accessLevel; }
            set { accessLevel = value; }
        }
        /// <line number="15" file="OdtTagList.h"/>
        public byte ElementType1 {
            get { return elemType1; }
            set { elemType1 = value; }
        }
        /// <line number="16" file="OdtTagList.h"/>
        public byte ElementType2 {
            get { return elemType2; }
            set { elemType2 = value; }
        }
        /// <line number="17" file="OdtTagList.h"/>
        public ushort ElementNo {
            get { return elemNo; }
            set { elemNo = value; }
        }
        /// <line number="18" file="OdtTagList.h"/>
        public ushort HelpNo {
            get { return helpNo; }
            set { helpNo = value; }
        }
        /// <line number="19" file="OdtTagList.h"/>
        public ushort InstNo {
            get { return instNo; }
            set { instNo = value; }
        }
        /// <line number="20" file="OdtTagList.h"/>
        public short PlantNo {
            get { return plantNo; }
            set { plantNo = value; }
        }
        /// <line number="21" file="OdtTagList.h"/>
        public ushort StnNo {
            get { return stnNo; }
            set { stnNo = value; }
        }
        /// <line number="22" file="OdtTagList.h"/>
        public byte AreaNo {
            get { return areaNo; }
            set { areaNo = value; }
        }
        /// <line number="23" file="OdtTagList.h"/>
        public byte UnitNo {
            get { return unitNo; }
            set { unitNo = value; }
        }
        /// <line number="24" file="OdtTagList.h"/>
        public byte InstType {
            get { return instType; }
            set { instType = value; }
        }
        /// <line number="25" file="OdtTagList.h"/>
        public byte AuxCode1 {
            get { return auxCode1; }
            set { auxCode1 = value; }
        }
        /// <line number="26" file="OdtTagList.h"/>
        public byte AuxCode2 {
            get { return auxCode2; }
            set { auxCode2 = value; }
        }
        /// <line number="27" file="OdtTagList.h"/>
        public byte TagMark {
            get { return tagMark; }
            set { tagMark = value; }
        }

        /// <line number="29" file="OdtTagList.h"/>
        public uint pExtInf{
            // Held as a 32-bit value to keep the native field width.
            get { return pextInf; }
            set { pextInf = value; }
        }
        /// <line number="30" file="OdtTagList.h"/>
        public byte ExtItem {
            get { return extItem; }
            set { extItem = value; }
        }
        /// <summary>
        /// Generate Hash Code (It is not use, so description is abridged)
        /// </summary>
        /// <returns>(It is not use, so description is abridged)</returns>
        public override int GetHashCode() { //noBracketCheck
            // Null text buffers contribute 0.
            int cmnt;
            if(tagCmnt == null){
                cmnt = 0;
            }
            else{
                cmnt = DataMarshal.ByteArrayToString( tagCmnt ).GetHashCode();
            }
            int tag;
            if(tagName == null){
                tag = 0;
            }
            else{
                tag = DataMarshal.ByteArrayToString( tagName ).GetHashCode();
            }
            // pextInf, extItem and the aux bytes are not part of the hash, so records differing
            // only there get the same hash.
            return cmnt ^
            tag ^
            ((uint)accessLevel).GetHashCode() ^
            ((uint)alarmType).GetHashCode() ^
            ((uint)areaNo).GetHashCode() ^
            elemNo.GetHashCode() ^
            ((uint)elemType1).GetHashCode() ^
            ((uint)elemType2).GetHashCode() ^
            helpNo.GetHashCode() ^
            instNo.GetHashCode() ^
            plantNo.GetHashCode() ^ 
            stnNo.GetHashCode() ^
            ((uint)unitNo).GetHashCode() ^ 
            ((ushort)instType).GetHashCode() ^
            ((uint)auxCode1).GetHashCode() ^ 
            ((uint)auxCode2).GetHashCode() ^
            ((uint)tagMark).GetHashCode();
        }

        /// <summary>
        /// Compares the names by their converted strings, as GetHashCode does, and the aux bytes by
        /// content.
        /// </summary>
        /// <param name="obj">Object to compare</param>
        /// <returns>If the both are equal, true is returned.</returns>
        public override bool Equals( Object obj ){
            if(!(obj is OdtTagList)){
                return false;
            }
            OdtTagList other = (OdtTagList)obj;
            if(TagName != other.TagName || TagComment != other.TagComment ||
                !StructuralComparisons.StructuralEqualityComparer.Equals( aux, other.aux )){
                return false;
            }
            // The copy takes these buffers, so ValueType.Equals compares the other fields.
            other.tagName = tagName;
            other.tagCmnt = tagCmnt;
            other.aux = aux;
            return base.Equals( other );
        }

                   
        /// <summary>
        /// Overloaded Equal Operator
        /// </summary>
        /// <param name="arg1">Left-side operand</param>
        /// <param name="arg2">Right-side operand</param>
        /// <returns>If the both operands are equal, 1 is returned.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator==( OdtTagList arg1, OdtTagList arg2 ){
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Overloaded Unequal Operator
        /// </summary>
        /// <param name="arg1">Left-side operand</param>
        /// <param name="arg2">Right-side operand</param>
        /// <returns>If the both operands are unequal, 1 is returned.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator!=( OdtTagList arg1, OdtTagList arg2 ){
            // Boxes both operands and compares through Equals(object).
            return !arg1.Equals(arg2);
        }
    }
}
