/*
 * Configuration element for one entry of a SupportedComponentsList, identified by its required
 * PartialType, a fragment matched against a component type's assembly-qualified name.
 */
using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.SupportedComponentsConfiguration
{
    public class SupportedComponent : System.Configuration.ConfigurationElement
    {
        [System.Configuration.ConfigurationProperty("PartialType", IsKey = true, IsRequired = true)]
        public string PartialType
        {
            get { return (string)this["PartialType"]; }
            set { this["PartialType"] = value;}
        }
    }
}
