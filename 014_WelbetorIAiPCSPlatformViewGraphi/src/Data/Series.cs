/*
 * Holds one graph series as dependency properties and tracks which of them the user has set. Every
 * property change passes through OnSeriesPropertyChanged, which adds the property name to
 * modifiedProperties unless isSettingDefault is raised, and then raises PropertyChanged. The
 * constructor, SetPropertyDefaultValue and CopyTo raise that flag while they write, so their
 * values never count as user-set and later defaults can still replace them. Changes reported by
 * the current data definition collection are forwarded through the same PropertyChanged event with
 * their original sender. Clone builds an instance of the runtime type and copies local values,
 * cloning only the collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// One series of a multi data set graph: its name, its data definitions, and how its line
    /// and markers are drawn. Properties the user has set are remembered, so default values
    /// applied later (SetDefaultValues, SetPropertyDefaultValue) leave them alone.
    /// </summary>
    public class Series : DependencyObject, INotifyPropertyChanged, ICloneable
    {
        #region Properties

        /// <summary>
        /// Assigned in the static constructor so every registration can share the one
        /// OnSeriesPropertyChanged callback.
        /// </summary>
        public static readonly DependencyProperty SeriesNameProperty;
        public static readonly DependencyProperty DataDefinitionCollectionProperty;
        public static readonly DependencyProperty SeriesLineVisibilityProperty;
        public static readonly DependencyProperty SeriesLineStrokeProperty;
        public static readonly DependencyProperty SeriesLineStyleProperty;
        public static readonly DependencyProperty SeriesLineThicknessProperty;
        public static readonly DependencyProperty DimMarkerVisibilityProperty;
        public static readonly DependencyProperty DimMarkerShapeProperty;
        public static readonly DependencyProperty DimMarkerSizeProperty;
        public static readonly DependencyProperty DimMarkerForegroundProperty;
        public static readonly DependencyProperty DimMarkerBackgroundProperty;
        public static readonly DependencyProperty DimMarkerShadowProperty;

        #endregion

        #region Fields

        /// <summary>
        /// Names of the properties set by the user (not through a default).
        /// </summary>
        private readonly HashSet<string> modifiedProperties = new HashSet<string>();

        /// <summary>
        /// Must be assigned before the collection is first set, because
        /// OnDataDefinitionCollectionChanged subscribes with this field; while it is still null the
        /// first collection would never be observed.
        /// </summary>
        private readonly PropertyChangedEventHandler dataChangedHandler;

        /// <summary>
        /// While true, OnSeriesPropertyChanged does not record changed properties as user-set; it
        /// is raised only around default writes and copies.
        /// </summary>
        private bool isSettingDefault;

        #endregion

        /// <summary>
        /// Raised when a property of the series changes, and, with the data definition as sender,
        /// when a property of one of its data definitions changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Constructors

        /// <summary>
        /// Each property except DataDefinitionCollection uses OnSeriesPropertyChanged. The
        /// collection uses OnDataDefinitionCollectionChanged, which rewires its event subscription
        /// and then calls the same callback.
        /// </summary>
        static Series()
        {
            PropertyChangedCallback changed = OnSeriesPropertyChanged;

            SeriesNameProperty = DependencyProperty.Register(
                "SeriesName", typeof(string), typeof(Series), new PropertyMetadata(Constants.DefaultSeriesName, changed));
            DataDefinitionCollectionProperty = DependencyProperty.Register(
                "DataDefinitionCollection", typeof(DataCollection<DataDefinition>), typeof(Series), new PropertyMetadata(null, OnDataDefinitionCollectionChanged));
            SeriesLineVisibilityProperty = DependencyProperty.Register(
                "SeriesLineVisibility", typeof(bool), typeof(Series), new PropertyMetadata(Constants.DefaultSeriesLineVisibility, changed));
            SeriesLineStrokeProperty = DependencyProperty.Register(
                "SeriesLineStroke", typeof(Brush), typeof(Series), new PropertyMetadata(Constants.DefaultSeriesLineStroke, changed));
            SeriesLineStyleProperty = DependencyProperty.Register(
                "SeriesLineStyle", typeof(LineStyle), typeof(Series), new PropertyMetadata(Constants.DefaultLineStyle, changed));
            SeriesLineThicknessProperty = DependencyProperty.Register(
                "SeriesLineThickness", typeof(double), typeof(Series), new PropertyMetadata(Constants.DefaultSeriesLineThickness, changed));
            DimMarkerVisibilityProperty = DependencyProperty.Register(
                "DimMarkerVisibility", typeof(bool), typeof(Series), new PropertyMetadata(Constants.DefaultDimMarkerVisibility, changed));
            DimMarkerShapeProperty = DependencyProperty.Register(
                "DimMarkerShape", typeof(DimMarkerShape), typeof(Series), new PropertyMetadata(Constants.DefaultDimMarkerShape, changed));
            // WPF checks the marker size with the validate callback of TwoDimensionData and
            // rejects invalid values in SetValue.
            DimMarkerSizeProperty = DependencyProperty.Register(
                "DimMarkerSize", typeof(int), typeof(Series), new PropertyMetadata(Constants.DefaultDimMarkerSize, changed), TwoDimensionData.IsDimMarkerSizeValidCallback);
            DimMarkerForegroundProperty = DependencyProperty.Register(
                "DimMarkerForeground", typeof(Color), typeof(Series), new PropertyMetadata(Constants.DefaultDimMarkerForeground, changed));
            DimMarkerBackgroundProperty = DependencyProperty.Register(
                "DimMarkerBackground", typeof(Color), typeof(Series), new PropertyMetadata(Constants.DefaultDimMarkerBackground, changed));
            DimMarkerShadowProperty = DependencyProperty.Register(
                "DimMarkerShadow", typeof(bool), typeof(Series), new PropertyMetadata(Constants.DefaultDimMarkerShadow, changed));
        }

        /// <summary>
        /// Initializes a new instance with an empty data definition collection of its own.
        /// </summary>
        public Series()
        {
            // This comes first; see the field for why the order matters.
            this.dataChangedHandler = this.OnDataDefinitionPropertyChanged;
            // The collection created here is a default, so it must not be recorded as user-set.
            this.isSettingDefault = true;
            // Each instance gets its own collection because the registered default is null,
            // bounded by the minimum and maximum data definition counts.
            this.DataDefinitionCollection = new DataCollection<DataDefinition>(Constants.MinDataDefinitionCount, Constants.MaxDataDefinitionCount);
            this.isSettingDefault = false;
        }

        #endregion

        #region Public Properties

        public string SeriesName
        {
            get { return (string)GetValue(SeriesNameProperty); }
            set { SetValue(SeriesNameProperty, value); }
        }

        /// <summary>
        /// Setting a new collection moves the change subscription to it; setting null leaves no
        /// collection observed.
        /// </summary>
        public DataCollection<DataDefinition> DataDefinitionCollection
        {
            get { return (DataCollection<DataDefinition>)GetValue(DataDefinitionCollectionProperty); }
            set { SetValue(DataDefinitionCollectionProperty, value); }
        }

        public bool SeriesLineVisibility
        {
            get { return (bool)GetValue(SeriesLineVisibilityProperty); }
            set { SetValue(SeriesLineVisibilityProperty, value); }
        }

        public Brush SeriesLineStroke
        {
            get { return (Brush)GetValue(SeriesLineStrokeProperty); }
            set { SetValue(SeriesLineStrokeProperty, value); }
        }

        public LineStyle SeriesLineStyle
        {
            get { return (LineStyle)GetValue(SeriesLineStyleProperty); }
            set { SetValue(SeriesLineStyleProperty, value); }
        }

        public double SeriesLineThickness
        {
            get { return (double)GetValue(SeriesLineThicknessProperty); }
            set { SetValue(SeriesLineThicknessProperty, value); }
        }

        public bool DimMarkerVisibility
        {
            get { return (bool)GetValue(DimMarkerVisibilityProperty); }
            set { SetValue(DimMarkerVisibilityProperty, value); }
        }

        public DimMarkerShape DimMarkerShape
        {
            get { return (DimMarkerShape)GetValue(DimMarkerShapeProperty); }
            set { SetValue(DimMarkerShapeProperty, value); }
        }

        public int DimMarkerSize
        {
            get { return (int)GetValue(DimMarkerSizeProperty); }
            set { SetValue(DimMarkerSizeProperty, value); }
        }

        public Color DimMarkerForeground
        {
            get { return (Color)GetValue(DimMarkerForegroundProperty); }
            set { SetValue(DimMarkerForegroundProperty, value); }
        }

        public Color DimMarkerBackground
        {
            get { return (Color)GetValue(DimMarkerBackgroundProperty); }
            set { SetValue(DimMarkerBackgroundProperty, value); }
        }

        public bool DimMarkerShadow
        {
            get { return (bool)GetValue(DimMarkerShadowProperty); }
            set { SetValue(DimMarkerShadowProperty, value); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gives a series the defaults of the series at the given (1-based) position: its name is
        /// the default series name followed by the position, unless the user has named it.
        /// </summary>
        /// <param name="cardinality">1-based position of the series in its collection.</param>
        /// <param name="series">The series.</param>
        public static void SetDefaultValues(int cardinality, Series series)
        {
            // A null series is ignored without error.
            if (series == null)
            {
                return;
            }

            // For example, position 3 gives Constants.DefaultSeriesName followed by "3"; a series
            // the user renamed keeps its name.
            SetPropertyDefaultValue(series, SeriesNameProperty.Name, Constants.DefaultSeriesName + cardinality.ToString());
        }

        /// <summary>
        /// Sets a property of the series as a default value: a property the user has set keeps
        /// its value, and the value set here does not count as set by the user.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="propertyName">Name of a dependency property of the series.</param>
        /// <param name="value">The default value.</param>
        public static void SetPropertyDefaultValue(Series series, string propertyName, object value)
        {
            // The key is the registered property name, the same string OnSeriesPropertyChanged
            // stores, so a user-set property is never overwritten here.
            if (series == null || series.modifiedProperties.Contains(propertyName))
            {
                return;
            }

            // The lookup uses the runtime type of the series; a name that matches no dependency
            // property throws ArgumentException carrying that name.
            DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromName(propertyName, series.GetType(), series.GetType());
            if (descriptor == null)
            {
                throw new ArgumentException(propertyName, "propertyName");
            }

            series.isSettingDefault = true;
            // The finally lowers the flag even if SetValue throws, for example when a marker size
            // fails validation, so later user changes are still recorded.
            try
            {
                // If the value equals the current one, WPF invokes no callback, so no
                // PropertyChanged is raised.
                series.SetValue(descriptor.DependencyProperty, value);
            }
            finally
            {
                series.isSettingDefault = false;
            }
        }

        /// <summary>
        /// Creates a copy of the series with copies of its data definitions.
        /// </summary>
        public virtual object Clone()
        {
            // The runtime type needs a public parameterless constructor; its constructor gives the
            // clone a fresh collection, which CopyTo replaces if the source holds a local one.
            Series clone = (Series)Activator.CreateInstance(this.GetType());
            this.CopyTo(clone);
            return clone;
        }

        #endregion

        #region Protected / Private Methods

        /// <summary>
        /// Copies every locally set property, and the user-set marks, to the target.
        /// </summary>
        protected void CopyTo(Series target)
        {
            target.isSettingDefault = true;
            // Only locally set values are copied; properties still at their registered defaults
            // already match on the new instance.
            LocalValueEnumerator localValues = this.GetLocalValueEnumerator();
            while (localValues.MoveNext())
            {
                LocalValueEntry entry = localValues.Current;
                // Read-only properties are skipped because SetValue cannot write them.
                if (entry.Property.ReadOnly)
                {
                    continue;
                }

                object value = entry.Value;
                ICloneable cloneable = value as ICloneable;
                // Only the data definition collection is cloned; every other value, such as the
                // stroke brush, is assigned to the target as the same object.
                if (entry.Property == DataDefinitionCollectionProperty && cloneable != null)
                {
                    value = cloneable.Clone();
                }

                target.SetValue(entry.Property, value);
            }

            // The flag is lowered only after the loop, so none of the copied values are marked as
            // user-set during copying.
            target.isSettingDefault = false;
            // The marks are then copied explicitly, so the target treats exactly the same
            // properties as user-set as the source does.
            target.modifiedProperties.UnionWith(this.modifiedProperties);
        }

        private static void OnSeriesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Series series = (Series)d;
            // Writes made under the flag still raise PropertyChanged below; they are only left
            // unmarked.
            if (!series.isSettingDefault)
            {
                series.modifiedProperties.Add(e.Property.Name);
            }

            series.RaisePropertyChanged(series, new PropertyChangedEventArgs(e.Property.Name));
        }

        private static void OnDataDefinitionCollectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Series series = (Series)d;
            // The old collection is unsubscribed and the new one subscribed, so only the current
            // collection forwards its changes.
            DataCollection<DataDefinition> oldCollection = e.OldValue as DataCollection<DataDefinition>;
            if (oldCollection != null)
            {
                oldCollection.PropertyChanged -= series.dataChangedHandler;
            }

            DataCollection<DataDefinition> newCollection = e.NewValue as DataCollection<DataDefinition>;
            if (newCollection != null)
            {
                newCollection.PropertyChanged += series.dataChangedHandler;
            }

            // Then the change is treated like any other property: marked unless a default, and
            // raised.
            OnSeriesPropertyChanged(d, e);
        }

        private void OnDataDefinitionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender is passed on unchanged, so listeners can tell a change in the collection
            // from a change to the series itself.
            this.RaisePropertyChanged(sender, e);
        }

        private void RaisePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handler is read into a local first, so a subscriber removed between the null
            // check and the call cannot cause a null call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        #endregion
    }
}
