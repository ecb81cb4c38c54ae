/*
 * Configuration section whose unnamed default collection holds the LimitInstance entries directly
 * under the section element.
 */
using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.LimitInstanceConfiguration
{
    public class LimitInstancesSettings : ConfigurationSection
    {
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public LimitInstancesList ConfigItemCollectionSet
        {
            get { return (LimitInstancesList)this[""]; }
            set { this[""] = value; }
        }
    }
}
