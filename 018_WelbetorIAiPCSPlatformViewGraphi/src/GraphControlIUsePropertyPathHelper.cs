/*
 * Resolves a property path through a cache supplied by the caller to one of three numeric members
 * (Value, LowLimit, HighLimit) of the entry's subContent, then reads it, writes it or reports its
 * type. Each method looks the path up with TryGetValue and then branches on the entry's
 * subContentProperty string. A path missing from the cache, or an entry naming any other property,
 * throws ArgumentException. Nothing here adds to the cache, so callers must fill it before
 * calling.
 */
using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    /// <summary>
    /// Utility class for getting/setting property accessed using IUse mechanism.
    /// </summary>
    internal static class GraphControlIUsePropertyPathHelper
    {
        /// <summary>
        /// Message for the ArgumentException thrown when a path is not in the cache or names an
        /// unsupported property.
        /// </summary>
        private const string PropertyPathInvalid = "Property Path Invalid";

        /// <summary>
        /// These strings are compared with subContentProperty in every method, so changing one
        /// changes which cached paths resolve.
        /// </summary>
        internal const string ValuePropertyName = "Value";
        internal const string HighLimitPropertyName = "HighLimit";
        internal const string LowLimitPropertyName = "LowLimit";

        /// <summary>
        /// Gets the property value based on the property path.
        /// </summary>
        /// <param name="propertyPath">Property path of the property to get.</param>
        /// <returns>The property value.</returns>
        internal static object GetPropertyValue(string propertyPath, SortedDictionary<string, PropertyPathContent> propertyPathCache)
        {
            PropertyPathContent content;

            if (propertyPathCache.TryGetValue(propertyPath, out content))
            {
                // For example, an entry whose subContentProperty is "LowLimit" returns
                // subContent.LowLimit.
                switch (content.subContentProperty)
                {
                    case ValuePropertyName:
                        return content.subContent.Value;
                    case LowLimitPropertyName:
                        return content.subContent.LowLimit;
                    case HighLimitPropertyName:
                        return content.subContent.HighLimit;
                    default:
                        // The path was found, but its entry names a property other than the three
                        // supported ones.
                        throw new ArgumentException(PropertyPathInvalid);
                }
            }
            
            throw new ArgumentException(PropertyPathInvalid);
        }

        /// <summary>
        /// Sets the property value based on the property path.
        /// </summary>
        /// <param name="propertyPath">Property path of the property to set.</param>
        internal static void SetPropertyValue(string propertyPath, object value, SortedDictionary<string, PropertyPathContent> propertyPathCache)
        {
            PropertyPathContent content;

            if (propertyPathCache.TryGetValue(propertyPath, out content))
            {
                double convertedValue;
                // The input is converted through ToString and double.TryParse, which uses the
                // current culture: an int 5 becomes "5" and then 5.0, while null or "abc" becomes
                // NaN.
                if (value == null || !double.TryParse(value.ToString(), out convertedValue))
                {
                    convertedValue = double.NaN;
                }
                
                // Because bad input becomes NaN instead of throwing, only a missing path or an
                // unsupported property name raises an exception here.
                switch (content.subContentProperty)
                {
                    case ValuePropertyName:
                        content.subContent.Value = convertedValue;
                        break;
                    case LowLimitPropertyName:
                        content.subContent.LowLimit = convertedValue;
                        break;
                    case HighLimitPropertyName:
                        content.subContent.HighLimit = convertedValue;
                        break;
                    default:
                        throw new ArgumentException(PropertyPathInvalid);
                }
            }
            else
            {
                throw new ArgumentException(PropertyPathInvalid);
            }
        }

        /// <summary>
        /// Gets the property type based on the property path.
        /// </summary>
        /// <param name="propertyPath">Property path of the property to get.</param>
        /// <returns>The property type.</returns>
        internal static Type GetPropertyType(string propertyPath, SortedDictionary<string, PropertyPathContent> propertyPathCache)
        {
            PropertyPathContent content;

            if (propertyPathCache.TryGetValue(propertyPath, out content))
            {
                var subContentProperty = content.subContentProperty;
                // All three supported members are doubles, so the answer does not depend on which
                // one the path names.
                if (subContentProperty == ValuePropertyName ||
                    subContentProperty == LowLimitPropertyName ||
                    subContentProperty == HighLimitPropertyName)
                {
                    return typeof(Double);
                }

                // Unlike the other failures in this class, this exception carries no message.
                throw new ArgumentException();
            }

            throw new ArgumentException(PropertyPathInvalid);
        }
    }
}
