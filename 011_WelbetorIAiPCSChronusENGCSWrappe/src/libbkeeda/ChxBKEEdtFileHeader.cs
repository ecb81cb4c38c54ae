/*
 * Mirrors a fixed-layout file header for marshaling: byte arrays for names and file type, creation
 * and modification revision bytes, an item count, two time values and 28 content entries. Each
 * byte-array property returns a fresh copy and stores a fresh copy that is zero-padded or cut to
 * the marshaled length, so stored arrays keep their sizes. Contents is the one array handed over
 * by reference, and equality uses the default value-type Equals.
 */
using System;
using System.Runtime.InteropServices;

namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda
{
    public struct ChxBKEEdtFileHeader
    {
        /// <summary>
        /// The FileName setter keeps this at exactly the 12 bytes marshaling expects.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        internal byte[] fileName;

        private uint editorID;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] proName;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] hostName;

        /// <summary>
        /// The creation version is stored as three bytes, sub-revision first, then a reserved byte;
        /// the modify group below has the same four-byte shape.
        /// </summary>
        private byte createSubRevision;

        private byte createRevision;

        private byte createVersion;

        private byte reserved1;

        private byte modifySubRevision;

        private byte modifyRevision;

        private byte modifyVersion;

        private byte reserved2;

        /// <summary>
        /// This byte and the three reserved bytes fill offsets 40 to 43, after 40 bytes of names,
        /// id and revision bytes, which places itemNumber at marshaled offset 44.
        /// </summary>
        private byte fileFormatRevision;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        internal byte[] reserved3;

        private uint itemNumber;

        private uint createTime;

        private uint modifyTime;

        /// <summary>
        /// Marshaled at offset 56, after itemNumber, createTime and modifyTime at 44, 48 and 52.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        internal byte[] fileType;

        /// <summary>
        /// At 16 bytes per entry, these 28 entries fill offsets 64 to 511, making the marshaled
        /// header 512 bytes; the Contents setter stores any array it gets, so callers must supply
        /// exactly 28 entries.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 28)]
        internal ChxBKEEdtContents[] contents;

        public byte[] FileName
        {
            get
            {
                // Throws when fileName is null, as in a default header, so FileName must be set or
                // the struct filled from native data first.
                int i;
                byte[] array = new byte[12];
                for (i = 0; i < 12; i++)
                {
                    array[i] = fileName[i];
                }
                return array;
            }
            set
            {
                int i;
                fileName = new byte[12];
                if (value != null)
                {
                    // A 5-byte name becomes those 5 bytes plus 7 zeros, and a 20-byte name keeps
                    // only its first 12.
                    int count = Math.Min(value.Length, 12);
                    for (i = 0; i < count; i++)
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
                return editorID;
            }
            set
            {
                editorID = value;
            }
        }

        public byte[] ProName
        {
            get
            {
                int i;
                // Same copy-out rule as FileName, over 8 bytes.
                byte[] array = new byte[8];
                for (i = 0; i < 8; i++)
                {
                    array[i] = proName[i];
                }
                return array;
            }
            set
            {
                int i;
                proName = new byte[8];
                if (value != null)
                {
                    // Pads or truncates to 8 bytes; null yields 8 zero bytes.
                    int count = Math.Min(value.Length, 8);
                    for (i = 0; i < count; i++)
                    {
                        proName[i] = value[i];
                    }
                }
            }
        }

        public byte[] HostName
        {
            get
            {
                int i;
                byte[] array = new byte[8];
                for (i = 0; i < 8; i++)
                {
                    array[i] = hostName[i];
                }
                return array;
            }
            set
            {
                int i;
                // Always replaced by a new 8-byte array, so the array the caller passed in is
                // never aliased.
                hostName = new byte[8];
                if (value != null)
                {
                    int count = Math.Min(value.Length, 8);
                    for (i = 0; i < count; i++)
                    {
                        hostName[i] = value[i];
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

        public byte[] Reserved3
        {
            get
            {
                int i;
                // Copies out all 3 reserved bytes; throws if reserved3 is still null.
                byte[] array = new byte[3];
                for (i = 0; i < 3; i++)
                {
                    array[i] = reserved3[i];
                }
                return array;
            }
            set
            {
                int i;
                reserved3 = new byte[3];
                if (value != null)
                {
                    // Keeps reserved3 at 3 bytes, zero-padding shorter input.
                    int count = Math.Min(value.Length, 3);
                    for (i = 0; i < count; i++)
                    {
                        reserved3[i] = value[i];
                    }
                }
            }
        }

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

        public byte[] FileType
        {
            get
            {
                int i;
                byte[] array = new byte[8];
                for (i = 0; i < 8; i++)
                {
                    array[i] = fileType[i];
                }
                return array;
            }
            set
            {
                int i;
                fileType = new byte[8];
                if (value != null)
                {
                    // Same rule as the other name fields: at most 8 bytes are copied, and the rest
                    // stay zero.
                    int count = Math.Min(value.Length, 8);
                    for (i = 0; i < count; i++)
                    {
                        fileType[i] = value[i];
                    }
                }
            }
        }

        public ChxBKEEdtContents[] Contents
        {
            get
            {
                // Returns the stored array itself, so assigning to an entry through it, such as
                // Contents[0].Offset = 4, changes this header too.
                return contents;
            }
            set
            {
                contents = value;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(ChxBKEEdtFileHeader arg1, ChxBKEEdtFileHeader arg2)
        {
            // Default value-type Equals compares each field and compares arrays by reference, so
            // two headers holding equal bytes in separate arrays compare unequal.
            return arg1.Equals(arg2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(ChxBKEEdtFileHeader arg1, ChxBKEEdtFileHeader arg2)
        {
            return arg1.Equals(arg2) ? false : true;
        }
    }
}
