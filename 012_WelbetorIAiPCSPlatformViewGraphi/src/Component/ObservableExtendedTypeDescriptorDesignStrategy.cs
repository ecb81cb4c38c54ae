/*
 * Design-mode property source that wraps the parent descriptor's properties in
 * ObservablePropertyDescriptor and keeps two caches, one unfiltered and one for the last attribute
 * filter. The parent is queried on every call; a cache only spares rewrapping, and it is reused
 * when its property count, and for filters the attributes, still match.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    class ObservableExtendedTypeDescriptorDesignStrategy : IExtendedTypeDescriptorStrategy
    {
        private PropertyDescriptorCollection cache;
        private PropertyDescriptorCollection cacheFiltered;
        private Attribute[] cacheFilteredAttrs;
        private ICustomTypeDescriptor parentDescriptor;

        public ObservableExtendedTypeDescriptorDesignStrategy(ICustomTypeDescriptor parentDescriptor)
        {
            this.parentDescriptor = parentDescriptor;
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection properties;
            // A null or empty filter takes the unfiltered path, so GetProperties() and an empty
            // array share one cache.
            if (attributes != null && attributes.Length > 0)
            {
                properties = TryToGetFilteredCache(attributes);
            }
            else
            {
                properties = TryToGetCache();
            }
            return properties;
        }

        /// <summary>
        /// Gets filtered cache if the filters are same as last time.
        /// If no hits it recreates the cache.
        /// </summary>
        /// <param name="attributes">Attribute filters.</param>
        /// <returns></returns>
        private PropertyDescriptorCollection TryToGetFilteredCache(Attribute[] attributes)
        {
            PropertyDescriptorCollection properties = parentDescriptor.GetProperties(attributes);
            // cacheFilteredAttrs is set together with cacheFiltered, so it is non-null whenever
            // the cached collection exists.
            if (cacheFiltered != null
                && cacheFilteredAttrs.Length == attributes.Length
                && properties.Count == cacheFiltered.Count)
            {
                bool hit = true;
                for (int i = 0; i < attributes.Length; ++i)
                {
                    // Filters are compared position by position with Attribute.Match, so [A, B]
                    // against [B, A] counts as a miss and rebuilds the cache.
                    if (!cacheFilteredAttrs[i].Match(attributes[i]))
                    {
                        hit = false;
                        break;
                    }
                }
                if (hit)
                {
                    return cacheFiltered;
                }
            }
            
            cacheFiltered = WrapPropertyCollection(properties);
            // The caller's array itself is stored, so later changes to its elements affect the
            // next comparison.
            cacheFilteredAttrs = attributes;
            return cacheFiltered;
        }

        /// <summary>
        /// Gets unfiltered cached data or recreates cache if property count is different.
        /// </summary>
        /// <returns></returns>
        private PropertyDescriptorCollection TryToGetCache()
        {
            PropertyDescriptorCollection properties = parentDescriptor.GetProperties();
            // Only the property count is compared; equal counts return the earlier wrappers.
            if (cache == null
                || properties.Count != cache.Count)
            {
                cache = WrapPropertyCollection(properties);
            }

            return cache;
        }

        /// <summary>
        /// Wraps passed in propertyCollection to ObservablePropetyDescriptor's. 
        /// </summary>
        /// <param name="baseProperties"></param>
        /// <returns></returns>
        private PropertyDescriptorCollection WrapPropertyCollection(PropertyDescriptorCollection baseProperties)
        {
            // Each call builds new wrappers, so the cached collections are the only way callers
            // see the same descriptor instances twice.
            PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor p in baseProperties)
            {
                properties.Add(new ObservablePropertyDescriptor(p));
            }
            return properties;
        }
    }
}
