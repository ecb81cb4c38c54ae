/*
 * Save-mode property source. For a DependencyObject instance, GetProperties() lists only the
 * properties that have a local value and are attached, reusing one wrapper per type and property
 * from a static cache; for other instances it wraps all parent properties without caching. The
 * filtered overload skips this narrowing and wraps whatever the parent returns.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.DescriptorCache;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    class ObservableExtendedTypeDescriptorSaveStrategy : IExtendedTypeDescriptorStrategy
    {
        /// <summary>
        /// Static, so every instance of this strategy shares it; entries are never removed, and
        /// since keys carry null attributes, equality comes down to instance type plus dependency
        /// property.
        /// </summary>
        private static Dictionary<ExtendedCacheKey, ObservablePropertyDescriptor> descriptorCache
            = new Dictionary<ExtendedCacheKey, ObservablePropertyDescriptor>();

        private ICustomTypeDescriptor parentDescriptor;
        private object objectInstance;

        public ObservableExtendedTypeDescriptorSaveStrategy(object instance, ICustomTypeDescriptor parentDescriptor)
        {
            this.parentDescriptor = parentDescriptor;
            objectInstance = instance;
        }

        /// <summary>
        /// Returns attached properties of the component. So you can only save attached properties.
        /// </summary>
        /// <returns></returns>
        public PropertyDescriptorCollection GetProperties()
        {
            PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);

            //if this fails somewhere, at least we get the original properties
            try
            {
                DependencyObject depObj = objectInstance as DependencyObject;
                if (depObj != null)
                {
                    var localValues = depObj.GetLocalValueEnumerator();
                    while (localValues.MoveNext())
                    {
                        // Keyed on the runtime type, so two instances of one class share a wrapper
                        // for the same property.
                        var key = new ExtendedCacheKey(objectInstance.GetType(), localValues.Current.Property, null);
                        ObservablePropertyDescriptor opd = null;
                        if (!descriptorCache.TryGetValue(key, out opd))
                        {
                            DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(
                                localValues.Current.Property,
                                objectInstance.GetType()
                                );
                            // FromProperty can return null; non-attached properties are skipped
                            // and not stored, so they are looked up again on every call.
                            if (dpd != null
                                && dpd.IsAttached)
                            {
                                opd = new ObservablePropertyDescriptor(dpd);
                                descriptorCache.Add(key, opd);
                            }
                        }
                        if (opd != null)
                        {
                            properties.Add(opd);
                        }
                    }
                    return properties;
                }
                else
                {
                    // Non-dependency objects have no local values to read, so every parent
                    // property is wrapped afresh on each call.
                    PropertyDescriptorCollection nonCachedProperties = new PropertyDescriptorCollection(null);
                    PropertyDescriptorCollection originalProperties = parentDescriptor.GetProperties(null);
                    foreach (PropertyDescriptor p in originalProperties)
                    {
                        nonCachedProperties.Add(new ObservablePropertyDescriptor(p));
                    }
                    return nonCachedProperties;
                }
            }
            catch (Exception e)
            {
                // On failure the message is traced and the properties collected before the
                // exception are returned.
                Trace.WriteLine(e.Message, "ObservableExtendedTypeDescriptor");
            }
            return properties;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Attribute-filtered requests are not limited to attached properties.
            return WrapPropertyCollection(parentDescriptor.GetProperties(attributes));
        }

        /// <summary>
        /// Same wrapping as the design strategy, always producing new wrapper objects.
        /// </summary>
        private PropertyDescriptorCollection WrapPropertyCollection(PropertyDescriptorCollection baseProperties)
        {
            PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);
            foreach (PropertyDescriptor p in baseProperties)
            {
                properties.Add(new ObservablePropertyDescriptor(p));
            }
            return properties;
        }

    }
}
