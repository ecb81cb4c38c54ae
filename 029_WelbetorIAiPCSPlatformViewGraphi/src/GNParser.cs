using System.Collections.Generic;
using System.Text;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.Exceptions;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.GenericName
{
    /// <summary>
    /// Finds generic names in expressions. A generic name is the symbol "$" followed by letters,
    /// digits and underscores, e.g. "$TANK" in "$TANK.PV > 10". "\$" escapes the symbol, and text
    /// in double quotes is searched too, so that "@GN($NAME)" strings are found.
    /// </summary>
    public static class GNParser
    {
        /// <summary>
        /// The symbol that starts a generic name.
        /// </summary>
        public const char Symbol = '$';

        private const char Escape = '\\';

        /// <summary>
        /// Parses the generic names out of expressions, in the order they occur; with unique,
        /// each name once.
        /// </summary>
        /// <exception cref="GNParseException">A symbol is followed by no name.</exception>
        public static ICollection<string> ParseGN(ICollection<string> expressions, bool unique)
        {
            List<string> names = new List<string>();
            if (expressions == null)
            {
                return names;
            }

            foreach (string expression in expressions)
            {
                if (string.IsNullOrEmpty(expression))
                {
                    continue;
                }

                for (int i = 0; i < expression.Length; i++)
                {
                    if (expression[i] == Escape && i + 1 < expression.Length && expression[i + 1] == Symbol)
                    {
                        i++;
                        continue;
                    }

                    if (expression[i] != Symbol)
                    {
                        continue;
                    }

                    StringBuilder name = new StringBuilder();
                    name.Append(Symbol);
                    int j = i + 1;
                    while (j < expression.Length && IsNameChar(expression[j]))
                    {
                        name.Append(expression[j]);
                        j++;
                    }

                    if (name.Length == 1)
                    {
                        throw new GNParseException("No generic name after '" + Symbol + "' at " + i + " in: " + expression);
                    }

                    string gn = name.ToString();
                    if (!unique || !names.Contains(gn))
                    {
                        names.Add(gn);
                    }

                    i = j - 1;
                }
            }

            return names;
        }

        /// <summary>
        /// Tells whether the text is exactly one generic name.
        /// </summary>
        public static bool IsValidGN(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Length < 2 || text[0] != Symbol)
            {
                return false;
            }

            for (int i = 1; i < text.Length; i++)
            {
                if (!IsNameChar(text[i]))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }
    }
}
