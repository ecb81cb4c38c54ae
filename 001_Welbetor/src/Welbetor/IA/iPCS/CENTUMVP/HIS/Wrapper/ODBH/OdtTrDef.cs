using Microsoft.Win32;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using msclr.interop;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    /// <summary>
    /// Trend recording definition. Unlike the other structs, the station name is a managed string
    /// here, not a fixed byte array.
    /// </summary>
    public struct OdtTrDef
    {
        #region Private Field
        // Data gathering plant name
        private string gatherStnName;
        // Block number in data gathering plant
        private UInt16 blockNoInStn;       // 2byte WORD unit
        // Number of pages
        private byte numberPage;           // 1byte byte unit
        // The number of terms pen per the page
        private byte numberPenInPage;      // 1byte byte unit
        // Trend pattern
        private byte trendType;            // 1byte byte unit
        // Pattern of acquisition
        private byte gatherType;           // 1byte byte unit
        // It can exist in a copy of setting information in ODB. (connected to ODB)
        private byte batchProc;            // 1byte byte unit
        // Batch process reference mode
        private byte batchRef;             // 1byte byte unit
        // Data acquisition interval
        private UInt32 gatherPeriod;       // 4byte DWORD unit
        // Numerical value of intervals acquired
        private UInt32 numberSample;       // 4byte DWORD unit
        // Remains (aligner)
        private UInt32 aux24;              // 4byte DWORD unit
        // Remains (aligner)
        private UInt32 aux28;              // 4byte DWORD unit
        #endregion Private Field
 
        #region Public Properties
        /// <summary>
        /// When set, a value longer than 8 characters is not truncated but stored as an empty
        /// string. The length of a null value is read without a check, which throws
        /// NullReferenceException. Example: "ABCDEFGHI" with 9 characters becomes "".
        /// </summary>
        public string GatherStnName
        {
            get { return this.gatherStnName; }
            set { this.gatherStnName = string.Empty;
            // 8 matches the 8-byte station name used elsewhere; the check counts characters, not
            // encoded bytes.
            if(value.Length <=8 )
                {
                    this.gatherStnName = value;
                }
            }
        }

        public UInt16 BlockNoInStn
        {
            get { return this.blockNoInStn; }
            set { this.blockNoInStn = value; }
        }

        public byte NumberPage
        {
            get { return this.numberPage; }
            set { this.numberPage = value; }
        }

        public byte NumberPenInPage
        {
            get { return this.numberPenInPage; }
            set { this.numberPenInPage = value; }
        }

        public byte TrendType
        {
            get { return this.trendType; }
            set { this.trendType = value; }        
        }

        public byte GatherType
        {
            get { return this.gatherType; }
            set { this.gatherType = value; }
        }

        public byte BatchProc
        {
            get { return this.batchProc; }
            set { this.batchProc = value; }
        }

        public byte BatchRef
        {
            get { return this.batchRef; }
            set { this.batchRef = value; }
        }

        public UInt32 GatherPeriod
        {
            get { return this.gatherPeriod; }
            set { this.gatherPeriod = value; }
        }

        public UInt32 NumberSample
        {
            get { return this.numberSample; }
            set { this.numberSample = value; }
        }

        /// <summary>
        /// The aligner fields are included in the hash, so they should be kept at a known value,
        /// such as zero, for equal definitions to hash alike.
        /// </summary>
        public UInt32 Aux24
        {
            get { return this.aux24; }
            set { this.aux24 = value; }
        }

        public UInt32 Aux28
        {
            get { return this.aux28; }
            set { this.aux28 = value; }
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// The station name is hashed as a string; null gives 0, the same as several zero numeric
        /// fields.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.aux24.GetHashCode() ^
                this.aux28.GetHashCode() ^ this.batchProc.GetHashCode() ^ this.batchRef.GetHashCode() ^ this.blockNoInStn.GetHashCode() ^
                this.gatherPeriod.GetHashCode() ^ this.gatherType.GetHashCode() ^ this.numberPage.GetHashCode() ^ this.numberPenInPage.GetHashCode() ^
                this.numberSample.GetHashCode() ^ this.trendType.GetHashCode() ^
                (this.gatherStnName == null ? 0 : this.gatherStnName.GetHashCode()));
        }

        /// <summary>
        /// Returns a one-byte bool for native callers, defined through Equals.
        /// </summary>
        [return : MarshalAs(UnmanagedType.U1)]
        public static bool operator == (OdtTrDef arg1, OdtTrDef arg2)
        {
            return (arg1.Equals(arg2));
        }

        [return : MarshalAs(UnmanagedType.U1)]
        public static bool operator != (OdtTrDef arg1, OdtTrDef arg2)
        {
            return (! (arg1.Equals(arg2)));
        }
        #endregion Override Methods
    }
}    
namespace msclr.interop
{
    // Marshaling context that owns the native copy of the trend definition
    internal class TrDefHandle : context_node_base, IDisposable
    {
        private unsafe _OdtTrDef* toPtr;

        private unsafe void ResetOdtTrDef()
        {
            _OdtTrDef* ptr = toPtr;

            if (ptr != null)
            {
                // 32 bytes is the size of the native definition record: 24 bytes of data plus
                // aux24 and aux28.
                Module1.delete((void*)ptr, 32u);
                toPtr = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            ResetOdtTrDef();
        }

        /// <summary>
        /// Frees the native copy and then suppresses finalization; safe to call more than once.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
