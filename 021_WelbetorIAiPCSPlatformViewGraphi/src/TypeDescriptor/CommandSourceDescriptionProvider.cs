/*
 * Supplies type descriptors that swap the CommandParameter property's editor for
 * FunctionLinkTypeEditor, layered over whatever provider it is given. The first request for a type
 * wraps the base provider's descriptor in a CommandSourceTypeDescriptor and caches it by type.
 * Later requests for that type reuse it, whatever instance they pass.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using System.ComponentModel;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.TypeDescriptor
{
    /// <summary>
    /// Provides a bespoke type descriptor for the CommandSource class.
    /// </summary>
    public class CommandSourceDescriptionProvider : TypeDescriptionProvider
    {
        #region Fields

        TypeDescriptionProvider baseProvider;
        IDictionary<Type, CommandSourceTypeDescriptor> propertyCache = new Dictionary<Type, CommandSourceTypeDescriptor>();

        #endregion

        #region Constructors

        public CommandSourceDescriptionProvider(TypeDescriptionProvider baseProvider)
        {
            this.baseProvider = baseProvider;
        }

        #endregion

        #region TypeDescriptionProvider

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            CommandSourceTypeDescriptor commandSourceTypeDescriptor;
            if (propertyCache.ContainsKey(objectType))
            {
                commandSourceTypeDescriptor = propertyCache[objectType];
            }
            else
            {
                commandSourceTypeDescriptor = new CommandSourceTypeDescriptor(baseProvider.GetTypeDescriptor(objectType, instance));
                propertyCache.Add(objectType, commandSourceTypeDescriptor);
            }

            return commandSourceTypeDescriptor;
        }

        /// <summary>
        /// Extended descriptors come straight from the base provider and are not wrapped.
        /// </summary>
        public override ICustomTypeDescriptor GetExtendedTypeDescriptor(object instance)
        {
            return baseProvider.GetExtendedTypeDescriptor(instance);
        }

        #endregion
    }
}
