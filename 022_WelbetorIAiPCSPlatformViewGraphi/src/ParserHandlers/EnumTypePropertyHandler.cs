/*
 * Maps enum-valued properties to ENUM mappings marked primitive. The text form of the value goes
 * in Value, and the enum's assembly-qualified type name goes in EnumTypeString, so the reader can
 * parse the text back. The text comes from MarkupProperty.StringValue. If that throws a
 * NullReferenceException, the ValueSerializer for the enum's type is used instead.
 */
using System;
using System.Windows.Markup;
using System.Windows.Markup.Primitives;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ParserHandlers
{
    class EnumTypePropertyHandler : AbstractPropertyHandler
    {
        public EnumTypePropertyHandler(IPropertyHandler handler) : base(handler) { }

        protected override Boolean CanProcess(MarkupObject markupObject, MarkupProperty property)
        {
            Boolean canProcess = false;
            
            try
            {
                // The runtime value decides, not the declared type. If reading Value throws, the
                // value read through the descriptor is checked instead.
                canProcess = property.Value is Enum;
            }
            catch (Exception e)
            {
                Object safeValue = GetPropertyValue(markupObject, property);
                canProcess = safeValue is Enum;
            }
            return canProcess;
        }

        protected override void InternalProcessProperty(MarkupObject markupObject, ParserContext context, MarkupProperty property, 
            ObjectMapping objectMapping)
        {
            var propertyMapping = objectMapping.CreateProperty();
            AbstractPropertyHandler.ProcessAttached(propertyMapping, property);

            Object value = GetPropertyValue(markupObject, property);
            
            propertyMapping.IsSurrogate = false;
            propertyMapping.IsKey = property.IsKey;
            propertyMapping.IsValue = false;
            propertyMapping.IsComposite = property.IsComposite;
            propertyMapping.Classification = Classification.ENUM;
            propertyMapping.IsPrimitive = true;
            propertyMapping.IsNan = AbstractPropertyHandler.IsValueNAN(value);
            propertyMapping.IsNegativeInfinity = AbstractPropertyHandler.IsValueNegativeInfinity(value);
            propertyMapping.IsPositiveInfinity = AbstractPropertyHandler.IsValuePositiveInfinity(value);            
            propertyMapping.IsNull = ((value == null) || (value is NullExtension));
            propertyMapping.ConcretePropertyType = String.Empty;
            // The enum's full type name is stored so the reader can resolve the exact enum type
            // when parsing the text back.
            propertyMapping.EnumTypeString = (value is Enum) ? value.GetType().AssemblyQualifiedName : String.Empty;

            String stringValue = String.Empty;

            try
            {
                //Solution for MarkupProperty StringValue InvariantCulture issue
                stringValue = property.StringValue;
            }
            catch (NullReferenceException e)
            {
                // The serializer is chosen from the value's runtime type and called without a
                // serializer context.
                var valueSerializer = ValueSerializer.GetSerializerFor(value.GetType());

                if (valueSerializer.CanConvertToString(value, null))
                {
                    stringValue = valueSerializer.ConvertToString(value, null);
                }
            }
            // An empty result leaves Value as CreateProperty set it, rather than storing an empty
            // string.
            if (!String.IsNullOrEmpty(stringValue))
            {
                propertyMapping.Value = stringValue;
            }
                        
            objectMapping.Properties.Add(propertyMapping);            
        }
    }
}
