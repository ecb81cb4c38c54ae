/*
 * Base for the descriptor cache keys: holds an optional attribute filter array and folds a
 * subclass's own hash codes plus each attribute's hash into one int.
 */
using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.DescriptorCache
{
    /// <summary>
    /// Abstract class implements base property descripror identifier logic for the cache.
    /// </summary>
    abstract class DescriptorCacheKey
    {
        private const int HASH_OFFSET = 1107033;
        private const int FNV_PRIME = 17262781;

        protected Attribute[] attributes;

        public DescriptorCacheKey(Attribute[] attributes)
        {
            this.attributes = attributes;
        }

        /// <summary>
        /// Appends the attribute hashes to the caller's list, then folds the list in order as hash
        /// = hash * FNV_PRIME ^ h, starting from HASH_OFFSET; null attributes add nothing, so such
        /// keys differ only by the subclass values.
        /// </summary>
        protected int GetFinalHashCode(List<int> hashCodes)
        {
            System.Diagnostics.Debug.Assert(hashCodes != null, "Should be not null.");

            int hashcode = HASH_OFFSET;
            if (attributes != null)
            {
                foreach (Attribute a in attributes)
                {
                    hashCodes.Add(a.GetHashCode());
                }
            }
            hashCodes.ForEach(h => { hashcode = hashcode * FNV_PRIME ^ h; });
            return hashcode;
        }
    }
}
