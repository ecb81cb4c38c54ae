namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using Data;
    using System;
    using System.Globalization;
    using System.Text;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// Format Info converter for the PD char.
    /// </summary>
    public class PDCharCS3000FormatInfoConverter : IMultiValueConverter
    {
        /// <summary>
        /// index for DisplayType
        /// </summary>
        private const int IndexDisplayType = 0;

        /// <summary>
        /// index for DateTimeFormatString
        /// </summary>
        private const int IndexDateFormatString = 1;

        /// <summary>
        /// index for TimeFormatString
        /// </summary>
        private const int IndexTimeFormatString = 2;

        /// <summary>
        /// index for NumberOfDigit
        /// </summary>
        private const int IndexNumberOfDigit = 3;

        /// <summary>
        /// index for DecimalPlaces
        /// </summary>
        private const int IndexDecimalPlaces = 4;

        /// <summary>
        /// index for LeadingZeros
        /// </summary>
        private const int IndexLeadingZeros = 5;

        /// <summary>
        /// index for Alignment
        /// </summary>
        private const int IndexAlignment = 6;

        /// <summary>
        /// index for IsSpecifiedAlignment
        /// </summary>
        private const int IndexIsSpecifiedAlignment = 7;

        /// <summary>
        /// Convert format to base class with maximum 7 parameters.
        /// </summary>
        /// <param name="values">The display values. <see cref="Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data.DisplayType">Display type</see>, the date time format string, the time format string, the number of digit, the decimal places and the leading zero.</param>
        /// <param name="targetType">Indicate the target type of the result. This parameter may not be used in this class.</param>
        /// <param name="parameter">Parameter value. This may not be used in this class.</param> 
        /// <param name="culture">The culture info. This may not be used in this class.</param>
        /// <returns>The format info that is comprised with formatString, dateTimeFormatString, timeFormatString, errorResult and sampleString.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding must supply values in the order of the index constants. Unboxing throws
            // if a value is missing or has a different type, for example when a digit count
            // arrives as a long.
            ActualDisplayType type = (ActualDisplayType)values[IndexDisplayType];
            int numberOfDigit = (int)values[IndexNumberOfDigit];
            int decimalPlaces = (int)values[IndexDecimalPlaces];
            bool leadingZeros = (bool)values[IndexLeadingZeros];
            string dateFormatString = values[IndexDateFormatString] as string;
            string timeFormatString = values[IndexTimeFormatString] as string;
            string alignment = values[IndexAlignment] as string;
            bool isSpecifiedAlignment = (bool)values[IndexIsSpecifiedAlignment];

            PDCharFormatInfo result = this.Convert(type, dateFormatString, timeFormatString, numberOfDigit, decimalPlaces, leadingZeros, alignment, isSpecifiedAlignment);

            if (result != null)
            {
                return result;
            }
            else
            {
                // UnsetValue makes WPF use the fallback value instead of binding null.
                return DependencyProperty.UnsetValue;
            }
        }

        /// <summary>
        /// Converts the specified data.
        /// </summary>
        /// <param name="type">The actual display type.</param>
        /// <param name="dateFormatString">The date format string.</param>
        /// <param name="timeFormatString">The time format string.</param>
        /// <param name="numberOfDigit">The number of digit.</param>
        /// <param name="decimalPlaces">The decimal places.</param>
        /// <param name="leadingZeros">if set to <c>true</c> leading zeros.</param>
        /// <param name="alignment">The text alignment.</param>
        /// <param name="isSpecifiedAlignment">The value to indicate whether text alignment value is specified.</param>
        /// <returns>The instance that contains the configuration for formatting.</returns>
        public PDCharFormatInfo Convert(ActualDisplayType type, string dateFormatString, string timeFormatString, int numberOfDigit, int decimalPlaces, bool leadingZeros, string alignment, bool isSpecifiedAlignment)
        {
            PDCharFormatInfo formatInfo = new PDCharFormatInfo();
            // All strings start out empty so that branches which do not set them never leave null
            // for the value converter.
            formatInfo.FormatString = string.Empty;
            formatInfo.DateFormatString = string.Empty;
            formatInfo.TimeFormatString = string.Empty;
            formatInfo.ErrorResultString = string.Empty;
            formatInfo.DesignTimeDisplayString = string.Empty;
            formatInfo.SampleString = string.Empty;

            ////Trailing zero always enabled in this release.
            formatInfo.TrailingZeros = true;

            switch (type)
            {
                case ActualDisplayType.Numeric:
                case ActualDisplayType.Percentage:
                    string tempFormatString;
                    // Leading zeros only apply to right alignment. With any other specified
                    // alignment, zero padding would look wrong, so '#' placeholders are used
                    // instead. A null alignment throws here when isSpecifiedAlignment is true.
                    if (!isSpecifiedAlignment || alignment.ToUpper() == "Right".ToUpper())
                    {
                        tempFormatString = PDCharConverterHelper.GenerateFormatString(numberOfDigit, decimalPlaces, leadingZeros, formatInfo.TrailingZeros);
                    }
                    else
                    {
                        tempFormatString = PDCharConverterHelper.GenerateFormatString(numberOfDigit, decimalPlaces, false, formatInfo.TrailingZeros);
                    }

                    formatInfo.FormatString = tempFormatString;
                    formatInfo.FullFormatString = PDCharConverterHelper.GetFullFormatString(tempFormatString, numberOfDigit);
                    // The error string has the width of the positive pattern, including the
                    // decimal point.
                    formatInfo.ErrorResultString = new string(Constants.ErrorValueDataReplacer, formatInfo.FormatString.Length);
                    char replacerCharacter = type == ActualDisplayType.Numeric ? Constants.NumericReplacerCharacter : Constants.PercentageReplacerCharacter;

                    formatInfo.DesignTimeDisplayString = PDCharConverterHelper.GenerateDesignDisplayString(numberOfDigit, decimalPlaces, replacerCharacter);
                    formatInfo.SampleString = formatInfo.DesignTimeDisplayString;

                    formatInfo.NumberOfDigit = numberOfDigit;
                    formatInfo.DecimalPlaces = decimalPlaces;
                    formatInfo.LeadingZeros = leadingZeros;

                    break;

                case ActualDisplayType.Hexadecimal:
                    StringBuilder tempFormat = new StringBuilder(Constants.HexFormatPrefix);
                    // Two extra characters make the error string as wide as the hex output with
                    // its two-character prefix.
                    formatInfo.ErrorResultString = new string(Constants.ErrorValueDataReplacer, numberOfDigit + 2);

                    formatInfo.DesignTimeDisplayString = new string(Constants.HexadecimalReplacerCharacter, numberOfDigit);
                    formatInfo.SampleString = formatInfo.DesignTimeDisplayString;

                    formatInfo.NumberOfDigit = numberOfDigit;
                    formatInfo.LeadingZeros = leadingZeros;

                    // The exponent is capped before the power is taken, so the ulong cast cannot
                    // overflow for large digit counts.
                    formatInfo.MaxHexForCurrentDigit = (ulong)(Math.Pow(16, formatInfo.NumberOfDigit > Constants.MaxValideHexLength ? Constants.MaxValideHexLength : formatInfo.NumberOfDigit) - 1);
                    // The minimum is the negative of about half the maximum, which is the signed
                    // range of the same digit count. For example, 4 digits give a maximum of
                    // 0xFFFF and a minimum of -32767.
                    formatInfo.MinHexForCurrentDigit = (((long)((formatInfo.MaxHexForCurrentDigit - 1) / 2)) * -1d);

                    if (leadingZeros)
                    {
                        if (!isSpecifiedAlignment || alignment.ToUpper() == "Right".ToUpper())
                        {
                            // The digit count is appended to the hex specifier only when leading
                            // zeros are used with right alignment, so that the number is
                            // zero-padded to that width.
                            tempFormat.Append(numberOfDigit.ToString());
                        }
                    }

                    tempFormat.Append(Constants.HexFormatPostfix);
                    formatInfo.FormatString = tempFormat.ToString();

                    break;
                case ActualDisplayType.String:
                    formatInfo.NumberOfDigit = numberOfDigit;
                    formatInfo.ErrorResultString = new string(Constants.ErrorValueDataReplacer, numberOfDigit);
                    formatInfo.DesignTimeDisplayString = new string(Constants.StringReplacerCharacter, numberOfDigit);
                    formatInfo.SampleString = formatInfo.DesignTimeDisplayString;
                    break;
                case ActualDisplayType.Date:
                    if (dateFormatString == null)
                    {
                        // A null date format means the format is not yet available. Returning null
                        // makes the outer Convert give UnsetValue.
                        formatInfo = null;
                    }
                    else
                    {
                        if (dateFormatString == string.Empty)
                        {
                            formatInfo.FormatString = Constants.SystemDefaultCS3000DateFormat;
                        }
                        else
                        {
                            formatInfo.FormatString = dateFormatString;
                        }

                        formatInfo.NumberOfDigit = numberOfDigit;
                        formatInfo.ErrorResultString = new string(Constants.ErrorValueDataReplacer, numberOfDigit);
                        formatInfo.DesignTimeDisplayString = new string(Constants.DateReplacerCharacter, numberOfDigit);
                        formatInfo.SampleString = formatInfo.DesignTimeDisplayString;
                        formatInfo.DateFormatString = dateFormatString;

                        // This overwrites the default chosen above. With an empty date format the
                        // FormatString ends up empty. The value converter formats dates with its
                        // own default string.
                        formatInfo.FormatString = dateFormatString;
                    }

                    break;
                case ActualDisplayType.Time:
                    if (timeFormatString == null)
                    {
                        formatInfo = null;
                    }
                    else
                    {
                        if (timeFormatString == string.Empty)
                        {
                            formatInfo.FormatString = Constants.SystemDefaultCS3000TimeFormat;
                        }
                        else
                        {
                            formatInfo.FormatString = timeFormatString;
                        }

                        formatInfo.NumberOfDigit = numberOfDigit;
                        formatInfo.ErrorResultString = new string(Constants.ErrorValueDataReplacer, numberOfDigit);
                        formatInfo.DesignTimeDisplayString = new string(Constants.TimeReplacerCharacter, numberOfDigit);
                        formatInfo.SampleString = formatInfo.DesignTimeDisplayString;
                        formatInfo.TimeFormatString = timeFormatString;
                    }

                    break;
                case ActualDisplayType.Unknown:
                    formatInfo.ErrorResultString = new string(Constants.ErrorValueDataReplacer, Constants.NumberOfDigitDefault);
                    formatInfo.DesignTimeDisplayString = new string(Constants.TagListReplacerCharacter, Constants.NumberOfDigitDefault);
                    formatInfo.SampleString = formatInfo.DesignTimeDisplayString;
                    break;
                default:
                    formatInfo = null;
                    break;
            }

            if (formatInfo != null)
            {
                // The value converter switches on this type, not on the bound DisplayType.
                formatInfo.ActualDisplayType = type;
            }

            return formatInfo;
        }

        /// <summary>
        /// Converts the back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetTypes">The target types.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Not implemented.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
