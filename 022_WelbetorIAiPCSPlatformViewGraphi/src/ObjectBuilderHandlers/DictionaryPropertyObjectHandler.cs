/*
 * Handler that fills dictionary-classified properties, or a dictionary being built itself, from
 * surrogate entry mappings. It first finds the target dictionary, then works out the key and value
 * types from the first generic type in the dictionary's class hierarchy. Each entry's key and
 * value are either converted from a stored primitive string or built recursively through the
 * cache's build delegate. Non-surrogate entries are skipped. Entries are added with
 * IDictionary.Add, so a duplicate key throws.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ObjectBuilderHandlers
{
    class DictionaryPropertyObjectHandler : AbstractObjectPropertyHandler
    {

        public DictionaryPropertyObjectHandler(IObjectPropertyHandler nextHandler)
            : base(nextHandler)
        {
        }
        protected override bool CanHandle(PropertyMapping property)
        {
            return property.Classification == Classification.DICTIONARY;
        }

        protected override void InternalProcess(CacheManager cache,
                ref object returnObject, PropertyMapping propertyMapping)
        {
            if (!propertyMapping.IsSurrogate)
            {
                IDictionary dictionary = null;
                PropertyDescriptor descriptor = GetDescriptor(cache, returnObject.GetType(), propertyMapping);
                Type keyType = null;
                Type valueType = null;
                Type dicType = null;
                // With no matching property, a dictionary object is filled in place.
                if (descriptor == null && returnObject is IDictionary)
                {
                    dictionary = (IDictionary)returnObject;
                    dicType = returnObject.GetType();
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
                    // For dependency properties a new instance of the declared type is created and
                    // assigned before it is filled; otherwise the instance already held by the
                    // property is filled.
                    if (descriptor is DependencyPropertyDescriptor)
                    {
                        dictionary = (IDictionary)TypeManager.CreateConstructor(descriptor.PropertyType).Invoke();
                        descriptor.SetValue(returnObject, dictionary);
                        dicType = descriptor.PropertyType;
                    }
                    else
                    {
                        dictionary = (IDictionary)descriptor.GetValue(returnObject);
                        dicType = descriptor.PropertyType;
                    }
                }

                Type[] arguments = GetArguments(dicType);
                // Without generic arguments, key and value default to object and can be narrowed
                // per entry from the concrete types the entry records.
                if (arguments == null)
                {
                    keyType = typeof(object);
                    valueType = typeof(object);
                }
                else
                {
                    keyType = arguments[0];
                    valueType = arguments[1];
                }


                foreach (ObjectMapping mapping in propertyMapping.Children)
                {
                    if (mapping.IsSurrogate)
                    {
                        PropertyMapping keyMapping = null;
                        PropertyMapping valueMapping = null;

                        // The two properties may be stored in either order, so IsKey on the first
                        // one decides which holds the key.
                        if (mapping.Properties[0].IsKey)
                        {
                            keyMapping = mapping.Properties[0];
                            valueMapping = mapping.Properties[1];
                        }
                        else
                        {
                            keyMapping = mapping.Properties[1];
                            valueMapping = mapping.Properties[0];
                        }

                        // These assignments are not reset between entries, so a type set by one
                        // entry also applies to later entries that record none.
                        if (arguments == null)
                        {
                            if (!string.IsNullOrEmpty(keyMapping.ConcretePropertyType))
                            {
                                keyType = System.Type.GetType(keyMapping.ConcretePropertyType);
                            }

                            if (!string.IsNullOrEmpty(valueMapping.ConcretePropertyType))
                            {
                                valueType = System.Type.GetType(valueMapping.ConcretePropertyType);
                            }
                        }

                        object key;
                        key = keyMapping.IsPrimitive ?
                        ValueConverter.Convert(keyMapping.Value, keyType) :
                        cache.CreateInternalObject.Invoke(keyMapping.Children[0], cache);

                        object value = null;
                        // A null value mapping adds the key with a null value.
                        if (!valueMapping.IsNull)
                        {
                            value = valueMapping.IsPrimitive ?
                            ValueConverter.Convert(valueMapping.Value, valueType) :
                            cache.CreateInternalObject.Invoke(valueMapping.Children[0], cache);
                        }

                        dictionary.Add(key, value);
                    }
                }
            }
        }

        /// <summary>
        /// Walks base types to the first generic one; for a class deriving from
        /// Dictionary&lt;string,int&gt; this yields {string, int}, and for a non-generic hierarchy
        /// it yields null.
        /// </summary>
        private static Type[] GetArguments(Type type)
        {
            Type[] result = null;
            Type typeEval = type;
            for (; typeEval != null && typeEval != typeof(object); typeEval = typeEval.BaseType)
            {
                if (typeEval.IsGenericType)
                {
                    break;
                }
            }

            if (typeEval != null && typeEval != typeof(object))
            {
                result = typeEval.GetGenericArguments();
            }
            return result;
        }
    }
}
