using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
    /// <summary>
    /// Pdbh write request structure.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PdWrtReq
    {
        private string plantName;
        private string tagName;
        private string itemName;
        private UInt16 elmno1;
        private UInt16 elmno2;
        /// <summary>
        /// Holds the value in the form named by type, so pd and type must change together.
        /// </summary>
        private FCDBH.FcDbDataValue pd;
        private byte type;
        /// <summary>
        /// Marshaled inline as exactly seven bytes after type, so type and this array take eight
        /// bytes together in the native layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=7)]
        private byte[] dummy;

        /// <summary>
        /// Properity for get and set plant name.
        /// </summary>
        public string PlantName
        {
            get { return plantName; }
            set { plantName = value; }
        }
        /// <summary>
        /// Properity for get and set tag name.
        /// </summary>
        public string TagName
        {
            get { return tagName; }
            set { tagName = value; }
        }
        /// <summary>
        /// Properity for get and set item name
        /// </summary>
        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }
        /// <summary>
        /// Properity for get and set element number1.
        /// </summary>
        public UInt16 Elmno1 
        {
            get { return elmno1; }
            set { elmno1 = value; }
        }
        /// <summary>
        /// Properity for get and set element number2.
        /// </summary>
        public UInt16 Elmno2 
        {
            get { return elmno2; }
            set { elmno2 = value; }
        }
        /// <summary>
        /// Properity for get and set pd value.
        /// </summary>
        public object Pd
        {
            get 
            {
                // Type 0 marks "no value", so Pd reads back null until a value has been set.
                if (type == 0)
                {
                    return null;
                }
                else
                {
                    return pd.GetValueObject((Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon.ValueTypeCode)type);
                }
            }
            set
            {
                // SetValueObject stores the value in pd and returns its type code. The code is
                // narrowed to a byte and kept so the getter reads pd back the same way.
                type = (byte)pd.SetValueObject(value);
            }
        }
        /// <summary>
        /// Properity for get and set pd type.
        /// </summary>
        public byte Type
        {
            // Setting this directly leaves pd untouched, and the getter then reads pd as the new
            // type.
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// Overrides Object.GetHashCode.
        /// </summary>
        /// <returns> Hash code for this instance.</returns>
        public override int GetHashCode()
        {
            int plantNameHash;
            int tagNameHash;
            int itemNameHash;
            if (plantName == null)
            {
                plantNameHash = 0;
            }
            else
            {
                plantNameHash = plantName.GetHashCode();
            }
            if (tagName == null)
            {
                tagNameHash = 0;
            }
            else
            {
                tagNameHash = tagName.GetHashCode();
            }
            if (itemName == null)
            {
                itemNameHash = 0;
            }
            else
            {
                itemNameHash = itemName.GetHashCode();
            }
            // pd is left out of the hash, so requests differing only in value share a hash. This
            // still agrees with Equals.
            return elmno1.GetHashCode() ^ (type.GetHashCode() ^ elmno2.GetHashCode()) ^ itemNameHash ^ tagNameHash ^ plantNameHash;
        }
        /// <summary>
        /// Equality operator for PdWrtReq structure.
        /// </summary>
        /// <param name="arg1"> Left hand side operand.</param>
        /// <param name="arg2"> Right hand side operand.</param>
        /// <retval>true Equal.</retval>
        /// <retval>false Not equal.</retval>
        [return : MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(PdWrtReq arg1, PdWrtReq arg2)
        {
            // This is the inherited field-by-field ValueType.Equals, so pd, type and dummy are
            // compared as well as the names and element numbers.
            return arg1.Equals(arg2);
        }
        /// <summary>
        /// Inequality operator for PdWrtReq structure.
        /// </summary>
        /// <param name="arg1"> Left hand side operand.</param>
        /// <param name="arg2"> Right hand side operand.</param>
        /// <retval>true Not equal.</retval>
        /// <retval>false Equal.</retval>
        [return : MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(PdWrtReq arg1, PdWrtReq arg2)
        {
            return arg1.Equals(arg2) == false;
        }
    }
}
