/*
 * Supplies ActionBuilder with the ordered list of service type names for a named set, "Load" or
 * "Save". It first reads the CustomSerializerSettings section from the application configuration,
 * and falls back to the platform's own configuration manager when that section is absent. Within
 * the section it picks the set whose Name matches, ignoring case. When there is no section or no
 * matching set, it returns a built-in default list of types from the PersistencyExtension
 * assembly; for any other set name that default list is empty.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.Exception;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Configuration
{
    internal static class ConfigurationManagement
    {
        /// <summary>
        /// The default type names resolve only against this exact assembly identity.
        /// </summary>
        private const string PersistencyExtensionAssembly = ", Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";

        private const string PersistentTreeWriterAssemblyQualifiedName = "Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services.PersistentTreeWriter" + PersistencyExtensionAssembly;
        private const string ParserAssemblyQualifiedName = "Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services.Parser" + PersistencyExtensionAssembly;
        private const string LoadGenericNameAssemblyQualifiedName = "Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services.GNLoadService" + PersistencyExtensionAssembly;
        private const string LoadDataLinkAssemblyQualifiedName = "Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services.DataLinkLoadService" + PersistencyExtensionAssembly;
        private const string DataSaveServiceAssemblyQualifiedName = "Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services.DataSaveService" + PersistencyExtensionAssembly;
        private const string InsertIDServiceAssemblyQualifiedName = "Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services.InsertID" + PersistencyExtensionAssembly;
        private const string ImageSourceUpdaterServiceAssemblyQualifiedName = "Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services.ImageSourceUpdater" + PersistencyExtensionAssembly;
        private const string TouchTargetServiceAssemblyQualifiedName = "Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.Services.UI.Save.TouchTarget.TouchTargetService" + PersistencyExtensionAssembly;

        /// <summary>
        /// コンフィグファイルデータを返す。
        /// </summary>
        /// <param name="serviceSetsName">コンフィグファイルから抽出するサービスセットの名称。save or load or othersのいずれか。</param>
        /// <returns></returns>
        internal static IList<CustomIOService> GetServiceSets(string serviceSetsName)
        {
            CustomIOSettings section = null;
            IList<CustomIOService> resultList = null;

            try
            {
                // The as cast gives null both when the section is missing and when it is not a
                // CustomIOSettings, and either case leads to the second lookup.
                section = System.Configuration.ConfigurationManager.GetSection("CustomSerializerSettings") as CustomIOSettings;
                if (section == null)
                {
                    section = Welbetor.IA.iPCS.Platform.View.Graphic.Common.Configuration.ConfigurationManager.GetSection("CustomSerializerSettings") as CustomIOSettings;
                }
            }
            catch (ConfigurationErrorsException ex)
            {
                // Configuration read errors are rethrown wrapped. The finally block still runs
                // first, but its result is discarded because the exception propagates.
                throw new FileAccessorConfigurationException("Error reading configuration", ex);
            }
            finally
            {
                // The configured set is used if present, and the defaults otherwise. A matching
                // set with no children gives an empty list, which is not null, so the defaults are
                // not used; for Save, ActionBuilder then rejects that empty list.
                if (section != null)
                {
                    resultList = LoadSettingsFromConfigSection(section, serviceSetsName);
                }

                if (resultList == null)
                {
                    resultList = LoadDefaultSettings(serviceSetsName);
                }
            }

            return resultList;
        }

        /// <summary>
        /// コンフィグファイルが空の場合は、デフォルトデータを使用する。
        /// </summary>
        /// <param name="serviceSetsName"></param>
        /// <returns></returns>
        private static IList<CustomIOService> LoadDefaultSettings(string serviceSetsName)
        {
            List<CustomIOService> resultList = new List<CustomIOService>();

            // Name matching ignores case, so "load" and "LOAD" select the same defaults.
            if (string.Compare("Load", serviceSetsName, true) == 0)
            {

                resultList.Add(new CustomIOService("GNLoadService", LoadGenericNameAssemblyQualifiedName));
                resultList.Add(new CustomIOService("DataLinkLoadService", LoadDataLinkAssemblyQualifiedName));

            }
            else if (string.Compare("Save", serviceSetsName, true) == 0)
            {
                // The order matters. ActionBuilder treats the last entry as the terminal action
                // and makes the first one outermost, so this list puts InsertID first and
                // PersistentTreeWriter at the end of the chain.
                resultList.Add(new CustomIOService("InsertID", InsertIDServiceAssemblyQualifiedName));
                resultList.Add(new CustomIOService("DataSaveService", DataSaveServiceAssemblyQualifiedName));
                resultList.Add(new CustomIOService("Parser", ParserAssemblyQualifiedName));
                resultList.Add(new CustomIOService("ImageSourceUpdater", ImageSourceUpdaterServiceAssemblyQualifiedName));
                resultList.Add(new CustomIOService("TouchTargetService", TouchTargetServiceAssemblyQualifiedName));
                resultList.Add(new CustomIOService("PersistentTreeWriter", PersistentTreeWriterAssemblyQualifiedName));
            }

            return resultList;
        }

        /// <summary>
        /// コンフィグファイルからサービスセットの情報を抽出する。
        /// </summary>
        /// <param name="section">読み込みコンフィグ情報</param>
        /// <param name="serviceSetsName">save or load or othersのいずれか</param>
        /// <returns>serviceSetsNameで指定したサービスセットの情報</returns>
        private static IList<CustomIOService> LoadSettingsFromConfigSection(CustomIOSettings section, string serviceSetsName)
        {
            ServiceSets servicesCollection = section.ConfigItemCollectionSet;
            Services services = null;
            List<CustomIOService> resultList = new List<CustomIOService>();

            // Returns null rather than an empty list when there is no collection or no matching
            // set, and that null is what tells GetServiceSets to use the defaults.
            if (servicesCollection != null)
            {
                //loadまたはsaveのいずれかのサービスセットを抽出する
                System.Collections.IEnumerator servicesEnum = servicesCollection.GetEnumerator();
                if (servicesEnum != null)
                {
                    servicesEnum.Reset();
                    while (servicesEnum.MoveNext())
                    {
                        Services tmpServices = servicesEnum.Current as Services;
                        if (tmpServices != null)
                        {
                            // The first set whose Name equals serviceSetsName, ignoring case, is
                            // used. Later sets with the same name are not examined.
                            if (string.Compare(serviceSetsName, tmpServices.Name, true) == 0)
                            {
                                services = tmpServices;
                                break;
                            }
                        }
                    }
                }

                if (services != null)
                {
                    System.Collections.IEnumerator serviceEnum = services.GetEnumerator();
                    if (serviceEnum != null)
                    {
                        serviceEnum.Reset();
                        while (serviceEnum.MoveNext())
                        {
                            // Entries are copied in configuration order, which ActionBuilder
                            // relies on to build the chain.
                            resultList.Add(serviceEnum.Current as CustomIOService);
                        }
                    }

                    return resultList;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
    }
}
