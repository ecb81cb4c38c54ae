using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup.Primitives;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;


namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// The data container for data used by Components.Graphic.Components.GraphicSeries
    /// </summary>
    public class TwoDimensionData : DependencyObject, INotifyPropertyChanged, ICloneable
    {
        #region Properties

        public static readonly DependencyProperty DataDefinitionXProperty;
        public static readonly DependencyProperty DataDefinitionYProperty;
        public static readonly DependencyProperty DimMarkerBackgroundProperty;
        public static readonly DependencyProperty DimMarkerForegroundProperty;
        public static readonly DependencyProperty DimMarkerShapeProperty;
        public static readonly DependencyProperty DimMarkerShadowProperty;
        public static readonly DependencyProperty DimMarkerSizeProperty;
        public static readonly DependencyProperty SeriesNameProperty;

        /// <summary>
        /// The flags used to indicate which properties' values have been manually set by the user
        /// </summary>
        [Flags]
        private enum PropertyOptions { NoOptionsSet = 0, DimMarkerBackground = 1, DimMarkerForeground = 2, DimMarkerShadow = 4, DimMarkerShape = 8, DimMarkerSize = 16, SeriesName = 32 };

        #endregion

        #region Data members

        /// <summary>
        /// Indexes into DataSubPropertyNames. The axis offset (0 for X, 3 for Y) plus the
        /// sub-property offset (High 0, Low 1, Value 2) gives one of the six entries.
        /// </summary>
        private const int DataDefinitionXOffset = 0;
        private const int DataDefinitionYOffset = 3;
        private const int HighLimitOffset = 0;
        private const int LowLimitOffset = 1;
        private const int ValueOffset = 2;

        /// <summary>
        /// Backing delegate for PropertyChanged. The static callbacks raise the event through this
        /// field directly.
        /// </summary>
        private PropertyChangedEventHandler p;
        private static readonly string[] DataSubPropertyNames;
        private PropertyChangedEventHandler dataChangedHandler;
        private PropertyOptions modifiedPropertiesFlags;
        private bool isInitialized;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Add and remove swap the delegate under a lock on this instance. Raising reads
                // the field without that lock.
                lock (this)
                {
                    p = (PropertyChangedEventHandler)Delegate.Combine(p, value);
                }
            }
            remove
            {
                lock (this)
                {
                    p = (PropertyChangedEventHandler)Delegate.Remove(p, value);
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TwoDimensionData class
        /// </summary>
        public TwoDimensionData()
        {
            isInitialized = false;
            dataChangedHandler = OnDataSubPropertyChanged;

            // Forces both coerce callbacks to run while isInitialized is false, so each axis gets
            // its own new DataDefinition instead of the null default. The coerced value differs
            // from null, so OnDataPropertyChangedCallback runs and subscribes dataChangedHandler.
            // That is why the handler must be assigned on the line above first.
            CoerceValue(DataDefinitionXProperty);
            CoerceValue(DataDefinitionYProperty);

            // From here on, the coerce callbacks pass values through and throw on null. This keeps
            // DataDefinitionX and DataDefinitionY non-null for the lifetime of the object.
            isInitialized = true;
        }

        /// <summary>
        /// Creates a shallow copy of this object.
        /// </summary>
        /// <returns>
        /// A copy of this object (not deep).
        /// </returns>
        public object Clone()
        {
            var clone = new TwoDimensionData();
            // A property change callback fires only when the value actually differs. So the
            // clone's modified flags are set only for properties whose values differ from the
            // registered defaults, not copied from this object's flags.
            clone.DimMarkerBackground = DimMarkerBackground;
            clone.oldBackground = oldBackground;
            clone.DimMarkerForeground = DimMarkerForeground;
            clone.DimMarkerShadow = DimMarkerShadow;
            clone.DimMarkerShape = DimMarkerShape;
            clone.DimMarkerSize = DimMarkerSize;
            clone.SeriesName = SeriesName;

            // MarkupWriter enumerates the properties with set values. Only attached properties are
            // copied here, since the registered properties are assigned explicitly above.
            var markup = MarkupWriter.GetMarkupObjectFor(this);

            if (markup != null)
            {
                var markupItems = markup.Properties.GetEnumerator();

                while (markupItems.MoveNext())
                {
                    var mp = markupItems.Current;

                    if (mp != null && mp.IsAttached)
                    {
                        clone.SetValue(mp.DependencyProperty, GetValue(mp.DependencyProperty));
                    }
                }
            }

            // Need to recreate the data definition objects since they may be shared
            // Unlikely, but they may cause oddities in rendering
            // Setting them hooks the clone's own handler up to them (OnDataPropertyChangedCallback).
            clone.DataDefinitionX = DataDefinitionX.Clone() as DataDefinition;
            clone.DataDefinitionY = DataDefinitionY.Clone() as DataDefinition;

            return clone;
        }

        #endregion
        /// <summary>
        /// Initializes the <see cref="TwoDimensionData" /> class.
        /// </summary>
        static TwoDimensionData()
        {
            // The order must match the offset constants: X entries at 0 to 2, Y entries at 3 to 5,
            // each in the order HighLimit, LowLimit, Value.
            DataSubPropertyNames = new string[]
            {
                "DataDefinitionX.HighLimit",
                "DataDefinitionX.LowLimit",
                "DataDefinitionX.Value",
                "DataDefinitionY.HighLimit",
                "DataDefinitionY.LowLimit",
                "DataDefinitionY.Value",
            };

            PropertyChangedCallback dataPropertyChanged = OnDataPropertyChangedCallback;
            CoerceValueCallback dataXCoerce = CoerceDataDefinitionXCallback;
            // The null default never survives construction, because the constructor forces
            // coercion to a new DataDefinition.
            var dataXMetadata = new PropertyMetadata(null, dataPropertyChanged, dataXCoerce);

            DataDefinitionXProperty =
                DependencyProperty.Register("DataDefinitionX", typeof(DataDefinition), typeof(TwoDimensionData), dataXMetadata);

            CoerceValueCallback dataYCoerce = CoerceDataDefinitionYCallback;
            var dataYMetadata = new PropertyMetadata(null, dataPropertyChanged, dataYCoerce);

            DataDefinitionYProperty =
                DependencyProperty.Register("DataDefinitionY", typeof(DataDefinition), typeof(TwoDimensionData), dataYMetadata);

            PropertyChangedCallback nonDataPropertyChanged = OnNonDataPropertyChangedCallback;

            var backgroundMetadata = new PropertyMetadata(Constants.DefaultDimMarkerBackground, nonDataPropertyChanged);

            DimMarkerBackgroundProperty = DependencyProperty.Register(
                    "DimMarkerBackground",
                    typeof(Color),
                    typeof(TwoDimensionData),
                    backgroundMetadata);

            var foregroundMetadata = new PropertyMetadata(Constants.DefaultDimMarkerForeground, nonDataPropertyChanged);

            DimMarkerForegroundProperty = DependencyProperty.Register(
                    "DimMarkerForeground",
                    typeof(Color),
                    typeof(TwoDimensionData),
                    foregroundMetadata);

            var dimMarkerShapeMetadata = new PropertyMetadata(Constants.DefaultDimMarkerShape, nonDataPropertyChanged);

            DimMarkerShapeProperty = DependencyProperty.Register(
                    "DimMarkerShape",
                    typeof(DimMarkerShape),
                    typeof(TwoDimensionData),
                    dimMarkerShapeMetadata);

            var dimMarkerShadowMetadata = new PropertyMetadata(Constants.DefaultDimMarkerShadow, nonDataPropertyChanged);

            DimMarkerShadowProperty = DependencyProperty.Register(
                    "DimMarkerShadow",
                    typeof(bool),
                    typeof(TwoDimensionData),
                    dimMarkerShadowMetadata);

            var dimMarkerSizeMetadata = new PropertyMetadata(Constants.DefaultDimMarkerSize, nonDataPropertyChanged);
            // Invalid sizes are rejected before they are stored, so no change callback or modified
            // flag follows.
            ValidateValueCallback dimMarkerSizeValidate = IsDimMarkerSizeValidCallback;

            DimMarkerSizeProperty = DependencyProperty.Register(
                    "DimMarkerSize",
                    typeof(int),
                    typeof(TwoDimensionData),
                    dimMarkerSizeMetadata,
                    dimMarkerSizeValidate);

            var seriesNameMetadata = new PropertyMetadata(Constants.DefaultSeriesName, nonDataPropertyChanged);

            SeriesNameProperty = DependencyProperty.Register(
                    "SeriesName",
                    typeof(string),
                    typeof(TwoDimensionData),
                    seriesNameMetadata);
        }


        /// <summary>
        /// Gets or sets the data definition for the independent axis.
        /// </summary>
        /// <value>The data definition for the independent axis.</value>
        public DataDefinition DataDefinitionX
        {
            get { return (DataDefinition)GetValue(DataDefinitionXProperty); }
            set { SetValue(DataDefinitionXProperty, value); }
        }

        /// <summary>
        /// Gets or sets the data definition for the dependent axis.
        /// </summary>
        /// <value>The data definition for the dependent axis.</value>
        public DataDefinition DataDefinitionY
        {
            get { return (DataDefinition)GetValue(DataDefinitionYProperty); }
            set { SetValue(DataDefinitionYProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color of the background of the data marker.
        /// </summary>
        /// <value>The color of the background of the data marker.</value>
        public Color DimMarkerBackground
        {
            get { return (Color)GetValue(DimMarkerBackgroundProperty); }
            set { SetValue(DimMarkerBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color of the foreground of the data marker.
        /// </summary>
        /// <value>The color of the foreground of the data marker.</value>
        public Color DimMarkerForeground
        {
            get { return (Color)GetValue(DimMarkerForegroundProperty); }
            set { SetValue(DimMarkerForegroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the shape of the data marker.
        /// </summary>
        /// <value>The shape of the data marker.</value>
        public DimMarkerShape DimMarkerShape
        {
            get { return (DimMarkerShape)GetValue(DimMarkerShapeProperty); }
            set { SetValue(DimMarkerShapeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display a shadow behind the data marker.
        /// </summary>
        /// <value><c>true</c> display shadow; otherwise, <c>false</c>.</value>
        public bool DimMarkerShadow
        {
            get { return (bool)GetValue(DimMarkerShadowProperty); }
            set { SetValue(DimMarkerShadowProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size of the data marker.
        /// </summary>
        /// <value>The size of the data marker.</value>
        public int DimMarkerSize
        {
            get { return (int)GetValue(DimMarkerSizeProperty); }
            set { SetValue(DimMarkerSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the series name.
        /// </summary>
        /// <value>The name of the series.</value>
        public string SeriesName
        {
            get { return (string)GetValue(SeriesNameProperty); }
            set { SetValue(SeriesNameProperty, value); }
        }

        Color oldBackground = Constants.DefaultDimMarkerBackground;

        /// <summary>
        /// Determines whether the DimMarkerBackground property is the is using default value.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified value is using the default value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsUsingDefaultDimMarkerBackground()
        {
            // Reports whether the property was ever changed after construction, not whether the
            // current value equals the default. For example, setting the background to a different
            // color and then back to the default still returns false.
            var isNotDefault = AreBitsSet(modifiedPropertiesFlags, PropertyOptions.DimMarkerBackground);

            return !isNotDefault;
        }


        /// <summary>
        /// Determines whether the DimMarkerForeground property is the is using default value.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified value is using the default value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsUsingDefaultDimMarkerForeground()
        {
            var isNotDefault = AreBitsSet(modifiedPropertiesFlags, PropertyOptions.DimMarkerForeground);

            return !isNotDefault;
        }


        /// <summary>
        /// Determines whether the DimMarkerShadow property is the is using default value.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified value is using the default value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsUsingDefaultDimMarkerShadow()
        {
            var isNotDefault = AreBitsSet(modifiedPropertiesFlags, PropertyOptions.DimMarkerShadow);

            return !isNotDefault;
        }

        /// <summary>
        /// Determines whether the DimMarkerShape property is the is using default value.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified value is using the default value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsUsingDefaultDimMarkerShape()
        {
            var isNotDefault = AreBitsSet(modifiedPropertiesFlags, PropertyOptions.DimMarkerShape);

            return !isNotDefault;
        }

        /// <summary>
        /// Determines whether the DimMarkerSize property is the is using default value.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified value is using the default value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsUsingDefaultDimMarkerSize()
        {
            var isNotDefault = AreBitsSet(modifiedPropertiesFlags, PropertyOptions.DimMarkerSize);

            return !isNotDefault;
        }


        /// <summary>
        /// Determines whether the SeriesName property is the is using default value.
        /// </summary>
        /// <returns>
        /// <c>true</c> if the specified value is using the default value; otherwise, <c>false</c>.
        /// </returns>
        public bool IsUsingDefaultSeriesName()
        {
            var isNotDefault = AreBitsSet(modifiedPropertiesFlags, PropertyOptions.SeriesName);

            return !isNotDefault;
        }

        /// <summary>
        /// Coerces (converts) the value of <see cref="DataDefinitionX" />.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="value">The value.</param>
        /// <returns>Coerced value of <see cref="DataDefinitionX" />.</returns>
        /// <exception cref="System.ArgumentNullException">The data definition cannot be null.</exception>
        private static object CoerceDataDefinitionXCallback(DependencyObject d, object value)
        {
            DataDefinition newDef;
            var twoDimensionData = d as TwoDimensionData;

            // Before construction finishes, the incoming value is ignored and a fresh definition
            // is always returned. This way no two instances start out sharing one definition.
            if (!twoDimensionData.isInitialized)
            {
                newDef = new DataDefinition();
            }
            else
            {
                newDef = value as DataDefinition;

                // Null is rejected once initialized. The dependency property system already
                // ensures that any non-null value is a DataDefinition.
                if (value == null)
                {
                    var reason = Resources.ArgumentNullException_NullPropertyFormat(DataDefinitionXProperty.Name);
                    throw new ArgumentNullException(reason);
                }
            }

            return newDef;
        }


        /// <summary>
        /// Coerces (converts) the value of <see cref="DataDefinitionY" />.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="value">The value.</param>
        /// <returns>Coerced value of <see cref="DataDefinitionY" />.</returns>
        /// <exception cref="System.ArgumentNullException">The data definition cannot be null.</exception>
        private static object CoerceDataDefinitionYCallback(DependencyObject d, object value)
        {
            DataDefinition newDef;
            var twoDimensionData = d as TwoDimensionData;

            if (!twoDimensionData.isInitialized)
            {
                newDef = new DataDefinition();
            }
            else
            {
                newDef = value as DataDefinition;

                if (value == null)
                {
                    var reason = Resources.ArgumentNullException_NullPropertyFormat(DataDefinitionYProperty.Name);
                    throw new ArgumentNullException(reason);
                }
            }

            return newDef;
        }

        /// <summary>
        /// Used as the ValidateValueCallback for DimMarkerSize. Returning false makes SetValue
        /// throw, and both limits are allowed values. Registration also validates the default, so
        /// Constants.DefaultDimMarkerSize must lie within this range.
        /// </summary>
        public static bool IsDimMarkerSizeValidCallback(object value)
        {
            var markerSize = (int)value;

            if (markerSize < Constants.MinDimMarkerSize ||
                markerSize > Constants.MaxDimMarkerSize)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Called when a non-data property changed.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void OnNonDataPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var twoDimensionData = d as TwoDimensionData;
            var propertyName = e.Property.Name;

            // Looks the flag up by name, so each property using this callback must have a
            // PropertyOptions member spelled exactly like the registered property name. If a name
            // has no matching member, GetField returns null and the call throws.
            var options = (PropertyOptions)typeof(PropertyOptions).GetField(propertyName).GetValue(null);
            // Flags are only ever added. A property set back to its default value still counts as
            // user-modified.
            SetBits(ref twoDimensionData.modifiedPropertiesFlags, options);

            if (twoDimensionData.p != null)
            {
                twoDimensionData.p(twoDimensionData, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called when a data property is changed (such as a data definition). This raises a new property changed event for subproperties (like the data value and limits)
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void OnDataPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var twoDimensionData = d as TwoDimensionData;
            var oldDef = e.OldValue as DataDefinition;

            if (oldDef != null)
            {
                // Unsubscribes from the replaced definition so it can no longer raise sub-property
                // events on this object.
                oldDef.PropertyChanged -= twoDimensionData.dataChangedHandler;
            }

            var newDef = e.NewValue as DataDefinition;

            if (newDef != null)
            {
                newDef.PropertyChanged += twoDimensionData.dataChangedHandler;
            }

            // Raised with the axis property name so listeners can rebind to the new definition's
            // values and limits.
            if (twoDimensionData.p != null)
            {
                twoDimensionData.p(twoDimensionData, new PropertyChangedEventArgs(e.Property.Name));
            }
        }


        /// <summary>
        /// Called when a sub property (HighLimit|LowLimit|Value) of a data definition (X|Y) has changed. This forwards the change event to the control to allow for re-drawing
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void OnDataSubPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Based on the property changed (DataDefinitionX|DataDefinitionY) which has it's sub property changed,
            // find the correct name lookup.
            // X: 0 - 2 or Y: 3 - 5
            // e.g. DataDefinitionX has raised a property changed event for the Value sub property:
            // 0 + 2 -> DataDefinitionX.Value
            // e.g. DataDefinitionY has raised a property changed event for the HighLimit sub property:
            // 3 + 0 -> DataDefinitionY.HighLimit
            if (p != null)
            {
                // Any sender other than the current DataDefinitionX is treated as the Y
                // definition.
                var offset = sender == DataDefinitionX ? DataDefinitionXOffset : DataDefinitionYOffset;
                var propertyName = e.PropertyName;

                if (propertyName == DataDefinition.ValueProperty.Name)
                {
                    offset += ValueOffset;
                }
                else if (propertyName == DataDefinition.HighLimitProperty.Name)
                {
                    offset += HighLimitOffset;
                }
                else // (propertyName == DataDefinition.LowLimitProperty.Name)
                {
                    offset += LowLimitOffset;
                }

                // For example, a HighLimit change on the X definition gives offset 0 + 0 and
                // raises "DataDefinitionX.HighLimit".
                p(this, new PropertyChangedEventArgs(DataSubPropertyNames[offset]));
            }
        }

        /// <summary>
        /// Sets the bits.
        /// </summary>
        /// <param name="flags">The flags.</param>
        /// <param name="mask">The mask.</param>
        private static void SetBits(ref PropertyOptions flags, PropertyOptions mask)
        {
            // Only adds bits; nothing in this class clears them.
            flags |= mask;
        }

        /// <summary>
        /// Ares the bits set.
        /// </summary>
        /// <param name="flags">The flags.</param>
        /// <param name="mask">The mask.</param>
        /// <returns></returns>
        private static bool AreBitsSet(PropertyOptions flags, PropertyOptions mask)
        {
            // All bits in mask must be set. With an empty mask (NoOptionsSet) this is always true.
            return (flags & mask) == mask;
        }
    }
}
