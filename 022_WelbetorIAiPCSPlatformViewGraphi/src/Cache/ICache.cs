/*
 * Generic key-to-value cache contract: store, look up by key, and empty.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache
{
    interface ICache<K, V>
    {
        void AddCache(K key, V value);

        V GetCache(K key);

        void Clear();
    }
}
