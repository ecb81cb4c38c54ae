/*
 * Decides whether a UI element may be placed in a given container type by checking the element's
 * control type against the white- or blacklist configured for that container. IsComponentSupported
 * fetches the list and accepts the element outright when there is no list or the element is a
 * group. Otherwise it consults a static per-type cache before CheckIsComponentSupported computes
 * and stores the answer. IsComponentInSupportedComponentsList does the substring matching against
 * each entry.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.SupportedComponentsConfiguration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    public class ContainerSupportedHelper
    {
        /// <summary>
        /// Static and keyed only by component type; it holds results for the list in
        /// cachedSupportedComponentsList and is cleared when a different list is checked.
        /// </summary>
        private static IDictionary<Type, bool> supportedComponentsCache
                              = new Dictionary<Type, bool>();
        private static SupportedComponentsList cachedSupportedComponentsList;
        public static bool IsComponentSupported(Type containerType, UIElement element)
        {
            SupportedComponentsList supportedComponentsList =
                   SupportedComponentsManager.GetSupportedComponentsList(containerType);
            //if there is no white/black list, always return true
            if (supportedComponentsList == null)
            {
                return true;
            }

            // Checked before the cache, so groups are always accepted and never cached.
            if (DesignerHelper.IsGroup(element))
            {
                return true;  //Group generally consist of supported component
            }

            Type type = DesignerHelper.GetControlType(element);
            bool ret = false;
            // Cached results are only reused for the list they were computed from.
            if (!ReferenceEquals(cachedSupportedComponentsList, supportedComponentsList))
            {
                supportedComponentsCache.Clear();
                cachedSupportedComponentsList = supportedComponentsList;
            }
            // A hit returns the stored result without walking the list entries; the list itself is
            // still fetched from configuration on every call.
            if (supportedComponentsCache.TryGetValue(type, out ret))
            {
                return ret;
            }
            return CheckIsComponentSupported(type, supportedComponentsList);
        }
        /// <summary>
        /// Blacklist means supported unless some entry matches, and Whitelist means supported only
        /// if some entry matches; any other ListType value falls through to false. Every outcome is
        /// added to the cache, and Add is reached only after TryGetValue has missed for this type.
        /// </summary>
        private static bool CheckIsComponentSupported(Type componentType, SupportedComponentsList supportedComponentsList)
        {
            if (supportedComponentsList.ListType == SupportedComponentListType.Blacklist)
            {
                if (!IsComponentInSupportedComponentsList(componentType, supportedComponentsList))
                {
                    supportedComponentsCache.Add(componentType, true);
                    return true;
                }
            }
            else if (supportedComponentsList.ListType == SupportedComponentListType.Whitelist)
            {
                if (IsComponentInSupportedComponentsList(componentType, supportedComponentsList))
                {
                    supportedComponentsCache.Add(componentType, true);
                    return true;
                }
            }
            supportedComponentsCache.Add(componentType, false);
            return false;
        }
        private static bool IsComponentInSupportedComponentsList(Type componentType, SupportedComponentsList supportedComponentsList)
        {
            foreach (SupportedComponent supportedComponent in supportedComponentsList)
            {
                // Substring test on the assembly-qualified name. With a Whitelist entry "TextBox",
                // the type "System.Windows.Controls.TextBox, PresentationFramework, ..." matches,
                // so the element is supported.
                if (componentType.AssemblyQualifiedName.Contains(supportedComponent.PartialType))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
