/*
 * Handler that assigns single-object properties by building the first child mapping and setting it
 * on the target. It accepts only non-surrogate composite mappings. A property that cannot be found
 * on the target is skipped, and a mapping marked null clears the property.
 */
using System.ComponentModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ObjectBuilderHandlers
{
    class CompositePropertyObjectHandler : AbstractObjectPropertyHandler
    {

        public CompositePropertyObjectHandler(IObjectPropertyHandler nextHandler)
            : base(nextHandler)
        {
        }
        protected override bool CanHandle(PropertyMapping property)
        {
            return property.IsComposite && !property.IsSurrogate;
        }

        protected override void InternalProcess(CacheManager cache,
                ref object returnObject, PropertyMapping propertyMapping)
        {

            // Always true here, because CanHandle already excludes surrogates.
            if (!propertyMapping.IsSurrogate)
            {
                PropertyDescriptor descriptor = GetDescriptor(cache, returnObject.GetType(), propertyMapping);

                if (descriptor == null)
                {
                    LogIgnoreProperty(propertyMapping);
                    return;
                }

                if (propertyMapping.IsNull)
                {
                    descriptor.SetValue(returnObject, null);
                    return;
                }

                // Only the first child is built, since a composite property holds exactly one
                // nested object.
                object value = cache.CreateInternalObject.Invoke(propertyMapping.Children[0], cache);
                descriptor.SetValue(returnObject, value);
            }
        }
    }
}
