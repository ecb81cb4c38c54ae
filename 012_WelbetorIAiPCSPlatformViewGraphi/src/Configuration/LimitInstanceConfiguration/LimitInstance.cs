/*
 * Configuration element pairing a required PartialType, used as the collection key, with a
 * required Limit read as a uint, so the configured value cannot be negative.
 */
using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Configuration.LimitInstanceConfiguration
{
    public class LimitInstance : ConfigurationElement
    {
        [ConfigurationProperty("PartialType", IsKey = true, IsRequired = true)]
        public string PartialType
        {
            get { return (string)this["PartialType"]; }
            set { this["PartialType"] = value; }
        }

        [ConfigurationProperty("Limit", IsRequired = true)]
        public uint Limit
        {
            get { return (uint)this["Limit"]; }
            set { this["Limit"] = value; }
        }
    }
}
