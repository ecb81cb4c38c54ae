using System.Collections.Generic;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// The tag of an overview condition: its generic names are replaced by their resolved values,
    /// longest name first.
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
            names.Sort();
            names.Reverse();
            string result = expression;
            foreach (string name in names)
            {
                result = result.Replace(name, resolvedGN[name] ?? string.Empty);
            }

            return result;
        }
    }
}
