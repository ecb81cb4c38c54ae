namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

    /// <summary>
    /// A base class to convert value to differents type formatted string.
    /// </summary>
    public class PDCMultiTypeValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// Index for the value.
        /// </summary>
        private const int IndexValue = 0;

        /// <summary>
        /// Index for the PDCharFormatInfo.
        /// </summary>
        private const int IndexFormatInfo = 1;

        /// <summary>
        /// Index for the high limit.
        /// </summary>
        private const int IndexHighLimit = 2;

        /// <summary>
        /// Index for the low limit.
        /// </summary>
        private const int IndexLowLimit = 3;

        /// <summary>
        /// Index for the design mode flag.
        /// </summary>
        private const int IndexIsInDesignMode = 4;

        /// <summary>
        /// The start position for hex value.
        /// </summary>
        private const int StartHexValuePosition = 2;

        /// <summary>
        /// The start time of UNIX time stamps.
        /// </summary>
        private static readonly DateTime UNIXStartTime = new DateTime(1970, 1, 1, 0, 0, 0);

        /// <summary>
        /// The error string when the converting process has an error.
        /// </summary>
        private string errorResult;

        #region IMultiValueConverter Members

        /// <summary>
        /// Convert all value into the correct type string.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The result.</returns>
        public object Convert(
            object[] values,
            System.Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            PDCharFormatInfo format = (PDCharFormatInfo)values[IndexFormatInfo];

            // Design mode returns before the value or limits are read, so those bindings may still
            // be unset in the designer.
            if ((bool)values[IndexIsInDesignMode])
            {
                return format.DesignTimeDisplayString;
            }

            object value = values[IndexValue];
            // The error text is stored per call on the instance, so the format helpers below must
            // run after this assignment.
            this.errorResult = format.ErrorResultString;

            switch (format.ActualDisplayType)
            {
                case ActualDisplayType.Numeric:
                    {
                        // The 0 and 100 limits are passed but not applied, because the percentage
                        // flag is false.
                        return this.FormatNumericValue(
                            value,
                            format,
                            0,
                            100,
                            false);
                    }

                case ActualDisplayType.Percentage:
                    {
                        double highLimit;
                        double lowLimit;
                        if (!GetDoubleValue(values[IndexHighLimit], out highLimit) ||
                            !GetDoubleValue(values[IndexLowLimit], out lowLimit))
                        {
                            return this.errorResult;
                        }

                        // NaN limits show a blank rather than the error text, matching how a NaN
                        // value is treated.
                        if (double.IsNaN(highLimit) || double.IsNaN(lowLimit))
                        {
                            return string.Empty;
                        }

                        return this.FormatNumericValue(
                            value,
                            format,
                            lowLimit,
                            highLimit,
                            true);
                    }

                case ActualDisplayType.Hexadecimal:
                    {
                        return this.FormatHexadecimalValue(
                            value,
                            format);
                    }
                case ActualDisplayType.String:
                    {
                        return this.FormatStringValue(
                            value,
                            format);
                    }
                case ActualDisplayType.Date:
                case ActualDisplayType.Time:
                    return this.FormatDateTimeValue(value, format);

                default:
                    return this.errorResult;
            }
        }

        /// <summary>
        /// NO Implement ConvertBack.
        /// </summary>
        /// <param name="value">target value.</param>
        /// <param name="targetTypes">target src type array.</param>
        /// <param name="parameter">converter parameter.</param>
        /// <param name="culture">current Culture.</param>
        /// <returns>Result.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// Format the double value based on the format info..
        /// </summary>
        /// <param name="value">The value to be formatted.</param>
        /// <param name="formatInfo">The format info.</param>
        /// <param name="lowLimit">The low limit.</param>
        /// <param name="highLimit">The height limit.</param>
        /// <param name="percentValue">Indicate it's a percentage value.</param>
        /// <returns>The result.</returns>
        private string FormatNumericValue(
            object value,
            PDCharFormatInfo formatInfo,
            double lowLimit,
            double highLimit,
            bool percentValue)
        {
            string result;
            double dValue;
            if (value == null || !GetDoubleValue(value, out dValue))
            {
                return this.errorResult;
            }

            if (double.IsNaN(dValue))
            {
                return string.Empty;
            }

            // The bounds check runs on the raw value before percent scaling, so a scaled result
            // outside the bounds is still caught only by the width test below.
            if (dValue > Constants.HighLimitBound || dValue < Constants.LowLimitBound)
            {
                return this.errorResult;
            }

            if (percentValue)
            {
                // This maps the low limit to 0 and the high limit to 100; for example, value 75
                // with limits 50..150 gives 25. Equal limits give NaN or infinity, and both are
                // handled below.
                dValue = 100.0d * ((dValue - lowLimit) / (highLimit - lowLimit));
                if (double.IsNaN(dValue))
                {
                    return string.Empty;
                }

                if (double.IsInfinity(dValue))
                {
                    return this.errorResult;
                }
            }

            result = dValue.ToString(formatInfo.FormatString);

            // One extra character is allowed for the minus sign. The width is measured against the
            // format string length, so a format of "000.0" lets at most five characters through,
            // or six when negative.
            int formatStringLegth = dValue < 0 ? formatInfo.FormatString.Length + 1 : formatInfo.FormatString.Length;

            if (result.Length <= formatStringLegth)
            {
                return result;
            }
            else
            {
                return this.errorResult;
            }
        }

        /// <summary>
        /// Format the double value based on the format info in hex case.
        /// </summary>
        /// <param name="value">The value to be formatted.</param>
        /// <param name="formatInfo">The format info.</param>
        /// <returns>The result.</returns>
        private string FormatHexadecimalValue(
            object value,
            PDCharFormatInfo formatInfo)
        {
            double dValue;
            if (value == null || !GetDoubleValue(value, out dValue))
            {
                return this.errorResult;
            }

            if (double.IsNaN(dValue))
            {
                return string.Empty;
            }

            if (dValue > Constants.HighLimitBound || dValue < Constants.LowLimitBound)
            {
                return this.errorResult;
            }

            if (dValue < 0)
            {
                if (dValue >= formatInfo.MinHexForCurrentDigit)
                {
                    // A negative value formats as a full-width two's-complement hex. Characters
                    // after the two-character prefix are then removed to leave only NumberOfDigit
                    // digits.
                    return string.Format(formatInfo.FormatString, (long)dValue).Remove(StartHexValuePosition,
                        Constants.SystemHexFormatLengthMax - formatInfo.NumberOfDigit);
                }
                else
                {
                    return this.errorResult;
                }
            }
            else
            {
                if (dValue <= formatInfo.MaxHexForCurrentDigit)
                {
                    // A positive value is cast to an unsigned integer, so any fractional part is
                    // truncated before formatting.
                    return string.Format(formatInfo.FormatString, (UInt64)dValue);
                }
                else
                {
                    return this.errorResult;
                }
            }
        }

        /// <summary>
        /// Format the string value based on the format info.
        /// </summary>
        /// <param name="value">The value to be formatted.</param>
        /// <param name="formatInfo">The format info.</param>
        /// <returns>The result.</returns>
        private string FormatStringValue(object value, PDCharFormatInfo formatInfo)
        {
            string strValue = value as string;
            if (null == strValue)
            {
                return this.errorResult;
            }

            if (strValue.Length <= formatInfo.NumberOfDigit)
            {
                return strValue;
            }
            else
            {
                return this.errorResult;
            }
        }

        /// <summary>
        /// Format the date or time value based on the format info.
        /// </summary>
        /// <param name="value">The value to be formatted.</param>
        /// <param name="formatInfo">The format info.</param>
        /// <returns>The result.</returns>
        private string FormatDateTimeValue(object value, PDCharFormatInfo formatInfo)
        {
            if (value == null)
            {
                return this.errorResult;
            }

            DateTime dtValue = DateTime.MaxValue;
            // Dispatch is by the short type name, so types in other namespaces that share these
            // names would also match.
            switch (value.GetType().Name)
            {
                case "String":
                    try
                    {
                        dtValue = DateTime.Parse((string)value);
                    }
                    catch (Exception)
                    {
                        return this.errorResult;
                    }

                    break;
                case "DateTime":
                    dtValue = (DateTime)value;
                    break;
                case "Double":
                    // Numbers are read as seconds since 1970 in UTC and shown in local time. A
                    // value outside the 0..4294967295 range yields MaxValue and so the error text.
                    dtValue = GetDoubleTime((double)value);
                    break;
                case "Int64":
                    dtValue = GetDoubleTime((Int64)value);
                    break;
                // Unsupported types leave the sentinel MaxValue in place and therefore produce the
                // error text.
                default:
                    break;
            }

            // MinValue is treated as "no value" and shows a blank. MaxValue is the error sentinel,
            // so a genuine MaxValue input also shows the error text.
            if (dtValue.Equals(DateTime.MinValue))
            {
                return string.Empty;
            }

            if (dtValue.Equals(DateTime.MaxValue))
            {
                return this.errorResult;
            }

            string retValue = formatInfo.FormatString == string.Empty
                                  ? dtValue.ToString()
                                  : dtValue.ToString(formatInfo.FormatString);

            // Unlike the numeric formats, an over-long date is cut to the field width instead of
            // being replaced; a negative width disables the cut.
            if (retValue.Length > formatInfo.NumberOfDigit && formatInfo.NumberOfDigit >= 0)
            {
                retValue = retValue.Substring(0, formatInfo.NumberOfDigit);
            }

            return retValue;
        }

        /// <summary>
        /// Detects the type of the specified time stamps.
        /// </summary>
        /// <param name="timeStamps">The time stamps.</param>
        /// <returns>
        /// "UNIX" if the time stamps are in the UNIX time range; otherwise, "UNKNOWN".
        /// </returns>
        private string DetectDateTimeType(object timeStamps)
        {
            if (timeStamps is System.Int64)
            {
                System.Int64 timeDateInfo = (System.Int64)timeStamps;
                // The range covers an unsigned 32-bit count of seconds.
                if ((timeDateInfo >= 0) && (timeDateInfo <= 4294967295))
                {
                    return "UNIX";
                }
                else
                {
                    return "UNKNOWN";
                }
            }
            else if (timeStamps is double)
            {
                double timeDateInfo = (double)timeStamps;
                if ((timeDateInfo >= 0) && (timeDateInfo <= 4294967295))
                {
                    return "UNIX";
                }
                else
                {
                    return "UNKNOWN";
                }
            }
            else
            {
                return "UNKNOWN";
            }
        }

        /// <summary>
        /// To get the detail time stamp.
        /// </summary>
        /// <param name="timeStamps">Continuous seconds Elapsed from 1970/1/1. (Double)</param>
        /// <returns>
        /// Detail time stamp in detail.
        /// </returns>
        private System.DateTime GetDoubleTime(double timeStamps)
        {
            System.DateTime convertTime = System.DateTime.MaxValue;
            string timeStampType = this.DetectDateTimeType(timeStamps);
            if (timeStampType == "UNIX")
            {
                convertTime = UNIXStartTime.AddSeconds(timeStamps).ToLocalTime();
            }

            return convertTime;
        }

        /// <summary>
        /// Converts the object value to a correct type.
        /// </summary>
        /// <param name="value">The object value for converting.</param>
        /// <param name="data">The value converted from the object value.</param>
        /// <returns>It returns true for the successed result, otherwise, it returns false.</returns>
        public static bool GetDoubleValue(object value, out double data)
        {
            data = double.NaN;
            try
            {
                data = System.Convert.ToDouble(value);
            }
            catch
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
