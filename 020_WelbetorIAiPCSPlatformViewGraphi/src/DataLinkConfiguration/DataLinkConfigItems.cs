using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration
{
    /// <summary>
    /// The items of one section of the data link configuration file, in file order.
    /// </summary>
    public class DataLinkConfigItems : List<DataLinkConfigItem>
    {
        public DataLinkConfigItem Find(string name)
        {
            return this.Find(item => item.Name == name);
        }
    }
}
