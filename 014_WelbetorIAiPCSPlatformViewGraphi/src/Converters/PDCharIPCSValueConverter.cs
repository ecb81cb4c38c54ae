/*
 * Turns a raw value into display text using a PDCharFormatInfo built beforehand. It switches on
 * the format info's ActualDisplayType rather than on the bound DisplayType, which only decides how
 * percentages are handled. Numeric, percentage, hexadecimal and string formatting go to
 * PDCharConverterHelper; date and time are formatted here. Design mode returns the placeholder
 * string straight away. The error string is copied into a field on each call so that
 * FormatDateTimeValue can return it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    public class PDCharIPCSValueConverter : IMultiValueConverter
    {

        #region Private field
        private const int IndexDisplayType = 0;
        private const int IndexValue = 1;
        private const int IndexFormatInfo = 2;
        private const int IndexHighLimit = 3;
        private const int IndexLowLimit = 4;
        private const int IndexIsInDesignMode = 5;        
        /// <summary>
        /// Assigned from the format info on every non-design call before any branch reads it.
        /// </summary>
        private String errorResult;


        #endregion

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing casts: a missing or wrongly typed DisplayType or design flag throws here.
            PDCharFormatInfo formatInfo = (PDCharFormatInfo)values[IndexFormatInfo];
             DisplayType displayType = (DisplayType)values[IndexDisplayType];
           
                return Convert(displayType, values[IndexValue], formatInfo, values[IndexHighLimit], values[IndexLowLimit], (bool)values[IndexIsInDesignMode]);
           
        }

        public string Convert(DisplayType displayType, object value, PDCharFormatInfo formatInfo, object highLimit, object lowLimit, bool isInDesignMode)
        {
            string retval = default(String);
            // With no format info there is nothing to format, so the text is empty, even in design
            // mode.
            if (formatInfo == null)
            {
                return string.Empty;
            }

            if (isInDesignMode)
            {
                return formatInfo.DesignTimeDisplayString;
            }

            errorResult = formatInfo.ErrorResultString;


            switch (formatInfo.ActualDisplayType)
            {
                case ActualDisplayType.Numeric:
                    // Plain numbers use a fixed range of 0 to 100 with the final flag false,
                    // unlike the percentage path, which passes the real limits and true.
                    retval= PDCharConverterHelper.FormatNumericValue(value, formatInfo, 0d, 100d, false);
                    break;
                case ActualDisplayType.Percentage:
                    {
                        // A percentage shown in a tag list is formatted as a plain floating value,
                        // without limits.
                        if (displayType == DisplayType.TagList)
                        {
                            retval = PDCharConverterHelper.FormatFloatingValue(value, formatInfo);
                        }
                        else
                        {
                            // Other percentage displays need both limits. A missing limit, or a
                            // limit or value that does not convert to double, gives the error
                            // string; a NaN limit gives empty text.
                            if (highLimit == null || lowLimit == null)
                            {
                                return errorResult;
                            }
                            double high;
                            double low;
                            double currentValue;

                            if (!PDCharConverterHelper.GetDoubleValue(highLimit, out high)
                                || !PDCharConverterHelper.GetDoubleValue(lowLimit, out low)
                                || !PDCharConverterHelper.GetDoubleValue(value, out currentValue))
                            {
                                return errorResult;
                            }
                            if (Double.IsNaN(high) || Double.IsNaN(low))
                            {
                                return string.Empty;
                            }
                            retval= PDCharConverterHelper.FormatNumericValue(currentValue, formatInfo, low, high, true);
                        }
                        break;
                    }
                case ActualDisplayType.Hexadecimal:
                    retval= PDCharConverterHelper.ValueConverterFormatHexadecimal(value, formatInfo);
                    break;
                case ActualDisplayType.String:
                    retval= PDCharConverterHelper.ValueConverterFormatString(value, formatInfo);
                    break;
                case ActualDisplayType.Date:
                    retval= FormatDateTimeValue(value, formatInfo);
                    break;
                case ActualDisplayType.Time:
                    retval= FormatDateTimeValue(value, formatInfo);
                    break;
                // Unknown and any unlisted type show nothing.
                default:
                        return string.Empty;
            }
            return retval;
            

        }
    
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
       



        /// <summary>
        /// Null, NaN, or a value the helper maps to DateTime.MaxValue gives the error string.
        /// DateTime.MinValue or the Unix epoch in local time gives empty text. Anything else is
        /// formatted with FormatString and cut to NumberOfDigit characters.
        /// </summary>
        private string FormatDateTimeValue(object value, PDCharFormatInfo formatInfo)
        {
            if (value == null)
            {
                return errorResult;
            }
                
                    if (value is double)
                    {
                        if( Double.IsNaN((double) value) == true)
                        {
                            return errorResult;                        
                        }
                    }

                string result;
                DateTime dateTime = PDCharConverterHelper.ValueConverterFormatDateTimeValue(value);

                if (dateTime.Equals(DateTime.MinValue) || dateTime.Equals(PDCharConverterHelper.UNIXStartTime.ToLocalTime()))
                {
                    return string.Empty;
                }
                else if (dateTime.Equals(DateTime.MaxValue))
                {
                    return errorResult;
                }

                result = dateTime.ToString(formatInfo.FormatString);

                // Example: a 10-character result with NumberOfDigit 8 keeps only its first 8
                // characters.
                if (result.Length > formatInfo.NumberOfDigit)
                {
                    result = result.Substring(0, formatInfo.NumberOfDigit);
                }
                return result;
                
            
        }

    }
}
