using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider
{
    /// <summary>
    /// Creates the data provider named in the data link configuration (section "Data Provider";
    /// the item's Data is the provider's assembly-qualified type name).
    /// </summary>
    public class DataProviderFactory
    {
        public IDataProvider Create(string providerName)
        {
            DataLinkConfigItem item = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataProviders, providerName);
            if (item == null || string.IsNullOrEmpty(item.Data))
            {
                throw new ArgumentException("No data provider is configured under the name " + providerName, "providerName");
            }

            return (IDataProvider)Activator.CreateInstance(Type.GetType(item.Data, true));
        }
    }
}
