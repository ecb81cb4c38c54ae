/*
 * Type descriptor that answers property queries through one of two strategies, picked on every
 * call by the global PersistencyAttachedPropertiesModeHolder.Mode: Design wraps the base
 * properties, Save narrows them to attached properties. Both strategies are built once per
 * descriptor, so any caching they do lives as long as this object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    public class ObservableExtendedTypeDescriptor : CustomTypeDescriptor
    {
        /// <summary>
        /// Holds exactly the Design and Save strategies added in the constructor.
        /// </summary>
        private Dictionary<PersistencyAttachedPropertiesMode, IExtendedTypeDescriptorStrategy> strategies = 
            new Dictionary<PersistencyAttachedPropertiesMode, IExtendedTypeDescriptorStrategy>();
            
        public ObservableExtendedTypeDescriptor(ICustomTypeDescriptor baseDescriptor, object instance)
            : base(baseDescriptor)
        {
            strategies.Add(PersistencyAttachedPropertiesMode.Design,new ObservableExtendedTypeDescriptorDesignStrategy(baseDescriptor));
            strategies.Add(PersistencyAttachedPropertiesMode.Save, new ObservableExtendedTypeDescriptorSaveStrategy(instance, baseDescriptor));
        }

        /// <summary>
        /// Returns filtered property descriptors based on the current mode, i.e. if we are saving
        /// or designing.
        /// </summary>
        /// <returns></returns>
        public override PropertyDescriptorCollection GetProperties()
        {
            IExtendedTypeDescriptorStrategy currentStrategy = null;
            // The mode is read at each call, so switching it changes results without new
            // descriptors; a mode with no strategy yields an empty collection, not the base
            // properties.
            if (!strategies.TryGetValue(PersistencyAttachedPropertiesModeHolder.Mode, out currentStrategy))
            {
                return new PropertyDescriptorCollection(null);
            }

            return currentStrategy.GetProperties();
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            IExtendedTypeDescriptorStrategy currentStrategy = null;
            if (!strategies.TryGetValue(PersistencyAttachedPropertiesModeHolder.Mode, out currentStrategy))
            {
                return new PropertyDescriptorCollection(null);
            }

            return currentStrategy.GetProperties(attributes);
        }
    }
}
