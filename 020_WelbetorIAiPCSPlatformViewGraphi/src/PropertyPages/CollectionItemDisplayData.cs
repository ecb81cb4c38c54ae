using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.PropertyPages
{
    /// <summary>
    /// This class represents the datalink display data for a collection item.
    /// For example, the display data of an item defined in BitState collection.
    /// </summary>
    public class CollectionItemDisplayData : DataLinkDisplayData
    {
        #region Private Fields

        /// <summary>
        /// Plain property bag. Nothing here checks the values or raises change notifications.
        /// </summary>
        private Type itemType;

        private string itemName;

        private ObservableCollection<DataLinkDisplayData> bindingData;

        private bool isDeletable;

        private Type contentType;

        private PropertyDescriptor contentContainerDescriptor;

        #endregion

        #region Constructors

        public CollectionItemDisplayData()
            : base()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the type of the collection item.
        /// </summary>
        public Type ItemType
        {
            get
            {
                return this.itemType;
            }

            set
            {
                this.itemType = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the collection item. The name is used to display
        /// the collection item in the heading.
        /// </summary>
        public string ItemName
        {
            get
            {
                return this.itemName;
            }

            set
            {
                this.itemName = value;
            }
        }

        /// <summary>
        /// Gets or sets the binding data. The binding data holds the properties defined
        /// in the collection item.
        /// </summary>
        public ObservableCollection<DataLinkDisplayData> BindingData
        {
            get
            {
                return this.bindingData;
            }

            set
            {
                this.bindingData = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the collection item is deletable.
        /// </summary>
        /// <value>
        /// <c>true</c> represents the collection item is deletable.
        /// <c>false</c> otherwise.
        /// </value>
        public bool IsDeletable
        {
            get
            {
                return this.isDeletable;
            }

            set
            {
                this.isDeletable = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the collection item content.
        /// For example, the content type of the BitState item is BitStateCollection.
        /// </summary>
        public Type ContentType
        {
            get
            {
                return this.contentType;
            }

            set
            {
                this.contentType = value;
            }
        }

        /// <summary>
        /// Gets or sets the descriptor of the collection item content container.
        /// For example, the container has the same type of the ContentType
        /// which is collection of collection (BitStateCollections).
        /// The container uses the descriptor to obtain the collection.
        /// </summary>
        public PropertyDescriptor ContentContainerDescriptor
        {
            get
            {
                return this.contentContainerDescriptor;
            }

            set
            {
                this.contentContainerDescriptor = value;
            }
        }

        #endregion
    }
}
