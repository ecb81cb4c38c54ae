/*
 * An observable list of GraphicFileCommandSource items that a panel carries through the attached
 * Source property, which PanelCommandSourceSearchEngine reads. While it holds an item, the
 * collection subscribes to the item's Changed event and re-raises it as its own Changed event. The
 * insert, remove, replace and clear overrides keep those subscriptions matched to the current
 * contents. MaxSize defaults to 8. Clone makes a deep copy by writing the collection out as XAML
 * and reading it back.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Markup;
using System.Xml;

using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Attributes;

#endregion

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink
{
    /// <summary>
    /// Represents a collection of the XAML graphic file paths and window link commands.
    /// </summary>
    [CommandSourcePathAttribute("", "Position", "MaxSize")]
    public class GraphicFileCommandSourceCollection : ObservableCollection<GraphicFileCommandSource>, ICloneable
    {
        #region Constant and Data

        //This is the default max size of the command source pairs.
        public const int DefaultMaxSize = 8;

        /// <summary>
        /// Attached, so any DependencyObject can carry a collection. GetSource returns null when
        /// none is set.
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.RegisterAttached(
                "Source",
                typeof(GraphicFileCommandSourceCollection),
                typeof(GraphicFileCommandSourceCollection),
                new FrameworkPropertyMetadata(null));

        private int maxSize = DefaultMaxSize;

        public event DependencyPropertyChangedEventHandler Changed;

        #endregion

        #region Constructors

        public GraphicFileCommandSourceCollection()
            : base()
        {
        }

        #endregion

        #region Accessors

        [Browsable(false)]
        public static GraphicFileCommandSourceCollection GetSource(DependencyObject obj)
        {
            return (GraphicFileCommandSourceCollection)obj.GetValue(SourceProperty);
        }

        public static void SetSource(DependencyObject obj, GraphicFileCommandSourceCollection value)
        {
            obj.SetValue(SourceProperty, value);
        }

        public int MaxSize
        {
            get
            {
                return this.maxSize;
            }
            set
            {
                this.maxSize = value;
            }
        }

        #endregion

        #region INotifyPropertyChanged

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Count and indexer notifications from the base class do not match this name, so
            // adding or removing items raises CollectionChanged but not Changed. A MaxSize
            // notification raises Changed with default args, which carry no property and no
            // values.
            if (e.PropertyName.Equals("MaxSize"))
            {
                this.FireChangedEvent(default(DependencyPropertyChangedEventArgs));
            }
        }

        #endregion

        #region ICollection

        protected override void InsertItem(int index, GraphicFileCommandSource item)
        {
            base.InsertItem(index, item);

            // An item inserted twice is subscribed twice and needs two removals before it is fully
            // unsubscribed.
            this.SubscribeChangeEvent(item);
        }


        protected override void RemoveItem(int index)
        {
            // The item is read before removal, while this[index] still refers to it.
            this.UnSubscribeChangeEvent(this[index]);
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, GraphicFileCommandSource item)
        {
            // The outgoing item is unsubscribed before it is replaced, and the incoming one is
            // subscribed after.
            this.UnSubscribeChangeEvent(this[index]);
            base.SetItem(index, item);
            this.SubscribeChangeEvent(item);
        }

        protected override void ClearItems()
        {
            // Handlers are detached while the items can still be enumerated. After base.ClearItems
            // the collection is empty and the items can no longer be reached.
            foreach (GraphicFileCommandSource item in this)
            {
                this.UnSubscribeChangeEvent(item);
            }
            base.ClearItems();
        }

        #endregion

        #region Methods

        private void SubscribeChangeEvent(GraphicFileCommandSource item)
        {
            item.Changed += new DependencyPropertyChangedEventHandler(this.GraphicFileCommandSourceChanged);
        }

        private void UnSubscribeChangeEvent(GraphicFileCommandSource item)
        {
            // A new delegate instance still removes the earlier subscription, because delegates
            // compare equal by target and method.
            item.Changed -= new DependencyPropertyChangedEventHandler(this.GraphicFileCommandSourceChanged);
        }

        private void GraphicFileCommandSourceChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.FireChangedEvent(e);
        }

        private void FireChangedEvent(DependencyPropertyChangedEventArgs e)
        {
            this.OnChanged(e);
        }

        /// <summary>
        /// Called when the changed event is fired.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnChanged(DependencyPropertyChangedEventArgs e)
        {
            if (this.Changed != null)
            {
                this.Changed(this, e);
            }
        }

        #endregion

        #region ICloneable

        public object Clone()
        {
            // Event subscriptions are not written to XAML, so the copy's Changed event starts with
            // no listeners. The copy's own items are subscribed as the reader adds them through
            // InsertItem.
            string xaml = XamlWriter.Save(this);
            StringReader stringReader = new StringReader(xaml);
            XmlReader xmlReader = XmlReader.Create(stringReader);

            return XamlReader.Load(xmlReader);
        }
        #endregion
    }
}
