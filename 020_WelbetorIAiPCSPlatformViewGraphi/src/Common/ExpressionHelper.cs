using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// Helpers for the text of expressions: generic name substitution, numbers, tag checks.
    /// </summary>
    public static class ExpressionHelper
    {
        /// <summary>
        /// Tells whether the text is a number; the number is given as double.
        /// </summary>
        public static bool IsNumeric(string text, out object value)
        {
            double number;
            bool isNumeric = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            value = isNumeric ? (object)number : null;
            return isNumeric;
        }

        /// <summary>
        /// Orders resolved generic names so that a longer name comes before a name that is its
        /// prefix.
        /// </summary>
        public static List<KeyValuePair<string, GenericNameBindingInfo>> SortDescending(Dictionary<string, GenericNameBindingInfo> resolvedBindingInfo)
        {
            List<KeyValuePair<string, GenericNameBindingInfo>> sorted = new List<KeyValuePair<string, GenericNameBindingInfo>>();
            if (resolvedBindingInfo != null)
            {
                sorted.AddRange(resolvedBindingInfo);
                sorted.Sort((a, b) => string.CompareOrdinal(b.Key, a.Key));
            }

            return sorted;
        }

        /// <summary>
        /// Replaces the generic names of an expression by their bindings. A name bound to a data
        /// item is replaced by the item; a name bound to a constant becomes "@GN(name)", evaluated
        /// from the constant list (constGN) at run time, and in a condition a text constant is
        /// quoted so that it compares as a string.
        /// </summary>
        public static string ReplaceGN(string expression, List<KeyValuePair<string, GenericNameBindingInfo>> resolvedBindingInfo, bool isCondition, out List<KeyValuePair<string, GenericNameBindingValue>> constGN)
        {
            constGN = new List<KeyValuePair<string, GenericNameBindingValue>>();
            if (string.IsNullOrEmpty(expression) || resolvedBindingInfo == null)
            {
                return expression;
            }

            string result = expression;
            foreach (KeyValuePair<string, GenericNameBindingInfo> pair in resolvedBindingInfo)
            {
                string pattern = Regex.Escape(pair.Key) + "(?![A-Za-z0-9_])";
                if (!Regex.IsMatch(result, pattern))
                {
                    continue;
                }

                GenericNameBindingInfo info = pair.Value;
                string replacement;
                if (info.IsConstant)
                {
                    object number;
                    replacement = DataLinkConstants.GN_FUNCTION + DataLinkConstants.FUNCTION_OPEN_PAREN + pair.Key + DataLinkConstants.FUNCTION_CLOSE_PAREN;
                    if (isCondition && (info.TreatAsText || !IsNumeric(info.InitialResolvedValue, out number)))
                    {
                        replacement = DataLinkConstants.DoubleQuote + replacement + DataLinkConstants.DoubleQuote;
                    }

                    constGN.Add(new KeyValuePair<string, GenericNameBindingValue>(pair.Key, new GenericNameBindingValue(info.InitialResolvedValue)));
                }
                else
                {
                    replacement = info.InitialResolvedValue;
                }

                result = Regex.Replace(result, pattern, (replacement ?? string.Empty).Replace("$", "$$"));
            }

            return result;
        }

        /// <summary>
        /// Checks the tag of an overview condition against the configured pattern
        /// (Overview Validation).
        /// </summary>
        public static bool ValidateOverview(string expression)
        {
            return IsMatch(expression, DataLinkConstants.ConfigsOverviewValidation);
        }

        /// <summary>
        /// Checks the tag of an alarm condition against the configured pattern (Window Pattern).
        /// </summary>
        public static bool ValidateTag(string expression)
        {
            return IsMatch(expression, DataLinkConstants.ConfigWindowPattern);
        }

        private static bool IsMatch(string expression, string patternName)
        {
            if (string.IsNullOrEmpty(expression))
            {
                return false;
            }

            DataLinkConfigItem pattern = DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsGeneral, patternName);
            return pattern == null || Regex.IsMatch(expression.Trim(), pattern.Data);
        }
    }
}
