/*
 * Per-build lookup caches that turn type names, string-table indexes and property names into
 * reflection objects, filling each cache on first use. Alongside them it carries the build
 * delegate that the property handlers call to construct child objects recursively. One instance is
 * created for each top-level build and passed to every handler, so lookups repeated across a large
 * object tree are resolved only once. Mediator must be assigned before InitializeCustomTypeCache,
 * because that method reads type names through it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache
{
    class CacheManager : IDisposable
    {
        private TypeMappingCache typeMappingCache;
        private DependencyPropertyDescriptorCache dependencyPropertyCache;
        private PropertyDescriptorCache propertyDescriptorCache;
        /// <summary>
        /// Delegate that builds a child object from its mapping; handlers reach it through the
        /// CreateInternalObject property to recurse.
        /// </summary>
        private CreateInternalObject _createInternalObject; 
        private TypeStringCache typeStringCache;
        public CacheManager(CreateInternalObject builder)
        {
            typeMappingCache = new TypeMappingCache();
            dependencyPropertyCache = new DependencyPropertyDescriptorCache();
            propertyDescriptorCache = new PropertyDescriptorCache();
            _createInternalObject = builder;
            typeStringCache = new TypeStringCache();
        }
        
        public IMediator Mediator
        {
            get;
            set;
        }

        public CreateInternalObject CreateInternalObject
        {
            get{ return _createInternalObject;}
        }

        public TypeMappingCache TypeMappingCache
        {
            get
            {
                return typeMappingCache;
            }
        }

        /// <summary>
        /// On a miss the owner type is resolved by name and its named dependency property is looked
        /// up, with DependencyObject as the target type, before the result is stored under the key.
        /// </summary>
        public DependencyPropertyDescriptor GetDependencyDescriptorCache(DependencyDescriptorKey key)
        {
            DependencyPropertyDescriptor descriptor = dependencyPropertyCache.GetCache(key);
            if (descriptor == null)
            {
                Type type = this.GetTypeCache(key.TypeName);
                descriptor = DependencyPropertyDescriptor.FromName(key.PropertyName, type, typeof(DependencyObject));
                dependencyPropertyCache.AddCache(key, descriptor);
            }
            return descriptor;
        }

        /// <summary>
        /// Caches the full property descriptor collection per type; handlers then index it by
        /// property name.
        /// </summary>
        public PropertyDescriptorCollection GetDescriptorCache(Type key)
        {
            PropertyDescriptorCollection descriptors = propertyDescriptorCache.GetCache(key);
            if (descriptors == null)
            {
                descriptors = TypeDescriptor.GetProperties(key);
                propertyDescriptorCache.AddCache(key, descriptors);
            }
            return descriptors;
        }

        public Type GetTypeCache(string typename)
        {
            Type type = typeStringCache.GetCache(typename);
            // A null entry means either a miss or a name that did not resolve, and in both cases
            // Type.GetType is called again.
            if (type == null)
            {
                type = System.Type.GetType(typename);
                typeStringCache.AddCache(typename, type);
            }
            return type;
        }

        /// <summary>
        /// Each raw entry is a string-table index holding a type name; the entry's position becomes
        /// its type id.
        /// </summary>
        public void InitializeCustomTypeCache(int[] rawCache)
        {
            if (rawCache != null)
            {
                for (int index = 0; index < rawCache.Length; index++)
                {
                    // Custom ids start just above short.MaxValue: index 0 maps to 32768, index 2
                    // to 32770.
                    int typekey = index + short.MaxValue + 1;
                    string typename = Mediator.GetString(rawCache[index]);
                    typeMappingCache.AddCache(typekey, Type.GetType(typename));
                }
            }
        }
        /// <summary>
        /// Clears and drops every cache and the delegate, so the manager cannot be reused after
        /// disposal.
        /// </summary>
        public void Dispose()
        {
            this.dependencyPropertyCache.Clear();
            this.propertyDescriptorCache.Clear();
            this.typeMappingCache.Clear();
            this.typeStringCache.Clear();
            this.dependencyPropertyCache = null;
            this.propertyDescriptorCache = null;
            this.typeMappingCache = null;
            this.typeStringCache = null;
            this._createInternalObject = null;
        }
    }
}
