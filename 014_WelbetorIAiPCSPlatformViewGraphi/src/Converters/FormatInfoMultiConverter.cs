namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Text;
    using System.Windows;
    using System.Windows.Data;

    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// Format Info Multi Converter
    /// </summary>
    public class FormatInfoMultiConverter : IMultiValueConverter
    {
        #region Private Constants

        /// <summary>
        /// The index display type
        /// </summary>
        private const int IndexDisplayType = 0;

        /// <summary>
        /// The index date format string
        /// </summary>
        private const int IndexDateFormatString = 1;

        /// <summary>
        /// The index time format string
        /// </summary>
        private const int IndexTimeFormatString = 2;

        /// <summary>
        /// The index number of digit
        /// </summary>
        private const int IndexNumberOfDigit = 3;

        /// <summary>
        /// The index decimal places
        /// </summary>
        private const int IndexDecimalPlaces = 4;

        /// <summary>
        /// The index leading zeros
        /// </summary>
        private const int IndexLeadingZeros = 5;

        /// <summary>
        /// The index trailing zeros
        /// </summary>
        private const int IndexTrailingZeros = 6;

        /// <summary>
        /// The error data replacer
        /// </summary>
        private const char ErrorDataReplacer = '*';

        /// <summary>
        /// The maximum valide hexadecimal length
        /// </summary>
        private const int MaxValideHexLength = 14;

        /// <summary>
        /// The hexadecimal format prefix
        /// </summary>
        private const string HexFormatPrefix = "0x{0:X";

        /// <summary>
        /// The hexadecimal format postfix
        /// </summary>
        private const string HexFormatPostfix = "}";

        /// <summary>
        /// The system default time format
        /// </summary>
        private const string SystemDefaultTimeFormat = "T";

        /// <summary>
        /// The sample replacer character
        /// </summary>
        private const char SampleReplacerCharacter = 'W';

        /// <summary>
        /// The numeric replacer character
        /// </summary>
        private const char NumericReplacerCharacter = 'R';

        /// <summary>
        /// The percentage replacer character
        /// </summary>
        private const char PercentageReplacerCharacter = 'P';

        /// <summary>
        /// The hexadecimal replacer character
        /// </summary>
        private const char HexadecimalReplacerCharacter = 'X';

        /// <summary>
        /// The string replacer character
        /// </summary>
        private const char StringReplacerCharacter = 'C';

        /// <summary>
        /// The date replacer character
        /// </summary>
        private const char DateReplacerCharacter = 'D';

        /// <summary>
        /// The time replacer character
        /// </summary>
        private const char TimeReplacerCharacter = 'T';

        /// <summary>
        /// The tag list replacer character
        /// </summary>
        private const char TagListReplacerCharacter = '?';

        #endregion Private Constants

        #region IMultiValueConverter Members

        /// <summary>
        /// Converts source values to a value for the binding target. The data binding engine calls this method when it propagates the values from source bindings to the binding target.
        /// </summary>
        /// <param name="values">The array of values that the source bindings in the <see cref="T:System.Windows.Data.MultiBinding" /> produces. The value <see cref="F:System.Windows.DependencyProperty.UnsetValue" /> indicates that the source binding has no value to provide for conversion.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.A return value of <see cref="T:System.Windows.DependencyProperty" />.<see cref="F:System.Windows.DependencyProperty.UnsetValue" /> indicates that the converter did not produce a value, and that the binding will use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> if it is available, or else will use the default value.A return value of <see cref="T:System.Windows.Data.Binding" />.<see cref="F:System.Windows.Data.Binding.DoNothing" /> indicates that the binding does not transfer the value or use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> or the default value.
        /// </returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The values array is read by fixed position, so the MultiBinding must supply its
            // bindings in the order of the Index constants. The display type at position 0 is
            // unboxed without a check, so an unset or mistyped source throws here rather than
            // falling back.
            ActualDisplayType actualDisplayType = (ActualDisplayType)values[IndexDisplayType];
            PDCharFormatInfo result = new PDCharFormatInfo();

            // Each branch fills only the fields its display type uses, and the others keep their
            // defaults. Adding a display type needs a case here, or it falls to the default and
            // yields UnsetValue.
            switch (actualDisplayType)
            { 
                case ActualDisplayType.Numeric:
                case ActualDisplayType.Percentage:
                    {
                        // Numeric and Percentage share one format; only the design-time
                        // placeholder letter differs between them.
                        int numberOfDigit = (int)values[IndexNumberOfDigit];
                        int decimalPlaces = (int)values[IndexDecimalPlaces];
                        bool leadingZeros = (bool)values[IndexLeadingZeros];
                        bool trailingZeros = (bool)values[IndexTrailingZeros];

                        // For example, 4 digits and 2 decimals with leading and trailing zeros
                        // give "0000.00", and without them they give "###0.##".
                        result.FormatString = this.GenerateFormatString(numberOfDigit, decimalPlaces, leadingZeros, trailingZeros);
                        // The error string has as many asterisks as the format string has
                        // characters, the decimal point included, so an error reading takes the
                        // same width as the pattern.
                        result.ErrorResultString = new string(ErrorDataReplacer, result.FormatString.Length);

                        char replacer = actualDisplayType == ActualDisplayType.Numeric ? NumericReplacerCharacter : PercentageReplacerCharacter;
                        result.DesignTimeDisplayString = this.GenerateDesignDisplayString(numberOfDigit, decimalPlaces, replacer);
                        result.SampleString = result.DesignTimeDisplayString;
                        result.NumberOfDigit = numberOfDigit;
                        result.DecimalPlaces = decimalPlaces;
                        result.LeadingZeros = leadingZeros;
                        result.TrailingZeros = trailingZeros;
                        break;
                    }

                case ActualDisplayType.Hexadecimal:
                    {
                        int numberOfDigit = (int)values[IndexNumberOfDigit];
                        bool leadingZeros = (bool)values[IndexLeadingZeros];

                        StringBuilder formatStringBuilder = new StringBuilder(HexFormatPrefix);

                        // The two extra characters account for the "0x" prefix, so the error text
                        // is as wide as the displayed hex value.
                        result.ErrorResultString = new string(ErrorDataReplacer, numberOfDigit + 2);
                        result.DesignTimeDisplayString = string.Format("0x{0}", new string(HexadecimalReplacerCharacter, numberOfDigit).ToString());
                        result.SampleString = result.DesignTimeDisplayString;
                        result.NumberOfDigit = numberOfDigit;
                        result.LeadingZeros = leadingZeros;
                        // The digit count is capped at MaxValideHexLength, so the power of 16
                        // stays within the range where a double holds an integer exactly before
                        // the cast to UInt64. For example, 4 digits give 16^4 - 1 = 65535.
                        result.MaxHexForCurrentDigit = (UInt64)(Math.Pow(16, result.NumberOfDigit > MaxValideHexLength ? MaxValideHexLength : result.NumberOfDigit) - 1);
                        // This is about minus half of the maximum; for 4 digits it is (65535 - 1)
                        // / 2 = 32767, negated to -32767.
                        result.MinHexForCurrentDigit = (long)((result.MaxHexForCurrentDigit - 1d) / 2d) * -1;

                        // Only with leading zeros does the digit count become a precision
                        // specifier, so "0x{0:X4}" pads to 4 digits. Without it the format is
                        // "0x{0:X}" and has no padding.
                        if (leadingZeros)
                        {
                            formatStringBuilder.Append(numberOfDigit.ToString());
                        }

                        formatStringBuilder.Append(HexFormatPostfix);
                        result.FormatString = formatStringBuilder.ToString();
                        break;
                    }

                case ActualDisplayType.String:
                    {
                        int numberOfDigit = (int)values[IndexNumberOfDigit];

                        result.NumberOfDigit = numberOfDigit;
                        result.FormatString = string.Empty;
                        result.ErrorResultString = new string(ErrorDataReplacer, numberOfDigit);
                        result.DesignTimeDisplayString = new string(StringReplacerCharacter, numberOfDigit);
                        result.SampleString = new string(SampleReplacerCharacter, numberOfDigit);
                        break;
                    }

                case ActualDisplayType.Date:
                    {
                        int numberOfDigit = (int)values[IndexNumberOfDigit];
                        // A null date format means the binding has not yet supplied a value, so
                        // the converter returns UnsetValue and the binding falls back instead of
                        // formatting with nothing.
                        var dateFormatString = values[IndexDateFormatString] as string;
                        if (dateFormatString == null)
                        {
                            return DependencyProperty.UnsetValue;
                        }

                        result.NumberOfDigit = numberOfDigit;
                        result.ErrorResultString = new string(ErrorDataReplacer, numberOfDigit);
                        result.DesignTimeDisplayString = new string(DateReplacerCharacter, numberOfDigit);
                        result.SampleString = new string(SampleReplacerCharacter, numberOfDigit);
                        result.DateFormatString = dateFormatString;
                        result.FormatString = dateFormatString;
                        break;
                    }

                case ActualDisplayType.Time:
                    {
                        int numberOfDigit = (int)values[IndexNumberOfDigit];
                        var timeFormatString = values[IndexTimeFormatString] as string;
                        if (timeFormatString == null)
                        {
                            return DependencyProperty.UnsetValue;
                        }

                        // An empty time format falls back to the culture's standard long-time
                        // pattern "T". TimeFormatString still keeps the empty value as it was
                        // entered.
                        result.FormatString = timeFormatString == string.Empty ? SystemDefaultTimeFormat : timeFormatString;
                        result.NumberOfDigit = numberOfDigit;
                        result.ErrorResultString = new string(ErrorDataReplacer, numberOfDigit);
                        result.DesignTimeDisplayString = new string(TimeReplacerCharacter, numberOfDigit);
                        result.SampleString = new string(SampleReplacerCharacter, numberOfDigit);
                        result.TimeFormatString = timeFormatString;
                        break;
                    }

                // Unknown types take no inputs beyond the display type and use the shared default
                // width for every placeholder string.
                case ActualDisplayType.Unknown:
                    {
                        result.ErrorResultString = new string(ErrorDataReplacer, Constants.NumberOfDigitDefault);
                        result.DesignTimeDisplayString = new string(TagListReplacerCharacter, Constants.NumberOfDigitDefault);
                        result.SampleString = new string(SampleReplacerCharacter, Constants.NumberOfDigitDefault);
                        break;
                    }

                default:
                    {
                        return DependencyProperty.UnsetValue;
                    }
            }

            // This is set once after the switch, so every path that gets here carries the type
            // that produced it.
            result.ActualDisplayType = actualDisplayType;

            return result;
        }

        /// <summary>
        /// Converts a binding target value to the source binding values.
        /// </summary>
        /// <param name="value">The value that the binding target produces.</param>
        /// <param name="targetTypes">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>An array of values that have been converted from the target value back to the source values.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion // IMultiValueConverter Members

        #region Private Method

        /// <summary>
        /// Generates the format string.
        /// </summary>
        /// <param name="numberOfDigit">The number of digit.</param>
        /// <param name="decimalPlaces">The decimal places.</param>
        /// <param name="leadingZeros">if set to <c>true</c> [leading zeros].</param>
        /// <param name="trailingZeros">if set to <c>true</c> [trailing zeros].</param>
        /// <returns>Format string.</returns>
        private string GenerateFormatString(int numberOfDigit, int decimalPlaces, bool leadingZeros, bool trailingZeros)
        {
            StringBuilder formatStringBuilder = new StringBuilder();

            // The last integer position is always a literal '0', so a zero value still shows "0"
            // even with no leading zeros. numberOfDigit must be at least 1, or the negative string
            // length throws.
            formatStringBuilder.Append(leadingZeros ? new string('0', numberOfDigit - 1) : new string('#', numberOfDigit - 1));
            formatStringBuilder.Append("0");

            // With zero or negative decimal places no point is added, and the value formats as an
            // integer.
            if (decimalPlaces > 0)
            {
                formatStringBuilder.Append(".");
                formatStringBuilder.Append(trailingZeros ? new string('0', decimalPlaces) : new string('#', decimalPlaces));
            }

            return formatStringBuilder.ToString();
        }

        /// <summary>
        /// Generates the design display string.
        /// </summary>
        /// <param name="numberOfDigit">The number of digit.</param>
        /// <param name="decimalPlaces">The decimal places.</param>
        /// <param name="replacer">The replacer.</param>
        /// <returns>String for design time display.</returns>
        private string GenerateDesignDisplayString(int numberOfDigit, int decimalPlaces, char replacer)
        {
            StringBuilder formatStringBuilder = new StringBuilder();

            // This mirrors GenerateFormatString in length, so the design-time preview takes the
            // same width as a formatted value.
            formatStringBuilder.Append(new string(replacer, numberOfDigit));

            if (decimalPlaces > 0)
            {
                formatStringBuilder.Append(".");
                formatStringBuilder.Append(new string(replacer, decimalPlaces));
            }

            return formatStringBuilder.ToString();
        }

        #endregion // Private Method
    }
}
