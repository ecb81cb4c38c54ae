using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component.Connector
{
    /// <summary>
    /// Connection point Collection.
    /// </summary>
    public class ConnectionPointCollection : List<ConnectionPointInformation>, ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the ConnectionPointCollection class.
        /// </summary>
        public ConnectionPointCollection()
        {}

        /// <summary>
        /// Clone does not copy this flag, so every copy has IsDefault false.
        /// </summary>
        private bool isDefault = false;
        /// <summary>
        /// Whether the connection point is default.
        /// </summary>
        [DefaultValue(false)]
        public bool IsDefault   
        {
            get { return this.isDefault; }
            set { this.isDefault = value; }
        }

        /// <summary>
        /// Clone the Connection point collection.
        /// </summary>
        /// <returns>Connecion point collection.</returns>
        public object Clone()
        {
            ConnectionPointCollection copy= new ConnectionPointCollection();
            for (int i = 0; i < Count; i++)
            {
                // Each item is cloned, so editing a copy never changes the original's points. An
                // item whose Clone result is not a ConnectionPointInformation is added as null.
                copy.Add(this[i].Clone() as ConnectionPointInformation);
            }
            return copy;
        }
    }
}
