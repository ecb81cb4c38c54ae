using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.LPUnsupportedConfiguration
{
    //Defines a collection of LPUnsupportedComponent elements that are contained within the LPUnsupportedComponentsList configuration.
    //The class also overrides the GetElementKey method, which assigns the ConfigurationElement instance to the key defined by the property value.
    //Finally, there are two required methods and two optional methods that you need to override when you make a configuration element collection class.
    public class LPUnsupportedComponentsList : ConfigurationElementCollection
    {
        public void Add(LPUnsupportedComponent item)
        {
            // Adding an item whose PartialType already exists replaces the existing entry.
            BaseAdd(item);
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new LPUnsupportedComponent();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The raw PartialType string is the key, so lookups are case-sensitive.
            return ((LPUnsupportedComponent)element).PartialType;
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "LPUnsupportedComponent"; }
        }
    }
}
