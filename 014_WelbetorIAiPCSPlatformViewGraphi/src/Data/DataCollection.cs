using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Observable collection of graph data (series, data definitions, axes) that keeps its count
    /// between a minimum and a maximum, can be locked against changes, and forwards the
    /// PropertyChanged events of its items with the item as sender; bindings on the collection
    /// are told that all its properties changed.
    /// </summary>
    /// <typeparam name="T">Item type.</typeparam>
    public class DataCollection<T> : ObservableCollection<T>, ICloneable
    {
        #region Delegates and Events

        /// <summary>
        /// Called before an item is inserted; setting cancel to true keeps the item out.
        /// </summary>
        public delegate void OnInsertItemEventHandler(DataCollection<T> sender, int index, T item, ref bool cancel);

        /// <summary>
        /// Raised before an item is inserted.
        /// </summary>
        public event OnInsertItemEventHandler OnInsertItem;

        /// <summary>
        /// Raised when a property of an item (or of an item's own data) changes; the sender is
        /// the item whose property changed.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Fields

        private int minimumCount;

        private int maximumCount;

        private bool isModifiable = true;

        private readonly PropertyChangedEventHandler itemPropertyChangedHandler;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance with the default count limits.
        /// </summary>
        public DataCollection()
            : this(Constants.DefaultDataCollectionMinimumCount, Constants.DefaultDataCollectionMaximumCount)
        {
        }

        /// <summary>
        /// Initializes a new instance with the given count limits.
        /// </summary>
        /// <param name="minimumCount">The minimum count.</param>
        /// <param name="maximumCount">The maximum count.</param>
        public DataCollection(int minimumCount, int maximumCount)
        {
            this.minimumCount = minimumCount;
            this.maximumCount = maximumCount;
            this.itemPropertyChangedHandler = this.ItemPropertyChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the minimum number of items.
        /// </summary>
        public int MinimumCount
        {
            get { return this.minimumCount; }
            set { this.minimumCount = value; }
        }

        /// <summary>
        /// Gets the maximum number of items.
        /// </summary>
        public int MaximumCount
        {
            get { return this.maximumCount; }
            set { this.maximumCount = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether items may be added, removed or replaced.
        /// </summary>
        public bool IsModifiable
        {
            get { return this.isModifiable; }
            set { this.isModifiable = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deep copy: the clone keeps the same count limits and each item is copied through its
        /// own Clone when it has one.
        /// </summary>
        public virtual object Clone()
        {
            DataCollection<T> collectionClone = new DataCollection<T>(this.MinimumCount, this.MaximumCount);

            foreach (T item in this.Items)
            {
                if (item != null)
                {
                    ICloneable cloneable = item as ICloneable;
                    collectionClone.Add(cloneable != null ? (T)cloneable.Clone() : item);
                }
            }

            return collectionClone;
        }

        protected override void InsertItem(int index, T item)
        {
            this.CheckModifiable();

            if (this.Count >= this.maximumCount)
            {
                throw new ArgumentOutOfRangeException(
                    "item",
                    Resources.ArgumentOutOfRangeException_ExceedCollectionFormat(typeof(T).Name, this.minimumCount, this.maximumCount));
            }

            bool cancel = false;
            OnInsertItemEventHandler handler = this.OnInsertItem;
            if (handler != null)
            {
                handler(this, index, item, ref cancel);
            }

            if (cancel)
            {
                return;
            }

            base.InsertItem(index, item);
            this.Subscribe(item);
        }

        protected override void RemoveItem(int index)
        {
            this.CheckModifiable();

            if (this.Count <= this.minimumCount)
            {
                throw new ArgumentOutOfRangeException(
                    "index",
                    Resources.ArgumentOutOfRangeException_ExceedCollectionFormat(typeof(T).Name, this.minimumCount, this.minimumCount));
            }

            this.Unsubscribe(this[index]);
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, T item)
        {
            this.CheckModifiable();
            this.Unsubscribe(this[index]);
            base.SetItem(index, item);
            this.Subscribe(item);
        }

        protected override void ClearItems()
        {
            this.CheckModifiable();

            foreach (T item in this.Items)
            {
                this.Unsubscribe(item);
            }

            base.ClearItems();
        }

        private void CheckModifiable()
        {
            if (!this.isModifiable)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_FailModify);
            }
        }

        private void Subscribe(T item)
        {
            INotifyPropertyChanged notifier = item as INotifyPropertyChanged;
            if (notifier != null)
            {
                notifier.PropertyChanged += this.itemPropertyChangedHandler;
            }
        }

        private void Unsubscribe(T item)
        {
            INotifyPropertyChanged notifier = item as INotifyPropertyChanged;
            if (notifier != null)
            {
                notifier.PropertyChanged -= this.itemPropertyChangedHandler;
            }
        }

        private void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(sender, e);
            }

            // Bindings through the collection itself (a graph's points bound with its Count) read
            // the items again.
            this.OnPropertyChanged(new PropertyChangedEventArgs(string.Empty));
        }

        #endregion
    }
}
