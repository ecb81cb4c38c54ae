/*
 * Holds a station record made of an 8-byte name buffer and a UInt16 number, and exposes the buffer
 * as a string through DataMarshal. Equality and hashing both use the decoded name plus the number.
 * Records whose buffers are separate arrays with the same content therefore compare and hash
 * alike.
 */
using Microsoft.Win32;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using msclr.interop;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    public struct OdtStnConf
    {
        #region Private Field
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] stnName;            // Station name        byte unit
        private UInt16 stnNo;		        // Station number      WORD unit
        #endregion
 
        #region Public Properties
        public string StnName
        {
            get {
                byte[] internalArray = this.stnName;
                // A default struct has a null buffer that was never set, so this returns null
                // instead of decoding.
                return (internalArray == null) ? null : DataMarshal.ByteArrayToString(internalArray);
            }

            set {
                // Each set makes a fresh buffer because struct copies share the old array and
                // would otherwise all see the change. The length 8 matches SizeConst.
                byte[] internalArray = new byte[8];
                this.stnName = internalArray;                                                               // Internal
                DataMarshal.StringToByteArray(value, internalArray);                                        // External
            }
        }

        public UInt16 StnNo
        {
            get { return this.stnNo; }
            set { this.stnNo = value; }
        }
        #endregion

        #region Override Methods
        public override int GetHashCode()
        {
            return (this.stnNo.GetHashCode() ^
                (this.stnName == null ? 0 : DataMarshal.ByteArrayToString(this.stnName).GetHashCode()));
        }

        /// <summary>
        /// Compares the decoded name, as the hash does, and the station number.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is OdtStnConf))
            {
                return false;
            }
            OdtStnConf other = (OdtStnConf)obj;
            // The names compare as decoded strings, so two unset names (both null) count as equal.
            return (this.StnName == other.StnName && this.stnNo == other.stnNo);
        }

        /// <summary>
        /// U1 marshals the result as a one-byte bool, and both operators box their arguments
        /// through Equals.
        /// </summary>
        [return : MarshalAs(UnmanagedType.U1)]
        public static bool operator == (OdtStnConf arg1, OdtStnConf arg2)
        {
            return (arg1.Equals(arg2));
        }

        [return : MarshalAs(UnmanagedType.U1)]
        public static bool operator != (OdtStnConf arg1, OdtStnConf arg2)
        {
            return (! (arg1.Equals(arg2)));
        }
        #endregion Override Methods
    }
}
