/*
 * Cache key identifying a dependency property on a given type under an optional attribute filter;
 * it serves as the dictionary key for cached save-mode property descriptors.
 */
using System;
using System.Linq;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.DescriptorCache
{
    class ExtendedCacheKey : DescriptorCacheKey
    {
        DependencyProperty property;
        Type type;

        public ExtendedCacheKey(Type type, DependencyProperty dp, Attribute[] attributes)
            : base(attributes)
        {
            this.type = type;
            property = dp;
        }

        /// <summary>
        /// Equal only for the same runtime class, the same DependencyProperty and Type references,
        /// and attributes that are both null or equal element by element in order; one null array
        /// against a non-null array never matches.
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
            ExtendedCacheKey other = (ExtendedCacheKey)obj;
            
            bool eitherNotNull = this.attributes != null || other.attributes != null;
            bool attrsEqual = !eitherNotNull;
            if (this.attributes != null && other.attributes != null)
            {
                attrsEqual = this.attributes.SequenceEqual(other.attributes);
            }
            return other.property == property
                && other.type == type
                && attrsEqual;
        }

        /// <summary>
        /// The hash covers the type, then the property, then any attributes, so type and property
        /// must be non-null or this call throws.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCodes = new System.Collections.Generic.List<int>();
            hashCodes.Add(type.GetHashCode());
            hashCodes.Add(property.GetHashCode());
            return GetFinalHashCode(hashCodes);
        }
    }
}
