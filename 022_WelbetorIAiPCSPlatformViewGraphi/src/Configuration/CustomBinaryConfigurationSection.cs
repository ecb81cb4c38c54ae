/*
 * Configuration section that requires one element naming the custom object factory implementation.
 */
using System.Configuration;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Configuration
{
    public class CustomBinaryConfigurationSection : ConfigurationSection
    {

        private const string CUSTOM_FACTORY = "CustomObjectFactoryImpl";

        public CustomBinaryConfigurationSection()
            : base()
        {

        }

        /// <summary>
        /// The attribute makes the configuration system reject a section that lacks this element.
        /// </summary>
        [ConfigurationProperty(CUSTOM_FACTORY, IsRequired = true)]
        public CustomObjectFactoryImpl CustomObjectFactoryImpl
        {
            // Values are read and written through the base indexer under the element name.
            get { return (CustomObjectFactoryImpl)this[CUSTOM_FACTORY]; }
            set { this[CUSTOM_FACTORY] = value; }
        }
    }
}
