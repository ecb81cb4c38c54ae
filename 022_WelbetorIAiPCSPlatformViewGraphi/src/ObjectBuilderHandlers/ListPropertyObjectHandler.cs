/*
 * Handler that fills list-classified properties, or a list being built itself, by building each
 * child mapping and adding it in order. It takes the list held by the property, or creates one for
 * dependency properties and for properties that hold null, and assigns the new list back. A
 * missing property is skipped, and a mapping marked null clears the property.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ObjectBuilderHandlers
{
    class ListPropertyObjectHandler : AbstractObjectPropertyHandler
    {

        public ListPropertyObjectHandler(IObjectPropertyHandler nextHandler)
            : base(nextHandler)
        {
        }

        protected override bool CanHandle(PropertyMapping property)
        {
            return property.Classification == Classification.LIST;
        }

        protected override void InternalProcess(CacheManager cache,
                ref object returnObject, PropertyMapping propertyMapping)
        {
            if (!propertyMapping.IsSurrogate)
            {
                PropertyDescriptor descriptor = GetDescriptor(cache, returnObject.GetType(), propertyMapping);
                IList list = null;
                // With no matching property, a list object is filled in place, and the later
                // creation branch that needs a descriptor is not reached.
                if (descriptor == null && returnObject is IList)
                {
                    list = (IList)returnObject;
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

                    // Dependency properties always get a fresh list of the declared type instead
                    // of reusing the current value.
                    if(descriptor is DependencyPropertyDescriptor)
                    {
                        list = (IList)TypeManager.CreateConstructor(descriptor.PropertyType).Invoke();
                        descriptor.SetValue(returnObject, list);
                    }
                    else
                    { 
                        list = (IList)descriptor.GetValue(returnObject);
                    }
                }


                if (list == null)
                {
                    // A null list is created from the recorded concrete type when one is given,
                    // and otherwise from the declared property type, for example when the property
                    // is declared as an interface.
                    if(string.IsNullOrEmpty(propertyMapping.ConcretePropertyType))
                    { 
                        list = TypeManager.CreateConstructor(descriptor.PropertyType).Invoke() as IList;
                    }
                    else
                    {
                        Type type = cache.GetTypeCache(propertyMapping.ConcretePropertyType);                
                        list = TypeManager.CreateConstructor(type).Invoke() as IList;
                    }
                    descriptor.SetValue(returnObject, list);
                }
                foreach (ObjectMapping mapping in propertyMapping.Children)
                {
                    object value = cache.CreateInternalObject.Invoke(mapping, cache);
                    // Items are appended after any the list already holds, so a list returned by
                    // the getter keeps its existing contents.
                    list.Add(value);
                }
            }
        }
    }
}
