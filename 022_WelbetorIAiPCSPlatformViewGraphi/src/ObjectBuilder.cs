using System;
using System.ComponentModel;
using System.Windows.Markup;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    /// <summary>
    /// Rebuilds a live object graph from a PersistentObject. CreateObject sets up a CacheManager
    /// whose build delegate points back at CreateInternalObject, so the property handlers build
    /// nested objects by calling through the cache. Each object is created, given its properties
    /// through the ObjectChainManager handler chain, given BaseUri when it implements IUriContext,
    /// and then initialized. Handlers receive the object by reference and may replace it, for
    /// example with a filled array or a parsed enum value.
    /// </summary>
    public class ObjectBuilder
    {

        public ObjectBuilder()
        {
        }

        /// <summary>
        /// Gets or sets the base uri to which is used to resolved relative path.
        /// </summary>
        public Uri BaseUri
        {
            get;
            set;
        }


        public object CreateObject(PersistentObject persistent)
        {
            // The cache manager lives only for this one build and is disposed when the root is
            // returned.
            using (CacheManager cacheManager = new CacheManager(new CreateInternalObject(this.CreateInternalObject)))
           {
                int[] customTypeCache = persistent.CustomTypes.GetRawCustomTypes();

                // The mediator must be set first, because the custom type cache resolves type
                // names through it.
                cacheManager.Mediator = persistent;
                cacheManager.InitializeCustomTypeCache(customTypeCache);

                return this.CreateInternalObject(persistent.Root, cacheManager);
            }
        }



        /// <summary>
        /// Builds a single object from its mapping, recursing into child mappings through the
        /// property handlers.
        /// </summary>
        internal object CreateInternalObject(ObjectMapping objectMapping, CacheManager manager)
        {
            object returnObject = null;

            if (TypeManager.IsKnownType(objectMapping.ObjectTypeId))
            {
                // generate primitive if known type.
                returnObject = TypeManager.CreateKnownTypes((KnownType)objectMapping.ObjectTypeId);
            }
            else
            {
                // The custom factory is tried first; only when it returns null is the type
                // resolved from the id-keyed type map.
                returnObject = TypeManager.CreateCustomObject(objectMapping.CustomTypeName);

                // if custom type is null, create object
                if (returnObject == null)
                {
                    Type constructorType = manager.TypeMappingCache.GetCache(objectMapping.ObjectTypeId);
                    
                    // For an enum type this creates its zero value, which
                    // EnumPropertyObjectHandler later replaces with the parsed value.
                    if (constructorType.IsEnum)
                    {
                        returnObject = Activator.CreateInstance(constructorType);
                    }
                    else if (constructorType.IsArray)
                    {
                        Type elementType = constructorType.GetElementType();
                        // Creates an empty placeholder array; ArrayPropertyObjectHandler replaces
                        // it with one sized to the child count.
                        returnObject = Array.CreateInstance(elementType, 0);
                    }
                    else
                    {
                        try
                        {
                            returnObject = Activator.CreateInstance(constructorType);
                        }
                        catch (Exception ex)
                        {                            
                            // Constructor failures are rethrown wrapped, with the original
                            // exception kept as the inner exception.
                            throw new Exceptions.ObjectInstantiationException(ex.Message,ex);
                        }
                    }
                }
            }
                
            if (returnObject == null)
            {
                throw new NullObjectException();
            }

            // BeginInit runs before any property is applied and EndInit runs last, so
            // ISupportInitialize types see all values together.
            ISupportInitialize initialize = returnObject as ISupportInitialize;
            if (initialize != null)
            {
                initialize.BeginInit();
            }

            if (TypeManager.IsPrimitive(objectMapping.ObjectTypeId))
            {
                // A primitive carries its value in its first property, so the created instance
                // serves only to supply the target type for conversion.
                returnObject = ValueConverter.Convert(objectMapping.Properties[0].Value, returnObject.GetType());
            }
            else
            {
                foreach (PropertyMapping mapping in objectMapping.Properties)
                {
                    // Passed by reference so that a handler can swap the object for a different
                    // instance.
                    ObjectChainManager.GetInstance().Process(manager, ref returnObject, mapping);
                }
                
            }

            IUriContext uriContext = returnObject as IUriContext;
            // BaseUri is applied after the properties and only when one was given, so relative
            // paths resolve against it.
            if (uriContext != null && BaseUri != null)
            {
                uriContext.BaseUri = BaseUri;
            }

            if (initialize != null)
            {
                initialize.EndInit();
            }

            return returnObject;
        }

    }
}
