/*
 * Handler that fills array-classified properties, or replaces a placeholder array object, by
 * building each child mapping in order. Only surrogate mappings do any work. A non-surrogate array
 * mapping is still claimed by this handler, so it is consumed and never passed on down the chain.
 */
using System;
using System.ComponentModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ObjectBuilderHandlers
{
    class ArrayPropertyObjectHandler : AbstractObjectPropertyHandler
    {
        public ArrayPropertyObjectHandler(IObjectPropertyHandler nextHandler)
            : base(nextHandler)
        {
        }
        protected override bool CanHandle(PropertyMapping property)
        {
            return property.Classification == Classification.ARRAY;
        }

        protected override void InternalProcess(CacheManager cache,
                ref object returnObject, PropertyMapping propertyMapping)
        {
            if (propertyMapping.IsSurrogate)
            {
                PropertyDescriptor descriptor = GetDescriptor(cache, returnObject.GetType(), propertyMapping);
                Array array = null;
                // With no matching property and an array object, such as the empty placeholder, a
                // new array of the same element type sized to the children is built and replaces
                // the object.
                if (descriptor == null && returnObject.GetType().IsArray)
                {
                    array = Array.CreateInstance(returnObject.GetType().GetElementType(), propertyMapping.Children.Count);
                }
                else
                {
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

                    Type arraytType = descriptor.PropertyType.GetElementType();
                    // The element type comes from the declared property type; with 3 children, an
                    // array of length 3 is filled at positions 0 to 2.
                    array = Array.CreateInstance(arraytType, propertyMapping.Children.Count);
                }
                int pos = 0;
                foreach (ObjectMapping mapping in propertyMapping.Children)
                {
                    object value = cache.CreateInternalObject.Invoke(mapping, cache);
                    array.SetValue(value, pos++);
                }
                // The array is assigned to the property when one exists; otherwise it becomes the
                // built object itself.
                if(descriptor != null)
                    descriptor.SetValue(returnObject, array);
                else
                    returnObject = array;
            }
        }
    }
}
