using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConverters
{
    /// <summary>
    /// Creates the converters of advance data links: by the name configured in the section
    /// "Converters" of the data link configuration (the item's Data is the converter's type), or
    /// from an assembly-qualified type name a property names (BindingValueConverterAttribute).
    /// </summary>
    public class DataLinkConverterFactory
    {
        private const string ConvertersSection = "Converters";

        public IBindingValueConverter Create(string converterName)
        {
            DataLinkConfigItem item = DataLinkConfigurationManager.GetConfigItem(ConvertersSection, converterName);
            if (item == null || string.IsNullOrEmpty(item.Data))
            {
                throw new ArgumentException("No converter is configured under the name " + converterName, "converterName");
            }

            return this.CreateFromAssemblyName(item.Data);
        }

        public IBindingValueConverter CreateFromAssemblyName(string typeName)
        {
            return (IBindingValueConverter)Activator.CreateInstance(Type.GetType(typeName, true));
        }
    }
}
