/*
 * Configuration section whose unnamed default collection holds the LPUnsupportedComponent entries
 * directly inside the section element, with no wrapping collection element.
 */
using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.LPUnsupportedConfiguration
{
    public class LPUnsupportedComponentsSettings : ConfigurationSection
    {
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public LPUnsupportedComponentsList ConfigItemCollectionSet
        {
            get { return (LPUnsupportedComponentsList)this[""]; }
            set { this[""] = value; }
        }
    }
}
