/*
 * Holds one serialized object: its type id, a surrogate flag, and its property mappings. It reads
 * and writes them in binary through an IMediator that owns the shared string and custom type
 * tables. Known types are stored by id alone. Other types are stored by a custom type id, which
 * the mediator maps to a string id and then to the type name. The Mediator must be assigned before
 * CustomTypeName is set or Read is called, because both go through it.
 */
using System;
using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    public class ObjectMapping : IPersistent, IRequireMediator
    {
        #region Fields
        private PropertyMapping _parent;
        private IMediator _mediator;
        private Int32 _customTypeNameId = 1;
        private String _customTypeName = String.Empty;
        #endregion

        #region Constructors
        internal ObjectMapping(PropertyMapping parent)
        {
            ObjectTypeId = 0;
            IsSurrogate = false;
            Properties = new PropertyMappingCollection(this);
            _parent = parent;
        }        
        #endregion

        #region Properties
        public String CustomTypeName
        {
            get
            {
                // Type ids above Int16.MaxValue (32767) are treated as custom types. For example,
                // id 40000 with no cached name resolves the name through the mediator on first
                // access and caches it.
                if (String.IsNullOrEmpty(_customTypeName) && ObjectTypeId > Int16.MaxValue)
                {
                    _customTypeName = Mediator.GetString(_customTypeNameId);
                }
                return _customTypeName;
            }
            set
            {
                var oldCustomTypeString = _customTypeName;
                
                // The comparison is ordinal, so setting the same name again does nothing. A new
                // name is registered in the string table and the old one is released. The custom
                // type for the new name is then reused if the mediator already has one, or created
                // otherwise, and its id becomes ObjectTypeId.
                if (String.Compare(oldCustomTypeString, value, StringComparison.Ordinal) != 0)
                {
                    _customTypeName = value;
                    _customTypeNameId = Mediator.AddString(_customTypeName);
                    Mediator.RemoveString(oldCustomTypeString);
                    UInt16 knownTypeId = 0;
                    if (!Mediator.ContainsCustomType(_customTypeNameId, out knownTypeId))
                    {
                        knownTypeId = Mediator.AddCustomType(_customTypeNameId);
                    }
                    ObjectTypeId = knownTypeId;
                }
            }
        }
        
        public UInt16 ObjectTypeId { get; set; }

        public Boolean IsSurrogate { get; set; }

        public PropertyMappingCollection Properties { get; set; }

        public PropertyMapping Parent
        {
            get
            {
                return _parent;
            }

        }
        #endregion

        #region Methods
        /// <summary>
        /// New property mappings share this object's mediator, so their own reads and writes use
        /// the same tables.
        /// </summary>
        public PropertyMapping CreateProperty()
        {
            var propertyMapping = new PropertyMapping(this);
            propertyMapping.Mediator = Mediator;
            return propertyMapping;
        }

        public void Read(BinaryReader reader)
        {
            long beginPosition = reader.BaseStream.Position;
            // The header has a fixed size given by the mediator. The end position is computed
            // before reading, so the property list always starts at the same offset.
            long endPosition = beginPosition + Mediator.GetObjectMappingFieldSize();

            ObjectTypeId = reader.ReadUInt16();            
            IsSurrogate = reader.ReadBoolean();
            // Only unknown, non-surrogate types carry a custom type name that needs resolving.
            if (!TypeManager.IsKnownType(ObjectTypeId) && !IsSurrogate)
            {
                _customTypeNameId = Mediator.GetCustomTypeName(ObjectTypeId);
                _customTypeName = Mediator.GetString(_customTypeNameId);
            }

            // The reader reads 3 bytes, 2 for the UInt16 and 1 for the Boolean. If the field size
            // is larger, say 8, the stream jumps ahead the remaining 5 bytes before reading
            // properties.
            if (reader.BaseStream.Position < endPosition)
            {
                reader.BaseStream.Seek(endPosition, SeekOrigin.Begin);
            }
            Properties.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            // Writing needs the mediator's permission. Fields are written in the same order Read
            // expects: type id, surrogate flag, then properties.
            Mediator.VerifyWritingAccess();
            writer.Write(ObjectTypeId);
            writer.Write(IsSurrogate);
            Properties.Write(writer);
        }

        public IMediator Mediator
        {
            get { return _mediator; }
            set
            {
                _mediator = value;
            }
        }
        #endregion
    }
}
