using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// The tag of an overview condition (or a function string): its generic names are replaced by
    /// their resolved values, a whole name at a time, longest name first.
    /// </summary>
    public class OverviewTagHelper
    {
        public string ReplaceGNView(string expression, Dictionary<string, string> resolvedGN)
        {
            if (string.IsNullOrEmpty(expression) || resolvedGN == null)
            {
                return expression;
            }

            List<string> names = new List<string>(resolvedGN.Keys);
            names.Sort(StringComparer.Ordinal);
            names.Reverse();
            string result = expression;
            foreach (string name in names)
            {
                result = Regex.Replace(result, Regex.Escape(name) + "(?![A-Za-z0-9_])", (resolvedGN[name] ?? string.Empty).Replace("$", "$$"));
            }

            return result;
        }
    }
}
