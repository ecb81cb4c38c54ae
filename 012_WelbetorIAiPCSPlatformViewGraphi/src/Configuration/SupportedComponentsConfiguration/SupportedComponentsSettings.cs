/*
 * Configuration section whose unnamed default collection holds the SupportedComponentsList
 * entries, each itself a keyed list with its own ListType, directly under the section element.
 */
using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.SupportedComponentsConfiguration
{
    public class SupportedComponentsSettings : ConfigurationSection
    {
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public SupportedComponentsListSets ConfigItemCollectionSet
        {
            get { return (SupportedComponentsListSets)this[""]; }
            set { this[""] = value; }
        }
    }
}
