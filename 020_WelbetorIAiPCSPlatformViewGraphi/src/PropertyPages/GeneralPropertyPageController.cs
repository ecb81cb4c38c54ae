using System;
using System.ComponentModel;
using System.Collections.Specialized;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common.Properties;

    /// <summary>
    /// This class is used to control functionality of the General Property Page
    /// </summary>
    public class GeneralPropertyPageController
    {
        private GeneralPropertyPage page;
        private PropertyDescriptorCollection componentProperties;
        
        /// <summary>
        /// constructor of the GeneralPropertyPageController
        /// </summary>
        /// <param name="propPage"></param>
        public GeneralPropertyPageController(GeneralPropertyPage propPage)
        {
            page = propPage;
        }


        /// <summary>
        /// This method is used to Initialize GeneralPropertyPageController
        /// </summary>
        public void Initialize()
        {
            // Going through TypeDescriptor instead of setting properties directly lets the
            // designer see each change, for undo and change notification.
            componentProperties = TypeDescriptor.GetProperties(page.Component);
        }
        

        /// <summary>
        /// This method is used to Get the name DataLink names which are visible.
        /// </summary>
        /// <returns>string collection object which contains the names of the 
        /// DataLinks which are visible</returns>
        public StringCollection GetDataProviderList()
        {
            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPageController::GetDataProviderList - Entry");

            StringCollection providerList = new StringCollection();

            DataLinkConfigItems configItems = DataLinkConfigurationManager.GetConfigItems(DataLink.DATA_PROVIDER);
            if (null != configItems)
            {
                bool visible = false;
                // A missing or unparsable Visibility value leaves visible false, so only items
                // marked true are listed.
                foreach (DataLinkConfigItem item in configItems)
                {
                    // visible is overwritten on each pass, so one item's value never carries over
                    // to the next.
                    bool.TryParse(item.Visibility, out visible);
                    if (visible)
                    {
                        providerList.Add(item.Name);
                    }
                }
            }

            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPageController::GetDataProviderList - Exit");

            return providerList;

        }// GetDataProviderList()


        /// <summary>
        /// This method is used to set the DataLink name.
        /// </summary>
        /// <param name="name">Data Link Name</param>
        /// <returns>true on successful setting, false on failure.</returns>
        public bool SetDataLinkName(string name)
        {
            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPageController::SetDataLinkName - Entry");

            DataLinkComponent component = page.Component as DataLinkComponent;
            
            PropertyDescriptor property = componentProperties.Find(DataLinkComponent.NameProperty.Name, false);
            // The name may be refused or changed while it is set; success means the stored name
            // now equals the one asked for.
            property.SetValue(component, name);

            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPageController::SetDataLinkName - Exit");

            // Comparing after the set reports rejection without an exception, and the page then
            // shows the invalid name message.
            return component.Name == name;

        }//SetDataLinkName()


        /// <summary>
        /// This method is used to set the data provider.
        /// </summary>
        /// <param name="providerName">provider name</param>
        public void SetDataProvider(String providerName)
        {
            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPageController::SetDataProvider - Entry");

            DataLinkComponent component = page.Component as DataLinkComponent;
            
            PropertyDescriptor property = componentProperties.Find(DataLinkComponent.DataProviderProperty.Name, false);
            property.SetValue(component, providerName);

            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPageController::SetDataProvider - Exit");

        }//SetDataProvider()


        /// <summary>
        /// This method is used to set the data provider Arguments.
        /// </summary>
        /// <param name="args">provider arguments</param>
        public void SetDataProviderArguments(String args)
        {
            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPageController::SetDataProviderArguments - Entry");

            DataLinkComponent component = page.Component as DataLinkComponent;
            
            PropertyDescriptor property = componentProperties.Find(DataLinkComponent.DataProviderArgumentProperty.Name, false);
            property.SetValue(component, args);

            Logger.WriteDebugBuildOnly
                ("GeneralPropertyPageController::SetDataProviderArguments - Exit");

        }// SetDataProviderArguments()

    }// class GeneralPropertyPageController
}
