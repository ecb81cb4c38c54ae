/*
 * A configuration element for one service. Name is required and is the key Services uses to tell
 * its entries apart, and AssemblyQualifiedName is required as well. Both are kept in the element's
 * property bag under the attribute names held in the constants.
 */
using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common.Persistency.CustomFormat.Configuration
{
    /// <summary>
    /// One service of a service set in "CustomSerializerSettings": its name and the
    /// assembly-qualified name of its class.
    /// </summary>
    public class CustomIOService : ConfigurationElement
    {
        private const string NAME = "Name";
        private const string ASSEMBLY_QUALIFIED_NAME = "AssemblyQualifiedName";

        /// <summary>
        /// Services.CreateNewElement calls this constructor when it reads a Service entry.
        /// </summary>
        public CustomIOService()
        {
        }

        public CustomIOService(string name, string assemblyQualifiedName)
        {
            Name = name;
            AssemblyQualifiedName = assemblyQualifiedName;
        }

        [ConfigurationProperty(NAME, IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this[NAME]; }
            set { this[NAME] = value; }
        }

        [ConfigurationProperty(ASSEMBLY_QUALIFIED_NAME, IsRequired = true)]
        public string AssemblyQualifiedName
        {
            get { return (string)this[ASSEMBLY_QUALIFIED_NAME]; }
            set { this[ASSEMBLY_QUALIFIED_NAME] = value; }
        }
    }
}
