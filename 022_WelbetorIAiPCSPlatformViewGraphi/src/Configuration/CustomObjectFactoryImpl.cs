using System.Configuration;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary.Configuration
{
    /// <summary>
    /// Configuration element that names the custom object factory type through its TypeName
    /// attribute.
    /// </summary>
    public class CustomObjectFactoryImpl : ConfigurationElement
    {
        private const string TYPENAME = "TypeName";

        public CustomObjectFactoryImpl()
            : base()
        {
        }


        /// <summary>
        /// Required, so the element is rejected when TypeName is absent.
        /// </summary>
        [ConfigurationProperty(TYPENAME, IsRequired = true)]
        public string TypeName
        {
            //the Configuration class will do the heavy lifting here in using the
            //ConfigurationElements to read and write for you.  If you wanted more control
            //you would have to directly access the elementinformation property bag.
            get { return (string)this[TYPENAME]; }
            set { this[TYPENAME] = value; }
        }

    }
}
