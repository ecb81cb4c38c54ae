using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;


using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH._OdtTagInf; // Add-on

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH {
    /// <summary>
    /// Structure for Tag Information.
    /// </summary>
    public struct OdtTagInf {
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
        /// UpperPanel for Byte
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = /*UPPER_PANEL_LENGTH*/ 16)]//CENTUM_CS_EXTERN_OK
        internal byte[] upperPanel;

        /// <summary>
        /// AlarmType
        /// </summary>
        private byte alarmType;

        /// <summary>
        /// AccessLevel
        /// </summary>
        private byte accessLevel;

        /// <summary>
        /// ElemType1
        /// </summary>
        private byte elemType1;

        /// <summary>
        /// ElemType2
        /// </summary>
        private byte elemType2;

        /// <summary>
        /// ElemNo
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
        /// Pointer to Auxiliary Information
        /// NOTE: This point is variable mode.
        /// </summary>
        private uint auxPointer;

        /// <summary>
        /// Error
        /// </summary>
        private int error;

        /// <summary>
        /// TagName
        /// </summary>
        public String TagName {
            // A default-constructed struct has no buffer, so null means "never set". It does not
            // mean an empty name.
            get { 
                if(tagName == null){
                    return null;
                }
                return DataMarshal.ByteArrayToString( tagName );
            }
            // Allocates a new 16-byte buffer on each set, so struct copies do not share it.
            set{
                tagName = new byte[16/*ODBH_TAG_NAME_LENGH*/];//CENTUM_CS_EXTERN_OK
                DataMarshal.StringToByteArray( value, tagName );
            }
        }

        /// <summary>
        /// TagComment
        /// </summary>
        public String TagCmnt{
            get{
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

        /// <summary>
        /// UpperPanel
        /// </summary>
        public String UpperPanel{
            get{
                if(upperPanel == null){
                    return null;
                }
                return DataMarshal.ByteArrayToString( upperPanel );
            }
            // Same new-buffer rule as TagName.
            set{
                upperPanel = new byte[16];//CENTUM_CS_EXTERN_OK
                DataMarshal.StringToByteArray( value, upperPanel );
            }
        }

        /// <line number="33" file="OdtTagInf.h"/>
        public byte AlarmType{
            get { return alarmType; }
            set { alarmType = value; }
        }
        /// <line number="34" file="OdtTagInf.h"/>
        public byte AccessLevel{
            get { return accessLevel; }
            set { accessLevel = value; }
        }
        /// <line number="35" file="OdtTagInf.h"/>
        public byte ElemType1{
            get { return elemType1; }
            set { elemType1 = value; }
        }
        /// <line number="36" file="OdtTagInf.h"/>
        public byte ElemType2{
            get { return elemType2; }
            set { elemType2 = value; }
        }
        /// <line number="37" file="OdtTagInf.h"/>
        public ushort ElemNo{
            get { return elemNo; }
            set { elemNo = value; }
        }
        /// <line number="38" file="OdtTagInf.h"/>
        public ushort HelpNo{
            get { return helpNo; }
            set { helpNo = value; }
        }
        /// <line number="39" file="OdtTagInf.h"/>
        public ushort InstNo{
            get { return instNo; }
            set { instNo = value; }
        }
        /// <line number="40" file="OdtTagInf.h"/>
        public short PlantNo{
            // PlantNo is the only signed numeric field and keeps short to match the native layout.
            get { return plantNo; }
            set { plantNo = value; }
        }
        /// <line number="41" file="OdtTagInf.h"/>
        public ushort StnNo{
            get { return stnNo; }
            set { stnNo = value; }
        }
        /// <line number="42" file="OdtTagInf.h"/>
        public byte AreaNo{
            get { return areaNo; }
            set { areaNo = value; }
        }
        /// <line number="43" file="OdtTagInf.h"/>
        public byte UnitNo{
            get { return unitNo; }
            set { unitNo = value; }
        }
        /// <line number="44" file="OdtTagInf.h"/>
        public uint AuxPointer{
            get { return auxPointer; }
            set { auxPointer = value; }
        }
        /// <line number="45" file="OdtTagInf.h"/>
        public UInt64 Error{
            // Write-only. The 64-bit value keeps only its low 32 bits, e.g. 0x1_0000_0005 is
            // stored as 5.
            set { error = (int)value; }
        }
        /// <summary>
        /// Generate Hash Code
        /// </summary>
        /// <returns>The generated Hash Code.</returns>
        public override int GetHashCode() //noBracketCheck
        { 
            // Each unset text buffer contributes 0, so a default struct hashes the text part as 0.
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
            int panel;
            if(upperPanel == null){
                panel = 0;
            }
            else{
                panel = DataMarshal.ByteArrayToString( upperPanel ).GetHashCode();
            }

            // XOR of all fields except the raw bytes. Equal field values in two fields cancel out,
            // which only weakens spreading and never breaks the hash rule.
            return tag ^ 
            cmnt ^ 
            panel ^ 
            ((uint)alarmType).GetHashCode() ^ 
            ((uint)accessLevel).GetHashCode() ^ 
            ((uint)elemType1).GetHashCode() ^ 
            ((uint)elemType2).GetHashCode() ^ 
            elemNo.GetHashCode() ^ 
            helpNo.GetHashCode() ^ 
            instNo.GetHashCode() ^ 
            plantNo.GetHashCode() ^
            stnNo.GetHashCode() ^ 
            ((uint)areaNo).GetHashCode() ^ 
            ((uint)unitNo).GetHashCode() ^ 
            auxPointer.GetHashCode() ^
            error.GetHashCode();
        }

        /// <summary>
        /// Compares the text buffers by contents, matching GetHashCode.
        /// </summary>
        /// <param name="obj">Object to compare</param>
        /// <returns>If the both are equal, true is returned.</returns>
        public override bool Equals( Object obj ){
            if(!(obj is OdtTagInf)){
                return false;
            }
            OdtTagInf other = (OdtTagInf)obj;
            return TagName == other.TagName && TagCmnt == other.TagCmnt && UpperPanel == other.UpperPanel &&
                alarmType == other.alarmType && accessLevel == other.accessLevel &&
                elemType1 == other.elemType1 && elemType2 == other.elemType2 &&
                elemNo == other.elemNo && helpNo == other.helpNo && instNo == other.instNo &&
                plantNo == other.plantNo && stnNo == other.stnNo && areaNo == other.areaNo &&
                unitNo == other.unitNo && auxPointer == other.auxPointer && error == other.error;
        }

                   
        /// <summary>
        /// Overloaded Equal Operator
        /// </summary>
        /// <param name="arg1">Left-side operand</param>
        /// <param name="arg2">Right-side operand</param>
        /// <returns>If the both operands are equal, 1 is returned.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator==( OdtTagInf arg1, OdtTagInf arg2 ){
            // Both operands are boxed and compared through Equals(object) on every use.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Overloaded Unequal Operator
        /// </summary>
        /// <param name="arg1">Left-side operand</param>
        /// <param name="arg2">Right-side operand</param>
        /// <returns>If the both operands are unequal, 1 is returned.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator!=( OdtTagInf arg1, OdtTagInf arg2 ){
            return !arg1.Equals(arg2);
        }
    }
}
