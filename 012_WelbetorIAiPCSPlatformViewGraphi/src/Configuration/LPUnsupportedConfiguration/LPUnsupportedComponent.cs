/*
 * Configuration element for one LPUnsupportedComponent entry, identified by its required
 * PartialType attribute, which the owning list uses as the element key.
 */
using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.LPUnsupportedConfiguration
{
    public class LPUnsupportedComponent : System.Configuration.ConfigurationElement
    {
        [System.Configuration.ConfigurationProperty("PartialType", IsKey = true, IsRequired = true)]
        public string PartialType
        {
            get { return (string)this["PartialType"]; }
            set { this["PartialType"] = value;}
        }
    }
}
