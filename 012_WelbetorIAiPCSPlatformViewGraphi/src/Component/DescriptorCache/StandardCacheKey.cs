/*
 * Cache key identifying a type by name under an optional attribute filter, with the same equality
 * and hash scheme as the dependency-property key.
 */
using System;
using System.Windows;
using System.Linq;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.DescriptorCache
{
    class StandardCacheKey : DescriptorCacheKey
    {
        private string typeName = string.Empty;

        public StandardCacheKey(string typename, Attribute[] attributes)
            : base(attributes)
        {
            typeName = typename;
        }

        /// <summary>
        /// Names compare ordinally through the static string.Equals, which accepts nulls;
        /// attributes must be both null or equal element by element in the same order.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            if (GetType() != obj.GetType())
            {
                return false;
            }
            StandardCacheKey other = (StandardCacheKey)obj;

            bool eitherNotNull = this.attributes != null || other.attributes != null;
            bool attrsEqual = !eitherNotNull;
            if (this.attributes != null && other.attributes != null)
            {
                attrsEqual = this.attributes.SequenceEqual(other.attributes);
            }
            return string.Equals(other.typeName, typeName) && attrsEqual;
        }

        /// <summary>
        /// The name is hashed first, then any attributes, so the name must be non-null here.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCodes = new System.Collections.Generic.List<int>();
            hashCodes.Add(typeName.GetHashCode());
            return GetFinalHashCode(hashCodes);
        }
    }
}
