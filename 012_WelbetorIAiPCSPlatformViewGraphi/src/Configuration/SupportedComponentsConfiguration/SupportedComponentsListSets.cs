using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.SupportedComponentsConfiguration
{
    //Defines a collection of SupportedComponentsList elements that are contained within the SupportedComponentsListSets configuration.
    //The class also overrides the GetElementKey method, which assigns the ConfigurationElement instance to the key defined by the property value.
    //Finally, there are two required methods and two optional methods that you need to override when you make a configuration element collection class.
    public class SupportedComponentsListSets : ConfigurationElementCollection
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "SupportedComponentsList"; }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new SupportedComponentsList();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Two lists with the same container PartialType collapse into one entry.
            return ((SupportedComponentsList)element).PartialType;
        }
    }
}
