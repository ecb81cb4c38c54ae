using System;
using System.Collections;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.MessageManagement
{
    /// <summary>
    /// The operation guide information received as notification message in JAVA API
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MsBuffOpeguide
    {
        /// <summary>
        /// [ JavaAPISimple = 0 - JavaAPIDialogue]
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U2)]
        private ushort oType;

        /// <summary>
        /// The operation guide display number(1 - 0xFFFF)
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U2)]
        private ushort opeguideNo;

        /// <summary>
        /// (0 - 0x7FFFFFFF)
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.I4)]
        private int dialogueNo;

        /// <summary>
        /// Return code in the operation guide dialogue
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U2)]
        private ushort dCode;

        /// <summary>
        /// [ 0-> OK button  , 1-> OK and Cancel button ]
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte cancel;

        /// <summary>
        /// [ 0-> OK button  , 1-> Retry and Cancel button ]
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte confirm;
        
        /// <summary>
        /// Rery count
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte retryCount;

        /// <summary>
        /// [ JavaAPIOpeNone = -1 - JavaAPIOpeString = JavaAPIOpePacked ]
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte dataType;

        /// <summary>
        /// Dialogue message size
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.U1)]
        private byte dataSize;

        /// <summary>
        /// Reserved area
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 32)]
        private byte[] reserve;

        /// <summary>
        /// Panel name
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 40)]
        internal byte[] panelName;

        /// <summary>
        /// Dialogue name 
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] dialogueName;

        /// <summary>
        /// Guide message
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 32)]
        internal byte[] promptStr;

        /// <summary>
        /// Dialogue message
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 192)]
        internal byte[] message;

        /// <summary>
        /// [ JavaAPISimple = 0 - JavaAPIDialogue] 
        /// </summary>
        public UInt16 OpeguideType
        {
            // Native layout follows field order: oType 0, opeguideNo 2, dialogueNo 4 (already
            // 4-aligned, no padding), dCode 8, cancel 10, confirm 11, retryCount 12, dataType 13,
            // dataSize 14, reserve 15, panelName 47, dialogueName 87, promptStr 95, message 127.
            // The fields end at 319, and the int's 4-byte alignment pads the record to 320.
            get { return oType; }
            set { oType = value; }
        }

        /// <summary>
        /// The operation guide display number
        /// </summary>
        public UInt16 OpeguideNo
        {
            // The documented range is 1 to 0xFFFF, which is the whole unsigned range except 0.
            get { return opeguideNo; }
            set { opeguideNo = value; }
        }

        /// <summary>
        /// Dialogue number
        /// </summary>
        public Int32 DialogueNo
        {
            // The documented range 0 to 0x7FFFFFFF is exactly the non-negative half of Int32.
            get { return dialogueNo; }
            set { dialogueNo = value; }
        }

        /// <summary>
        /// Return Code in the Operation Guide Dialogue
        /// </summary>
        public UInt16 Code
        {
            get { return dCode; }
            set { dCode = value; }
        }

        /// <summary>
        /// [ 0-> OK button  , 1-> OK and Cancel button ] 
        /// </summary>
        public Byte Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        /// <summary>
        /// [ 0-> OK button  , 1-> Retry and Cancel button ] 
        /// </summary>
        public Byte Confirm
        {
            get { return confirm; }
            set { confirm = value; }
        }

        /// <summary>
        /// Rery count
        /// </summary>
        public Byte RetryCount
        {
            get { return retryCount; }
            set { retryCount = value; }
        }

        /// <summary>
        /// [ JavaAPIOpeNone = -1 - JavaAPIOpeString = JavaAPIOpePacked ]
        /// </summary>
        public Byte DataType
        {
            // The field is unsigned, so the documented JavaAPIOpeNone value -1 is held as 255
            // (0xFF). Cast to sbyte to read it back as -1.
            get { return dataType; }
            set { dataType = value; }
        }

        /// <summary>
        /// Dialogue message size
        /// </summary>
        public Byte DataSize
        {
            // A byte, so at most 255. The Message setter leaves this value unchanged.
            get { return dataSize; }
            set { dataSize = value; }
        }

        /// <summary>
        /// Panel name
        /// </summary>
        public String PanelName
        {
            get { return DataMarshal.ByteArrayToString(this.panelName); }
            set
            {
                // Each set makes a new array at the SizeConst length (40), so struct copies do not
                // share it; keep the two sizes equal.
                this.panelName = new byte[40];
                DataMarshal.StringToByteArray(value, this.panelName);
            }
        }

        /// <summary>
        /// Dialogue name
        /// </summary>
        public String DialogueName
        {
            get { return DataMarshal.ByteArrayToString(this.dialogueName); }
            set
            {
                // Allocated at 8 to match SizeConst on dialogueName.
                this.dialogueName = new byte[8];
                DataMarshal.StringToByteArray(value, this.dialogueName);
            }
        }

        /// <summary>
        /// Guide message
        /// </summary>
        public String PromptStr
        {
            get { return DataMarshal.ByteArrayToString(this.promptStr); }
            set
            {
                // Allocated at 32 to match SizeConst on promptStr.
                this.promptStr = new byte[32];
                DataMarshal.StringToByteArray(value, this.promptStr);
            }
        }

        /// <summary>
        /// Dialogue message
        /// </summary>
        public String Message
        {
            get { return DataMarshal.ByteArrayToString(this.message); }
            set
            {
                // Allocated at 192 to match SizeConst on message.
                this.message = new byte[192];
                DataMarshal.StringToByteArray(value, this.message);
            }
        }

        /// <summary>
        /// Generates a hash code for the current object
        /// </summary>
        /// <returns>hash code.</returns>
        public override int GetHashCode()
        {
            // String buffers hash by decoded text, not by reference. A null buffer contributes 0.
            int panelNameGetHashCode;
            if (this.panelName == null)
                panelNameGetHashCode = 0;
            else
                panelNameGetHashCode = DataMarshal.ByteArrayToString(this.panelName).GetHashCode();

            int dialogueNameGetHashCode;
            if (this.dialogueName == null)
                dialogueNameGetHashCode = 0;
            else
                dialogueNameGetHashCode = DataMarshal.ByteArrayToString(this.dialogueName).GetHashCode();

            int promptStrGetHashCode;
            if (this.promptStr == null)
                promptStrGetHashCode = 0;
            else
                promptStrGetHashCode = DataMarshal.ByteArrayToString(this.promptStr).GetHashCode();

            int messageGetHashCode;
            if (this.message == null)
                messageGetHashCode = 0;
            else
                messageGetHashCode = DataMarshal.ByteArrayToString(this.message).GetHashCode();

            // Every field except reserve is mixed in. XOR makes the result independent of order,
            // and equal parts cancel: cancel 1 with confirm 1 gives 0 for that pair.
            return oType.GetHashCode() ^ opeguideNo.GetHashCode() ^
                dialogueNo.GetHashCode() ^
                dCode.GetHashCode() ^ cancel.GetHashCode() ^
                confirm.GetHashCode() ^ retryCount.GetHashCode() ^
                dataType.GetHashCode() ^ dataSize.GetHashCode() ^
                messageGetHashCode ^ promptStrGetHashCode ^
                dialogueNameGetHashCode ^ panelNameGetHashCode;
        }

        /// <summary>
        /// Compares this instance with another object for equality.
        /// </summary>
        /// <param name="obj">Specify the object to compare.</param>
        /// <returns>If the two instances are equal, return true. Otherwise, return false.</returns>
        public override bool Equals(object obj)
        {
            // String buffers compare by decoded text, matching GetHashCode, and reserve by content.
            if (!(obj is MsBuffOpeguide))
                return false;
            MsBuffOpeguide other = (MsBuffOpeguide)obj;
            return oType == other.oType && opeguideNo == other.opeguideNo &&
                dialogueNo == other.dialogueNo && dCode == other.dCode &&
                cancel == other.cancel && confirm == other.confirm &&
                retryCount == other.retryCount && dataType == other.dataType &&
                dataSize == other.dataSize &&
                TextEquals(this.panelName, other.panelName) &&
                TextEquals(this.dialogueName, other.dialogueName) &&
                TextEquals(this.promptStr, other.promptStr) &&
                TextEquals(this.message, other.message) &&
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
        /// <param name="arg1">Specify the first MsBuffOpeguide instance to compare.</param>
        /// <param name="arg2">Specify the second MsBuffOpeguide instance to compare.</param>
        /// <returns>If the two instances are equal, return true. Otherwise, return false.</returns>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool operator ==(MsBuffOpeguide arg1, MsBuffOpeguide arg2)
        {
            // Equality is delegated to Equals, so == and != always disagree.
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Compares two instances for inequation operator.
        /// </summary>
        /// <param name="arg1">Specify the first MsBuffOpeguide instance to compare.</param>
        /// <param name="arg2">Specify the second MsBuffOpeguide instance to compare.</param>
        /// <returns>If the two instances are equal, return false. Otherwise, return true.</returns>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public static bool operator !=(MsBuffOpeguide arg1, MsBuffOpeguide arg2)
        {
            return (!arg1.Equals(arg2));
        }
    }
}
