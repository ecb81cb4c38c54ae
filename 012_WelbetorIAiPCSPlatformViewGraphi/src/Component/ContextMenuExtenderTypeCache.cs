using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Dotnet.Commons.Logging;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    /// <summary>
    /// Class stores already created class type instances that inherit from IExtendContextMenu interface.
    /// </summary>
    class ContextMenuExtenderTypeCache
    {
        /// <summary>
        /// Keyed by the exact component type; attributes are read with Inherited = false, so a
        /// subclass gets its own entry.
        /// </summary>
        private Dictionary<Type, IExtendContextMenu> componentTypeToExtender =
            new Dictionary<Type, IExtendContextMenu>();

        /// <summary>
        /// Returns icomponent context menu for specified component type. 
        /// Checks if no class specified or in case the object constructor throw exception returns null;
        /// </summary>
        /// <param name="componentType">Component type for which we need a context menu extender.</param>
        /// <returns>Created or existing instance of IExtendContextMenu.</returns>
        public IExtendContextMenu GetComponentContextMenu(Type componentType)
        {
            IExtendContextMenu contextMenuExtender = null;
            // A cached null is returned here too, so a type without the attribute, or whose
            // extender failed to build, is never examined again.
            if (componentTypeToExtender.TryGetValue(componentType, out contextMenuExtender))
            {
                return contextMenuExtender;
            }

            GraphicBuilderContextMenuAttribute contextMenuAttribute =
                TypeDescriptor.GetAttributes(componentType)[typeof(GraphicBuilderContextMenuAttribute)]
                as GraphicBuilderContextMenuAttribute;
            if (contextMenuAttribute != null)
            {
                try
                {
                    // The provider type needs a public parameterless constructor; a type that does
                    // not implement IExtendContextMenu yields null through the "as" cast without
                    // throwing.
                    contextMenuExtender = Activator.CreateInstance(contextMenuAttribute.ContextMenuProvider)
                        as IExtendContextMenu;
                }
                catch (Exception ex)
                {
                    Logger.Instance.Warn("failed to instantiate context menu extender" + ex.ToString());
                }
            }
            // Null is stored on purpose so later lookups skip the attribute reflection. Add throws
            // on a duplicate key, so this relies on the lookup above having missed.
            componentTypeToExtender.Add(componentType, contextMenuExtender);

            return contextMenuExtender;
        }
    }
}
