using System.Windows;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>
    /// Format of the value of a process data character: format strings, the strings shown on error, in design and as sample, and the digit settings they were built from.
    /// </summary>
    public class PDCharFormatInfo : DependencyObject
    {
        /// <summary>
        /// ActualDisplayType property.
        /// </summary>
        public static readonly DependencyProperty ActualDisplayTypeProperty =
            DependencyProperty.Register("ActualDisplayType", typeof(ActualDisplayType), typeof(PDCharFormatInfo), new PropertyMetadata(default(ActualDisplayType)));

        /// <summary>
        /// FormatString property.
        /// </summary>
        public static readonly DependencyProperty FormatStringProperty =
            DependencyProperty.Register("FormatString", typeof(string), typeof(PDCharFormatInfo), new PropertyMetadata(string.Empty));

        /// <summary>
        /// FullFormatString property.
        /// </summary>
        public static readonly DependencyProperty FullFormatStringProperty =
            DependencyProperty.Register("FullFormatString", typeof(string), typeof(PDCharFormatInfo), new PropertyMetadata(string.Empty));

        /// <summary>
        /// DateFormatString property.
        /// </summary>
        public static readonly DependencyProperty DateFormatStringProperty =
            DependencyProperty.Register("DateFormatString", typeof(string), typeof(PDCharFormatInfo), new PropertyMetadata(string.Empty));

        /// <summary>
        /// TimeFormatString property.
        /// </summary>
        public static readonly DependencyProperty TimeFormatStringProperty =
            DependencyProperty.Register("TimeFormatString", typeof(string), typeof(PDCharFormatInfo), new PropertyMetadata(string.Empty));

        /// <summary>
        /// ErrorResultString property.
        /// </summary>
        public static readonly DependencyProperty ErrorResultStringProperty =
            DependencyProperty.Register("ErrorResultString", typeof(string), typeof(PDCharFormatInfo), new PropertyMetadata(string.Empty));

        /// <summary>
        /// DesignTimeDisplayString property.
        /// </summary>
        public static readonly DependencyProperty DesignTimeDisplayStringProperty =
            DependencyProperty.Register("DesignTimeDisplayString", typeof(string), typeof(PDCharFormatInfo), new PropertyMetadata(string.Empty));

        /// <summary>
        /// SampleString property.
        /// </summary>
        public static readonly DependencyProperty SampleStringProperty =
            DependencyProperty.Register("SampleString", typeof(string), typeof(PDCharFormatInfo), new PropertyMetadata(string.Empty));

        /// <summary>
        /// NumberOfDigit property.
        /// </summary>
        public static readonly DependencyProperty NumberOfDigitProperty =
            DependencyProperty.Register("NumberOfDigit", typeof(int), typeof(PDCharFormatInfo), new PropertyMetadata(default(int)));

        /// <summary>
        /// DecimalPlaces property.
        /// </summary>
        public static readonly DependencyProperty DecimalPlacesProperty =
            DependencyProperty.Register("DecimalPlaces", typeof(int), typeof(PDCharFormatInfo), new PropertyMetadata(default(int)));

        /// <summary>
        /// LeadingZeros property.
        /// </summary>
        public static readonly DependencyProperty LeadingZerosProperty =
            DependencyProperty.Register("LeadingZeros", typeof(bool), typeof(PDCharFormatInfo), new PropertyMetadata(default(bool)));

        /// <summary>
        /// TrailingZeros property.
        /// </summary>
        public static readonly DependencyProperty TrailingZerosProperty =
            DependencyProperty.Register("TrailingZeros", typeof(bool), typeof(PDCharFormatInfo), new PropertyMetadata(default(bool)));

        /// <summary>
        /// MaxHexForCurrentDigit property.
        /// </summary>
        public static readonly DependencyProperty MaxHexForCurrentDigitProperty =
            DependencyProperty.Register("MaxHexForCurrentDigit", typeof(double), typeof(PDCharFormatInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// MinHexForCurrentDigit property.
        /// </summary>
        public static readonly DependencyProperty MinHexForCurrentDigitProperty =
            DependencyProperty.Register("MinHexForCurrentDigit", typeof(double), typeof(PDCharFormatInfo), new PropertyMetadata(default(double)));

        /// <summary>
        /// Gets or sets ActualDisplayType.
        /// </summary>
        public ActualDisplayType ActualDisplayType
        {
            get { return (ActualDisplayType)this.GetValue(ActualDisplayTypeProperty); }
            set { this.SetValue(ActualDisplayTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets FormatString.
        /// </summary>
        public string FormatString
        {
            get { return (string)this.GetValue(FormatStringProperty); }
            set { this.SetValue(FormatStringProperty, value); }
        }

        /// <summary>
        /// Gets or sets FullFormatString.
        /// </summary>
        public string FullFormatString
        {
            get { return (string)this.GetValue(FullFormatStringProperty); }
            set { this.SetValue(FullFormatStringProperty, value); }
        }

        /// <summary>
        /// Gets or sets DateFormatString.
        /// </summary>
        public string DateFormatString
        {
            get { return (string)this.GetValue(DateFormatStringProperty); }
            set { this.SetValue(DateFormatStringProperty, value); }
        }

        /// <summary>
        /// Gets or sets TimeFormatString.
        /// </summary>
        public string TimeFormatString
        {
            get { return (string)this.GetValue(TimeFormatStringProperty); }
            set { this.SetValue(TimeFormatStringProperty, value); }
        }

        /// <summary>
        /// Gets or sets ErrorResultString.
        /// </summary>
        public string ErrorResultString
        {
            get { return (string)this.GetValue(ErrorResultStringProperty); }
            set { this.SetValue(ErrorResultStringProperty, value); }
        }

        /// <summary>
        /// Gets or sets DesignTimeDisplayString.
        /// </summary>
        public string DesignTimeDisplayString
        {
            get { return (string)this.GetValue(DesignTimeDisplayStringProperty); }
            set { this.SetValue(DesignTimeDisplayStringProperty, value); }
        }

        /// <summary>
        /// Gets or sets SampleString.
        /// </summary>
        public string SampleString
        {
            get { return (string)this.GetValue(SampleStringProperty); }
            set { this.SetValue(SampleStringProperty, value); }
        }

        /// <summary>
        /// Gets or sets NumberOfDigit.
        /// </summary>
        public int NumberOfDigit
        {
            get { return (int)this.GetValue(NumberOfDigitProperty); }
            set { this.SetValue(NumberOfDigitProperty, value); }
        }

        /// <summary>
        /// Gets or sets DecimalPlaces.
        /// </summary>
        public int DecimalPlaces
        {
            get { return (int)this.GetValue(DecimalPlacesProperty); }
            set { this.SetValue(DecimalPlacesProperty, value); }
        }

        /// <summary>
        /// Gets or sets LeadingZeros.
        /// </summary>
        public bool LeadingZeros
        {
            get { return (bool)this.GetValue(LeadingZerosProperty); }
            set { this.SetValue(LeadingZerosProperty, value); }
        }

        /// <summary>
        /// Gets or sets TrailingZeros.
        /// </summary>
        public bool TrailingZeros
        {
            get { return (bool)this.GetValue(TrailingZerosProperty); }
            set { this.SetValue(TrailingZerosProperty, value); }
        }

        /// <summary>
        /// Gets or sets MaxHexForCurrentDigit.
        /// </summary>
        public double MaxHexForCurrentDigit
        {
            get { return (double)this.GetValue(MaxHexForCurrentDigitProperty); }
            set { this.SetValue(MaxHexForCurrentDigitProperty, value); }
        }

        /// <summary>
        /// Gets or sets MinHexForCurrentDigit.
        /// </summary>
        public double MinHexForCurrentDigit
        {
            get { return (double)this.GetValue(MinHexForCurrentDigitProperty); }
            set { this.SetValue(MinHexForCurrentDigitProperty, value); }
        }
    }
}
