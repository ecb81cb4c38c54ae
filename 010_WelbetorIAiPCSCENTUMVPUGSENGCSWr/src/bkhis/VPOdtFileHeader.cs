/*
 * Defines a value type that mirrors a fixed-size binary header so it can be marshaled to and from
 * unmanaged memory. Field order and the ByValArray sizes fix the byte layout, so reordering or
 * resizing a field changes the binary format. The byte-array properties copy data in and out.
 * Their setters always leave a buffer of exactly the declared length, padded with zeros or
 * truncated. A default instance has null array fields, so an array getter only works after its
 * setter has run or the marshaler has filled the struct.
 */
using System;
using System.Runtime.InteropServices;

using CS = Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.bkhis;
using HIS = Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.InnerCommon;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.bkhis
{
    #region 構造体

    /// <summary>
    /// As a C# struct with no explicit layout attribute, it uses sequential layout, so the
    /// marshaler writes the fields in declaration order.
    /// </summary>
    public struct VPOdtFileHeader
    {

        #region [ 定数 ]

        /// <summary>
        /// These lengths are shared by the MarshalAs SizeConst values and the property copy loops,
        /// so a change here changes both the binary layout and the copy width.
        /// </summary>
        private const int FileNameSize = 12;
        private const int ProNameSize = 8;
        private const int StnNameSize = 8;
        private const int Reserved3Size = 3;
        private const int FileTypeSize = 8;
        private const int ContentsSize = 28;

        #endregion

        #region [ フィールド ]

        /// <summary>
        /// ByValArray stores the array inline in the native layout as exactly FileNameSize bytes,
        /// not as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = FileNameSize)]
        internal byte[] fileName;
        private uint editorID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ProNameSize)]
        internal byte[] proName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = StnNameSize)]
        internal byte[] stnName;
        private byte createSubRevision;
        private byte createRevision;
        private byte createVersion;
        private byte reserved1;
        private byte modifySubRevision;
        private byte modifyRevision;
        private byte modifyVersion;
        private byte reserved2;
        private byte fileFormatRevision;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Reserved3Size)]
        internal byte[] reserved3;
        private uint itemNumber;
        private uint srcTime;
        private uint objTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = FileTypeSize)]
        internal byte[] fileType;
        /// <summary>
        /// Holds ContentsSize inline VPOdtContents elements when marshaled. Unlike the byte arrays,
        /// nothing here enforces that length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ContentsSize)]
        private VPOdtContents[] contents;

        #endregion

        #region [ コンストラクタ ]

        //なし

        #endregion

        #region [ プロパティ ]

        public byte[] FileName
        {
            // Returns a fresh copy, so callers cannot change the struct's buffer through the
            // result. It reads all 12 slots, so fileName must already hold at least FileNameSize
            // bytes.
            get
            {
                byte[] result = new byte[FileNameSize];
                for (int i = 0; i < FileNameSize; i++)
                {
                    result[i] = fileName[i];
                }
                return result;
            }
            set
            {
                // A new zeroed buffer is allocated on every set. A 5-byte value fills indexes 0–4
                // and leaves 5–11 as zero. A 20-byte value keeps only its first 12 bytes. A null
                // value yields 12 zero bytes.
                fileName = new byte[FileNameSize];
                if (value != null)
                {
                    int Length = Math.Min(value.Length, FileNameSize);

                    for (int i = 0; i < Length; i++)
                    {
                        fileName[i] = value[i];
                    }
                }
            }
        }

        public uint EditorID
        {
            get
            {
                return this.editorID;
            }
            set
            {
                this.editorID = value;
            }
        }

        /// <summary>
        /// Uses the same copy-out and pad-or-truncate pattern as FileName, with an 8-byte width.
        /// </summary>
        public byte[] ProName
        {
            get
            {
                byte[] result = new byte[ProNameSize];
                for (int i = 0; i < ProNameSize; i++)
                {
                    result[i] = proName[i];
                }
                return result;
            }
            set
            {
                proName = new byte[ProNameSize];
                if (value != null)
                {
                    int Length = Math.Min(value.Length, ProNameSize);

                    for (int i = 0; i < Length; i++)
                    {
                        proName[i] = value[i];
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same pattern as ProName, also 8 bytes wide. For example, a 10-byte value keeps
        /// its first 8 bytes.
        /// </summary>
        public byte[] StnName
        {
            get
            {
                byte[] result = new byte[StnNameSize];
                for (int i = 0; i < StnNameSize; i++)
                {
                    result[i] = stnName[i];
                }
                return result;
            }
            set
            {
                stnName = new byte[StnNameSize];
                if (value != null)
                {
                    int Length = Math.Min(value.Length, StnNameSize);

                    for (int i = 0; i < Length; i++)
                    {
                        stnName[i] = value[i];
                    }
                }
            }
        }

        public byte CreateSubRevision
        {
            get
            {
                return createSubRevision;
            }
            set
            {
                createSubRevision = value;
            }
        }

        public byte CreateRevision
        {
            get
            {
                return createRevision;
            }
            set
            {
                createRevision = value;
            }
        }

        public byte CreateVersion
        {
            get
            {
                return createVersion;
            }
            set
            {
                createVersion = value;
            }
        }

        public byte Reserved1
        {
            get
            {
                return reserved1;
            }
            set
            {
                reserved1 = value;
            }
        }

        public byte ModifySubRevision
        {
            get
            {
                return modifySubRevision;
            }
            set
            {
                modifySubRevision = value;
            }
        }

        public byte ModifyRevision
        {
            get
            {
                return modifyRevision;
            }
            set
            {
                modifyRevision = value;
            }
        }

        public byte ModifyVersion
        {
            get
            {
                return modifyVersion;
            }
            set
            {
                modifyVersion = value;
            }
        }

        public byte Reserved2
        {
            get
            {
                return reserved2;
            }
            set
            {
                reserved2 = value;
            }
        }

        public byte FileFormatRevision
        {
            get
            {
                return fileFormatRevision;
            }
            set
            {
                fileFormatRevision = value;
            }
        }

        /// <summary>
        /// Gives byte access to the 3 reserved bytes that follow fileFormatRevision in the layout.
        /// It uses the same copy and zero-padding rules as the other array properties.
        /// </summary>
        public byte[] Reserved3
        {
            get
            {
                byte[] result = new byte[Reserved3Size];
                for (int i = 0; i < Reserved3Size; i++)
                {
                    result[i] = reserved3[i];
                }
                return result;
            }
            set
            {
                reserved3 = new byte[Reserved3Size];
                if (value != null)
                {
                    int Length = Math.Min(value.Length, Reserved3Size);

                    for (int i = 0; i < Length; i++)
                    {
                        reserved3[i] = value[i];
                    }
                }
            }
        }

        /// <summary>
        /// itemNumber, srcTime and objTime are plain 32-bit values with no conversion or checking
        /// in their accessors.
        /// </summary>
        public uint ItemNumber
        {
            get
            {
                return this.itemNumber;
            }
            set
            {
                this.itemNumber = value;
            }
        }

        public uint SrcTime
        {
            get
            {
                return this.srcTime;
            }
            set
            {
                this.srcTime = value;
            }
        }

        public uint ObjTime
        {
            get
            {
                return this.objTime;
            }
            set
            {
                this.objTime = value;
            }
        }

        /// <summary>
        /// Uses the same pattern with an 8-byte width. Assigning an empty array produces 8 zero
        /// bytes, the same as assigning null.
        /// </summary>
        public byte[] FileType
        {
            get
            {
                byte[] result = new byte[FileTypeSize];
                for (int i = 0; i < FileTypeSize; i++)
                {
                    result[i] = fileType[i];
                }
                return result;
            }
            set
            {
                fileType = new byte[FileTypeSize];
                if (value != null)
                {
                    int Length = Math.Min(value.Length, FileTypeSize);

                    for (int i = 0; i < Length; i++)
                    {
                        fileType[i] = value[i];
                    }
                }
            }
        }

        /// <summary>
        /// Returns and stores the array reference itself, not a copy. Changes to the returned
        /// elements therefore change this header. Because copying the struct copies only the
        /// reference, struct copies share one contents array.
        /// </summary>
        public VPOdtContents[] Contents
        {
            get
            {
                return this.contents;
            }
            set
            {
                this.contents = value;
            }
        }

        /// <summary>
        /// Delegates to Equals. This struct does not override Equals, so the ValueType version
        /// compares fields one by one. Its array fields compare by reference, so two headers
        /// holding identical bytes in separate arrays are not equal.
        /// </summary>
        public static bool operator ==(VPOdtFileHeader arg1, VPOdtFileHeader arg2)
        {
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Defined as the exact negation of ==, so the two operators always give opposite results
        /// for the same pair.
        /// </summary>
        public static bool operator !=(VPOdtFileHeader arg1, VPOdtFileHeader arg2)
        {
            return !arg1.Equals(arg2);
        }

        #endregion

    }

    #endregion

}
