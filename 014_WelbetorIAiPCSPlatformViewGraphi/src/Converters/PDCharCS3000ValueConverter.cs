namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Text;
    using System.Windows.Data;
    using Data;

    /// <summary>
        /// CS3000 value converter.
        /// </summary>
        public class PDCharCS3000ValueConverter : IMultiValueConverter
        {
            /// <summary>
            /// index for DisplayType
            /// </summary>
            private const int IndexDisplayType = 0;

            /// <summary>
            /// index for Value
            /// </summary>
            private const int IndexValue = 1;

            /// <summary>
            /// index for FormatInfo
            /// </summary>
            private const int IndexFormatInfo = 2;

            /// <summary>
            /// index for HighLimit
            /// </summary>
            private const int IndexHighLimit = 3;

            /// <summary>
            /// index for LowLimit
            /// </summary>
            private const int IndexLowLimit = 4;

            /// <summary>
            /// index for IsInDesignMode
            /// </summary>
            private const int IndexIsInDesignMode = 5;

            #region Local constant declaration for hexa-decimal format.

            /// <summary>
            /// Start position of hexa-decimal value.
            /// </summary>
            private const int StartHexValuePosition = 2;

            #endregion

            #region Local variable declaration for internal processing.

            /// <summary>
            /// The error result string
            /// </summary>
            private string errorResult;

            #endregion

            /// <summary>
            /// Converts the bound values to the display string.
            /// </summary>
            /// <param name="values">The values contain a DisplayType, date value, format info, high limit and low limit.</param>
            /// <param name="targetType">No target type.</param> 
            /// <param name="parameter">No parameter for data binding.</param> 
            /// <param name="culture">Not used.</param>
            /// <returns>Converted value with specified format information.</returns>
            public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
            {
                PDCharFormatInfo formatInfo = values[IndexFormatInfo] as PDCharFormatInfo;
                object value = values[IndexValue];
                // A format info, display type or design flag that is unset or has the wrong type
                // gives an empty string.
                if (!(values[IndexDisplayType] is DisplayType) || !(values[IndexIsInDesignMode] is bool))
                {
                    return string.Empty;
                }

                DisplayType displayType = (DisplayType)values[IndexDisplayType];

                return this.Convert(displayType, value, formatInfo, values[IndexHighLimit], values[IndexLowLimit], (bool)values[IndexIsInDesignMode]);
            }

            /// <summary>
            /// Converts the specified display type.
            /// </summary>
            /// <param name="displayType">do not use not to change local display type.</param>
            /// <param name="value">to be converted.</param>
            /// <param name="formatInfo">base class information.</param>
            /// <param name="nullableHighLimit">higher limit.</param>
            /// <param name="nullableLowLimit">lower limit.</param>
            /// <param name="isInDesignMode">Check is in design mode</param>
            /// <returns>Converted charString.</returns>
            public string Convert(DisplayType displayType, object value, PDCharFormatInfo formatInfo, object nullableHighLimit, object nullableLowLimit, bool isInDesignMode)
            {
                if (formatInfo == null)
                {
                    return string.Empty;
                }

                // Design mode is checked before the value, so placeholders show even when no value
                // is bound.
                if (isInDesignMode)
                {
                    return formatInfo.DesignTimeDisplayString;
                }

                // This is kept as a field so that the date helper can reach it. Because it is
                // instance state, concurrent conversions on a shared instance would overwrite each
                // other's value.
                this.errorResult = formatInfo.ErrorResultString;

                switch (formatInfo.ActualDisplayType)
                {
                    case ActualDisplayType.Numeric:
                        // The limits are passed only to satisfy the signature. Scaling is disabled
                        // by the false flag.
                        return PDCharConverterHelper.FormatNumericValue(value, formatInfo, 0, 100, false);
                    case ActualDisplayType.Percentage:
                        if (displayType == DisplayType.TagList)
                        {
                            // Tag lists show the raw value in general format, without scaling to a
                            // range.
                            return PDCharConverterHelper.FormatFloatingValue(value, formatInfo);
                        }
                        else
                        {
                            if (nullableHighLimit == null || nullableLowLimit == null)
                            {
                                return this.errorResult;
                            }

                            double highLimit;
                            double lowLimit;
                            double tempValue;

                            if (!PDCharConverterHelper.GetDoubleValue(nullableHighLimit, out highLimit) || !PDCharConverterHelper.GetDoubleValue(nullableLowLimit, out lowLimit) || !PDCharConverterHelper.GetDoubleValue(value, out tempValue))
                            {
                                return this.errorResult;
                            }

                            // A NaN limit shows as blank, the same as a NaN value, not as the
                            // error string.
                            if (double.IsNaN(highLimit) || double.IsNaN(lowLimit))
                            {
                                return string.Empty;
                            }

                            // The value was already converted to double, so the percentage always
                            // goes through the double path, where the range scaling is applied.
                            return PDCharConverterHelper.FormatNumericValue(tempValue, formatInfo, lowLimit, highLimit, true);
                        }

                    case ActualDisplayType.Hexadecimal:
                        return PDCharConverterHelper.ValueConverterFormatHexadecimal(value, formatInfo);
                    case ActualDisplayType.String:
                        return PDCharConverterHelper.ValueConverterFormatString(value, formatInfo);
                    case ActualDisplayType.Date:
                        return this.FormatDateTimeValue(value, formatInfo, Constants.SystemDefaultCS3000DateFormat);
                    case ActualDisplayType.Time:
                        return this.FormatDateTimeValue(value, formatInfo, Constants.SystemDefaultCS3000TimeFormat);
                    default:
                        if (displayType == DisplayType.TagList)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return this.errorResult;
                        }
                }
            }

            /// <summary>
            /// Converts to the back.
            /// </summary>
            /// <param name="value">The input value.</param>
            /// <param name="targetTypes">The target type.</param>
            /// <param name="parameter">Parameter.</param>
            /// <param name="culture">The culture info.</param>
            /// <returns>Not implemented.</returns>
            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            {
                return null;
            }

            /// <summary>
            /// Formats the date time value.
            /// </summary>
            /// <param name="value">The value.</param>
            /// <param name="formatInfo">The format info.</param>
            /// <param name="formatString">The format string.</param>
            /// <returns>Formatted string</returns>
            private string FormatDateTimeValue(object value, PDCharFormatInfo formatInfo, string formatString)
            {
                if (value == null)
                {
                    return this.errorResult;
                }

                // A NaN double is the error here, unlike the numeric types, where NaN shows as
                // blank.
                if (value is double && double.IsNaN((double)value))
                {
                    return this.errorResult;
                }

                DateTime targetTime = PDCharConverterHelper.ValueConverterFormatDateTimeValue(value);

                // A zero timestamp is converted to the local epoch, and that is shown as blank.
                // MinValue is also treated as "no value".
                if (targetTime.Equals(DateTime.MinValue) || targetTime.Equals(PDCharConverterHelper.UNIXStartTime.ToLocalTime()))
                {
                    return string.Empty;
                }
                else if (targetTime.Equals(DateTime.MaxValue))
                {
                    return this.errorResult;
                }

                string tempDateTimeFormat = targetTime.ToString(formatString);

                // A formatted date or time longer than the field is cut on the right, not replaced
                // with the error string.
                if (tempDateTimeFormat.Length > formatInfo.NumberOfDigit)
                {
                    tempDateTimeFormat = tempDateTimeFormat.Substring(0, formatInfo.NumberOfDigit);
                }

                return tempDateTimeFormat;
            }
        }
}
