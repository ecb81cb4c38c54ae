/*
 * Returns the LimitInstance list from the LimitInstancesSettings section, or null when neither
 * source yields that section. It looks in the application configuration first, then in the Common
 * ConfigurationManager. Configuration errors come back as a plain Exception wrapping the
 * ConfigurationErrorsException.
 */
using System.Configuration;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.LimitInstanceConfiguration
{
    public class LimitInstancesManager
    {
        internal static readonly string LimitInstancesSettingsSection = "LimitInstancesSettings";

        public static LimitInstancesList GetLimitInstancesList()
        {
            LimitInstancesSettings configOPCSettings = null;
            LimitInstancesList ret = null;
            try
            {
                configOPCSettings = System.Configuration.ConfigurationManager.GetSection(
                 LimitInstancesSettingsSection) as LimitInstancesSettings;
                if (configOPCSettings == null)
                {
                    configOPCSettings = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration.ConfigurationManager.GetSection(
                        LimitInstancesSettingsSection) as LimitInstancesSettings;
                }
            }
            catch (ConfigurationErrorsException ex)
            {
                throw new System.Exception(
                    "Error reading configuration", ex);
            }
            finally
            {
                // Set only after a successful read, since a throw from GetSection leaves the
                // variable null.
                if (configOPCSettings != null)
                {
                    ret = configOPCSettings.ConfigItemCollectionSet;
                }
            }
            return ret;
        }
    }
}
