using System;
using System.Collections.Generic;
using System.Linq;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services
{
    /// <summary>
    /// The function providers named in the section "Function Provider" of the data link
    /// configuration (the item's Data is the provider's assembly-qualified type; its instance is
    /// the run-time part, the design-time part, or both; an item's Design type, when given, is the
    /// design-time part). Instances are made on first use, one per provider and repository.
    /// </summary>
    public class ProviderRepository : IDisposable
    {
        public const string ConfigsFunctionProviders = "Function Provider";

        private readonly Dictionary<string, object> instances = new Dictionary<string, object>();

        private readonly Dictionary<string, object> designInstances = new Dictionary<string, object>();

        public List<Provider> Providers
        {
            get
            {
                List<Provider> providers = new List<Provider>();
                DataLinkConfigItems items = DataLinkConfigurationManager.GetConfigItems(ConfigsFunctionProviders);
                if (items != null)
                {
                    foreach (DataLinkConfigItem item in items)
                    {
                        providers.Add(new Provider(item.Name, item.IsDefault));
                    }
                }

                return providers;
            }
        }

        public IFunctionRuntimeProvider GetRuntimeProvider(string name)
        {
            return this.GetInstance(name) as IFunctionRuntimeProvider;
        }

        /// <summary>
        /// The provider's design part: an instance of the item's Design type when it names one,
        /// else the provider itself.
        /// </summary>
        public IFunctionDesignProvider GetDesignProvider(string name)
        {
            DataLinkConfigItem item = string.IsNullOrEmpty(name) ? null : DataLinkConfigurationManager.GetConfigItem(ConfigsFunctionProviders, name);
            if (item == null || string.IsNullOrEmpty(item.Design))
            {
                return this.GetInstance(name) as IFunctionDesignProvider;
            }

            object instance;
            if (!this.designInstances.TryGetValue(name, out instance))
            {
                instance = Activator.CreateInstance(Type.GetType(item.Design, true));
                this.designInstances.Add(name, instance);
            }

            return instance as IFunctionDesignProvider;
        }

        public void Dispose()
        {
            foreach (object instance in this.instances.Values.Concat(this.designInstances.Values))
            {
                IDisposable disposable = instance as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

            this.instances.Clear();
            this.designInstances.Clear();
        }

        private object GetInstance(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            object instance;
            if (!this.instances.TryGetValue(name, out instance))
            {
                DataLinkConfigItem item = DataLinkConfigurationManager.GetConfigItem(ConfigsFunctionProviders, name);
                if (item == null || string.IsNullOrEmpty(item.Data))
                {
                    return null;
                }

                instance = Activator.CreateInstance(Type.GetType(item.Data, true));
                this.instances.Add(name, instance);
            }

            return instance;
        }
    }
}
