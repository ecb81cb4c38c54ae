/*
 * Holds the two endpoints, title text and title placement of a chart axis as WPF dependency
 * properties, and relays their changes to ordinary INotifyPropertyChanged listeners. The static
 * constructor registers each property with one shared change callback, which turns the WPF change
 * notification into a PropertyChanged event named after the registered property. The four
 * coordinates also get a validator that rejects negative values. Clone builds a fresh instance and
 * copies all six values through their setters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Information about the axis
    /// </summary>
    public class AxisInformation : DependencyObject, INotifyPropertyChanged, ICloneable
    {

        /// <summary>
        /// Registration handles for the wrapper properties below; the wrappers read and write
        /// through them, so every value lives in the dependency property store and not in instance
        /// fields.
        /// </summary>
        public static readonly DependencyProperty X1Property;
        public static readonly DependencyProperty X2Property;
        public static readonly DependencyProperty Y1Property;
        public static readonly DependencyProperty Y2Property;
        public static readonly DependencyProperty AxisTitleProperty;
        public static readonly DependencyProperty AxisTitlePlacementProperty;

        /// <summary>
        /// Static constructor to register the dependency properties
        /// </summary>
        static AxisInformation()
        {
            // Each coordinate takes its default from Constants and shares the change callback; the
            // validator is passed to Register rather than to the metadata, so it checks every
            // value, the default included.
            PropertyMetadata metadataX1 = new PropertyMetadata(Constants.DefaultAxisX1, new PropertyChangedCallback(OnDependencyPropertyChanged));
            X1Property = DependencyProperty.Register("X1", typeof(double), typeof(AxisInformation), metadataX1, new ValidateValueCallback(ValidateCoordinateValue));

            PropertyMetadata metadataX2 = new PropertyMetadata(Constants.DefaultAxisX2, new PropertyChangedCallback(OnDependencyPropertyChanged));
            X2Property = DependencyProperty.Register("X2", typeof(double), typeof(AxisInformation), metadataX2, new ValidateValueCallback(ValidateCoordinateValue));

            PropertyMetadata metadataY1 = new PropertyMetadata(Constants.DefaultAxisY1, new PropertyChangedCallback(OnDependencyPropertyChanged));
            Y1Property = DependencyProperty.Register("Y1", typeof(double), typeof(AxisInformation), metadataY1, new ValidateValueCallback(ValidateCoordinateValue));

            PropertyMetadata metadataY2 = new PropertyMetadata(Constants.DefaultAxisY2, new PropertyChangedCallback(OnDependencyPropertyChanged));
            Y2Property = DependencyProperty.Register("Y2", typeof(double), typeof(AxisInformation), metadataY2, new ValidateValueCallback(ValidateCoordinateValue));

            PropertyMetadata metadataTitle = new PropertyMetadata("", new PropertyChangedCallback(OnDependencyPropertyChanged));
            // Registered under the name AxisTitleText, which is the name the PropertyChanged event
            // reports even though the field is AxisTitleProperty; with no validator, null is
            // accepted.
            AxisTitleProperty = DependencyProperty.Register("AxisTitleText", typeof(string), typeof(AxisInformation), metadataTitle);

            PropertyMetadata metadataTitlePlacement = new PropertyMetadata(Constants.DefaultAxisTitlePlacement, new PropertyChangedCallback(OnDependencyPropertyChanged));
            AxisTitlePlacementProperty = DependencyProperty.Register("AxisTitlePlacement", typeof(TitlePlacement), typeof(AxisInformation), metadataTitlePlacement);
        }

        /// <summary>
        /// Validation callback
        /// </summary>
        /// <param name="value">value</param>
        /// <returns>Whethere valid or not</returns>
        private static bool ValidateCoordinateValue(object value)
        {
            // WPF passes the value here before storing it, and returning false makes SetValue
            // throw an ArgumentException. Zero passes, so 0 is the smallest allowed coordinate,
            // and NaN also passes because any comparison with NaN is false.
            double val = (double)value;
            if (val < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Notifies the respective controls that a dependency property is changed
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private static void OnDependencyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AxisInformation axisInfo = d as AxisInformation;
            // The cast guards against other DependencyObject types. The event carries the
            // registered name, for example "X1", which matches the wrapper property name for all
            // six properties, so bindings on the wrappers refresh.
            if (axisInfo != null && e.OldValue != e.NewValue)
            {
                axisInfo.OnPropertyChanged(new PropertyChangedEventArgs(e.Property.Name));
            }
        }

        #region Properties

        /// <summary>
        /// X1 Coordinate
        /// </summary>
        public double X1
        {
            get { return (double)GetValue(X1Property); }
            set { SetValue(X1Property, value); }
        }

        /// <summary>
        /// X2 coordinate
        /// </summary>
        public double X2
        {
            get { return (double)GetValue(X2Property); }
            set { SetValue(X2Property, value); }
        }

        /// <summary>
        /// Y1 coordinate
        /// </summary>
        public double Y1
        {
            get { return (double)GetValue(Y1Property); }
            set { SetValue(Y1Property, value); }
        }

        /// <summary>
        /// Y2 coordinate
        /// </summary>
        public double Y2
        {
            get { return (double)GetValue(Y2Property); }
            set { SetValue(Y2Property, value); }
        }

        /// <summary>
        /// Axis title
        /// </summary>
        public String AxisTitleText
        {
            get { return (string)GetValue(AxisTitleProperty); }
            set { SetValue(AxisTitleProperty, value); }
        }

        public TitlePlacement AxisTitlePlacement
        {
            get { return (TitlePlacement)GetValue(AxisTitlePlacementProperty); }
            set { SetValue(AxisTitlePlacementProperty, value); }
        }

        #endregion

        #region INotifyPropertyChanged implementation and method

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called only from the dependency property callback, so listeners hear of changes made
        /// through the wrappers, through direct SetValue calls or through bindings alike; with no
        /// handler attached it does nothing.
        /// </summary>
        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        #endregion

        #region ICloneable Methods

        /// <summary>
        /// To clone/deep copy the object
        /// </summary>
        /// <returns>An instance of AxisInformation</returns>
        public object Clone()
        {
            // The new instance starts at the registered defaults. Each assignment goes through a
            // setter, so validation runs again, and bound or animated values on the source are
            // copied as their current effective values, not as bindings.
            AxisInformation objCopy = new AxisInformation();
            
            objCopy.X1 = this.X1;
            objCopy.X2 = this.X2;
            objCopy.Y1 = this.Y1;
            objCopy.Y2 = this.Y2;
            objCopy.AxisTitleText = this.AxisTitleText;
            objCopy.AxisTitlePlacement = this.AxisTitlePlacement;

            return objCopy;
        }

        #endregion
    }
}
