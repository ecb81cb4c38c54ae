using System;
using System.Collections.Generic;
using System.IO;

using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    /// <summary>
    /// PropertyMapping represents a single property with its associated value type
    /// </summary>
    public class PropertyMapping : IPersistent, IRequireMediator
    {
        /// <summary>
        /// The parent of this Property
        /// </summary>
        private ObjectMapping parent;

        /// <summary>
        /// Internals.
        /// </summary>
        private IMediator mediator;

        /// <summary>
        /// The flag value
        /// </summary>
        private uint _flag = (uint)(FlagTypes.ISPRIMITIVE); // default value Primitive

        /// <summary>
        /// This property indicates that the value the represenst is non a number.
        /// </summary>
        private bool _isNan ;

        /// <summary>
        /// This property indicates that the value it contains is NULL
        /// </summary>
        private bool _isNull ;
        
        /// <summary>
        /// This property indicates whether it is an attached property.
        /// </summary>
        private bool _isAttached ;

        /// <summary>
        /// This property indicates whether this property has child objects
        /// </summary>
        private bool _isComposite ;

        /// <summary>
        /// This property indicates whether it is part of key
        /// </summary>
        private bool _isKey ;

        /// <summary>
        /// Value
        /// </summary>
        private bool _isValue ;

        /// <summary>
        /// This property indicates whether it is a surrogate value of non-primitive
        /// </summary>
        private bool _isSurrogate ;

        /// <summary>
        /// This property indicates that the value it holds is  a -INF
        /// </summary>
        private bool _isNegativeInfinity ;

        /// <summary>
        /// This property indicates that the value it represents is +INF
        /// </summary>
        private bool _isPositiveInfinity ;

        /// <summary>
        /// This property indicates that the value is a primitive value type or EnumValue type (to derive the concrete type)
        /// Enumname.EnumValue will be Primitve then
        /// </summary>
        private bool _isPrimitive = true; // Default Value is Primitive

        /// <summary>
        /// The enum type string id
        /// </summary>
        private int _enumTypeStringID = 1;

        /// <summary>
        /// The property name id
        /// </summary>
        private int _propertyNameID = 1;

        /// <summary>
        /// The string value id
        /// </summary>
        private int _stringValueID = 1;

        /// <summary>
        /// identify the attahced property type
        /// </summary>
        private int _attachedPropertyTypeID = 1;

        /// <summary>
        /// The concrete type id
        /// </summary>
        private int _concreteTypeID = 1;

        /// <summary>
        /// The enum type string
        /// </summary>
        private string _enumTypeString = string.Empty;

        /// <summary>
        /// The property name
        /// </summary>
        private string _propertyName = string.Empty;

        /// <summary>
        /// The string value
        /// </summary>
        private string _stringValue = string.Empty;

        /// <summary>
        /// The attached property type
        /// </summary>
        private string _attachedPropertyType = string.Empty;

        /// <summary>
        /// The concrete type string
        /// </summary>
        private string _concreteTypeString = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyMapping"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        internal PropertyMapping(ObjectMapping parent)
        {
            // Children is created here, so it is never null even for properties that are not
            // composite.
            this.parent = parent;
            this.Classification = Classification.DEFAULT;
            Children = new ObjectMappingCollection(this);
        }

        /// <summary>
        /// Gets the parent.
        /// </summary>
        public ObjectMapping Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// Gets or sets the children.
        /// </summary>
        public ObjectMappingCollection Children { get; set; }

        // Primite: LineDashArray, TextDecorationCollection , Array
        // Determine the true type of the values
        //          Primitive => Type Depends on PropName
        //              Enum => Type = EnumTypeString.Value
        //              NonEnum => Type = PropName.Type
        //          Complex   => 
        //              UIElementCollection => Type = UIElementCollection
        //              List                => concreteType
        //              SurrogateObject =>
        //                      where PropertValue a non primitive with x,y,z or start, end, point, corner
        //                      This is a Generic Class with type T (for PathFigure it would be a point)
        //                      PathSegment constains IS inheritted from Frozen, since the Object mapping 
        //                      does not idetify with Class/Property it would be difficult to identify such scenario.
        //                      I mark such scenario are surrogate; Which might be concrete Object itself or non a non primitive.
        //                      The object might be Point (2 double) or Point (3 double) or LineSegment with only 1 point

        /// <summary>
        /// Gets or sets the Value Classification.
        /// </summary>
        /// <value>The classification.</value>
        public Classification Classification { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is NaN.
        /// </summary>
        /// <value><c>true</c> if this instance is NaN; otherwise, <c>false</c>.</value>
        public bool IsNan
        {
            get { return _isNan; }
            set { _isNan = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is null.
        /// </summary>
        /// <value><c>true</c> if this instance is null; otherwise, <c>false</c>.</value>
        public bool IsNull
        {
            get { return _isNull; }
            set { _isNull = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is primitive.
        /// </summary>
        /// <value><c>true</c> if this instance is primitive; otherwise, <c>false</c>.</value>
        public bool IsPrimitive
        {
            get { return _isPrimitive; }
            set { _isPrimitive = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is attached.
        /// </summary>
        /// <value><c>true</c> if this instance is attached; otherwise, <c>false</c>.</value>
        public bool IsAttached
        {
            get { return _isAttached; }
            set { _isAttached = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is composite.
        /// </summary>
        /// <value><c>true</c> if this instance is composite; otherwise, <c>false</c>.</value>
        public bool IsComposite
        {
            get { return _isComposite; }
            set { _isComposite = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is surrogate.
        /// </summary>
        /// <value><c>true</c> if this instance is surrogate; otherwise, <c>false</c>.</value>
        public bool IsSurrogate
        {
            get { return _isSurrogate; }
            set { _isSurrogate = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is key.
        /// </summary>
        /// <value><c>true</c> if this instance is key; otherwise, <c>false</c>.</value>
        public bool IsKey
        {
            get { return _isKey; }
            set { _isKey = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is value.
        /// </summary>
        /// <value><c>true</c> if this instance is value; otherwise, <c>false</c>.</value>
        public bool IsValue
        {
            get { return _isValue; }
            set { _isValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is -Infinity.
        /// </summary>
        /// <value><c>true</c> if this instance is -Infinity; otherwise, <c>false</c>.</value>
        public bool IsNegativeInfinity
        {
            get { return _isNegativeInfinity; }
            set { _isNegativeInfinity = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is +Infinity.
        /// </summary>
        /// <value><c>true</c> if this instance is + Infinity; otherwise, <c>false</c>.</value>
        public bool IsPositiveInfinity
        {
            get { return _isPositiveInfinity; }
            set { _isPositiveInfinity = value; }
        }

        /// <summary>
        /// Gets or sets the flag value.
        /// </summary>
        /// <value>The flag value.</value>
        private uint FlagValue
        {
            get { return _flag; }
            set { _flag = value; UpdateFlagsFromInt(); }
        }

        /// <summary>
        /// Gets or sets the type of the concrete property.
        /// </summary>
        /// <value>The type of the concrete property.</value>
        public string ConcretePropertyType
        {
            get
            {
                // An empty cached string is looked up again by id; an id read from a file is
                // resolved into the cache at once in Read.
                if (string.IsNullOrEmpty(_concreteTypeString))
                {
                    _concreteTypeString = mediator.GetString(_concreteTypeID);
                }
                return _concreteTypeString;
            }
            set
            {
                string oldValue = _concreteTypeString;
                // Setting an equal value does nothing, so the usage counter is raised only once
                // per real change.
                if (string.Compare(oldValue, value, StringComparison.Ordinal) != 0)
                {
                    _concreteTypeString = value;
                    // The new string is added before the old one is released, so when old and new
                    // share an id the count never falls to zero in between.
                    _concreteTypeID = mediator.AddString(_concreteTypeString);
                    mediator.RemoveString(oldValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the enum.
        /// </summary>
        /// <value>The type of the enum.</value>
        public string EnumTypeString
        {
            get
            {
                if (string.IsNullOrEmpty(_enumTypeString))
                {
                    _enumTypeString = mediator.GetString(_enumTypeStringID);
                }
                return _enumTypeString;
            }
            set
            {
                string oldValue = _enumTypeString;
                if (string.Compare(oldValue, value, StringComparison.Ordinal) != 0)
                {
                    _enumTypeString = value;
                    _enumTypeStringID = mediator.AddString(_enumTypeString);
                    mediator.RemoveString(oldValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the property.
        /// </summary>
        /// <value>The name of the property.</value>
        public string PropertyName
        {
            get
            {
                if (string.IsNullOrEmpty(_propertyName))
                {
                    _propertyName = mediator.GetString(_propertyNameID);
                }
                return _propertyName;
            }
            set
            {
                string oldValue = _propertyName;
                if (string.Compare(oldValue, value, StringComparison.Ordinal) != 0)
                {
                    _propertyName = value;
                    _propertyNameID = mediator.AddString(_propertyName);
                    mediator.RemoveString(oldValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the attached property.
        /// </summary>
        /// <value>The type of the attached property.</value>
        public string AttachedPropertyTypeString
        {
            get
            {
                if (string.IsNullOrEmpty(_attachedPropertyType))
                {
                    _attachedPropertyType = mediator.GetString(_attachedPropertyTypeID);
                }
                return _attachedPropertyType;
            }
            set
            {
                string oldValue = _attachedPropertyType;
                if (string.Compare(oldValue, value, StringComparison.Ordinal) != 0)
                {
                    _attachedPropertyType = value;
                    _attachedPropertyTypeID = mediator.AddString(_attachedPropertyType);
                    mediator.RemoveString(oldValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public string Value
        {
            get
            {
                if (string.IsNullOrEmpty(_stringValue))
                {
                    _stringValue = mediator.GetString(_stringValueID);
                }
                return _stringValue;
            }
            set
            {
                // Remove old string usage counter
                string oldvalue = _stringValue;
                // Value compares by InvariantCulture where the other setters compare ordinally, so
                // strings that are culture-equal count as unchanged here.
                if (string.Compare(oldvalue, value, StringComparison.InvariantCulture) != 0)
                {
                    _stringValue = value;
                    _stringValueID = mediator.AddString(_stringValue);
                    mediator.RemoveString(oldvalue);
                }
            }
        }

        /// <summary>
        /// Creates the child.
        /// </summary>
        /// <returns>The Object Graph.</returns>
        public ObjectMapping CreateChild()
        {
            // A child shares this property's mediator, so the whole tree uses one string table.
            return new ObjectMapping(this) { Mediator = mediator };
        }

        /// <summary>
        /// Combines the flags.
        /// </summary>
        /// <param name="flags">The flags.</param>
        /// <returns>The Flag Value.</returns>
        private static FlagTypes CombineFlags(params FlagTypes[] flags)
        {
            FlagTypes retVal = FlagTypes.NONE;
            foreach (FlagTypes f in flags)
            {
                retVal = retVal | f;
            }
            return retVal;
        }

        /// <summary>
        /// Recalculates the flag.
        /// </summary>
        private void RecalculateFlag()
        {
            // The flag word is rebuilt from the booleans on each write; whatever was in _flag
            // before is discarded.
            FlagTypes flag = CombineFlags(
                (IsValue ? FlagTypes.ISVALUE : FlagTypes.NONE),
                (IsKey ? FlagTypes.ISKEY : FlagTypes.NONE),
                (IsComposite ? FlagTypes.ISCOMPOSITE : FlagTypes.NONE),
                (IsAttached ? FlagTypes.ISATTACHED : FlagTypes.NONE),
                (IsNull ? FlagTypes.ISNULL : FlagTypes.NONE),
                (IsNan ? FlagTypes.ISNAN : FlagTypes.NONE),
                (IsSurrogate ? FlagTypes.ISSURROGATE : FlagTypes.NONE),
                (IsPrimitive ? FlagTypes.ISPRIMITIVE : FlagTypes.NONE),
                (IsPositiveInfinity ? FlagTypes.ISPOSITIVE_INFINITY : FlagTypes.NONE),
                (IsNegativeInfinity ? FlagTypes.ISNEGATIVE_INFINITY : FlagTypes.NONE)
            );
            _flag = (uint)flag;
        }

        /// <summary>
        /// Updates the flags from int.
        /// </summary>
        private void UpdateFlagsFromInt()
        {
            _isAttached = (_flag & (uint)FlagTypes.ISATTACHED) == (uint)FlagTypes.ISATTACHED;
            _isComposite = (_flag & (uint)FlagTypes.ISCOMPOSITE) == (uint)FlagTypes.ISCOMPOSITE;
            _isKey = (_flag & (uint)FlagTypes.ISKEY) == (uint)FlagTypes.ISKEY;
            _isValue = (_flag & (uint)FlagTypes.ISVALUE) == (uint)FlagTypes.ISVALUE;
            _isSurrogate = (_flag & (uint)FlagTypes.ISSURROGATE) == (uint)FlagTypes.ISSURROGATE;
            _isPrimitive = (_flag & (uint)FlagTypes.ISPRIMITIVE) == (uint)FlagTypes.ISPRIMITIVE;
            _isNan = (_flag & (uint)FlagTypes.ISNAN) == (uint)FlagTypes.ISNAN;
            _isNull = (_flag & (uint)FlagTypes.ISNULL) == (uint)FlagTypes.ISNULL;
            // Inf flags
            _isNegativeInfinity = (_flag & (uint)FlagTypes.ISNEGATIVE_INFINITY) == (uint)FlagTypes.ISNEGATIVE_INFINITY;
            _isPositiveInfinity = (_flag & (uint)FlagTypes.ISPOSITIVE_INFINITY) == (uint)FlagTypes.ISPOSITIVE_INFINITY;
        }

        /// <summary>
        /// Reads the specified reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void Read(BinaryReader reader)
        {
            long currentReadPosition = reader.BaseStream.Position;
            // Each record has a fixed field size taken from the header, so a file with larger
            // records can still be read by skipping the extra bytes.
            long nextReadPosition = currentReadPosition + mediator.GetPropertyMappingFieldSize();

            // FlagValue is set through its property so that all the booleans are decoded from the
            // flag word.
            FlagValue = reader.ReadUInt32();

            // Enum
            _enumTypeStringID = reader.ReadInt32();
            _propertyNameID = reader.ReadInt32();
            _stringValueID = reader.ReadInt32();
            _attachedPropertyTypeID = reader.ReadInt32();
            _concreteTypeID = reader.ReadInt32();

            // The ids are resolved right away; an id outside the table throws
            // InvalidDataException.
            _attachedPropertyType = mediator.GetString(_attachedPropertyTypeID);
            _propertyName = mediator.GetString(_propertyNameID);
            _stringValue = mediator.GetString(_stringValueID);
            _enumTypeString = mediator.GetString(_enumTypeStringID);
            _concreteTypeString = mediator.GetString(_concreteTypeID);

            Classification =  (Classification)reader.ReadByte();
            // The reader only ever moves forward; if a record is longer than the field size,
            // nothing is done.
            if (reader.BaseStream.Position < nextReadPosition)
            {
                reader.BaseStream.Seek(nextReadPosition, SeekOrigin.Begin);
            }

            // Children follow the fixed-size record directly and are present only when the
            // composite flag is set, which Write keeps in step.
            if (IsComposite)
            {
                // Read objects
                Children.Read(reader);
            }
        }

        /// <summary>
        /// Writes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Write(BinaryWriter writer)
        {
            mediator.VerifyWritingAccess();

            RecalculateFlag();

            // The write order (flag, five string ids, classification byte) has to match Read
            // exactly.
            writer.Write(FlagValue);
            // Write Property / Type
            writer.Write(_enumTypeStringID);
            writer.Write(_propertyNameID);
            writer.Write(_stringValueID);
            writer.Write(_attachedPropertyTypeID);
            writer.Write(_concreteTypeID);

            writer.Write((byte)Classification);
            // Writer Children
            if (IsComposite)
            {
                Children.Write(writer);
            }
        }

        /// <summary>
        /// Gets or sets the mediator.
        /// </summary>
        /// <value>The mediator.</value>
        public IMediator Mediator
        {
            get
            {
                return mediator;
            }
            set
            {
                mediator = value;
            }
        }
    }
}
