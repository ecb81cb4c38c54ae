/*
 * Base of the property handler chain used while rebuilding objects. Each handler decides from the
 * mapping alone whether it applies; if it does, it applies the property, and otherwise it forwards
 * the mapping to the next handler. A mapping that no handler in the chain accepts is dropped
 * without error. The shared helpers find the target property descriptor, through the
 * dependency-property cache for attached properties and through the per-type descriptor cache for
 * ordinary ones.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ObjectBuilderHandlers
{
    abstract class AbstractObjectPropertyHandler : IObjectPropertyHandler
    {
        #region constructor
        /// <summary>
        /// Following handler in the chain; null marks the end.
        /// </summary>
        protected IObjectPropertyHandler nextHandler;

        public AbstractObjectPropertyHandler( IObjectPropertyHandler nextHandler)
        {
            this.nextHandler = nextHandler;
        }
        #endregion

        #region Public Method

        public void Process(CacheManager cache,
        ref object returnObject, PropertyMapping propertyMapping)
        {
            
            // The first handler whose CanHandle returns true consumes the mapping, and later
            // handlers never see it.
            if (this.CanHandle(propertyMapping))
            {
                this.InternalProcess(cache, ref returnObject, propertyMapping);
            }
            else
            {
                this.SendRequest(cache, ref returnObject, propertyMapping);
            }
        }

        /// <summary>
        /// At the end of the chain the mapping is ignored.
        /// </summary>
        public void SendRequest(CacheManager cache,ref object returnObject, PropertyMapping propertyMapping)
        {
            
            if (nextHandler != null)
            {
                nextHandler.Process(cache, ref returnObject, propertyMapping);
            }
        }
        #endregion

        #region Internal Abstract Method
        protected abstract bool CanHandle(PropertyMapping property);
        
        protected abstract void InternalProcess(CacheManager cache,
        ref object returnObject, PropertyMapping propertyMapping);
        #endregion

        #region Helper Method
        protected static PropertyDescriptor GetDescriptor(CacheManager cache, Type type, PropertyMapping propertyMapping)
        {
            PropertyDescriptor descriptor = null;
            // Attached properties are looked up by their owner type name rather than by the type
            // of the object being built.
            if (propertyMapping.IsAttached)
            {
                DependencyDescriptorKey key = new DependencyDescriptorKey();
                key.PropertyName = propertyMapping.PropertyName;
                key.TypeName = propertyMapping.AttachedPropertyTypeString;
                descriptor = (PropertyDescriptor)cache.GetDependencyDescriptorCache(key);
            }
            else
            {
                descriptor = GetDescriptor(cache, type, propertyMapping.PropertyName);
            }
            return descriptor;
        }

        protected static void LogIgnoreProperty(PropertyMapping property)
        {
        }

        /// <summary>
        /// Get the descriptor from the type using propertyname
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="propertyName">Property name</param>
        /// <returns>descriptor</returns>
        protected static PropertyDescriptor GetDescriptor(CacheManager cache, Type type, string propertyName)
        {
            PropertyDescriptorCollection col = cache.GetDescriptorCache(type);
            // The collection indexer returns null for an unknown name, and callers treat that as
            // having no settable property.
            return col[propertyName];
        }
        #endregion
    }
}
