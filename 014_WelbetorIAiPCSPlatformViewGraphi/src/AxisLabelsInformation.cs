/*
 * Holds the labels of a chart axis, with their orientation and visibility, as WPF dependency
 * properties, and reports changes through INotifyPropertyChanged. A change to any of the three
 * properties goes through OnDependencyPropertyChanged, which raises PropertyChanged with that
 * property's name. The Labels coercion callback moves the collection-changed subscription from the
 * old collection to the new one, so adding or removing a label also raises PropertyChanged for
 * "Labels". The constructor creates the handlers before it sets the first collection, because
 * coercion already needs them then.
 */
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Markup;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// AxisLabelsInformation class.
    /// </summary>
    [ContentProperty("Labels")]
    public class AxisLabelsInformation : DependencyObject, INotifyPropertyChanged, ICloneable
    {
        #region Private Fields

        /// <summary>
        /// The handler is kept in a field and wrapped once, so the same wrapper instance is used to
        /// subscribe and to unsubscribe from each Labels collection.
        /// </summary>
        private System.Collections.Specialized.NotifyCollectionChangedEventHandler labelsHandler;
        private WeakEventHandler<System.Collections.Specialized.NotifyCollectionChangedEventArgs> labelsWeakHandler;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisLabelsInformation"/> class.
        /// </summary>
        public AxisLabelsInformation()
        {
            // These two lines must come before SetValue below: setting Labels runs
            // CoerceLabelsProperty, which reads labelsWeakHandler.
            this.labelsHandler = new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.LabelsCollectionChanged);
            this.labelsWeakHandler = new WeakEventHandler<System.Collections.Specialized.NotifyCollectionChangedEventArgs>(this.labelsHandler, "CollectionChanged");
            // The registered default for Labels is null, so every instance starts with its own
            // empty collection, already subscribed through coercion.
            this.SetValue(LabelsProperty, new ObservableCollection<string>());
        }

        #endregion Public Constructors

        #region Static

        static AxisLabelsInformation()
        {
            // The coerce callback runs on every Labels assignment, and the change callback runs
            // only when the stored value actually changes.
            PropertyMetadata metadataLabels = new PropertyMetadata(null, OnDependencyPropertyChanged, CoerceLabelsProperty);
            LabelsProperty = DependencyProperty.Register("Labels", typeof(ObservableCollection<string>), typeof(AxisLabelsInformation), metadataLabels);

            // Orientation and Visibility take their defaults from Constants, and they have no
            // coercion because they hold no collection that needs a subscription.
            PropertyMetadata metadataOrientation = new PropertyMetadata(Constants.DefaultLabelOrientation, OnDependencyPropertyChanged);
            OrientationProperty = DependencyProperty.Register("Orientation", typeof(LabelOrientation), typeof(AxisLabelsInformation), metadataOrientation);

            PropertyMetadata metadataVisibility = new PropertyMetadata(Constants.DefaultLabelVisibility, OnDependencyPropertyChanged);
            VisibilityProperty = DependencyProperty.Register("Visibility", typeof(bool), typeof(AxisLabelsInformation), metadataVisibility);
        }

        #region OnDependencyPropertyChanged Method

        /// <summary>
        /// Called when dependency property is changed.
        /// </summary>
        /// <param name="d">The DependencyObject instance.</param>
        /// <param name="e">The args.</param>
        private static void OnDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast is checked because the callback is static and receives the owner only as a
            // DependencyObject.
            AxisLabelsInformation labelsInformation = d as AxisLabelsInformation;
            if (labelsInformation != null && labelsInformation.PropertyChanged != null)
            {
                labelsInformation.PropertyChanged(labelsInformation, new PropertyChangedEventArgs(e.Property.Name));
            }
        }

        #endregion OnDependencyPropertyChanged Method

        /// <summary>
        /// Handle the collection changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void LabelsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any collection change, whether an add, remove, replace or clear, is reported as a
            // change of the whole Labels property.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(LabelsProperty.Name));
            }
        }

        #region CoerceLabelsProperty Method

        /// <summary>
        /// Coerce the dependency property value.
        /// </summary>
        /// <param name="d">The DependencyObject instance.</param>
        /// <param name="value">The current value.</param>
        /// <returns>The coerced value.</returns>
        private static object CoerceLabelsProperty(DependencyObject d, object value)
        {
            AxisLabelsInformation labelsInformation = d as AxisLabelsInformation;
            // Reference comparison: assigning the instance already held skips both steps, so the
            // same collection is never subscribed twice.
            if (labelsInformation.Labels != value)
            {
                // At this point Labels still returns the old value, because coercion runs before
                // the new value is stored.
                if (labelsInformation.Labels != null)
                {
                    labelsInformation.Labels.CollectionChanged -= labelsInformation.labelsWeakHandler.OnEvent;
                }

                // A null value or one of another type gets no subscription and is still returned
                // unchanged.
                ObservableCollection<string> newObservableStringCollection = value as ObservableCollection<string>;
                if (newObservableStringCollection != null)
                {
                    newObservableStringCollection.CollectionChanged += labelsInformation.labelsWeakHandler.OnEvent;
                }
            }

            // The value itself is never altered; coercion is used only for its side effect on the
            // subscriptions.
            return value;
        }

        #endregion CoerceLabelsProperty Method

        #endregion Static

        #region Properties

        [TypeConverter(typeof(ObservableStringTypeConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ObservableCollection<string> Labels
        {
            get
            {
                return (ObservableCollection<string>)GetValue(LabelsProperty);
            }

            set
            {
                SetValue(LabelsProperty, value);
            }
        }

        public static readonly DependencyProperty LabelsProperty;

        public LabelOrientation Orientation
        {
            get
            {
                return (LabelOrientation)GetValue(OrientationProperty);
            }

            set
            {
                SetValue(OrientationProperty, value);
            }
        }

        public static readonly DependencyProperty OrientationProperty;

        public bool Visibility
        {
            get
            {
                return (bool)GetValue(VisibilityProperty);
            }

            set
            {
                SetValue(VisibilityProperty, value);
            }
        }

        public static readonly DependencyProperty VisibilityProperty;

        #endregion Properties

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Members

        #region ICloneable Members

        public object Clone()
        {
            // The new instance already holds an empty collection from its constructor. Assigning a
            // second one makes coercion unsubscribe from the first and subscribe to this one.
            AxisLabelsInformation clone = new AxisLabelsInformation();
            clone.Labels = new ObservableCollection<string>();

            // Adding each label one by one raises CollectionChanged on the clone, but nothing can
            // have subscribed to the clone's PropertyChanged yet.
            foreach (string label in this.Labels)
            {
                clone.Labels.Add(label.Clone() as string);
            }

            // These values are copied directly; for a default value this stores an explicit local
            // value on the clone.
            clone.Orientation = this.Orientation;
            clone.Visibility = this.Visibility;

            return clone;
        }

        #endregion ICloneable Members
    }
}
