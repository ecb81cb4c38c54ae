/*
 * A configuration collection of CustomIOService entries that carries its own required key, Name.
 * Each child is read from a "Service" element, built by CreateNewElement and keyed by its Name
 * through GetElementKey.
 */
using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Configuration
{
    /// <summary>
    /// A named service set ("Load" or "Save") in "CustomSerializerSettings": its Service
    /// elements in the order they are written.
    /// </summary>
    public class Services : ConfigurationElementCollection
    {
        private const string NAME = "Name";

        [ConfigurationProperty(NAME, IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this[NAME]; }
            set { this[NAME] = value; }
        }

        /// <summary>
        /// BasicMap lets the children appear as plain elements without add, remove or clear tags,
        /// so ElementName alone gives the tag that is read.
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "Service"; }
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((CustomIOService)element).Name;
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new CustomIOService();
        }
    }
}
