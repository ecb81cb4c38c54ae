using System.Collections.Generic;
using Antlr.Runtime;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common
{
    /// <summary>
    /// Validates the expressions of data links and conditions: each must parse with the data
    /// link grammar once its generic names are replaced, by their resolved values when given, else
    /// by a sample data item.
    /// </summary>
    public static class ModifierValidationService
    {
        private const string SampleDataItem = "A.A";

        /// <summary>
        /// Validates every data link and condition of a modifier of an element.
        /// </summary>
        /// <exception cref="DataLinkValidationException">An expression does not parse.</exception>
        public static void Validate(object element, DataLinkModifier modifier, ICollection<string> parsedGN, Dictionary<string, string> resolvedGN)
        {
            foreach (DataModel.DataLink dataLink in modifier.DataLinks)
            {
                ValidateDataLink(dataLink, parsedGN, resolvedGN);
            }

            foreach (Condition condition in modifier.Modifier.Conditions)
            {
                ValidateCondition(condition, parsedGN, resolvedGN);
            }

            if (modifier.MandatoryModifier != null)
            {
                foreach (Condition condition in modifier.MandatoryModifier.Conditions)
                {
                    ValidateCondition(condition, parsedGN, resolvedGN);
                }
            }
        }

        /// <summary>
        /// Validates the expressions of a data link (of each link of a group).
        /// </summary>
        /// <exception cref="DataLinkValidationException">An expression does not parse.</exception>
        public static void ValidateDataLink(DataModel.DataLink dataLink, ICollection<string> parsedGN, Dictionary<string, string> resolvedGN)
        {
            DataLinkGroup group = dataLink as DataLinkGroup;
            if (group != null)
            {
                foreach (DataModel.DataLink link in group.DataLinks)
                {
                    ValidateDataLink(link, parsedGN, resolvedGN);
                }

                return;
            }

            ValidateExpression(dataLink.Value as string, parsedGN, resolvedGN);
            AdvanceDataLink advanceDataLink = dataLink as AdvanceDataLink;
            if (advanceDataLink != null)
            {
                ValidateExpression(advanceDataLink.LowLimit as string, parsedGN, resolvedGN);
                ValidateExpression(advanceDataLink.HighLimit as string, parsedGN, resolvedGN);
            }
        }

        /// <summary>
        /// Validates the expression of a condition and those of its actions.
        /// </summary>
        /// <exception cref="DataLinkValidationException">An expression does not parse.</exception>
        public static void ValidateCondition(Condition condition, ICollection<string> parsedGN, Dictionary<string, string> resolvedGN)
        {
            ValidateExpression(condition.Expression, parsedGN, resolvedGN);
            foreach (ActionType action in condition.ActionTypes)
            {
                ReplaceText replaceText = action as ReplaceText;
                if (replaceText != null && !replaceText.IsTreatAsText)
                {
                    ValidateExpression(replaceText.Text, parsedGN, resolvedGN);
                }
            }
        }

        private static void ValidateExpression(string expression, ICollection<string> parsedGN, Dictionary<string, string> resolvedGN)
        {
            if (string.IsNullOrEmpty(expression))
            {
                return;
            }

            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string name in parsedGN ?? new string[0])
            {
                string value;
                if (resolvedGN == null || !resolvedGN.TryGetValue(name, out value) || string.IsNullOrEmpty(value))
                {
                    value = SampleDataItem;
                }
                values[name] = value;
            }
            string replaced = new OverviewTagHelper().ReplaceGNView(expression, values);

            try
            {
                DataLinkExpressionParser parser = new DataLinkExpressionParser(new CommonTokenStream(new DataLinkExpressionLexer(new ANTLRStringStream(replaced))));
                parser.expression();
            }
            catch (RecognitionException e)
            {
                throw new DataLinkValidationException(string.Format(Properties.DataLink.ERROR_PARSE_EXPRESSION, expression), e);
            }
        }
    }
}
