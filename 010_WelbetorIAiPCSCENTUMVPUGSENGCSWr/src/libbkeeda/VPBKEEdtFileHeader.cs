/*
 * Holds a fixed-size header made of several fixed-length byte arrays, single-byte and uint fields,
 * and a table of 28 VPBKEEdtContents entries. With sequential marshaling the fields fill 64 bytes
 * (12 + 4 + 8 + 8 + 4 + 4 + 1 + 3 + 4 + 4 + 4 + 8) and the table takes 28 × 16 = 448 bytes, 512 in
 * all. Each byte-array property copies data in and out at a fixed length, while Contents hands
 * over its array as it is. == and != rely on ValueType.Equals, which compares every array field by
 * reference.
 */
#pragma warning disable CS0660
#pragma warning disable CS0661

using System;
using Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda
{
    public struct VPBKEEdtFileHeader
    {
        /// <summary>
        /// Marshaled inline as exactly 12 bytes at offset 0. editorID follows at offset 12, so
        /// proName starts at 16 and hostName at 24.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        internal byte[] fileName;

        uint editorID;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] proName;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] hostName;

        byte createSubRevision;

        byte createRevision;

        byte createVersion;

        byte reserved1;

        byte modifySubRevision;

        byte modifyRevision;

        byte modifyVersion;

        byte reserved2;

        byte fileFormatRevision;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        internal byte[] reserved3;

        uint itemNumber;

        uint createTime;

        uint modifyTime;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] fileType;

        /// <summary>
        /// Marshaled inline as 28 entries of 16 bytes each, starting at offset 64.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
        internal VPBKEEdtContents[] contents;

        /// <summary>
        /// Reading throws on a default struct, where fileName is null. Each read returns a new
        /// 12-byte copy.
        /// </summary>
        public byte[] FileName
        {
            get
            {
                int index = 0;
                byte[] array = new byte[12];
                do
                {
                    array[index] = fileName[index];
                    index++;
                }
                while (index < 12);
                return array;
            }
            set
            {
                // The setter always replaces the array. Null stores 12 zeros, a 15-byte value
                // keeps its first 12, and the 3 bytes of "ABC" are followed by 9 zeros.
                fileName = new byte[12];
                if (value != null)
                {
                    int count = Math.Min(value.Length, 12);
                    int index = 0;
                    // This check keeps an empty array out of the do-while, which would otherwise
                    // read value[0] and throw.
                    if (index < count)
                    {
                        do
                        {
                            fileName[index] = value[index];
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        public uint EditorID
        {
            get
            {
                return editorID;
            }
            set
            {
                editorID = value;
            }
        }

        /// <summary>
        /// Follows the same copy rules as FileName with a length of 8. Reads need the field to be
        /// set first, and writes pad or cut the value to 8 bytes.
        /// </summary>
        public byte[] ProName
        {
            get
            {
                int index = 0;
                byte[] array = new byte[8];
                do
                {
                    array[index] = proName[index];
                    index++;
                }
                while (index < 8);
                return array;
            }
            set
            {
                proName = new byte[8];
                if (value != null)
                {
                    int count = Math.Min(value.Length, 8);
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            proName[index] = value[index];
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Same as ProName: 8 bytes, copied in and out.
        /// </summary>
        public byte[] HostName
        {
            get
            {
                int index = 0;
                byte[] array = new byte[8];
                do
                {
                    array[index] = hostName[index];
                    index++;
                }
                while (index < 8);
                return array;
            }
            set
            {
                hostName = new byte[8];
                if (value != null)
                {
                    int count = Math.Min(value.Length, 8);
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            hostName[index] = value[index];
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// The eight single bytes from here through Reserved2 sit at offsets 32 to 39, with
        /// reserved1 at 35 and reserved2 at 39. Each is stored as given, with no range check.
        /// </summary>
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

        /// <summary>
        /// fileFormatRevision at offset 40 is followed directly by the 3 reserved3 bytes at 41 to
        /// 43, which bring itemNumber to offset 44.
        /// </summary>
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
        /// Copies with a length of 3, so setting {9} stores {9,0,0}.
        /// </summary>
        public byte[] Reserved3
        {
            get
            {
                int index = 0;
                byte[] array = new byte[3];
                do
                {
                    array[index] = reserved3[index];
                    index++;
                }
                while (index < 3);
                return array;
            }
            set
            {
                reserved3 = new byte[3];
                if (value != null)
                {
                    int count = Math.Min(value.Length, 3);
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            reserved3[index] = value[index];
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Stored as given; nothing here ties it to Contents or to that array's length.
        /// </summary>
        public uint ItemNumber
        {
            get
            {
                return itemNumber;
            }
            set
            {
                itemNumber = value;
            }
        }

        /// <summary>
        /// createTime and modifyTime, at offsets 48 and 52, are raw uint values with no conversion.
        /// </summary>
        public uint CreateTime
        {
            get
            {
                return createTime;
            }
            set
            {
                createTime = value;
            }
        }

        public uint ModifyTime
        {
            get
            {
                return modifyTime;
            }
            set
            {
                modifyTime = value;
            }
        }

        /// <summary>
        /// Follows the same copy rules with a length of 8. The field sits at offsets 56 to 63, just
        /// before the table.
        /// </summary>
        public byte[] FileType
        {
            get
            {
                int index = 0;
                byte[] array = new byte[8];
                do
                {
                    array[index] = fileType[index];
                    index++;
                }
                while (index < 8);
                return array;
            }
            set
            {
                fileType = new byte[8];
                if (value != null)
                {
                    int count = Math.Min(value.Length, 8);
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            fileType[index] = value[index];
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the byte-array properties, this stores and returns the caller's array itself.
        /// Edits through either reference, including setting an entry's Item in place, change this
        /// header, and the array length is not adjusted to 28.
        /// </summary>
        public VPBKEEdtContents[] Contents
        {
            get
            {
                return contents;
            }
            set
            {
                contents = value;
            }
        }

        /// <summary>
        /// Array fields compare by reference, so a struct copy equals its source. Two headers
        /// filled through the setters with identical bytes still compare unequal, because each set
        /// makes new arrays.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(VPBKEEdtFileHeader arg1, VPBKEEdtFileHeader arg2)
        {
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Returns exactly the negation of ==.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(VPBKEEdtFileHeader arg1, VPBKEEdtFileHeader arg2)
        {
            return arg1.Equals(arg2) == false;
        }
    }
}
