using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.SupportedComponentsConfiguration
{
    //Defines a collection of SupportedComponent elements that are contained within the SupportedComponentsList configuration.
    //The class also overrides the GetElementKey method, which assigns the ConfigurationElement instance to the key defined by the property value.
    //Finally, there are two required methods and two optional methods that you need to override when you make a configuration element collection class.
    public class SupportedComponentsList : ConfigurationElementCollection
    {
        public void Add(SupportedComponent item)
        {
            BaseAdd(item);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new SupportedComponent();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((SupportedComponent)element).PartialType;
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "SupportedComponent"; }
        }

        /// <summary>
        /// Fragment matched as a substring against the container's assembly-qualified type name; it
        /// is also this list's key within the list set.
        /// </summary>
        [System.Configuration.ConfigurationProperty("PartialType", IsKey = true, IsRequired = true)]
        public string PartialType
        {
            get { return (string)this["PartialType"]; }
            set { this["PartialType"] = value; }
        }
        /// <summary>
        /// Defaults to Blacklist, so a list without this attribute forbids its entries and allows
        /// everything else.
        /// </summary>
        [System.Configuration.ConfigurationProperty("ListType", IsKey = true, DefaultValue=SupportedComponentListType.Blacklist)]
        public SupportedComponentListType ListType
        {
            get { return (SupportedComponentListType)this["ListType"]; }
            set { this["ListType"] = value; }
        }
    }
}
