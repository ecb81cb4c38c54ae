using System;
using System.ComponentModel;
using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Cache
{
    /// <summary>
    /// PropertyDescriptorCache: an internal cache implementation
    /// </summary>
    internal class PropertyDescriptorCache : AbstractCache<Type, PropertyDescriptorCollection>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDescriptorCache"/> class.
        /// </summary>
        public PropertyDescriptorCache()
        {
        }
    }
}
