using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.PDBH
{
    /// <summary>
    /// Pdbh read request structure
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PdReadReq
    {
        /// <summary>
        /// Field order defines the sequential layout used when this struct is marshaled, so keep it
        /// as is.
        /// </summary>
        private string plantName;
        private string tagName;
        private string itemName;
        private UInt16 elmno1;
        private UInt16 elmno2;

        /// <summary>
        /// Properity for get and set plant name
        /// </summary>
        public string PlantName
        {
            get { return plantName; }
            set { plantName = value; }
        }
        /// <summary>
        /// Properity for get and set tag name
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
        /// Properity for get and set element number1
        /// </summary>
        public UInt16 Elmno1
        {
            get { return elmno1; }
            set { elmno1 = value; }
        }
        /// <summary>
        /// Properity for get and set element number2
        /// </summary>
        public UInt16 Elmno2
        {
            get { return elmno2; }
            set { elmno2 = value; }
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
            // Null names count as 0, so a request with unset strings can still be hashed without
            // throwing.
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
            // Hashes are XORed, so equal values cancel. A UInt16 hashes to its own value, so
            // Elmno1 = 3 with Elmno2 = 3 adds 0. Equal requests still get equal hashes.
            return elmno1.GetHashCode() ^ elmno2.GetHashCode() ^ itemNameHash ^ tagNameHash ^ plantNameHash;
        }
        /// <summary>
        /// Equality operator for PdReadReq structure.
        /// </summary>
        /// <param name="arg1"> Left hand side operand.</param>
        /// <param name="arg2"> Right hand side operand.</param>
        /// <retval>true Equal.</retval>
        /// <retval>false Not equal.</retval>
        [return : MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(PdReadReq arg1, PdReadReq arg2)
        {
            // This is the inherited field-by-field ValueType.Equals. Two requests are equal only
            // when all five fields match, with names compared ordinally and null equal only to
            // null.
            return arg1.Equals(arg2);
        }
        /// <summary>
        /// Inequality operator for PdReadReq structure.
        /// </summary>
        /// <param name="arg1"> Left hand side operand.</param>
        /// <param name="arg2"> Right hand side operand.</param>
        /// <retval>true Not equal.</retval>
        /// <retval>false Equal.</retval>
        [return : MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(PdReadReq arg1, PdReadReq arg2)
        {
            return arg1.Equals(arg2) == false;
        }
    }
}
