using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using DataLinkConfigurationManager = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration.DataLinkConfigurationManager;

using Condition = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Condition;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    /// <summary>
    /// Data link statis helper.
    /// </summary>
    public static class DataLinkStaticHelper
    {
        /// <summary>
        /// The double quote characters.
        /// </summary>
        private static char[] doubleQuotes = new char[] { '"' };

        /// <summary>
        /// Determines whether the specified expression is with bit status.
        /// </summary>
        /// <param name="expression">
        /// datalink expression.
        /// </param>
        /// <returns>
        /// true, if specified expression is with bit status; otherwise, false.
        /// </returns>
        public static bool IsExpressionWithBitStatus(string expression)
        {
            // Null or empty input is reported as having no bit status rather than throwing.
            bool isExpWithBitStatus = false;
            if (!string.IsNullOrEmpty(expression))
            {
                // Only the two markers ".@" and ".#" count; a bare "@" or "#" without a preceding
                // dot does not.
                isExpWithBitStatus = (expression.Contains(".@") ||
                     expression.Contains(".#"));
            }

            return isExpWithBitStatus;
        }

        /// <summary>
        /// Removes starting and ending double quotes of a string.
        /// </summary>
        /// <param name="item">
        /// A string to remove the starting and ending double quotes.
        /// </param>
        /// <param name="trimResult">
        /// To identify trailing whitespace of the expression.
        /// </param>
        /// <returns>
        /// A string without starting and ending double quotes if it exist.
        /// </returns>
        public static string RemoveStartEndQuotes(string item, bool trimResult)
        {
            string str = item;
            // Null and empty input are returned unchanged, so callers may get null back.
            if (string.IsNullOrEmpty(str) == false)
            {
                // Trim the item to remove leading and ending spaces.
                str = str.Trim();

                // Remove leading and ending double quotes.
                if (str.StartsWith("\"") && str.EndsWith("\""))
                {
                    // A start index to first character to extract next to the quote character.
                    const int START_INDEX = 1;

                    // An end index to the last character to extract before the quote character.
                    int endIndex = str.Length - 1 - START_INDEX;
                    // A lone quote both starts and ends the string: for "\"" the length is 1 and
                    // endIndex is -1, so the text is left as it is instead of failing in
                    // Substring.
                    if(endIndex > -1)
                    {
                        // Substring takes a start and a length, so endIndex is a count: for
                        // "\"ab\"" it is 4 - 1 - 1 = 2, giving "ab". Only one quote is removed
                        // from each end.
                        str = str.Substring(START_INDEX, endIndex);

                        // Trim the item to remove leading and ending spaces after removing the quote characters.
                        if (trimResult)
                        {
                            // The second trim is optional so callers can keep spaces that were
                            // deliberately placed inside the quotes.
                            str = str.Trim();
                        }
                    }
                }
            }

            return str;
        }

        /// <summary>
        /// Removes the starting and ending quotes from the item and trim the given item and returns the result after removing.
        /// </summary>
        /// <param name="item">
        /// To be removed quotes.
        /// </param>
        /// <returns>
        /// The string with removed starting and ending the quote as expexted or return as it is if it does not have quote
        /// </returns>
        public static string RemoveStartEndQuotes(string item)
        {
            // This overload always trims the text left after the quotes are removed.
            return RemoveStartEndQuotes(item, true);
        }

        /// <summary>
        /// Extracts the function parameter from the given text with the function parameter separator
        /// and removes the start and end quotes from the item.
        /// </summary>
        /// <param name="item">
        /// The function parameter to be extracted.
        /// </param>
        /// <param name="parameterSeparator">
        /// The parameter separator from the configuration.
        /// </param>
        /// <returns>
        /// An array of two items: the text before the last separator and the text after it.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = DefinedConstants.NOT_APPLICABLE_JUSTIFICATION)]
        public static string[] ExtractFunctionParameter(string item, string parameterSeparator)
        {
            // Both slots start empty, so callers can index [0] and [1] without null checks even
            // when no separator is found.
            string[] resultArray = new string[2];
            resultArray[0] = string.Empty;
            resultArray[1] = string.Empty;
            string[] items = resultArray;

            int length = item.Length;
            // The last separator is used, so separators inside the first part are kept. For
            // "a,b,c" with "," the result is "a,b" and "c".
            int separatorIndex = item.LastIndexOf(parameterSeparator);
            // A separator at index 0 or no separator (-1) leaves both parts empty; the text is not
            // returned as a single parameter.
            if (separatorIndex > 0)
            {
                items[0] = RemoveStartEndQuotes(item.Substring(0, separatorIndex));
                // This is always true once a separator is found. A separator at the very end gives
                // an empty second part.
                if (separatorIndex < length)
                {
                    // Skipping only one character means this relies on the separator being one
                    // character long; a longer separator would leave its tail in the second part.
                    items[1] = RemoveStartEndQuotes(item.Substring(separatorIndex + 1));
                }
            }

            return items;
        }     

        /// <summary>
        /// Getting a function parameters content from the function text.
        /// </summary>
        /// <param name="expression">
        /// A text of DataLink function.
        /// </param>
        /// <returns>
        /// A content of function parameters inside the function brackets
        /// </returns>
        public static string GetFunctionContent(string expression)
        {
            // Without a matching bracket pair, the whole expression is returned unchanged.
            string functionContent = expression;
            int openingIndex = expression.IndexOf(DataLinkConstants.OPENING_BRACKET_OPERATOR);
            int closingIndex = expression.LastIndexOf(DataLinkConstants.CLOSING_BRACKET_OPERATOR);
            // The first opening bracket and the last closing bracket are used, so nested brackets
            // stay inside the content. For "@F(a(b))" the result is "a(b)".
            if (openingIndex > -1 && openingIndex < closingIndex)
            {
                int start = openingIndex + 1;
                functionContent = expression.Substring(start, closingIndex - start);
            }

            return functionContent;
        }

        /// <summary>
        /// Determines whether specified text is constant GN expression in double quote (eg.,"@GN(...)").
        /// </summary>
        /// <param name="item">
        /// A text to be checked.
        /// </param>
        /// <param name="constGN">
        /// A string of GN data item in constant GN expression. (eg., output 'GN4' for input '"@GN(GN4)"')
        /// If item is not a constant GN in double quote, this parameter returns String.Empty.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified item is constant GN expression in double quote (eg.,"@GN(...)");
        /// otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsStringConstantGNInDoubleQuote(string item, out string constGN)
        {
            bool rtnBool = false;
            constGN = string.Empty;

            // The lookbehind and lookahead require the whole item to be exactly a quoted
            // "@GN(...)" with nothing before or after it. Only the inner text is captured, and it
            // must be non-empty.
            Match optkMatch = Regex.Match(item, "(?<=^\\\"@GN\\().+(?=\\)\\\"$)");
            if ((null != optkMatch) && optkMatch.Success)
            {
                constGN = optkMatch.Value;
                rtnBool = true;
            }

            return rtnBool;
        }

        /// <summary>
        /// Create Color object from UInt64 value.
        /// </summary>
        /// <param name="result">
        /// Unsigned 64 bit integer value.
        /// </param>
        /// <returns>
        /// WPF Color object. If fail, return <c>null</c>
        /// </returns>
        internal static object CreateColorFromUInt64(object result)
        {
            object color = null;
            try
            {
                // Convert.ToUInt64 throws on null, negative or non-numeric input, and the catch
                // turns that into a null result.
                ulong tempColor = Convert.ToUInt64(result);
                // Only the low 32 bits are used, as AARRGGBB; the casts drop the higher bits. For
                // example, 0xFF102030 gives A=FF, R=10, G=20, B=30.
                byte colorA = (byte)(tempColor >> 24);
                byte colorR = (byte)(tempColor >> 16);
                byte colorG = (byte)(tempColor >> 8);
                byte colorB = (byte)(tempColor);

                // A stored value with a zero top byte, such as 0x102030, gives a fully transparent
                // colour.
                color = Color.FromArgb(colorA, colorR, colorG, colorB);
            }
            catch (Exception ex)
            {
                Logger.Instance.Debug("CreateColorFromUInt64 - Unable to convert to color from UInt64.", ex);
            }

            return color;
        }


        /// <summary>
        /// Gets condition type.
        /// </summary>
        /// <param name="condition">
        /// The data link condition.
        /// </param>
        /// <returns>
        /// The identified condition type.
        /// </returns>
        internal static ConditionType GetConditionType(Condition condition)
        {
            // Flags from every action are ORed together, so one condition can both blink and
            // change colour. With no matching actions the result stays Normal.
            var condType = ConditionType.Normal;

            foreach (var action in condition.ActionTypes)
            {
                if (action is Blinking)
                {
                    var blink = action as Blinking;
                    // Blink types other than alarm-specific or overview add no flag.
                    if (blink.TypeBlinking == TYPE_BLINKING.ALARM_SPECIFIC_BLINKING)
                    {
                        condType |= ConditionType.AlarmSpecificBlinking;
                    }
                    else if (blink.TypeBlinking == TYPE_BLINKING.ALARM_OVERVIEW_BLINKING)
                    {
                        condType |= ConditionType.OverviewBlink;
                    }
                }
                else if (action is ColorChange)
                {
                    var color = action as ColorChange;
                    if (color.ColorChangeType == TYPE_COLORCHANGE.ALARM_SPECIFIC_COLOR_CHANGE)
                    {
                        condType |= ConditionType.AlarmColorChange;
                    }
                    else if (color.ColorChangeType == TYPE_COLORCHANGE.OVERVIEW_COLOR_CHANGE)
                    {
                        condType |= ConditionType.OverviewColorChange;
                    }
                }
            }

            return condType;
        }

        /// <summary>
        /// Get DataItem from a string artifact containing a GN function
        /// Eg: @GN(57572B8D-0FEE-47EA-B6B2-DC686FB331BB:GN2.STR)[] returns 57572B8D-0FEE-47EA-B6B2-DC686FB331BB:GN2.STR.
        /// Eg: @GN(57572B8D-0FEE-47EA-B6B2-DC686FB331BB:GN2.FLT)[] returns 57572B8D-0FEE-47EA-B6B2-DC686FB331BB:GN2.FLT.
        /// </summary>
        /// <param name="item">
        /// A string having GN function</param>
        /// <returns>
        /// data item without GN function and brackets/>
        /// </returns>
        internal static string GetDataItemFromStringGN(string item)
        {
            string dataItem = String.Empty;
            // Text without the GN function name yields an empty string, not null.
            if (item.Contains(DataLinkConstants.GN_FUNCTION))
            {
                // Quotes around the bracket content are removed, and the remaining text is
                // trimmed.
                dataItem = RemoveStartEndQuotes(GetFunctionContent(item));
            }

            return dataItem;
        }
    }
}
