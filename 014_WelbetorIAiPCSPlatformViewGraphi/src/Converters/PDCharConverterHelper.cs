namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    using Data;
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// The helper class of PDChar classes (PDCharCS3000FormatInfoConverter, PDCharCS3000ValueConverter).
    /// </summary>
    public class PDCharConverterHelper
    {
        #region Local constant declaration for hexa-decimal format.

        /// <summary>
        /// Start position of hexa-decimal value.
        /// </summary>
        internal const int StartHexValuePosition = 2;

        /// <summary>
        /// Length of hexa-decimal value specifier ("&H").
        /// </summary>
        internal const int HexaDecimalSpecifierLength = 2;

        #endregion

        /// <summary>
        /// UNIX start time
        /// </summary>
        internal static readonly DateTime UNIXStartTime = new DateTime(1970, 1, 1, 0, 0, 0);

        /// <summary>
        /// Tolerance level of the Double value comparison
        /// </summary>
        internal static readonly double DoubleConvertTolerance = 0.001;

        /// <summary>
        /// The value = 1000, used for separate double value per thousands.
        /// </summary>
        internal static readonly double DoubleConvertSaperator = 1000;

        /// <summary>
        /// The value = 1, used for general purpose.
        /// </summary>
        internal static readonly double DoubleOne = 1;

        /// <summary>
        /// The value = 0.1, used for deciding to do some calculation.
        /// </summary>
        internal static readonly double DoubleOnePoint = 0.1;

        /// <summary>
        /// The value = 100, used for precentage calculation.
        /// </summary>
        internal static readonly double DoubleHundred = 100;

        /// <summary>
        /// Max size of valide Double.
        /// </summary>
        internal static readonly double MaxPricisionDouble = 1E+15;

        /// <summary>
        /// Max value of hexa decimal ulong value.
        /// </summary>
        internal static readonly ulong MaxHexUInt64 = 18446744073709551615;

        /// <summary>
        /// Generates the format string from the specified configurations.
        /// </summary>
        /// <param name="numberOfDigit">The number of digit.</param>
        /// <param name="decimalPlaces">The decimal places.</param>
        /// <param name="leadingZeros">if set to <c>true</c> leading zeros.</param>
        /// <param name="trailingZeros">if set to <c>true</c> trailing zeros.</param>
        /// <returns>Generated format string.</returns>
        internal static string GenerateFormatString(int numberOfDigit, int decimalPlaces, bool leadingZeros, bool trailingZeros)
        {
            // The pattern has one more digit in front of the point than this method emits zero or
            // '#' placeholders for, so the last one is always a forced '0'. For example, 4 digits
            // and 2 places give "0000.00" with leading zeros and "###0.00" without.
            StringBuilder temp = new StringBuilder();
            if (numberOfDigit < 1)
            {
                // A digit count below 1 is raised to 1 so that the count minus one is never
                // negative, which would make the string constructor throw.
                numberOfDigit = 1;
            }

            temp.Append(leadingZeros ? new string('0', numberOfDigit - 1) : new string('#', numberOfDigit - 1));

            ////The very last number of the digit
            temp.Append("0");

            // With zero or negative decimal places no point is written, so the value is formatted
            // as an integer.
            if (decimalPlaces > 0)
            {
                temp.Append(".");
                temp.Append(trailingZeros ? new string('0', decimalPlaces) : new string('#', decimalPlaces));
            }

            return temp.ToString();
        }

        /// <summary>
        /// Generates the design display string.
        /// </summary>
        /// <param name="numberOfDigit">The number of digit.</param>
        /// <param name="decimalPlaces">The decimal places.</param>
        /// <param name="replacer">The replacer.</param>
        /// <returns>The design time display string.</returns>
        internal static string GenerateDesignDisplayString(int numberOfDigit, int decimalPlaces, char replacer)
        {
            // Design mode shows this string in place of a value. It has the same shape as the
            // format pattern, digits then an optional point and places, so that the element keeps
            // its width. For example, 3 digits, 1 place and 'N' give "NNN.N".
            StringBuilder temp = new StringBuilder();

            temp.Append(new string(replacer, numberOfDigit));
            if (decimalPlaces > 0)
            {
                temp.Append(".");
                temp.Append(new string(replacer, decimalPlaces));
            }

            return temp.ToString();
        }

        /// <summary>
        /// To judge the timeStamps belongs to  which valid type. Return value have following types.
        /// "UNIX" the value is between _unixStartTime and maximum of UNIX time.
        /// "UNKNOWN" the type is unknown.
        /// </summary>
        /// <param name="timeStamps">The timeStamps.</param>
        /// <returns>the type of timeStamps.</returns>
        internal static string DetectDateTimeType(object timeStamps)
        {
            // Only boxed long and double are classified. Any other boxed type, even one holding a
            // value in range, is reported as "UNKNOWN".
            if (timeStamps is long)
            {
                long temp = (long)timeStamps;
                // The accepted range is 0 to 2^32-1 seconds, which is the span of an unsigned
                // 32-bit Unix time.
                if (temp >= 0 && temp <= 0xFFFFFFFF)
                {
                    return "UNIX";
                }

                return "UNKNOWN";
            }

            if (timeStamps is double)
            {
                double temp = (double)timeStamps;
                if (temp >= 0 && temp <= 0xFFFFFFFF)
                {
                    return "UNIX";
                }

                return "UNKNOWN";
            }

            return "UNKNOWN";
        }

        /// <summary>
        /// Gets the double DateTime.
        /// </summary>
        /// <param name="timeStamps">The timeStamps.</param>
        /// <returns>The DateTime. DateTime.MaxValue indicate as the invalid value.</returns>
        internal static DateTime GetDoubleTime(double timeStamps)
        {
            // DateTime.MaxValue stands for "invalid" here. Callers compare against it to choose
            // the error string.
            DateTime ret = DateTime.MaxValue;
            string timeFormat = DetectDateTimeType(timeStamps);

            if (timeFormat == "UNIX")
            {
                DateTime tmp = UNIXStartTime;
                // UNIXStartTime has an unspecified kind, and ToLocalTime treats it as UTC. The
                // result is therefore the epoch plus the given seconds, shifted to the machine's
                // local zone.
                ret = tmp.AddSeconds(timeStamps).ToLocalTime();
            }

            return ret;
        }

        /// <summary>
        /// Gets the value of conversion to double.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="data">The converted value.</param>
        /// <returns>True = Succeed to conversion. False = Failed.</returns>
        public static bool GetDoubleValue(object value, out double data)
        {
            // NaN is set before the null check so that the out value is defined on every failure
            // path.
            data = double.NaN;

            if (value == null)
            {
                return false;
            }

            try
            {
                data = Convert.ToDouble(value);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Convert value to hexadecimal display mode.
        /// </summary>
        /// <param name="value">an object that stores the value.</param>
        /// <param name="formatInfo">info of format.</param>
        /// <returns>the string that is converted.</returns>
        internal static string ValueConverterFormatHexadecimal(object value, PDCharFormatInfo formatInfo)
        {
            ////Exceptional case. Hexadecimal digit count is 0.
            ////Because this is inappropriated from PCS specification, return empty always 
            ////not to nonconformance with PCS.
            if (formatInfo.NumberOfDigit < 1)
            {
                // With no digits there is nothing to show. An empty string is returned before the
                // null check, so a null value also shows as empty here.
                return string.Empty;
            }

            if (value == null)
            {
                return formatInfo.ErrorResultString;
            }

            ////Initializing local variables.
            double tempDouble;

            // This is the largest unsigned value that fits in the configured number of hex digits.
            // For example, 4 digits give 16^4-1 = 0xFFFF. At or above the digit limit the full
            // ulong range is allowed.
            ulong tempHex = formatInfo.NumberOfDigit < Constants.MaxDigitOrDecimalOrHex ? (ulong)(Math.Pow(16, formatInfo.NumberOfDigit) - 1) : MaxHexUInt64;

            // sbyte is grouped with the signed types, so a negative sbyte is shown in two's
            // complement.
            if (value is ulong || value is uint || value is ushort)
            {
                ulong temp = System.Convert.ToUInt64(value);
                if (temp <= tempHex)
                {
                    return string.Format(formatInfo.FormatString, temp);
                }
                else
                {
                    return formatInfo.ErrorResultString;
                }
            }
            else if (value is long || value is int || value is short || value is byte || value is sbyte)
            {
                long temp = System.Convert.ToInt64(value);
                // Signed integers are range-checked against the limits in the format info, not
                // against the local maximum computed above.
                if (temp > formatInfo.MaxHexForCurrentDigit || temp < formatInfo.MinHexForCurrentDigit)
                {
                    return formatInfo.ErrorResultString;
                }

                if (temp >= 0)
                {
                    return string.Format(formatInfo.FormatString, (ulong)temp);
                }
                else
                {
                    // A negative long prints as 16 two's-complement hex digits. Characters
                    // starting at index 2, which skips the prefix, are removed so that only the
                    // lowest NumberOfDigit digits remain. For example, -1 with 4 digits keeps
                    // "FFFF".
                    return string.Format(formatInfo.FormatString, temp).Remove(2, Constants.SystemHexFormatLengthMax - formatInfo.NumberOfDigit);
                }
            }
            else if (!GetDoubleValue(value, out tempDouble))
            {
                return formatInfo.ErrorResultString;
            }
            else
            {
                if (double.IsNaN(tempDouble))
                {
                    // A NaN value shows as blank, not as the error string.
                    return string.Empty;
                }
                else if (double.IsInfinity(tempDouble) || tempDouble >= formatInfo.MaxHexForCurrentDigit + 1 || tempDouble <= formatInfo.MinHexForCurrentDigit - 1)
                {
                    // The bounds are widened by 1 because a fractional value such as MaxHex + 0.5
                    // still truncates to a value that fits.
                    return formatInfo.ErrorResultString;
                }
                
                // Values between -1 and 0 truncate to 0, so they take the unsigned path and never
                // print as negative.
                if (tempDouble > -1)
                {
                    return string.Format(formatInfo.FormatString, (ulong)tempDouble);
                }
                else
                {
                    return string.Format(formatInfo.FormatString, (long)tempDouble).Remove(2, Constants.SystemHexFormatLengthMax - formatInfo.NumberOfDigit);
                }
            }
        }

        /// <summary>
        /// Convert value to string display mode.
        /// </summary>
        /// <param name="value">store the value.</param>
        /// <param name="formatInfo">info of format.</param>
        /// <returns>The string that is converted.</returns>
        internal static string ValueConverterFormatString(object value, PDCharFormatInfo formatInfo)
        {
            string tempStr = value as string;
            if (tempStr == null)
            {
                return formatInfo.ErrorResultString;
            }

            // A string longer than the digit count is cut on the right so that the field width
            // stays fixed.
            if (tempStr.Length <= formatInfo.NumberOfDigit)
            {
                return tempStr;
            }
            else
            {
                return tempStr.Substring(0, formatInfo.NumberOfDigit);
            }
        }

        /// <summary>
        /// convert the object value to DateTime
        /// </summary>
        /// <param name="value">Input value</param>
        /// <returns>Cenverted DateTime value means target</returns>
        internal static DateTime ValueConverterFormatDateTimeValue(object value)
        {
            DateTime result = DateTime.MaxValue;
            double tempDouble = double.NaN;

            // The switch dispatches on the simple type name, so a type from another namespace with
            // the same name would match. A null value throws here, which is why callers check for
            // null first.
            switch (value.GetType().Name)
            {
                case "String":
                    try
                    {
                        // DateTime.Parse uses the current culture. Text it cannot parse falls back
                        // to the invalid marker MaxValue.
                        result = DateTime.Parse((string)value);
                    }
                    catch (Exception)
                    {
                        result = DateTime.MaxValue;
                    }

                    break;

                case "DateTime":
                    return (DateTime)value;

                case "UInt64":
                    ulong ulongValue = (ulong)value;

                    // A ulong above long.MaxValue is treated as invalid at once. Smaller values
                    // are boxed as long when passed on, although GetDoubleTime still receives them
                    // as a double.
                    result = ulongValue <= long.MaxValue ? GetDoubleTime((long)ulongValue) : DateTime.MaxValue;

                    break;

                case "Single":
                    tempDouble = (float)value;
                    break;

                case "Double":
                    tempDouble = (double)value;
                    break;

                case "Int16":
                    tempDouble = (Int16)value;

                    break;
                case "UInt16":
                    tempDouble = (UInt16)value;
                    break;

                case "Int32":
                    tempDouble = (Int32)value;
                    break;
                case "UInt32":
                    tempDouble = (UInt32)value;
                    break;
                case "Int64":
                    tempDouble = (Int64)value;
                    break;
                default:
                    // Any type not listed, such as decimal, byte or bool, returns the invalid
                    // marker MaxValue.
                    return result;
            }

            // Numeric cases leave a converted value here. The String and UInt64 cases leave NaN,
            // so their result is kept as it is.
            if (!double.IsNaN(tempDouble))
            {
                result = GetDoubleTime(tempDouble);
            }

            return result;
        }

        /// <summary>
        /// Format number style value.
        /// </summary>
        /// <param name="value">Value to be formatted.</param>
        /// <param name="formatInfo">Instance that contains the configuration for formatting.</param>
        /// <param name="lowLimit">Low limit is to be used in percentage calculation.</param>
        /// <param name="highLimit">High limit is to be used in percentage calculation.</param>
        /// <param name="percentValue">if set to true, percentage is enabled and upper and lower limits are being applied for the percentage calculation.</param>
        /// <returns>Formatted string.</returns>
        internal static string FormatNumericValue(object value, PDCharFormatInfo formatInfo, double lowLimit, double highLimit, bool percentValue)
        {
            if (value == null)
            {
                return formatInfo.ErrorResultString;
            }

            string result;
            // Integer types are formatted without the percentage scaling; only the double path
            // applies the limits. sbyte is routed to the signed path.
            if (value is ulong || value is uint || value is ushort)
            {
                ulong tempUlong = System.Convert.ToUInt64(value);

                result = FormatUIntNumericValue(tempUlong, formatInfo);
            }
            else if (value is long || value is int || value is short || value is byte || value is sbyte)
            {
                long tempLong = System.Convert.ToInt64(value);

                result = FormatIntNumericValue(tempLong, formatInfo);
            }
            else
            {
                double tempDouble = double.NaN;
                if (!GetDoubleValue(value, out tempDouble))
                {
                    return formatInfo.ErrorResultString;
                }

                result = FormatDoubleNumericValue(tempDouble, formatInfo, lowLimit, highLimit, percentValue);
            }

            // The final width check applies to every numeric path. An error string that is longer
            // than allowed is itself replaced by the error string, which is the same text.
            return CheckStringLength(result, formatInfo.NumberOfDigit, formatInfo.DecimalPlaces) ? result : formatInfo.ErrorResultString;
        }

        /// <summary>
        /// gets the formatted string for the integer value
        /// </summary>
        /// <param name="data">input data to be formatted.</param>
        /// <param name="formatInfo">Instance that contains the configuration for formatting.</param>
        /// <returns>Formatted string</returns>
        internal static string FormatUIntNumericValue(ulong data, PDCharFormatInfo formatInfo)
        {
            return data.ToString(formatInfo.FormatString);
        }

        /// <summary>
        /// gets the formatted string for the integer value
        /// </summary>
        /// <param name="data">input data to be formatted.</param>
        /// <param name="formatInfo">Instance that contains the configuration for formatting.</param>
        /// <returns>Formatted string</returns>
        internal static string FormatIntNumericValue(long data, PDCharFormatInfo formatInfo)
        {
            // With a single digit the full format has no room for a minus sign, so a negative
            // value is an error.
            if (data < 0 && formatInfo.NumberOfDigit == 1)
            {
                return formatInfo.ErrorResultString;
            }
            else
            {
                // The full format has positive, negative and zero sections. The negative section
                // drops one placeholder so that the sign takes its place.
                return data.ToString(formatInfo.FullFormatString);
            }
        }

        /// <summary>
        /// gets the formatted string for the double value
        /// </summary>
        /// <param name="data">input data to be formatted.</param>
        /// <param name="formatInfo">Instance that contains the configuration for formatting.</param>
        /// <param name="lowLimit">Low limit is to be used in percentage calculation.</param>
        /// <param name="highLimit">High limit is to be used in percentage calculation.</param>
        /// <param name="percentValue">if set to true, percentage is enabled and upper and lower limits are being applied for the percentage calculation.</param>
        /// <returns>Formatted string</returns>
        internal static string FormatDoubleNumericValue(double data, PDCharFormatInfo formatInfo, double lowLimit, double highLimit, bool percentValue)
        {
            if (double.IsNaN(data))
            {
                return string.Empty;
            }

            if (percentValue)
            {
                // (data - LowLimit) / (HighLimit - LowLimit) * 100 is the actual formula to
                // be used. Which is further simplified as follow
                data = 100 * ((data - lowLimit) / (highLimit - lowLimit));
                // A NaN here comes from a range of zero with the value equal to the low limit
                // (0/0). It shows as blank. A value off the low limit with a zero range gives
                // infinity and is caught as an error below.
                if (double.IsNaN(data))
                {
                    return string.Empty;
                }
            }

            if (double.IsInfinity(data))
            {
                return formatInfo.ErrorResultString;
            }

            return FormatDoubleNumericValue(data, formatInfo);
        }

        /// <summary>
        /// gets the formatted string for the double value
        /// </summary>
        /// <param name="data">input data to be formatted.</param>
        /// <param name="formatInfo">Instance that contains the configuration for formatting.</param>
        /// <returns>Formatted string</returns>
        internal static string FormatDoubleNumericValue(double data, PDCharFormatInfo formatInfo)
        {
            if (data < 0 && formatInfo.NumberOfDigit == 1)
            {
                return formatInfo.ErrorResultString;
            }

            // First check whether the value is smaller than 1E-3. Then 
            // it will fall into the zero. Hence this is not to met the specification.
            if (Math.Abs(data) < DoubleConvertTolerance)
            {
                // Values near zero are formatted directly. The zero section of the full format
                // keeps a tiny negative value from printing as "-0".
                string tempStr = data.ToString(formatInfo.FullFormatString);

                // The result must fit the width of the positive pattern. Otherwise the field shows
                // the error string.
                return tempStr.Length <= formatInfo.FormatString.Length ? tempStr : formatInfo.ErrorResultString;
            }

            // Check whether the abs value is between 1E15 or -1E15, those are the biggest max negative double or max positive double,
            double comp = Math.Abs(data) - MaxPricisionDouble;

            if (comp < 0)
            {
                // The value is converted to decimal through its round-trip string
                // so that it is formatted without binary rounding errors.
                string tempDouble = string.Format("{0,17:R16}", data);
                // A double below 1E15 has at most 16 significant digits, so "R16" then
                // decimal.Parse gives a decimal with no binary noise. This is parsed with the
                // current culture.
                decimal convFinal = decimal.Parse(tempDouble);
                string tempStr = convFinal.ToString(formatInfo.FullFormatString);

                return tempStr.Length <= formatInfo.FormatString.Length ? tempStr : formatInfo.ErrorResultString;
            }

            // Values of 1E15 or more are only shown when the digit count is close to the maximum;
            // otherwise the field shows the error.
            if (formatInfo.NumberOfDigit < Constants.MaxDigitOrDecimalOrHex - 1)
            {
                return formatInfo.ErrorResultString;
            }
            else
            {
                return FormatBigDoubleNumberValue(data, formatInfo);
            }
        }

        /// <summary>
        /// gets the formatted string for the double value
        /// </summary>
        /// <param name="data">input data to be formatted.</param>
        /// <param name="formatInfo">Instance that contains the configuration for formatting.</param>
        /// <returns>Formatted string</returns>
        internal static string FormatBigDoubleNumberValue(double data, PDCharFormatInfo formatInfo)
        {
            // The value is split at the thousands so that the integer part fits in a long and can
            // be formatted. For example, 1234567.5 gives quotient 1234 and remainder 567.5, and
            // the two parts are joined as text.
            StringBuilder work = new StringBuilder();

            double temp = data / DoubleConvertSaperator;
            long quotient = (long)temp;
            double modulo = Math.Abs(data) - (Math.Abs(quotient) * DoubleConvertSaperator);

            string temp1;
            if (formatInfo.LeadingZeros)
            {
                // Three digit positions are kept back for the thousands remainder, which is always
                // padded to three digits below.
                temp1 = new string('0', formatInfo.NumberOfDigit - 3);
            }
            else
            {
                temp1 = new string('#', formatInfo.NumberOfDigit - 3);
            }

            string convQuo = quotient.ToString(temp1);
            work.Append(convQuo);

            // In this section shifted value is converted to left of thousands.
            if (formatInfo.DecimalPlaces > 0)
            {
                // The pattern from the last integer digit onward, such as "0.00", is prefixed with
                // "00", giving "000.00" for the remainder.
                temp1 = formatInfo.FormatString.Substring(formatInfo.FormatString.IndexOf('.') - 1);
                temp1 = string.Format("00{0}", temp1);
            }
            else
            {
                temp1 = string.Format("000");
            }

            string convModulo = modulo.ToString(temp1);
            work.Append(convModulo);

            string ret = work.ToString();
            // The length is checked against the design-time string, which is the designed width
            // without a sign.
            return ret.Length <= formatInfo.DesignTimeDisplayString.Length ? ret : formatInfo.ErrorResultString;
        }

        /// <summary>
        /// gets the formatted string for the floating value
        /// </summary>
        /// <param name="value">input data (float value) to be formatted.</param>
        /// <param name="formatInfo">Instance that contains the configuration for formatting.</param>
        /// <returns>Formatted string</returns>
        internal static string FormatFloatingValue(object value, PDCharFormatInfo formatInfo)
        {
            if (value == null)
            {
                return formatInfo.ErrorResultString;
            }

            double tempDouble = double.NaN;

            if (!GetDoubleValue(value, out tempDouble))
            {
                return formatInfo.ErrorResultString;
            }

            if (double.IsNaN(tempDouble))
            {
                return string.Empty;
            }

            return FormatG(tempDouble, formatInfo.NumberOfDigit);
        }

        /// <summary>
        /// General format of the real value, E0 format value will be the replacer symbol '*'
        /// </summary>
        /// <param name="data">The double value. It include return value of computeDataService.  => float.v</param>
        /// <param name="numberOfDigit">Max length of display character.</param>
        /// <returns>Reformat of value.</returns>
        internal static string FormatG(double data, int numberOfDigit)
        {
            // Every exponent is forced to three digits so that the width of the exponent is
            // predictable when the mantissa length is chosen.
            string numErrorMantissa = "E+000";
            StringBuilder temp = new StringBuilder("G");
            // The precision is one less than the width, which leaves room for the decimal point.
            temp.Append((numberOfDigit - 1).ToString());
            string retStr = data.ToString(temp.ToString());

            try
            {
                if (retStr.IndexOf("E") >= 0)
                {
                    // Replace with E-04 format exponential type.
                    temp = new StringBuilder("0.");
                    if (data < 0)
                    {
                        // The width left for the mantissa is the digit count minus the fixed
                        // characters: "0.", the five-character "E+000", and one more for a minus
                        // sign.
                        temp.Append(new string('#', numberOfDigit - 8));
                    }
                    else
                    {
                        // With fewer than 7 digits this count is negative and the string
                        // constructor throws ArgumentOutOfRangeException, which is handled below
                        // as asterisks.
                        temp.Append(new string('#', numberOfDigit - 7));
                    }

                    temp.Append(numErrorMantissa);

                    retStr = data.ToString(temp.ToString());
                }
                else if (retStr.Length >= numberOfDigit)
                {
                    // String is cut off to NumOfDigit column.
                    retStr = retStr.Substring(0, numberOfDigit);
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // Replaced by error value by asterisk *.
                retStr = new string('*', numberOfDigit);
                return retStr;
            }

            return retStr;
        }

        /// <summary>
        /// Gets the full format string of the specified string.
        /// </summary>
        /// <param name="formatString">The format string.</param>
        /// <param name="numberOfDigit">The number of digit.</param>
        /// <returns>Format string that comprised with positive, negative and 0 formats.</returns>
        internal static string GetFullFormatString(string formatString, int numberOfDigit)
        {
            StringBuilder temp = new StringBuilder(formatString);
            // The negative section drops the first placeholder so that the minus sign uses that
            // column and the total width does not change. For example, "000.0" gives
            // "000.0;-00.0;000.0".
            temp.Append(";-");
            if (numberOfDigit > 1)
            {
                temp.Append(formatString.Substring(1));
            }
            else
            {
                temp.Append(formatString);
            }

            temp.Append(";");
            temp.Append(formatString);

            return temp.ToString();
        }

        /// <summary>
        /// Checks that the string length is within the numberOfDigit and decimalPlaces criteria.
        /// </summary>
        /// <param name="data">The data string</param>
        /// <param name="numOfdigit">Max length of display character.</param>
        /// <param name="numOfDecPlace">decimal places.</param>
        /// <returns>Boolean value. true if the condition is correct else false.</returns>
        private static bool CheckStringLength(string data, int numOfdigit, int numOfDecPlace)
        {
            // This if cond was added to address the cs3000 display element failing with DataLength more than 31.
            if (numOfDecPlace > 0)
            {
                // The limit allows for integer digits, decimal places and the decimal symbol.
                int numLimit = numOfdigit + numOfDecPlace + Constants.DecimalSymbolLength;
                return data.Length <= numLimit;
            }
            else
            {
                // A negative number of decimal places always fails the check.
                return numOfDecPlace == 0 ? !(data.Length > numOfdigit) : false;
            }
        }
    }
}
