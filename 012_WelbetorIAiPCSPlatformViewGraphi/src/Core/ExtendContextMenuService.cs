/*
 * Supplies extra context-menu items for the single selected designer component. The component's
 * type is checked for a GraphicBuilderContextMenuAttribute, and the attribute's
 * ContextMenuProvider type is instantiated as an IExtendContextMenu that builds the items. Null
 * comes back when the selection is not exactly one component, the type has no attribute, or no
 * extender could be made. Designer must be set before use because its setter also looks up the
 * selection service.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    internal class ExtendContextMenuService : IExtendContextMenuService
    {
        private ISelectionService selectionService;
        private IDesignerSurface designer;
        /// <summary>
        /// Static, so shared by all instances. A null attribute is stored too, so a type without
        /// one is inspected only once.
        /// </summary>
        private static Dictionary<Type, GraphicBuilderContextMenuAttribute> attrCache
            = new Dictionary<Type, GraphicBuilderContextMenuAttribute>();
        /// <summary>
        /// Per instance and keyed by attribute. An extender that failed to be created is stored as
        /// null and not retried.
        /// </summary>
        private Dictionary<GraphicBuilderContextMenuAttribute, IExtendContextMenu> extenderCache
            = new Dictionary<GraphicBuilderContextMenuAttribute, IExtendContextMenu>();

        public IEnumerable<MenuItem> GetExtendedMenuItems()
        {
            UIElement component = GetSelectedComponent();
            if (null == component)
            {
                return null;
            }

            IExtendContextMenu extender = GetContextMenuExtender(component.GetType());
            if (extender == null)
            {
                return null;
            }
            return extender.GetMenuItems(component);
        }

        #region IDesignerExtensionService Addin

        public IDesignerSurface Designer
        {
            get { return designer; }
            set
            {
                designer = value;
                // GetSelectedComponent depends on the ISelectionService looked up here from the
                // designer's ServiceManager.
                selectionService = value.ServiceManager.LookUpService<ISelectionService>();
            }
        }

        public System.Type ServiceType
        {
            get { return typeof(IExtendContextMenuService); }
        }

        #endregion

        private UIElement GetSelectedComponent()
        {
            IList<UIElement> compontentList = selectionService.GetSelectedComponent();
            if (compontentList.Count > 1 ||
                compontentList.Count == 0)
            {
                return null;
            }
            return compontentList[0];
        }
        private IExtendContextMenu GetContextMenuExtender(Type componentType)
        {
            GraphicBuilderContextMenuAttribute attr = null;
            if (!attrCache.TryGetValue(componentType, out attr))
            {
                    attr =
                   TypeDescriptor.GetAttributes(componentType)
                   [typeof(GraphicBuilderContextMenuAttribute)]
                   as GraphicBuilderContextMenuAttribute;
                    attrCache.Add(componentType, attr);
            }
            if (null == attr)
            {
                return null;
            }
            return GetExtenderInstance(attr);
        }

        private IExtendContextMenu GetExtenderInstance(GraphicBuilderContextMenuAttribute attr)
        {
            IExtendContextMenu extender = null;
            if (!extenderCache.TryGetValue(attr, out extender))
            {
                try
                {
                    // Needs a public parameterless constructor. A type that does not implement
                    // IExtendContextMenu yields null through the as-cast rather than an exception.
                    extender = Activator.CreateInstance(attr.ContextMenuProvider) as IExtendContextMenu;
                }
                catch (Exception ex)
                {
                    Logger.Instance.Warn("failed to instantiate context menu extender" + ex.ToString());
                }
                extenderCache.Add(attr, extender);
            }
            return extender;
        }

    }
}
