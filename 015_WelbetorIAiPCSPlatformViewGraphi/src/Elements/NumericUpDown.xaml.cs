namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.Elements
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Design.PropertiesEditors;
    using System.Text.RegularExpressions;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties;

    /// <summary>
    /// Interaction logic for NumericUpDown.xaml
    /// </summary>
    public partial class NumericUpDown : UserControl
    {
        #region Fields

        /// <summary>
        /// Set when a typed or stepped value fails parsing, the integer rule or the range check;
        /// while set, losing keyboard focus pulls focus back to this control. A typed value that
        /// passes both checks clears it.
        /// </summary>
        public bool inError;
        
        // Minimum factory default value for primitive doubles
        private const double defaultMinValue = -double.MaxValue;
        private const double defaultTextBoxWidth = 85.0;
        private const double defaultBorderWidth = 15.0;
        private const double digitSizeFactor = 7.5;
        
        #endregion Fields

        #region Dependency Properties

        /// <summary>
        /// The default is -double.MaxValue, not zero, so a first assignment of 0 is still a change
        /// and fills the text box through OnValueChanged.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(NumericUpDown), new FrameworkPropertyMetadata(defaultMinValue, OnValueChanged));
        /// <summary>
        /// Null means no lower bound. IsInRange checks only when both MinValue and MaxValue are
        /// set.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(double?), typeof(NumericUpDown), new FrameworkPropertyMetadata());
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double?), typeof(NumericUpDown), new FrameworkPropertyMetadata());
        /// <summary>
        /// Used only once the control is loaded, to size the text box: 4 digits gives (4 + 1) * 7.5
        /// = 37.5 wide, and the border is 37.5 + 15 = 52.5.
        /// </summary>
        public static readonly DependencyProperty NumberOfDigitsProperty = DependencyProperty.Register("NumberOfDigits", typeof(double?), typeof(NumericUpDown), new FrameworkPropertyMetadata());
        public static readonly DependencyProperty AllowDecimalsProperty = DependencyProperty.Register("AllowDecimals", typeof(bool), typeof(NumericUpDown), new FrameworkPropertyMetadata(true));
        #endregion

        #region Constructors

        public NumericUpDown()
        {
            InitializeComponent();
            numericBorder.Width = 100.0;
            tbxValue.Width = defaultTextBoxWidth;
            this.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(NumericUpDown_LostKeyboardFocus);
            this.Loaded += new RoutedEventHandler(NumericUpDown_Loaded);
        }

        void NumericUpDown_Loaded(object sender, RoutedEventArgs e)
        {
            if (NumberOfDigits != null)
            {
                // Reserves one extra digit width, e.g. for a sign or decimal point. The factor of
                // 7.5 is per digit.
                tbxValue.Width = (NumberOfDigits.Value + 1) * digitSizeFactor; /*based on digits*/
                numericBorder.Width = tbxValue.Width + defaultBorderWidth;
            }
        }

        void NumericUpDown_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Keeps focus on the control until the value is valid, so an invalid entry can't be
            // left by tabbing or clicking away.
            if (inError)
            {
                this.SetFocus();
            }
        }

        #endregion Constructors

        #region Functions

        /// <summary>
        /// The value of the numeric updown.
        /// </summary>
        public double Value
        {
            get
            {
                return (double)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// The minimum value for the numeric updown.
        /// </summary>
        public double? MinValue
        {
            get
            {
                return (double?)GetValue(MinValueProperty);
            }
            set
            {
                SetValue(MinValueProperty, value);
            }
        }

        /// <summary>
        /// The maximum number of digits for the numeric updown.
        /// </summary>
        public double? NumberOfDigits
        {
            get
            {
                return (double?)GetValue(NumberOfDigitsProperty);
            }
            set
            {
                SetValue(NumberOfDigitsProperty, value);
            }
        }

        /// <summary>
        /// The maximum value for the numeric updown.
        /// </summary>
        public double? MaxValue
        {
            get
            {
                return (double?)GetValue(MaxValueProperty);
            }
            set
            {
                SetValue(MaxValueProperty, value);
            }
        }


        /// <summary>
        /// Whether decimals are allowed for the numeric updown value.
        /// </summary>
        public bool AllowDecimals 
        {
            get
            {
                return (bool)GetValue(AllowDecimalsProperty);
            }
            set
            {
                SetValue(AllowDecimalsProperty, value);
            }
        }


        /// <summary>
        /// The inner textbox element.
        /// </summary>
        /// <remarks>
        /// This is needed to allow checking for invalid values from the inner textbox when clicking Ok.
        /// </remarks>
        public UIElement TargetElement
        {
            get
            {
                return tbxValue;
            }
        }


        private void ButtonUpClick(object sender, RoutedEventArgs e)
        {
            this.SetFocus();
            try
            {
                if (this.MaxValue != null)
                {
                    // Only checks that the value is below MaxValue before stepping, so 9.5 with a
                    // max of 10 steps to 10.5, and IsInRange then throws.
                    if (Value < this.MaxValue)
                    {
                        Value = Value + 1;
                    }
                }
                else
                {
                    Value = Value + 1;
                }

                // The integer check runs before the range check, so a fractional value reports the
                // integer message first.
                if (!AllowDecimals)
                    IsInteger();
                IsInRange();

                if (ButtonClicked != null)
                    ButtonClicked(sender, e);

                
            }
            catch(Exception ex)
            {
                // Prefers the inner exception's message, so a message wrapped by the property
                // system reaches the user.
                if (ex.InnerException != null)
                {
                    MessageBox.Show(ex.InnerException.Message);
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
                e.Handled = true;
                inError = true;
            }
            // Highlights the text again after any message box, so the next keystroke replaces the
            // value.
            this.SetFocus();
            
        }




        private void ButtonDownClick(object sender, RoutedEventArgs e)
        {
            this.SetFocus();
            try
            {
                if (this.MinValue != null)
                {
                    // Mirrors the up step. MinValue can be passed by up to one whole step, and
                    // IsInRange then reports it.
                    if (Value > this.MinValue)
                    {
                        Value = Value - 1;
                    }
                }
                else
                {
                    Value = Value - 1;
                }

                if (!AllowDecimals)
                    IsInteger();

                IsInRange();

                if (ButtonClicked != null)
                    ButtonClicked(sender, e);

                
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    MessageBox.Show(ex.InnerException.Message);
                }
                else
                {
                    MessageBox.Show(ex.Message);
                }
                e.Handled = true;
                inError = true;
            }
            this.SetFocus();
        }

        /// <summary>
        /// Regular expression.
        /// </summary>
        /// <param name="strNumber"></param>
        public bool IsNumber(string strNumber)
        {
            // Three rejecting patterns (characters other than digits, '.' and '-'; two dots; two
            // minus signs) are combined with a positive pattern. Because && binds tighter than ||,
            // text matching the final signed-decimal/exponent pattern passes even if it fails the
            // earlier checks, e.g. "+5" or "1e3".
            Regex objNotNaturalPattern = new Regex("[^0-9.-]");
            Regex objNaturalPattern = new Regex("[0-9]*[.][0-9]*[.][0-9]*");
            Regex objNaturalPattern2 = new Regex("[0-9]*[-][0-9]*[-][0-9]*");
            string strValidRealPattern = "^([-]|[.]|[-.]|[0-9])[0-9]+[.]*[0-9]+$";
            string strValidIntegerPattern = @"^[-+]?[0-9]*\.?[0-9]+([eE][-+]?[0-9]+)?$";
            string strFirstNumberRealPattern = "^([-]|[0-9])[0-9]+$";
            Regex objNumberPattern = new Regex("(" + strValidRealPattern + ")|(" + strFirstNumberRealPattern + ")");
            Regex objTwoDotPattern = new Regex("(" + strValidIntegerPattern + ")");

            return !objNotNaturalPattern.IsMatch(strNumber) &&
            !objNaturalPattern.IsMatch(strNumber) && !objNaturalPattern2.IsMatch(strNumber) &&
            objNumberPattern.IsMatch(strNumber) || objTwoDotPattern.IsMatch(strNumber);
        }

        /// <summary>
        /// Event loss caused by focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValueEntered(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            TextBox t = (TextBox)sender;
            // Compares against the value as the text box showed it (two decimals), so
            // re-committing a displayed rounded value doesn't raise TextChanged.
            double temp=Math.Round(Value, 2);
            // Restored when the entered value fails a check, so a rejected value is not kept.
            double previous = Value;

            if (IsNumber(t.Text))
            {
                try
                {

                    // Assigning Value updates the text box through OnValueChanged, and that
                    // display is rounded to two decimals. IsNumber accepts only a dot as the
                    // decimal separator, so the text is parsed in the invariant culture.
                    Value = Convert.ToDouble(t.Text, CultureInfo.InvariantCulture);  //automatically send to settings as double.
                    if (!AllowDecimals)
                        IsInteger();
                    IsInRange();
                    inError = false;
                    // TextChanged is raised only when the value really changed and passed both
                    // checks.
                    if (!temp.Equals(Value) && TextChanged != null)
                        TextChanged(sender, e);
                }
                catch (Exception ex)
                {
                    if (ex.InnerException != null)
                    {
                        MessageBox.Show(ex.InnerException.Message);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message);
                    }
                    e.Handled = true;
                    inError = true;
                    Value = previous;
                    this.SetFocus();

                }
            }
            else
            {

                try
                {
                    // Text that fails IsNumber is parsed here only to produce the parse error
                    // message. Digits alone always pass IsNumber, so this parse fails for any such
                    // text, such as "1,5", and the text is not taken.
                    double.Parse(t.Text, NumberStyles.None, CultureInfo.InvariantCulture);

                }
                catch (Exception ex)
                {
                    if (ex.InnerException != null)
                    {
                        MessageBox.Show(ex.InnerException.Message);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message);
                    }
                    e.Handled = true;
                    inError = true;
                    this.SetFocus();
                }
                
                

            }

        }


        /// <summary>
        /// Take two decimal values entered as strings to determine acceptance.
        /// </summary>
        /// <param name="valueString"></param>
        /// <returns></returns>
        private bool IsmorethanTwoDecimal(string valueString)
        {
            double enteredVal;
            if (double.TryParse(valueString, out enteredVal))
            {

                int decimalplaces;
                // Counts characters after the last '.', so "1.234" gives 3 and returns true. Text
                // with no dot, or text that doesn't parse, returns false.
                string trimResult = valueString.LastIndexOf('.') == -1 ? null : valueString.Remove(0, valueString.LastIndexOf('.') + 1);
                if (trimResult != null)
                {
                    decimalplaces = trimResult.Length;
                    if (decimalplaces > 2)
                    {
                        return true;
                    }

                }

            
            }

            return false;
        }

        /// <summary>
        /// Property value change event.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        public static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            NumericUpDown c = obj as NumericUpDown;

            // Every Value change, whether from code, binding or the buttons, rewrites the text
            // box.
            c.TextValueChange();
        }



        /// <summary>
        /// Text Changes when Property Value is changed.
        /// 
        /// 
        /// </summary>
        private void TextValueChange()
        {
            //changing textbox value.
            //if property value contains decimals, limit it to 2.

            //Limit decimals is 2 for Graphic Builder alone in IPCS
            double decimals = Value % 1;
            // Whole numbers are shown as is, so 5 shows "5" not "5.00". 1.005 is rounded to two
            // places before display.
            if (decimals != 0)
            {
                //Decimals of two is limiting the value in the property browser

                double updatedValue = Math.Round(Value, 2);
                tbxValue.Text = updatedValue.ToString();

            }
            else
            {
                tbxValue.Text = Value.ToString();
            }
        }


        /// <summary>
        /// Set selection focus.
        /// </summary>
        public void SetFocus()
        {
            PropertiesEditorBase.HighlightInput(tbxValue);
        }

        /// <summary>
        /// Determines whether a value is within the min and max.
        /// </summary>
        public void IsInRange()
        {
            // Both bounds must be set for any range check. The message receives MinValue and
            // MaxValue as format arguments.
            if (MaxValue != null && MinValue != null && (Value > MaxValue || Value < MinValue))
            {
                String errorMessage = Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.ArgumentOutOfRangeException_ExceedRangeGenericFormat(MinValue, MaxValue);
                throw new ArgumentException(errorMessage);
            }
        }

        /// <summary>
        /// Checks the value to see if it's an integer value.
        /// </summary>
        public void IsInteger()
        {
            // Value % 1 keeps the fractional part, including its sign: -2.5 % 1 is -0.5, so
            // negatives are caught too.
            double decimals = Value % 1;
            if (decimals != 0)
            {
                throw new ArgumentException(Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Properties.Resources.NumericUpDown_NonIntegerValue);
            }
        }

        #endregion Functions

        #region Events
        /// <summary>
        /// Is triggered when the top or bottom button is clicked.
        /// </summary>
        public event EventHandler ButtonClicked;
        /// <summary>
        /// Is triggered when the text is changed and loses focus.
        /// </summary>
        public event EventHandler TextChanged;

        #endregion Events
    }
}
