/*
 * Finds the supported-components list that applies to a container type. It reads the
 * SupportedComponentsSettings section from the application configuration, or from the Common
 * ConfigurationManager if it is absent there. Its lists are then searched for the first whose
 * PartialType occurs in the container type's assembly-qualified name. Null is returned when there
 * is no section or no list matches.
 */
using System;
using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.SupportedComponentsConfiguration
{
    public static class SupportedComponentsManager
    {
        internal static readonly string SupportedComponentsSettingsSection = "SupportedComponentsSettings";

        public static SupportedComponentsList GetSupportedComponentsList(Type componentType)
        {
            SupportedComponentsSettings configSupportedSettings = null;
            SupportedComponentsList ret = null;
            try
            {
                configSupportedSettings = System.Configuration.ConfigurationManager.GetSection(
                 SupportedComponentsSettingsSection) as SupportedComponentsSettings;
                if (configSupportedSettings == null)
                {
                    configSupportedSettings = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration.ConfigurationManager.GetSection(
                        SupportedComponentsSettingsSection) as SupportedComponentsSettings;
                }
            }
            catch (ConfigurationErrorsException ex)
            {
                throw new System.Exception(
                    "Error reading configuration", ex);
            }
            finally
            {
                // Runs only after a successful read, because a throw from GetSection leaves the
                // variable null; componentType is dereferenced only on this path.
                if (configSupportedSettings != null)
                {
                    ret = LoadSettingsFromConfigSection(configSupportedSettings, componentType);
                }
            }
            return ret;
        }

        private static SupportedComponentsList LoadSettingsFromConfigSection(SupportedComponentsSettings section, Type componentType)
        {
            SupportedComponentsListSets list = section.ConfigItemCollectionSet;
            if (list != null)
            {
                foreach (SupportedComponentsList supportedList in list)
                {
                    // Plain substring test in configuration order. A list with PartialType "Panel"
                    // matches both "Ns.Panel, Lib" and "Ns.StackPanelEx, Lib", so the first
                    // matching list in the section is the one returned.
                    if (componentType.AssemblyQualifiedName.Contains(supportedList.PartialType))
                    {
                        return supportedList;
                    }
                }
            }
            return null;
        }
    }
}
