using System;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Markup.Primitives;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ParserHandlers
{
    /// <summary>
    /// SimplePropertyHandler deals with property that have simple value
    /// </summary>
    internal class SimplePropertyHandler : AbstractPropertyHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimplePropertyHandler"/> class.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public SimplePropertyHandler(IPropertyHandler handler)
            : base(handler)
        {
        }

        /// <summary>
        /// Determines whether this instance [can process] the specified markup object.
        /// </summary>
        /// <param name="markupObject">The markup object.</param>
        /// <param name="property">The property.</param>
        /// <returns>
        ///   <c>true</c> if this instance can process the specified markup object; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanProcess(MarkupObject markupObject, MarkupProperty property)
        {
            bool retVal = false;

            try
            {
                // Composite values, enums and properties declared as object go to other handlers;
                // anything else is written as its string form.
                retVal = !property.IsComposite && !(property.Value is Enum) && property.PropertyType != typeof(object);
            }
            catch (NullReferenceException)
            {
                // The fallback accepts only CLR primitives and strings, and rejects a null
                // fetched value.
                object value = GetPropertyValue(markupObject, property);
                retVal = value != null && (value.GetType().IsPrimitive || value.GetType() == typeof(string));
            }

            return retVal;
        }

        /// <summary>
        /// Internals the process property.
        /// </summary>
        /// <param name="markupObject">The markup object.</param>
        /// <param name="context">The context.</param>
        /// <param name="property">The property.</param>
        /// <param name="objectMapping">The object mapping.</param>
        protected override void InternalProcessProperty(MarkupObject markupObject, ParserContext context,
            MarkupProperty property, ObjectMapping objectMapping)
        {
            PropertyMapping propertyMapping = objectMapping.CreateProperty();
            ProcessAttached(propertyMapping, property);

            // The value is kept only as text, so reading it back relies on converting the string
            // to the property's type. Where the markup property cannot read its value, the value
            // read through the descriptor is written in its type converter's invariant form.
            object value = GetPropertyValue(markupObject, property);
            try
            {
                propertyMapping.Value = property.StringValue;
            }
            catch (Exception)
            {
                propertyMapping.Value = TypeDescriptor.GetConverter(value).ConvertToInvariantString(value);
            }
            propertyMapping.IsComposite = false;
            propertyMapping.IsKey = property.IsKey;
            propertyMapping.IsValue = false;
            propertyMapping.Classification = Classification.DEFAULT;
            propertyMapping.IsPrimitive = true;
            propertyMapping.EnumTypeString = string.Empty;
            propertyMapping.IsSurrogate = false;

            propertyMapping.IsNull = value == null || value is NullExtension;
            // NaN and the infinities get their own flags, so the reader does not have to parse
            // them from the string.
            propertyMapping.IsNan = IsValueNAN(value);
            propertyMapping.IsNegativeInfinity = IsValueNegativeInfinity(value);
            propertyMapping.IsPositiveInfinity = IsValuePositiveInfinity(value);

            // The type is left empty because a simple value takes its type from the property name
            // when it is read back.
            propertyMapping.ConcretePropertyType = string.Empty;
            objectMapping.Properties.Add(propertyMapping);
        }
    }
}
