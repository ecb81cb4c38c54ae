using System;
using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    /// <summary>
    /// PersistentObject represents the actual serailized file format
    /// </summary>
    public class PersistentObject : IPersistent, IMediator
    {
        /// <summary>
        /// The header
        /// </summary>
        private Header _header;

        /// <summary>
        /// Private members of the PersistentObject
        /// </summary>
        private StringTable _strings;
       
        /// <summary>
        /// This stays null until CreateRootObject or Read runs, so Write needs one of them called
        /// first.
        /// </summary>
        private ObjectMapping _root;
        private TypeTableMapping _customTypeMapping;

        /// <summary>
        /// Indicates whether writing is allowed
        /// </summary>
        private bool canSave = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="PersistentObject"/> class.
        /// </summary>
        public PersistentObject()
        {
            _header = new Header();
            _strings = new StringTable();
            _customTypeMapping = new TypeTableMapping();
        }

        /// <summary>
        /// Gets the header.
        /// </summary>
        public Header Header
        {
            get
            {
                return _header;
            }
        }

        /// <summary>
        /// Gets the root.
        /// </summary>
        public ObjectMapping Root
        {
            get
            {
                return _root;
            }
        }

        /// <summary>
        /// Gets the custom types.
        /// </summary>
        internal TypeTableMapping CustomTypes
        {
            get
            {
                return _customTypeMapping;
            }
        }

        /// <summary>
        /// Gets the strings.
        /// </summary>
        internal StringTable Strings
        {
            get
            {
                return _strings;
            }
        }

        /// <summary>
        /// Creates the root object.
        /// </summary>
        /// <returns>The Root Objecs.</returns>
        public ObjectMapping CreateRootObject()
        {
            // The root has no parent property; giving it this object as mediator lets every child
            // reach the shared string and type tables.
            _root = new ObjectMapping(null);
            _root.Mediator = this;
            return _root;
        }

        /// <summary>
        /// Reads the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void Read(BinaryReader reader)
        {
            // The sections are read in file order; the string table has to be loaded before the
            // root, because property reads resolve string ids straight away.
            _header.Read(reader);
            _strings.Read(reader);
            _customTypeMapping.Read(reader);
            // Read replaces any existing root with a new one.
            CreateRootObject();
            // Once a file is read the string table is read-only, so later Write calls fail in
            // VerifyWritingAccess.
            _root.Read(reader);
            // After reading flag serialize/serialization to false
            canSave = false;
        }

        /// <summary>
        /// Writes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Write(BinaryWriter writer)
        {
            // This refuses to write an object that came from Read.
            VerifyWritingAccess();

            // First write header
            _header.Write(writer);

            // Write strings
            long stringTableOffset = writer.BaseStream.Position;
            // Strings are written before the objects, so ids handed out during a later write would
            // not appear in the file.
            _strings.Write(writer);
            long stringTableSize = writer.BaseStream.Position - stringTableOffset;

            // Write Types Starting Offset
            long typeTableOffset = writer.BaseStream.Position;
            _customTypeMapping.Write(writer);
            long typeTableSize = writer.BaseStream.Position - typeTableOffset;
            // Write Objects
            // Write Root
            long rootObjectOffset = writer.BaseStream.Position;
            // Root must have been created, otherwise this throws a NullReferenceException.
            Root.Write(writer);
            long rootObjectSize = writer.BaseStream.Position - rootObjectOffset;

            // Update Header
            _header.RootObjectOffset = (uint)rootObjectOffset;
            _header.RootObjectSize = (uint)rootObjectSize;

            _header.StringTableOffset = (uint)stringTableOffset;
            _header.StringTableSize = (uint)stringTableSize;

            _header.TypeMappingOffset = (uint)typeTableOffset;
            _header.TypeMappingSize = (uint)typeTableSize;
            // Re-Write header
            writer.BaseStream.Seek(0, SeekOrigin.Begin);
            _header.Write(writer);
        }

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <param name="stringId">The string id.</param>
        /// <returns>The Actual String.</returns>
        public string GetString(int stringId)
        {
            return _strings.GetString(stringId);
        }

        /// <summary>
        /// Adds the string.
        /// </summary>
        /// <param name="stringValue">The string value.</param>
        /// <returns>The StringId.</returns>
        public int AddString(string stringValue)
        {
            return _strings.AddString(stringValue);
        }

        /// <summary>
        /// Removes the string.
        /// </summary>
        /// <param name="stringValue">The string value.</param>
        public void RemoveString(string stringValue)
        {
            _strings.RemoveString(stringValue);
        }

        /// <summary>
        /// Increments the string usage counter.
        /// </summary>
        /// <param name="stringId">The string id.</param>
        public void IncrementStringUsage(int stringId)
        {
            // An id of -1 means no string and is skipped.
            if (stringId != -1)
            {
                _strings.IncrementCounterUsage(stringId);
            }
        }

        /// <summary>
        /// Gets the PlatformVersion.
        /// </summary>
        /// <returns>Combination of 2 short to form a Version Number.</returns>
        public ushort GetPlatformVersion()
        {
            return _header.PlatformVersion;
        }

        /// <summary>
        /// Gets the solution version.
        /// </summary>
        /// <returns></returns>
        public ushort GetSolutionVersion()
        {
            return _header.SolutionVersion;
        }

        /// <summary>
        /// Gets the Format Version.
        /// </summary>
        /// <returns>This Format Version.</returns>
        public ushort GetVersion()
        {
            return _header.Version;
        }

        /// <summary>
        /// Gets the HeaderSize.
        /// </summary>
        /// <returns>The Header Size.</returns>
        public uint GetHeaderSize()
        {
            return _header.HeaderSize;
        }

        /// <summary>
        /// Gets the size of the object mapping field.
        /// </summary>
        /// <returns>Read</returns>
        public ushort GetObjectMappingFieldSize()
        {
            return _header.ObjectMappingFieldSize;
        }

        /// <summary>
        /// Gets the size of the property mapping field.
        /// </summary>
        /// <returns>Read</returns>
        public ushort GetPropertyMappingFieldSize()
        {
            return _header.PropertyMappingFieldSize;
        }

        /// <summary>
        /// Gets the culture id.
        /// </summary>
        /// <returns>The Culture HashCode.</returns>
        public int GetCultureId()
        {
            return _header.CultureId;
        }

        /// <summary>
        /// Gets the type of the file content.
        /// </summary>
        /// <returns>The actual type of the content serialized.</returns>
        public byte GetFileContentType()
        {
            return _header.FileContentType;
        }

        /// <summary>
        /// Gets the string table offset.
        /// </summary>
        /// <returns>The Actual Offset.</returns>
        public uint GetStringTableOffset()
        {
            return _header.StringTableOffset;
        }

        /// <summary>
        /// Gets the size of the string table.
        /// </summary>
        /// <returns>The Actual Size.</returns>
        public uint GetStringTableSize()
        {
            return _header.StringTableSize;
        }

        /// <summary>
        /// Gets the type mapping offset.
        /// </summary>
        /// <returns>the actual Offest.</returns>
        public uint GetTypeMappingOffset()
        {
            return _header.TypeMappingOffset;
        }

        /// <summary>
        /// Gets the size of the type mapping.
        /// </summary>
        /// <returns>The actual size.</returns>
        public uint GetTypeMappingSize()
        {
            return _header.TypeMappingSize;
        }

        /// <summary>
        /// Gets the root object offset.
        /// </summary>
        /// <returns>The Actual Offset.</returns>
        public uint GetRootObjectOffset()
        {
            return _header.RootObjectOffset;
        }

        /// <summary>
        /// Gets the size of the root object.
        /// </summary>
        /// <returns>The Actual Size.</returns>
        public uint GetRootObjectSize()
        {
            return _header.RootObjectSize;
        }

        /// <summary>
        /// Determines whether [contains custom type] [the specified value id].
        /// </summary>
        /// <param name="valueId">The value id.</param>
        /// <param name="objectTypeId">The object type id.</param>
        /// <returns>
        ///   <c>true</c> if [has type] [the specified value id]; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsCustomType(int valueId, out ushort objectTypeId)
        {
            return _customTypeMapping.ContainsCustomType(valueId, out objectTypeId);
        }

        /// <summary>
        /// Adds the type.
        /// </summary>
        /// <param name="valueId">The value id.</param>
        /// <returns>The Next Id,</returns>
        public ushort AddCustomType(int valueId)
        {
            return _customTypeMapping.AddCustomType(valueId);
        }

        /// <summary>
        /// Gets the type name from object id.
        /// </summary>
        /// <param name="objectId">The id.</param>
        /// <returns>The Actual String.</returns>
        public int GetCustomTypeName(ushort objectId)
        {
            return _customTypeMapping.GetCustomTypeName(objectId);
        }

        /// <summary>
        /// Ensures that while serializing no modification to the persistence is made.
        /// </summary>
        public void VerifyWritingAccess()
        {
            if (!canSave)
            {
                throw new SerializationException("Serialization is not allowed");
            }
        }
    }
}
