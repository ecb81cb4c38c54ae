/*
 * Loads the shipped serializer settings through System.Configuration the way an application would,
 * then checks the order of the load and save service chains. The test writes a minimal app.config
 * beside a copy of the shipped file and opens it as a mapped exe configuration. It casts the
 * section to CustomIOSettings and flattens each named service set into an ordered list of names.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Configuration;
using Xunit;

namespace Welbetor.Tests.Persistency
{
    /// <summary>
    /// The shipped CustomSerializerSettings.config, taken into an application's configuration,
    /// gives the load and save service chains of the binary graphic files.
    /// </summary>
    public class CustomSerializerSettingsTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary folder, which the constructor creates and
        /// Dispose deletes with all its contents.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "SerializerSettings_" + Guid.NewGuid().ToString("N"));

        public CustomSerializerSettingsTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Gathers, in configuration order, the names of the services in every set called setName.
        /// Names from repeated sets are concatenated, and an empty list comes back when no set
        /// matches. Each service must also live in the persistency extension services assembly.
        /// </summary>
        private static List<string> ServiceNames(ServiceSets sets, string setName)
        {
            List<string> names = new List<string>();
            foreach (Services services in sets)
            {
                if (services.Name == setName)
                {
                    foreach (CustomIOService service in services)
                    {
                        Assert.EndsWith(", Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null", service.AssemblyQualifiedName);
                        names.Add(service.Name);
                    }
                }
            }
            return names;
        }

        [Fact]
        public void ShippedSettingsGiveTheLoadAndSaveChains()
        {
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomSerializerSettings.config");
            // configSource is resolved relative to the app.config, so the shipped file is copied
            // into the same folder.
            File.Copy(shipped, Path.Combine(folder, "CustomSerializerSettings.config"));
            string appConfig = Path.Combine(folder, "app.config");
            File.WriteAllText(appConfig,
                "<configuration><configSections>" +
                "<section name=\"CustomSerializerSettings\" type=\"" + typeof(CustomIOSettings).AssemblyQualifiedName + "\" />" +
                "</configSections><CustomSerializerSettings configSource=\"CustomSerializerSettings.config\" /></configuration>");

            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = appConfig;
            System.Configuration.Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            CustomIOSettings settings = (CustomIOSettings)configuration.GetSection("CustomSerializerSettings");

            Assert.Equal(new[] { "GNLoadService", "DataLinkLoadService" }, ServiceNames(settings.ConfigItemCollectionSet, "Load"));
            Assert.Equal(new[] { "InsertID", "DataSaveService", "Parser", "ImageSourceUpdater", "TouchTargetService", "PersistentTreeWriter" },
                ServiceNames(settings.ConfigItemCollectionSet, "Save"));
        }
    }
}
