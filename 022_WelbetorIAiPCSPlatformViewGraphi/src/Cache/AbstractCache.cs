/*
 * Generic dictionary-backed cache that keeps the first value stored per key and returns the type
 * default for keys it does not hold.
 */
using System.Collections.Generic;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache
{
    class AbstractCache<K, V> : ICache<K, V>
    {
        private Dictionary<K, V> cacheEntries;

        public AbstractCache()
        {
            this.cacheEntries = new Dictionary<K, V>();
        }

        /// <summary>
        /// Adding an existing key is silently ignored, so the first value stored for a key is kept.
        /// </summary>
        public void AddCache(K key, V value)
        {
            if (!cacheEntries.ContainsKey(key))
            {
                cacheEntries.Add(key, value);
            }
        }

        public V GetCache(K key)
        {
            // A missing key leaves Instance at default(V), which is null for the reference types
            // cached here.
            V Instance;
            this.cacheEntries.TryGetValue(key, out Instance);
            return Instance;
        }

        public void Clear()
        {
            this.cacheEntries.Clear();
        }
    }

}
