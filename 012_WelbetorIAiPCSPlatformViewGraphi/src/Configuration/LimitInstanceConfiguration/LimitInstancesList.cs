using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.LimitInstanceConfiguration
{
    //Defines a collection of LimitInstance elements that are contained within the LimitInstancesList configuration.
    //The class also overrides the GetElementKey method, which assigns the ConfigurationElement instance to the key defined by the property value.
    //Finally, there are two required methods and two optional methods that you need to override when you make a configuration element collection class.
    public class LimitInstancesList : ConfigurationElementCollection
    {
        public void Add(LimitInstance item)
        {
            // BaseAdd on an existing key replaces that entry under BasicMap instead of adding a
            // second one.
            BaseAdd(item);
        }
        protected override ConfigurationElement CreateNewElement()
        {
            return new LimitInstance();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The key is the raw PartialType string, so matching is case-sensitive and by exact
            // text.
            return ((LimitInstance)element).PartialType;
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "LimitInstance"; }
        }

    }
}
