using System;
using System.ComponentModel;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// One data point of a graph: a value with its low and high limits, and the value
    /// normalized into the range 0 to 1 between the limits.
    /// </summary>
    public class DataDefinition : DependencyObject, INotifyPropertyChanged, ICloneable
    {
        #region Properties

        public static readonly DependencyProperty ValueProperty;
        public static readonly DependencyProperty HighLimitProperty;
        public static readonly DependencyProperty LowLimitProperty;
        private static readonly DependencyPropertyKey NormalizedValuePropertyKey;
        public static readonly DependencyProperty NormalizedValueProperty;

        private static readonly NormalizedValueConverter normalizedValueConverter = new NormalizedValueConverter();

        #endregion

        /// <summary>
        /// Raised when Value, HighLimit, LowLimit or NormalizedValue changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Constructors

        static DataDefinition()
        {
            PropertyChangedCallback dataChanged = OnDataPropertyChanged;

            ValueProperty = DependencyProperty.Register(
                "Value", typeof(double), typeof(DataDefinition), new PropertyMetadata(Constants.DoubleUnsetValue, dataChanged));
            HighLimitProperty = DependencyProperty.Register(
                "HighLimit", typeof(double), typeof(DataDefinition), new PropertyMetadata(Constants.DoubleUnsetValue, dataChanged));
            LowLimitProperty = DependencyProperty.Register(
                "LowLimit", typeof(double), typeof(DataDefinition), new PropertyMetadata(Constants.DoubleUnsetValue, dataChanged));
            NormalizedValuePropertyKey = DependencyProperty.RegisterReadOnly(
                "NormalizedValue", typeof(double?), typeof(DataDefinition), new PropertyMetadata(null, OnNormalizedValueChanged));
            NormalizedValueProperty = NormalizedValuePropertyKey.DependencyProperty;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the high limit.
        /// </summary>
        public double HighLimit
        {
            get { return (double)GetValue(HighLimitProperty); }
            set { SetValue(HighLimitProperty, value); }
        }

        /// <summary>
        /// Gets or sets the low limit.
        /// </summary>
        public double LowLimit
        {
            get { return (double)GetValue(LowLimitProperty); }
            set { SetValue(LowLimitProperty, value); }
        }

        /// <summary>
        /// Gets the value normalized between the limits (0 to 1), NaN when a value or limit is
        /// unset, or null when the limits give no range.
        /// </summary>
        public double? NormalizedValue
        {
            get { return (double?)GetValue(NormalizedValueProperty); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a copy holding the same value and limits.
        /// </summary>
        public object Clone()
        {
            DataDefinition clone = new DataDefinition();
            clone.HighLimit = this.HighLimit;
            clone.LowLimit = this.LowLimit;
            clone.Value = this.Value;
            return clone;
        }

        private static void OnDataPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataDefinition dataDefinition = (DataDefinition)d;
            object normalized = normalizedValueConverter.Convert(
                new object[] { dataDefinition.Value, dataDefinition.LowLimit, dataDefinition.HighLimit }, typeof(double), null, null);
            dataDefinition.SetValue(NormalizedValuePropertyKey, normalized is double ? (double?)(double)normalized : null);
            dataDefinition.RaisePropertyChanged(e.Property.Name);
        }

        private static void OnNormalizedValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataDefinition)d).RaisePropertyChanged(e.Property.Name);
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
