using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Markup;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
	/// <summary>
    ///     Contains the implementation/behavior of all the base functions of any Multi Series Graph
    /// </summary>
    [ContentProperty("SeriesCollection")]
    public class MultiDataSetGraphControlBase : GraphControlBase, INotifyPropertyChanged, IUsePropertyPath, IRequireDataLinkAPI
    {
        /// <summary>
        /// This name is both the registered dependency property name and the first segment expected
        /// in a property path.
        /// </summary>
        private const string SeriesCollectionName = "SeriesCollection";
        private const string DataDefinitionCollectionName = "DataDefinitionCollection";

        /// <summary>
        ///     The attached property for the SeriesCollection
        /// </summary>
        public static readonly DependencyProperty SeriesCollectionProperty;

        /// <summary>
        ///     The event defined for the PreviewValueChangedEvent
        /// </summary>
        public static readonly RoutedEvent PreviewValueChangedEvent;

        /// <summary>
        ///     The event defined for the ValueChangedEvent
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent;

        private int minimumSeriesCount;

        private int maximumSeriesCount;

        private int minimumDataDefinitionCount;

        private int maximumDataDefinitionCount;

        /// <summary>
        /// Running number handed out by GetSeriesIterator and reset when the collection becomes
        /// empty.
        /// </summary>
        private int seriesIterator = Constants.SeriesIteratorInitialValue;

        /// <summary>
        ///     The event handler for the Series Collection/Property changed
        /// </summary>
        private PropertyChangedEventHandler propertyChangedHandler;

        /// <summary>
        ///     The event handler for the Series Collection/Property removed
        /// </summary>
        private NotifyCollectionChangedEventHandler collectionChangedHandler;

        /// <summary>
        ///     The WeakReference object for the Property Changed handler
        /// </summary>
        private WeakEventHandler<PropertyChangedEventArgs> weakPropertyChangedHandler;

        /// <summary>
        ///     The WeakReference object for the Collection Changed handler
        /// </summary>
        private WeakEventHandler<NotifyCollectionChangedEventArgs> weakCollectionChangedHandler;

        /// <summary>
        /// Maps a bindable path string to the data point and property name it was resolved to.
        /// </summary>
        private SortedDictionary<string, PropertyPathContent> propertyPathCache;

        /// <summary>
        ///     Initializes a new instance of the <see cref="MultiDataSetGraphControlBase" /> class
        /// </summary>
        public MultiDataSetGraphControlBase()
        {
            this.minimumSeriesCount = Constants.MinSeriesCount;
            this.maximumSeriesCount = Constants.MaxSeriesCount;

            this.minimumDataDefinitionCount = MinimumDataDefinitionCount;
            this.maximumDataDefinitionCount = MaximumDataDefinitionCount;

            this.propertyChangedHandler = SeriesCollectionPropertyChanged;
            this.collectionChangedHandler = SeriesCollectionChanged;

            this.weakPropertyChangedHandler = new WeakEventHandler<PropertyChangedEventArgs>(this.propertyChangedHandler, Constants.PropertyChangedEventName);
            this.weakCollectionChangedHandler = new WeakEventHandler<NotifyCollectionChangedEventArgs>(this.collectionChangedHandler, Constants.CollectionChangedEventName);

            this.propertyPathCache = new SortedDictionary<string, PropertyPathContent>();

            // Each instance gets its own collection here. The registered default is null, which
            // avoids one collection being shared by every control.
            this.SetValue(SeriesCollectionProperty, new DataCollectionSeries(Constants.MinSeriesCount, Constants.MaxSeriesCount));

            // During construction the control is normally not loaded, so the collections start
            // modifiable. The Loaded handler applies the real design-mode setting later.
            if (this.IsLoaded)
            {
                this.SetCollectionAccess(DesignerProperties.GetIsInDesignMode(this));
            }
            else
            {
                this.SetCollectionAccess(true);
            }

            this.Loaded += this.MultiDataSetGraphControlBase_Loaded;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="MultiDataSetGraphControlBase" /> class
        /// </summary>
        /// <param name="minimumSeriesCount">
        ///     The Minimum Number of Series that can be created in the Graph
        /// </param>
        /// <param name="maximumSeriesCount">
        ///     The Maximum Number of Series that can be created in the Graph
        /// </param>
        /// <param name="minimumDataDefinitionCount">
        ///     The Minimum Number of Data Definitions that can be created in a Series
        /// </param>
        /// <param name="maximumDataDefinitionCount">
        ///     The Maximum Number of Data Definitions that can be created in a Series
        /// </param>
        public MultiDataSetGraphControlBase(int minimumSeriesCount, int maximumSeriesCount, int minimumDataDefinitionCount, int maximumDataDefinitionCount) : this()
        {
            // this() has already created the collection with the Constants limits. These values
            // overwrite them on both the fields and that collection.
            this.minimumSeriesCount = minimumSeriesCount;
            this.maximumSeriesCount = maximumSeriesCount;

            this.minimumDataDefinitionCount = minimumDataDefinitionCount;
            this.maximumDataDefinitionCount = maximumDataDefinitionCount;

            this.SeriesCollection.MinimumCount = minimumSeriesCount;
            this.SeriesCollection.MaximumCount = maximumSeriesCount;
        }

        /// <summary>
        ///     Initializes static members of the <see cref="MultiDataSetGraphControlBase" /> class
        /// </summary>
        static MultiDataSetGraphControlBase()
        {
            // The default must stay null; a collection given as metadata default would be shared
            // across all instances.
            var metadata = new PropertyMetadata(null);
            SeriesCollectionProperty = DependencyProperty.Register(SeriesCollectionName, typeof(DataCollectionSeries), typeof(MultiDataSetGraphControlBase), metadata);

            // Preview tunnels down and ValueChanged bubbles up. Both share
            // ValueChangedRoutedEventHandler, so one args object serves both.
            PreviewValueChangedEvent = EventManager.RegisterRoutedEvent("PreviewValueChanged", RoutingStrategy.Tunnel, typeof(ValueChangedRoutedEventHandler), typeof(MultiDataSetGraphControlBase));
            ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(ValueChangedRoutedEventHandler), typeof(MultiDataSetGraphControlBase));
        }

        /// <summary>
        ///     Occurs when a Value Changed
        /// </summary>
        public event ValueChangedRoutedEventHandler PreviewValueChanged
        {
            add { this.AddHandler(PreviewValueChangedEvent, value); }

            remove { this.RemoveHandler(PreviewValueChangedEvent, value); }
        }

        /// <summary>
        ///     Occurs when a Value Changed
        /// </summary>
        public event ValueChangedRoutedEventHandler ValueChanged
        {
            add { this.AddHandler(ValueChangedEvent, value); }

            remove { this.RemoveHandler(ValueChangedEvent, value); }
        }

        /// <summary>
        ///     Gets or sets the collection of series for the graph
        /// </summary>
        [DisplayName(SeriesCollectionName)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DataCollectionSeries SeriesCollection
        {
            get
            {
                return (DataCollectionSeries)this.GetValue(SeriesCollectionProperty);
            }

            set
            {
                this.SetValue(SeriesCollectionProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the data link component
        /// </summary>
        IDataLink IRequireDataLinkAPI.DataLinkComponent { get; set; }

        /// <summary>
        ///     Notify the changes of a property
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     Adds series from any graph's base
        /// </summary>
        /// <param name="propertyChanged">
        ///     The event handler when the property is changed
        /// </param>
        /// <param name="collectionChanged">
        ///     The event handler when the collection is changed
        /// </param>
        public void AddSeriesFromBase(PropertyChangedEventHandler propertyChanged, NotifyCollectionChangedEventHandler collectionChanged)
        {
            DataCollectionSeries temporarySeries;
            if (this.SeriesCollection != null)
            {
                // Changes are made on a clone and then assigned back as a whole collection, so the
                // live collection is replaced in one step.
                temporarySeries = (DataCollectionSeries)this.SeriesCollection.Clone();
            }
            else
            {
                temporarySeries = new DataCollectionSeries();
            }

            // UserDefinedLineSegmentGraph never gets the property-changed handler during these
            // edits; only the collection-changed handler is attached.
            if (!GetType().Equals(typeof(UserDefinedLineSegmentGraph)))
            {
                // The caller's handlers stay attached only while the clone is being edited, so the
                // Add below runs them. They are detached before assignment, so the clone does not
                // keep references to them.
                temporarySeries.PropertyChanged += new PropertyChangedEventHandler(propertyChanged);
            }

            temporarySeries.CollectionChanged += new NotifyCollectionChangedEventHandler(collectionChanged);

            // Create new series data
            var series = new Series();
            // Bar graphs get bar style defaults and a hidden series line before the general series
            // defaults are applied.
            if (GetType().Equals(typeof(BarGraph)))
            {
                // Count + 1 is the 1-based number of the new series. With two series present, the
                // new one is set up as series 3.
                BarStyle.SetDefaultValue(temporarySeries.Count + 1, series);
                Series.SetPropertyDefaultValue(series, Series.SeriesLineVisibilityProperty.Name, false);
            }

            Series.SetDefaultValues(temporarySeries.Count + 1, series);

            // Add new series
            temporarySeries.Add(series);

            // Return new series collection.
            var property = TypeDescriptor.GetProperties(this).Find(SeriesCollectionProperty.Name, false);
            if (!GetType().Equals(typeof(UserDefinedLineSegmentGraph)))
            {
                temporarySeries.PropertyChanged -= new PropertyChangedEventHandler(propertyChanged);
            }

            temporarySeries.CollectionChanged -= new NotifyCollectionChangedEventHandler(collectionChanged);
            if (property != null)
            {
                try
                {
                    property.SetValue(this, temporarySeries);
                }
                catch (NullReferenceException)
                {
                    Trace.WriteLine("MultiDataSetGraphControlBase:AddSeriesFromBase - Null Reference is caught during the setting of the SeriesCollection");
                }
            }
        }

        /// <summary>
        ///     Update series from any graph's base
        /// </summary>
        /// <param name="index">
        ///     The index of the series
        /// </param>
        /// <param name="seriesName">
        ///     The updated series name
        /// </param>
        /// <param name="propertyChanged">
        ///     The event handler when the property is changed
        /// </param>
        /// <param name="collectionChanged">
        ///     The event handler when the collection is changed
        /// </param>
        public void UpdateSeriesFromBase(int index, string seriesName, PropertyChangedEventHandler propertyChanged, NotifyCollectionChangedEventHandler collectionChanged)
        {
            // Unlike AddSeriesFromBase, this assumes SeriesCollection is not null.
            // OnPropertyChanged replaces a null assignment with an empty collection.
            var temporarySeries = (DataCollectionSeries)this.SeriesCollection.Clone();

            if (!GetType().Equals(typeof(UserDefinedLineSegmentGraph)))
            {
                temporarySeries.PropertyChanged += new PropertyChangedEventHandler(propertyChanged);
            }

            temporarySeries.CollectionChanged += new NotifyCollectionChangedEventHandler(collectionChanged);

            // An invalid index throws here, before the assignment below, so the current
            // SeriesCollection stays in place.
            temporarySeries[index].SeriesName = seriesName;

            // Return new series collection.
            var property = TypeDescriptor.GetProperties(this).Find(SeriesCollectionProperty.Name, false);
            if (!GetType().Equals(typeof(UserDefinedLineSegmentGraph)))
            {
                temporarySeries.PropertyChanged -= new PropertyChangedEventHandler(propertyChanged);
            }

            temporarySeries.CollectionChanged -= new NotifyCollectionChangedEventHandler(collectionChanged);
            if (property != null)
            {
                try
                {
                    property.SetValue(this, temporarySeries);
                }
                catch (NullReferenceException)
                {
                    Trace.WriteLine("MultiDataSetGraphControlBase:UpdateSeriesFromBase - Null Reference is caught during the setting of the SeriesCollection");
                }
            }
        }

        /// <summary>
        ///     Update series property from any graph's base
        /// </summary>
        /// <param name="index">
        ///     The index of the series
        /// </param>
        /// <param name="propertyName">
        ///     The updated property of the series
        /// </param>
        /// <param name="propertyValue">
        ///     The value that replaces the current property value
        /// </param>
        /// <param name="propertyChanged">
        ///     The event handler when the property is changed
        /// </param>
        /// <param name="collectionChanged">
        ///     The event handler when the collection is changed
        /// </param>
        public void UpdateSeriesPropertyFromBase(int index, string propertyName, object propertyValue, PropertyChangedEventHandler propertyChanged, NotifyCollectionChangedEventHandler collectionChanged)
        {
            var temporarySeries = (DataCollectionSeries)this.SeriesCollection.Clone();
            if (!GetType().Equals(typeof(UserDefinedLineSegmentGraph)))
            {
                temporarySeries.PropertyChanged += new PropertyChangedEventHandler(propertyChanged);
            }

            temporarySeries.CollectionChanged += new NotifyCollectionChangedEventHandler(collectionChanged);

            // A property name the series does not have gives null here. The series is then left
            // unchanged, but the clone is still assigned back.
            var property = TypeDescriptor.GetProperties(temporarySeries[index]).Find(propertyName, false);

            try
            {
                if (property != null)
                {
                    property.SetValue(temporarySeries[index], propertyValue);
                }
            }
            catch (ArgumentException ex)
            {
                throw ex;
            }

            // Return new series collection.
            property = TypeDescriptor.GetProperties(this).Find(SeriesCollectionProperty.Name, false);
            if (!GetType().Equals(typeof(UserDefinedLineSegmentGraph)))
            {
                temporarySeries.PropertyChanged -= new PropertyChangedEventHandler(propertyChanged);
            }

            temporarySeries.CollectionChanged -= new NotifyCollectionChangedEventHandler(collectionChanged);
            if (property != null)
            {
                try
                {
                    property.SetValue(this, temporarySeries);
                }
                catch (NullReferenceException)
                {
                    Trace.WriteLine("MultiDataSetGraphControlBase:UpdateSeriesPropertyFromBase - Null Reference is caught during the setting of the SeriesCollection");
                }
            }
        }

        /// <summary>
        ///     Delete series from any graph's base
        /// </summary>
        /// <param name="index">
        ///     The index of the series
        /// </param>
        /// <param name="propertyChanged">
        ///     The event handler when the property is changed
        /// </param>
        /// <param name="collectionChanged">
        ///     The event handler when the collection is changed
        /// </param>
        public void DeleteSeriesFromBase(int index, PropertyChangedEventHandler propertyChanged, NotifyCollectionChangedEventHandler collectionChanged)
        {
            var temporarySeries = (DataCollectionSeries)this.SeriesCollection.Clone();
            if (!GetType().Equals(typeof(UserDefinedLineSegmentGraph)))
            {
                temporarySeries.PropertyChanged += new PropertyChangedEventHandler(propertyChanged);
            }

            temporarySeries.CollectionChanged += new NotifyCollectionChangedEventHandler(collectionChanged);

            // Remove current series
            temporarySeries.RemoveAt(index);

            // Return new series collection.
            var property = TypeDescriptor.GetProperties(this).Find(SeriesCollectionProperty.Name, false);
            if (!GetType().Equals(typeof(UserDefinedLineSegmentGraph)))
            {
                temporarySeries.PropertyChanged -= new PropertyChangedEventHandler(propertyChanged);
            }

            temporarySeries.CollectionChanged -= new NotifyCollectionChangedEventHandler(collectionChanged);
            if (property != null)
            {
                try
                {
                    property.SetValue(this, temporarySeries);
                }
                catch (NullReferenceException)
                {
                    Trace.WriteLine("MultiDataSetGraphControlBase:DeleteSeriesFromBase - Null Reference is caught during the setting of the SeriesCollection");
                }
            }
        }

        /// <summary>
        /// Gets the value of the property that matches the specified property path
        /// </summary>
        /// <param name="propertyPath">Path to the property to get</param>
        /// <returns>Value of the specified property, NULL if the specified path does not exist</returns>
        public object GetPropertyValue(string propertyPath)
        {
            // The cache passed here is filled by IsSupportedPropertyPath.
            return GraphControlIUsePropertyPathHelper.GetPropertyValue(propertyPath, this.propertyPathCache);
        }

        /// <summary>
        /// Sets the value of the property that matches the specified property path
        /// </summary>
        /// <param name="propertyPath">Path to the property to set</param>
        /// <param name="value">Value to set</param>
        public void SetPropertyValue(string propertyPath, object value)
        {
            GraphControlIUsePropertyPathHelper.SetPropertyValue(propertyPath, value, this.propertyPathCache);
        }

		/// <summary>
		/// Gets the type of the property with matching property path
		/// </summary>
		/// <param name="propertyPath">Path to property</param>
		/// <returns>Type of property</returns>
		public Type GetPropertyType(string propertyPath)
        {
            return GraphControlIUsePropertyPathHelper.GetPropertyType(propertyPath, this.propertyPathCache);
        }

        /// <summary>
        /// Checks whether or not the specified property is supported
        /// </summary>
        /// <param name="propertyPath">Path to property to check for support</param>
        /// <returns>True if supported, false if not</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This method's complexity is acceptable.")]
        public bool IsSupportedPropertyPath(string propertyPath)
        {
            var result = false;

            // A null or empty path is never supported.
            if (string.IsNullOrEmpty(propertyPath))
            {
                return result;
            }

            PropertyPathContent content;
            // Cache keys are the exact path strings. A path that differs only in spacing or case
            // is resolved and cached as a separate entry.
            if (this.propertyPathCache.TryGetValue(propertyPath, out content))
            {
                result = true;
            }
            else
            {
                //// SeriesCollection[0].DataDefinitionCollection[0].Value
                var subPropertyPaths = propertyPath.Split(new[] { '.', '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                // The path "SeriesCollection[0].DataDefinitionCollection[0].Value" splits on '.',
                // '[' and ']', with empty entries dropped, into five parts: SeriesCollection, 0,
                // DataDefinitionCollection, 0, Value. Only paths with exactly five parts, in this
                // order, are considered. Anything else falls through and returns false.
                if (subPropertyPaths.Length == 5 && subPropertyPaths[0] == SeriesCollectionName && subPropertyPaths[2] == DataDefinitionCollectionName)
                {
                    int seriesIndex = 0;
                    int datadefinitionIndex = 0;

                    try
                    {
                        if (!int.TryParse(subPropertyPaths[1], out seriesIndex) || !int.TryParse(subPropertyPaths[3], out datadefinitionIndex))
                        {
                            //// Either the index of the SeriesCollection[] or DataDefinitionCollection[] is not a number
                            return false;
                        }
                    }
                    catch (ArgumentException)
                    {
                        return false;
                    }

                    var targetProperties = new[] { "Value", "HighLimit", "LowLimit" };
                    // Only Value, HighLimit and LowLimit can be bound. The string comparison is
                    // case-sensitive.
                    if (subPropertyPaths[4] == targetProperties[0] || subPropertyPaths[4] == targetProperties[1] || subPropertyPaths[4] == targetProperties[2])
                    {
                        try
                        {
                            var propertyPathContent = new PropertyPathContent();
                            propertyPathContent.subContent = this.SeriesCollection[seriesIndex].DataDefinitionCollection[datadefinitionIndex];
                            propertyPathContent.subContentProperty = subPropertyPaths[4];
                            // The cache keeps the DataDefinition object found at this moment, not
                            // its indexes. Later calls with the same path are answered from the
                            // cache without resolving the indexes again.
                            this.propertyPathCache[propertyPath] = propertyPathContent;
                            result = true;
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the collection access and the series collection when a dependency property changes
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // A design-mode change takes effect only after loading. Before that, the collections
            // stay modifiable.
            if (e.Property.Name == DesignerProperties.IsInDesignModeProperty.Name)
            {
                if (e.NewValue is bool)
                {
                    var isInDesignMode = (bool)e.NewValue;
                    if (this.IsLoaded)
                    {
                        this.SetCollectionAccess(isInDesignMode);
                    }
                    else
                    {
                        this.SetCollectionAccess(true);
                    }
                }
            }
            else if (e.Property.Name == SeriesCollectionProperty.Name)
            {
                this.propertyPathCache.Clear();
                if (e.NewValue == null)
                {
                    this.SetValue(SeriesCollectionProperty, new DataCollectionSeries());
                }
            }
        }

        /// <summary>
        /// Initializes the control
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // OnInitialized runs after XAML content is applied, so series declared in markup count
            // toward the minimum.
            this.CreateInitialSeriesEntries();
        }

        /// <summary>
        /// Creates the initial series entries.
        /// </summary>
        protected virtual void CreateInitialSeriesEntries()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                // Runs only in design mode. It adds empty series until the count reaches
                // Constants.MinSeriesCount and keeps the existing entries; if the count is already
                // there, it does nothing.
                for (int i = this.SeriesCollection.Count; i < Constants.MinSeriesCount; i++)
                {
                    var series = new Series();
                    this.SeriesCollection.Add(series);
                }
            }
        }

		/// <summary>
		/// Invoked at the early occurence of the Value changed for any propertyvalues
		/// </summary>
		/// <param name="e">Value changed routed event args</param>
		protected virtual void OnPreviewValueChanged(ValueChangedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Invoked at the actual occurence of the Value changed for any propertyvalues
        /// </summary>
        /// <param name="e">Value changed routed event args</param>
        protected virtual void OnValueChanged(ValueChangedRoutedEventArgs e)
        {
        }

        private int GetSeriesIterator()
        {
            // The counter never overflows. When it reaches int.MaxValue, that value is returned
            // once and the counter restarts at Constants.SeriesIteratorInitialValue for the next
            // call.
            if (this.seriesIterator == int.MaxValue)
            {
                this.ResetSeriesIterator();
                return int.MaxValue;
            }

            // Returns the current value and then increments. Starting at 1, calls yield 1, 2, 3
            // and so on.
            return this.seriesIterator++;
        }

        private void ResetSeriesIterator()
        {
            this.seriesIterator = Constants.SeriesIteratorInitialValue;
        }

		/// <summary>
        /// Sets the series in collection to be changeable
        /// </summary>
        /// <param name="isModifiable">True/false indicator regarding the ability to modify</param>
        private void SetCollectionAccess(bool isModifiable)
        {
            // Data definition collections are switched first, then the series collection itself.
            foreach (Series series in this.SeriesCollection)
            {
                series.DataDefinitionCollection.IsModifiable = isModifiable;
            }

            this.SeriesCollection.IsModifiable = isModifiable;
        }

        /// <summary>
        ///     The state update when the collection is making changes.
        /// </summary>
        /// <param name="sender">
        ///     The data collection series object
        /// </param>
        /// <param name="e">
        ///     The collection changed event args
        /// </param>
        protected virtual void SeriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Set a new default value of series when collection has a new item.
            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace)
            {
                foreach (Series value in e.NewItems)
                {
                    // Defaults follow the 1-based position of the series in SeriesCollection, so
                    // the series at index 2 gets the defaults for series 3.
                    Series.SetDefaultValues(this.SeriesCollection.IndexOf(value) + 1, value);

                    // Every added or replaced series takes this control's data definition limits,
                    // which overrides whatever limits the item arrived with.
                    value.DataDefinitionCollection.MinimumCount = this.minimumDataDefinitionCount;
                    value.DataDefinitionCollection.MaximumCount = this.maximumDataDefinitionCount;
                }
            }

            // Resolved paths may point to series that moved or were removed.
            this.propertyPathCache.Clear();

            // Once the last series is removed, numbering starts over from the initial value.
            if (this.SeriesCollection.Count == 0)
            {
                this.ResetSeriesIterator();
            }

            // Notify a series collection that there is a change.
            this.NotifyPropertyChanged(new PropertyChangedEventArgs(SeriesCollectionProperty.Name));
        }

        /// <summary>
        ///     The state update when the value/property is making changes.
        /// </summary>
        /// <param name="sender">
        ///     The data collection series object
        /// </param>
        /// <param name="e">
        ///     The property change event args
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed.")]
        protected virtual void SeriesCollectionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ValueChanged is raised only for a DataDefinition's Value, only at run time, and only
            // when AllowValueChangedEvent is set. Every other property change only forwards
            // PropertyChanged.
            if (sender is DataDefinition && e.PropertyName == DataDefinition.ValueProperty.Name && !DesignerProperties.GetIsInDesignMode(this) && this.AllowValueChangedEvent)
            {
                //// The ValueChanged Event works for only for DataDefinitionCollection
                //// The sender is the child element and the Source is the DataCollectionSeries/DataCollection
                var newValueChangedRoutedEventArgs = new ValueChangedRoutedEventArgs(PreviewValueChangedEvent, this, (DataDefinition)sender);
                // The virtual hook runs before any routed handler, so a derived class sees the
                // preview first and can mark it handled.
                this.OnPreviewValueChanged(newValueChangedRoutedEventArgs);
                this.RaiseEvent(newValueChangedRoutedEventArgs);

                // If a PreviewValueChanged handler marks the event handled, the bubbling
                // ValueChanged is never raised, and OnValueChanged is not called.
                if (!newValueChangedRoutedEventArgs.Handled)
                {
                    // The same args object is reused for the bubbling pass, so both events carry
                    // the same source and DataDefinition.
                    newValueChangedRoutedEventArgs.RoutedEvent = ValueChangedEvent;
                    this.OnValueChanged(newValueChangedRoutedEventArgs);
                    this.RaiseEvent(newValueChangedRoutedEventArgs);
                }
            }

            // Notify a series collection if there are changes in the collection regarding a certain property.
            this.NotifyPropertyChanged(new PropertyChangedEventArgs(SeriesCollectionProperty.Name));
        }

		/// <summary>
        ///     Event triggered when the control is loaded
        /// </summary>
        /// <param name="sender">
        ///     The sender of the event
        /// </param>
        /// <param name="e">
        ///     The Event Argument of the event
        /// </param>
        private void MultiDataSetGraphControlBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Once loaded, series and data definitions are modifiable only in design mode.
            this.SetCollectionAccess(DesignerProperties.GetIsInDesignMode(this));
        }

		/// <summary>
        ///     A function update when notifying a property changed from the event.
        /// </summary>
        /// <param name="e">
        ///     The property change event args
        /// </param>
        protected virtual void NotifyPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }
    }
}
