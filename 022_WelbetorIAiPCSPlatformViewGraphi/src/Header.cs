/*
 * Fixed-layout file header that records format sizes, culture and the offset and size of each
 * section of a binary document. Read and Write use the same field order and widths, so the two
 * must be changed together. Written field by field, the header takes 2+4+2+2+4+1+2+2 bytes plus
 * six 4-byte section fields, 43 in total, which matches the HeaderSize default. The section
 * offsets and sizes start at zero and are filled in by the writer of the file.
 */
using System.IO;
using System.Threading;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    public class Header : IPersistent
    {
        public Header()
        {
            this.Version = 1;
            this.HeaderSize = 43;
            this.ObjectMappingFieldSize = 3;
            this.PropertyMappingFieldSize = 25;
            // The culture is taken from the constructing thread, so a header built on another
            // thread can record a different LCID.
            this.CultureId = Thread.CurrentThread.CurrentCulture.LCID;
            StringTableOffset = 0;
            StringTableSize = 0;
            TypeMappingOffset = 0;
            TypeMappingSize = 0;
            RootObjectOffset = 0;
            RootObjectSize = 0;
        }
        public ushort Version { get; set; }
        public uint HeaderSize { get; set; }
        public ushort ObjectMappingFieldSize { get; set; }
        public ushort PropertyMappingFieldSize { get; set; }
        public int CultureId { get; set; }

        public byte FileContentType { get; set; }

        public ushort PlatformVersion { get; set; }

        public ushort SolutionVersion { get; set;}

        public uint StringTableOffset { get; set; }
        public uint StringTableSize { get; set; }
        public uint TypeMappingOffset { get; set; }
        public uint TypeMappingSize { get; set; }
        public uint RootObjectOffset { get; set; }
        public uint RootObjectSize { get; set; }

        public void Read(BinaryReader reader)
        {
            this.Version = reader.ReadUInt16();
            this.HeaderSize = reader.ReadUInt32();
            this.ObjectMappingFieldSize = reader.ReadUInt16();
            this.PropertyMappingFieldSize = reader.ReadUInt16();
            this.CultureId = reader.ReadInt32();
            this.FileContentType = reader.ReadByte();
            this.PlatformVersion = reader.ReadUInt16();
            this.SolutionVersion = reader.ReadUInt16();
            this.StringTableOffset = reader.ReadUInt32();
            this.StringTableSize = reader.ReadUInt32();
            this.TypeMappingOffset = reader.ReadUInt32();
            this.TypeMappingSize = reader.ReadUInt32();
            this.RootObjectOffset = reader.ReadUInt32();
            this.RootObjectSize = reader.ReadUInt32();

            // When a stored HeaderSize is larger than the bytes just read, the extra bytes are
            // skipped. The seek is absolute from the stream start, so the header is assumed to
            // begin at offset 0.
            if (reader.BaseStream.Position < this.HeaderSize)
            {
                reader.BaseStream.Seek(this.HeaderSize, System.IO.SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// No padding is written, so the bytes emitted equal 43 regardless of HeaderSize.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write(this.Version);
            writer.Write(this.HeaderSize);
            writer.Write(this.ObjectMappingFieldSize);
            writer.Write(this.PropertyMappingFieldSize);
            writer.Write(this.CultureId);
            writer.Write(this.FileContentType);
            writer.Write(this.PlatformVersion);
            writer.Write(this.SolutionVersion);
            writer.Write(StringTableOffset);
            writer.Write(StringTableSize);
            writer.Write(TypeMappingOffset);
            writer.Write(TypeMappingSize);
            writer.Write(RootObjectOffset);
            writer.Write(RootObjectSize);

        }
    }
}
