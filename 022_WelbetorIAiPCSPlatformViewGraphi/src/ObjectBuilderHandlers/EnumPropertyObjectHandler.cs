/*
 * Handler that parses enum-classified mappings from their invariant string form. The parsed value
 * is assigned to the named property, or, when the object being built is itself an enum placeholder
 * with no such property, it replaces that placeholder. The enum type is resolved from the type
 * name recorded in the mapping, unless the object is already an enum, in which case its own type
 * is used.
 */
using System;
using System.ComponentModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ObjectBuilderHandlers
{
    class EnumPropertyObjectHandler:AbstractObjectPropertyHandler
    {

        public EnumPropertyObjectHandler(IObjectPropertyHandler nextHandler)
            : base(nextHandler)
        {
        }

        protected override bool CanHandle(PropertyMapping property)
        {
            return property.Classification == Classification.ENUM;
        }

        protected override void InternalProcess(CacheManager cache,
            ref object returnObject, PropertyMapping propertyMapping)
        {
            
            if (!propertyMapping.IsSurrogate)
            {
                PropertyDescriptor descriptor = GetDescriptor(cache, returnObject.GetType(), propertyMapping);
                object enumValue = null;
                Type type = cache.GetTypeCache(propertyMapping.EnumTypeString);

                // The zero-value placeholder made by ObjectBuilder already has the right enum
                // type, so that type wins over the recorded name.
                if(returnObject is System.Enum)
                {
                    type = returnObject.GetType();
                }

                System.ComponentModel.TypeConverter typeconverter = new System.ComponentModel.EnumConverter(type);
                // EnumConverter accepts a member name such as "Red" and, for flags enums,
                // comma-separated names such as "A, B".
                enumValue = typeconverter.ConvertFromInvariantString(propertyMapping.Value);
                // Replacing the object by reference is how an enum root or child receives its
                // actual value.
                if (descriptor == null && returnObject is Enum)
                {
                    returnObject = enumValue;
                    return;
                }

                if (descriptor == null)
                {
                    LogIgnoreProperty(propertyMapping);
                    return;
                }

                descriptor.SetValue(returnObject, enumValue);
            }
        }
    }
}
