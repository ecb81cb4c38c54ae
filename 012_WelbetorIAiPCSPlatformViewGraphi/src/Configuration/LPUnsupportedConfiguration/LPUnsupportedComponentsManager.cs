/*
 * Reads the LPUnsupportedComponentsSettings section and returns its component list, or null when
 * neither configuration source has that section. The application's System.Configuration section is
 * tried first, then the Common ConfigurationManager. A ConfigurationErrorsException is rethrown
 * wrapped in a plain Exception, with the original kept as the inner exception.
 */
using System.Configuration;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.LPUnsupportedConfiguration
{
    public static class LPUnsupportedComponentsManager
    {
        internal static readonly string LPUnsupportedComponentsSettingsSection = "LPUnsupportedComponentsSettings";

        public static LPUnsupportedComponentsList GetLPUnsupportedComponentsList()
        {
            LPUnsupportedComponentsSettings configUnsupportedSettings = null;
            LPUnsupportedComponentsList ret = null;
            try
            {
                configUnsupportedSettings = System.Configuration.ConfigurationManager.GetSection(
                 LPUnsupportedComponentsSettingsSection) as LPUnsupportedComponentsSettings;
                // The fallback also runs when a section of that name exists but is of another
                // type, because the as-cast yields null then too.
                if (configUnsupportedSettings == null)
                {
                    configUnsupportedSettings = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration.ConfigurationManager.GetSection(
                        LPUnsupportedComponentsSettingsSection) as LPUnsupportedComponentsSettings;
                }
            }
            catch (ConfigurationErrorsException ex)
            {
                throw new System.Exception(
                    "Error reading configuration", ex);
            }
            finally
            {
                // A throw from either GetSection call leaves the variable null, so this picks up
                // the list only after a successful read.
                if (configUnsupportedSettings != null)
                {
                    ret = configUnsupportedSettings.ConfigItemCollectionSet;
                }
            }

            return ret;
        }
    }
}
