/*
 * Turns stored string values back into live values while an object is rebuilt, for property
 * mappings marked primitive that are not enums; surrogate mappings are skipped. It sits first in
 * the handler chain that ObjectChainManager builds, and mappings it cannot handle go on to the
 * next handler. It looks up the target property's descriptor through the shared CacheManager,
 * converts the string, and sets the value on returnObject. If no descriptor is found, the mapping
 * is treated as the value of returnObject itself. That value is converted and swapped in through
 * the ref parameter. Brush markup strings are parsed by hand into an iPCSBrushExtension.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache;
using Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Exceptions;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.BrushExtension;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.ObjectBuilderHandlers
{
    internal class SimplePropertyObjectHandler : AbstractObjectPropertyHandler
    {
        public SimplePropertyObjectHandler(IObjectPropertyHandler nextHandler)
            : base(nextHandler) { }

        protected override bool CanHandle(PropertyMapping property)
        {
            // The parser also marks enum mappings as primitive, so they are excluded here and left
            // for the enum handler further down the chain.
            return (property.IsPrimitive && !(property.Classification == Classification.ENUM));
        }

        protected override void InternalProcess(CacheManager cache, ref object returnObject, PropertyMapping propertyMapping)
        {
            // Surrogate mappings are left untouched, and returnObject stays as it was.
            if (!propertyMapping.IsSurrogate)
            {
                var descriptor = GetDescriptor(cache, returnObject.GetType(), propertyMapping);

                // With no matching property, the mapping holds the value of returnObject itself.
                // The string is converted with the default converter for returnObject's type, and
                // the result replaces returnObject through the ref parameter. If that conversion
                // throws, the property is logged as ignored and the original object is kept.
                if (descriptor == null && returnObject != null)
                {
                    TypeConverter defaultConverter = TypeDescriptor.GetConverter(returnObject.GetType());

                    if (defaultConverter != null)
                    {
                        try
                        {
                            returnObject = defaultConverter.ConvertFromInvariantString(propertyMapping.Value);
                        }
                        catch
                        {
                            LogIgnoreProperty(propertyMapping);
                            return;
                        }
                    }
                    return;
                }
                if (descriptor == null)
                {
                    LogIgnoreProperty(propertyMapping);
                    return;
                }

                //process value and set from property mapping;
                object safeValue = null;
                // Types that ValueConverter can parse go through SafeConvert. All other types use
                // the property's own TypeConverter, or the brush markup path in GetValue.
                if (ValueConverter.CanConvertfromString(descriptor.PropertyType))
                {
                    safeValue = ValueConverter.SafeConvert(propertyMapping.Value, descriptor);
                }
                else
                {
                    safeValue = GetValue(descriptor.Converter, propertyMapping.Value);
                }
                descriptor.SetValue(returnObject, safeValue);
            }
        }

        private static object GetValue(System.ComponentModel.TypeConverter converter, string value)
        {
            object returnValue = null;

            // Brush markup is rebuilt from its text. For example, "{rcsr:iPCSBrushExtension
            // Style=A, Color1=B}" becomes an iPCSBrushExtension with Style "A" and Color1 "B".
            if (value.StartsWith("{rcsr:iPCSBrushExtension"))
            {
                // The prefix is 24 characters long. Starting at index 25 also skips the one
                // character after it, and the length drops the final closing brace.
                var text = value.Substring(25, value.Length - 26);

                var assignments = text.Split(',');
                var pvalues = new List<PropertyValue>();
                foreach (var assignment in assignments)
                {
                    var cleaned = assignment.Trim();
                    if (!string.IsNullOrEmpty(cleaned))
                    {
                        // Only the assignment as a whole is trimmed, not the two sides of '='. So
                        // "Style = A" gives the name "Style " and matches no case below.
                        var pair = cleaned.Split('=');
                        var pvalue = new PropertyValue();
                        pvalue.PropertyName = pair[0];
                        pvalue.Value = pair[1];
                        pvalues.Add(pvalue);
                    }
                }

                var extension = new iPCSBrushExtension();
                pvalues.ForEach(a =>
                {
                    // Property names other than Style, Color1 and Color2 are ignored.
                    switch (a.PropertyName)
                    {
                        case "Style":
                            extension.Style = a.Value;
                            break;
                        case "Color1":
                            extension.Color1 = a.Value;
                            break;
                        case "Color2":
                            extension.Color2 = a.Value;
                            break;
                    }
                });
                // ProvideValue is called without a service provider.
                returnValue = extension.ProvideValue(null);
            }
            else
            {
                // Conversion uses the invariant culture, so stored numbers do not depend on the
                // current locale.
                returnValue = converter.ConvertFromInvariantString(value);
            }
            return returnValue;
        }

        private class PropertyValue
        {
            public string PropertyName { get; set; }
            public string Value { get; set; }
        }
    }
}
