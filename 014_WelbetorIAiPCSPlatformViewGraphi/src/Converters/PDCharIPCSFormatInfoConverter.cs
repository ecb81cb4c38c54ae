/*
 * Builds a PDCharFormatInfo that describes how a value of a given actual display type is shown:
 * its format string, an error string, a design-time placeholder, a sample string and, for
 * hexadecimal, the value range the digit count can hold. The binding entry point unpacks seven
 * values by fixed index and calls the public typed overload. When no info could be built, it
 * returns DependencyProperty.UnsetValue instead of null. Numeric format strings and design
 * placeholders come from PDCharConverterHelper. PDCharIPCSValueConverter later switches on the
 * ActualDisplayType stamped here and reads FormatString, ErrorResultString and NumberOfDigit.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;
namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Converters
{
    public class PDCharIPCSFormatInfoConverter : IMultiValueConverter
    {

        #region private field

        private const int IndexDisplayType = 0;
        private const int IndexDateFormatString = 1;
        private const int IndexTimeFormatString = 2;
        private const int IndexNumberOfDigit = 3;
        private const int IndexDecimalPlaces = 4;
        private const int IndexLeadingZeros = 5;
        private const int IndexTrailingZeros = 6;

        #endregion




        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ActualDisplayType displayType = (ActualDisplayType)values[IndexDisplayType];
            int digits = (int)values[IndexNumberOfDigit];
            int decimalPlaces = (int)values[IndexDecimalPlaces];
            bool leadingZeros = (bool)values[IndexLeadingZeros];
            bool trailingZeros = (bool)values[IndexTrailingZeros];
            string dateFormats = values[IndexDateFormatString] as string;
            string timeFormats = values[IndexTimeFormatString] as string;

            PDCharFormatInfo formatInfo = this.Convert(displayType, dateFormats, timeFormats, digits, decimalPlaces, leadingZeros, trailingZeros);

                // Null occurs for Date or Time with a null format string, and for any display type
                // without a case.
                if (formatInfo == null )
                {
                    return DependencyProperty.UnsetValue;
                }

            return formatInfo;
        }



        public PDCharFormatInfo Convert(ActualDisplayType actualDisplayType, string dateFormatString ,string timeFormatString,
                                          int numberOfDigit, int decimalPlaces,
                                          bool leadingZeros, bool trailingZeros)
        {
            // Stays null for display types not handled below, and for Date or Time when their
            // format string is null.
            PDCharFormatInfo formatInfo = null;
            switch (actualDisplayType)
            {
                case ActualDisplayType.Numeric:
                case ActualDisplayType.Percentage:
                    // Numeric and Percentage build the same format; only the design-time
                    // placeholder character differs between them.
                    string numericFormat = PDCharConverterHelper.GenerateFormatString(numberOfDigit, decimalPlaces,
                                                            leadingZeros, trailingZeros);

                    formatInfo = new PDCharFormatInfo();
                    formatInfo.FormatString = numericFormat;
                    formatInfo.FullFormatString = PDCharConverterHelper.GetFullFormatString(numericFormat, numberOfDigit);
                    // The error text matches the length of the generated format string, not the
                    // digit count.
                    formatInfo.ErrorResultString = new string(Constants.ErrorValueDataReplacer, formatInfo.FormatString.Length);
                    char displayReplacer = actualDisplayType == ActualDisplayType.Numeric
                                            ? Constants.NumericReplacerCharacter
                                            : Constants.PercentageReplacerCharacter;
                    formatInfo.DesignTimeDisplayString =
                        PDCharConverterHelper.GenerateDesignDisplayString(numberOfDigit, decimalPlaces, displayReplacer);
                    // For numeric types the sample reuses the design-time placeholder, whereas
                    // String, Date and Time use Constants.SampleReplacerCharacter.
                    formatInfo.SampleString = formatInfo.DesignTimeDisplayString;
                    formatInfo.NumberOfDigit = numberOfDigit;
                    formatInfo.DecimalPlaces = decimalPlaces;
                    formatInfo.LeadingZeros = leadingZeros;
                    formatInfo.TrailingZeros = trailingZeros;
                    break;

                case ActualDisplayType.Hexadecimal:
                    // The format string is assembled as prefix, then an optional width, then
                    // postfix. The width is written only when leading zeros are requested.
                    StringBuilder builder = new StringBuilder(Constants.HexFormatPrefix);
                    formatInfo = new PDCharFormatInfo();
                    formatInfo.ErrorResultString = new string(Constants.ErrorValueDataReplacer, numberOfDigit + 2);//2 extra char for 0x at the beginning "0xffffffff"
                    formatInfo.DesignTimeDisplayString = string.Format("0x{0}", new string(Constants.HexadecimalReplacerCharacter, numberOfDigit).ToString());
                    formatInfo.SampleString = formatInfo.DesignTimeDisplayString;
                    formatInfo.NumberOfDigit = numberOfDigit;
                    formatInfo.LeadingZeros = leadingZeros;
                    // This is the largest value the digit count can hold, with digits capped at
                    // Constants.MaxValideHexLength. For example, 4 digits gives 16^4 - 1 = 65535.
                    formatInfo.MaxHexForCurrentDigit = (ulong)(Math.Pow(16, (formatInfo.NumberOfDigit > Constants.MaxValideHexLength ? Constants.MaxValideHexLength : formatInfo.NumberOfDigit)) - 1);
                    // The negative bound is about half the maximum. For 4 digits, (65535 - 1) / 2
                    // = 32767, so the minimum is -32767.
                    formatInfo.MinHexForCurrentDigit = (long)((formatInfo.MaxHexForCurrentDigit - 1d) / 2d) * -1;

                    if (leadingZeros)
                    {
                        // For example, 8 digits with leading zeros appends "8" between prefix and
                        // postfix; without leading zeros no width is written.
                        builder.Append(numberOfDigit.ToString());    
                    }

                    builder.Append(Constants.HexFormatPostfix);
                    formatInfo.FormatString = builder.ToString();
                    break;

                case ActualDisplayType.String:
                    formatInfo = new PDCharFormatInfo();
                    formatInfo.NumberOfDigit = numberOfDigit;
                    // Strings take no format pattern. The error, design and sample strings are
                    // each numberOfDigit characters long.
                    formatInfo.FormatString = string.Empty;
                    formatInfo.ErrorResultString = new string(Constants.ErrorValueDataReplacer, numberOfDigit);
                    formatInfo.DesignTimeDisplayString = new string(Constants.StringReplacerCharacter, numberOfDigit);
                    formatInfo.SampleString = new string(Constants.SampleReplacerCharacter, numberOfDigit);
                    break;

                case ActualDisplayType.Date:
                    // A null date format builds no info, so the binding gets UnsetValue. An empty
                    // one selects Constants.SystemDefaultIPCSDateFormat.
                    if (dateFormatString != null)
                    {
                        formatInfo = new PDCharFormatInfo();
                        if (dateFormatString == string.Empty)
                        {
                            formatInfo.FormatString = Constants.SystemDefaultIPCSDateFormat;
                        }
                        else
                        {
                            formatInfo.FormatString = dateFormatString;
                        }
                        formatInfo.NumberOfDigit = numberOfDigit;
                        formatInfo.ErrorResultString = new string(Constants.ErrorValueDataReplacer, numberOfDigit);
                        formatInfo.DesignTimeDisplayString = new string(Constants.DateReplacerCharacter, numberOfDigit);
                        formatInfo.SampleString = new string(Constants.SampleReplacerCharacter, numberOfDigit);
                        // DateFormatString keeps the raw input, so it stays empty even when
                        // FormatString took the default.
                        formatInfo.DateFormatString = dateFormatString;
                    }
                    
                    break;

                case ActualDisplayType.Time:
                    // Follows the same rules as Date, using the time format, the system default
                    // time format and the time placeholder.
                    if (timeFormatString != null)
                    {
                        formatInfo = new PDCharFormatInfo();
                        if (timeFormatString == string.Empty)
                        {
                            formatInfo.FormatString = Constants.SystemDefaultIPCSTimeFormat;
                        }
                        else
                        {
                            formatInfo.FormatString = timeFormatString;
                        }
                        formatInfo.NumberOfDigit = numberOfDigit;
                        formatInfo.ErrorResultString = new string(Constants.ErrorValueDataReplacer, numberOfDigit);
                        formatInfo.DesignTimeDisplayString = new string(Constants.TimeReplacerCharacter, numberOfDigit);
                        formatInfo.SampleString = new string(Constants.SampleReplacerCharacter, numberOfDigit);
                        formatInfo.TimeFormatString = timeFormatString;                        
                    }

                    break;
                // Unknown ignores numberOfDigit and sizes its strings by
                // Constants.NumberOfDigitDefault; FormatString is left unset.
                case ActualDisplayType.Unknown:
                    formatInfo = new PDCharFormatInfo();
                    formatInfo.ErrorResultString = new string(Constants.ErrorValueDataReplacer, Constants.NumberOfDigitDefault);
                    formatInfo.DesignTimeDisplayString = new string(Constants.TagListReplacerCharacter, Constants.NumberOfDigitDefault);
                    formatInfo.SampleString = new string(Constants.SampleReplacerCharacter, Constants.NumberOfDigitDefault);
                    break;
            }
            // The type is stamped on every info that was built, because the value converter
            // switches on this field rather than on the bound DisplayType.
            if (formatInfo != null)
            {
                formatInfo.ActualDisplayType = actualDisplayType;
            }
            return formatInfo;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
