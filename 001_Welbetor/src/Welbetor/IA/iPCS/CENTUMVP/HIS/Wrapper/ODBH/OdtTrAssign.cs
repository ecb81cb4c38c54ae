/*
 * Holds a fixed-layout record of three text buffers (8, 16 and 8 bytes) and eight numeric fields.
 * The buffers are exposed as strings through DataMarshal, and each setter rebuilds its array at
 * the SizeConst length so marshaling always sees a full-size buffer. GetHashCode and Equals treat
 * the text by decoded content and the other fields by value, so equal records hash alike.
 * TrAssignHandle holds a pointer to a native copy of the record, takes it in its constructor and
 * frees it on Dispose.
 */
using Microsoft.Win32;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;
using msclr.interop;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH
{
    public struct OdtTrAssign
    {
        #region Private Field
        // Gathering plant name
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        private byte[] assignPlant;        // 8byte         byte unit
        // Gathering tag name
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        private byte[] assignTag;          // 16byte        byte unit
        // Gathering item name
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] 
	    private byte[] assignItem;         // 8byte         byte unit
        /// <summary>
        /// After the 32 text bytes come two UInt16 fields (4 bytes), two floats (8 bytes) and four
        /// single bytes (4 bytes), 48 in all, which is the size TrAssignHandle frees. Keep both in
        /// step if the layout changes.
        /// </summary>
        private UInt16 array1;
        private UInt16 array2;
        private float trDispHigh;          // 4byte         float unit
        private float trDispLow;           // 4byte         float unit
        private byte trDispDP;             // 1byte         byte unit
        private byte trDispForm;           // 1byte         byte unit
        private byte assignType;           // 1byte         byte unit
        private byte trExtFunc;            // 1byte         byte unit
        #endregion Private Field

        #region Public Properties
        // Gathering plant name
        public string AssignPlant
        {
            // A default struct has a null buffer, so the getter returns null rather than decoding.
            get {
                byte[] internalArray = this.assignPlant;
                return (internalArray == null) ? null : DataMarshal.ByteArrayToString(internalArray);
            }

            // Each set allocates a fresh 8-byte buffer instead of writing into the old one,
            // because struct copies share the array reference. Reusing it would change every copy
            // at once.
            set {
                byte[] internalArray = new byte[8];
                this.assignPlant = internalArray;                                                               // Internal
                DataMarshal.StringToByteArray(value, internalArray);                                            // External
            }
        }

        // Gathering tag name
        public string AssignTag
        {
            get {
                byte[] internalArray = this.assignTag;
                return (internalArray == null) ? null : DataMarshal.ByteArrayToString(internalArray);
            }

            // The same pattern applies here with a 16-byte buffer, matching this field's
            // SizeConst.
            set {
                byte[] internalArray = new byte[16];
                this.assignTag = internalArray;                                                                // Internal
                DataMarshal.StringToByteArray(value, internalArray);                                           // External
            }
        }

        // Gathering item name
        public string AssignItem
        {
            get {
                byte[] internalArray = this.assignItem;
                return (internalArray == null) ? null : DataMarshal.ByteArrayToString(internalArray);
            }

            set {
                byte[] internalArray = new byte[8];
                this.assignItem = internalArray;                                                              // Internal
                DataMarshal.StringToByteArray(value, internalArray);                                          // External
            }
        }

        public UInt16 Array1
        {
            get { return this.array1; }
            set { this.array1 = value; }
        }

        public UInt16 Array2
        {
            get { return this.array2; }
            set { this.array2 = value; }
        }

        public float TrDispHigh
        {
            get { return this.trDispHigh; }
            set { this.trDispHigh = value; }
        }

        public float TrDispLow
        {
            get { return this.trDispLow; }
            set { this.trDispLow = value; }
        }

        public byte TrDispDP
        {
            get { return this.trDispDP; }
            set { this.trDispDP = value; }
        }

        public byte TrDispForm
        {
            get { return this.trDispForm; }
            set { this.trDispForm = value; }
        }

        public byte AssignType
        {
            get { return this.assignType; }
            set { this.assignType = value; }
        }

        public byte TrExtFunc
        {
            get { return this.trExtFunc; }
            set { this.trExtFunc = value; }      
        }
        #endregion Public Properties


        #region Override Methods
        /// <summary>
        /// The text is hashed as decoded strings, so buffers that are separate arrays with the same
        /// content give the same hash, as Equals requires. A null buffer contributes 0.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.array1.GetHashCode() ^
                this.array2.GetHashCode() ^ this.assignType.GetHashCode() ^ this.trDispDP.GetHashCode() ^ this.trDispForm.GetHashCode() ^
                this.trDispHigh.GetHashCode() ^ this.trDispLow.GetHashCode() ^ this.trExtFunc.GetHashCode() ^
                (this.assignItem == null ? 0 : DataMarshal.ByteArrayToString(this.assignItem).GetHashCode()) ^
                (this.assignPlant== null ? 0 : DataMarshal.ByteArrayToString(this.assignPlant).GetHashCode()) ^
                (this.assignTag == null ? 0 : DataMarshal.ByteArrayToString(this.assignTag).GetHashCode()));
        }

        /// <summary>
        /// Compares the text by content, as GetHashCode does; the copy then takes these arrays, so
        /// ValueType.Equals compares the other fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is OdtTrAssign))
            {
                return false;
            }
            // Unboxing makes other a local copy, so the array assignments below never alter the
            // caller's boxed object.
            OdtTrAssign other = (OdtTrAssign)obj;
            // Comparing decoded strings rather than array references mirrors GetHashCode. Any text
            // mismatch returns false before ValueType.Equals runs.
            if (this.AssignPlant != other.AssignPlant || this.AssignTag != other.AssignTag || this.AssignItem != other.AssignItem)
            {
                return false;
            }
            other.assignPlant = this.assignPlant;
            other.assignTag = this.assignTag;
            other.assignItem = this.assignItem;
            return base.Equals(other);
        }

        /// <summary>
        /// U1 gives native callers a one-byte bool, and both operators box their arguments through
        /// Equals.
        /// </summary>
        [return : MarshalAs(UnmanagedType.U1)]
        public static bool operator == (OdtTrAssign arg1, OdtTrAssign arg2)
        {
            return (arg1.Equals(arg2));
        }

        [return : MarshalAs(UnmanagedType.U1)]
        public static bool operator != (OdtTrAssign arg1, OdtTrAssign arg2)
        {
            return (! (arg1.Equals(arg2)));
        }
        #endregion Override Methods
    }
}    
namespace msclr.interop
{
    // Marshaling context that owns the native copy of the trend assignment
    internal class TrAssignHandle : context_node_base, IDisposable
    {
        /// <summary>
        /// This is the native pointer owned by the handle, and it becomes null once freed.
        /// </summary>
        private unsafe _OdtTrAssign* toPtr;

        /// <summary>
        /// The handle takes the pointer as given, and from then on Dispose frees it.
        /// </summary>
        internal unsafe TrAssignHandle(_OdtTrAssign* toPtr)
        {
            this.toPtr = toPtr;
        }

        private unsafe void ResetOdtTrAssign()
        {
            _OdtTrAssign* ptr = toPtr;

            if (ptr != null)
            {
                // The size 48 equals the byte total of OdtTrAssign's fields.
                Module1.delete((void*)ptr, 48u);
                // Clearing the pointer makes a second Dispose a no-op instead of a double free.
                toPtr = null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            ResetOdtTrAssign();
        }

        public void Dispose()
        {
            // Dispose(bool) ignores its flag, so every path frees the native copy;
            // SuppressFinalize then tells the GC to skip finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
