using System.Configuration;
using System.IO;
using System.Reflection;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration
{
    /// <summary>
    /// The graphic platform's own configuration: the ".config" file beside this assembly, read
    /// where the application's configuration does not declare a section.
    /// </summary>
    public static class ConfigurationManager
    {
        private static readonly object syncRoot = new object();
        private static System.Configuration.Configuration configuration;

        /// <summary>
        /// Returns the section at the path (group/section), or null when the platform's
        /// configuration file or the section is missing.
        /// </summary>
        public static object GetSection(string sectionName)
        {
            System.Configuration.Configuration config = GetConfiguration();
            if (config == null)
            {
                return null;
            }
            return config.GetSection(sectionName);
        }

        public static object GetvalueByKey(string key, object defaultValue)
        {
            System.Configuration.Configuration config = GetConfiguration();
            if (config == null || config.AppSettings.Settings[key] == null)
            {
                return defaultValue;
            }
            string text = config.AppSettings.Settings[key].Value;
            System.Type type = defaultValue.GetType();
            return type.IsEnum ? System.Enum.Parse(type, text) : System.Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static System.Configuration.Configuration GetConfiguration()
        {
            lock (syncRoot)
            {
                if (configuration == null)
                {
                    string fileName = Assembly.GetExecutingAssembly().Location + ".config";
                    if (!File.Exists(fileName))
                    {
                        return null;
                    }
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                    map.ExeConfigFilename = fileName;
                    configuration = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                }
                return configuration;
            }
        }
    }
}
