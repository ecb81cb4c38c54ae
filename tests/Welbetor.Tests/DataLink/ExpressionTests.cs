/*
 * Tests how data-link condition text is turned into trees and expression objects. Parse runs the
 * generated lexer and parser over a string and returns the tree of the expression rule.
 * LogicalExpression.Create turns that tree into the expression objects the evaluator walks. Other
 * tests pin the raw token type numbers, check which inputs are rejected, and check that
 * ModifierValidationService wraps parse errors.
 */
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Exceptions;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Expressions;
using Xunit;

namespace Welbetor.Tests.DataLink
{
    public class ExpressionTests
    {
        /// <summary>
        /// Lexer, token stream and parser are built fresh on each call, so no state passes between
        /// tests; recognition errors surface as exceptions from parser.expression().
        /// </summary>
        private static CommonTree Parse(string expression)
        {
            DataLinkExpressionLexer lexer = new DataLinkExpressionLexer(new ANTLRStringStream(expression));
            DataLinkExpressionParser parser = new DataLinkExpressionParser(new CommonTokenStream(lexer));
            return (CommonTree)parser.expression().Tree;
        }

        /// <summary>
        /// Checks precedence: AND sits at the root, the comparisons are its operands, and unary
        /// minus applies to the whole parenthesised sum. Literal kinds follow their spelling: 50 is
        /// Integer, 0x1F is Hex and 1.5e3 is Float.
        /// </summary>
        [Fact]
        public void ConditionParsesIntoTheExpressionTreeTheEvaluatorWalks()
        {
            LogicalExpression root = LogicalExpression.Create(Parse("FIC100.PV > 50 AND -(FIC200.PV + 0x1F) <= 1.5e3"));

            BinaryExpression and = Assert.IsType<BinaryExpression>(root);
            Assert.Equal(BinaryExpressionType.And, and.Type);

            BinaryExpression greater = Assert.IsType<BinaryExpression>(and.LeftExpression);
            Assert.Equal(BinaryExpressionType.Greater, greater.Type);
            ValueItem item = Assert.IsType<ValueItem>(greater.LeftExpression);
            Assert.Equal(ValueItemType.DataItem, item.Type);
            Assert.Equal("FIC100.PV", item.Text);
            Assert.Equal(ValueItemType.Integer, Assert.IsType<ValueItem>(greater.RightExpression).Type);

            BinaryExpression lesserOrEqual = Assert.IsType<BinaryExpression>(and.RightExpression);
            Assert.Equal(BinaryExpressionType.LesserOrEqual, lesserOrEqual.Type);
            UnaryExpression negate = Assert.IsType<UnaryExpression>(lesserOrEqual.LeftExpression);
            Assert.Equal(UnaryExpressionType.Negate, negate.Type);
            BinaryExpression plus = Assert.IsType<BinaryExpression>(negate.Expression);
            Assert.Equal(ValueItemType.Hex, Assert.IsType<ValueItem>(plus.RightExpression).Type);
            Assert.Equal(ValueItemType.Float, Assert.IsType<ValueItem>(lesserOrEqual.RightExpression).Type);
        }

        // The run-time subscribers, the acknowledge manager and the property pages compare the
        // token types of these nodes with fixed numbers.
        [Theory]
        [InlineData("A AND B", 6)]
        [InlineData("@IPCS_DLC_Window(W1)", 10)]
        [InlineData("@IPCS_DLC_TAG(T1)", 11)]
        [InlineData("A OR B", 12)]
        [InlineData("A = 1", 14)]
        [InlineData("A != 1", 15)]
        [InlineData("FIC100.PV", 28)]
        [InlineData("\"text\"", 32)]
        [InlineData("@Data(\"FIC100.PV\")", 35)]
        [InlineData("@INITIAL_DATA(FIC100.PV)", 36)]
        [InlineData("@Property(FIC100, PV)", 37)]
        [InlineData("@Dialog(FIC100)", 38)]
        [InlineData("@Dialog(FIC100, 2)", 39)]
        [InlineData("@Time()", 40)]
        [InlineData("@GN($TANK)", 41)]
        [InlineData("@IPCS_DLC_DATA(FIC100.PV, STRING)", 42)]
        public void TokenTypesMatchTheNumbersTheRunTimeCompares(string expression, int tokenType)
        {
            // Only the root node's Type is compared, so each input must parse to a tree whose root
            // is the node under test.
            Assert.Equal(tokenType, Parse(expression).Type);
        }

        [Fact]
        public void FunctionsBecomeCallsOnTheirDataItems()
        {
            // The quotes around FIC100 are dropped and the second argument is appended as ".@2" to
            // form the single data item text.
            FunctionCallExpression dialog = Assert.IsType<FunctionCallExpression>(LogicalExpression.Create(Parse("@Dialog(\"FIC100\", 2)")));
            Assert.Equal(FunctionCallExpressionType.Dialog, dialog.Type);
            Assert.Equal("FIC100.@2", ((ValueItem)dialog.Parameters[0]).Text);

            // @Property joins its two arguments with a dot, giving "FIC100.HighLimit".
            FunctionCallExpression property = Assert.IsType<FunctionCallExpression>(LogicalExpression.Create(Parse("@Property(FIC100, HighLimit)")));
            Assert.Equal(FunctionCallExpressionType.Property, property.Type);
            Assert.Equal("FIC100.HighLimit", ((ValueItem)property.Parameters[0]).Text);

            // Input that is only blank parses to a tree from which Create returns null rather than
            // throwing.
            Assert.Null(LogicalExpression.Create(Parse("  ")));
        }

        [Theory]
        [InlineData("FIC100.PV >")]
        [InlineData("(A + B")]
        [InlineData("A B")]
        [InlineData("@Unknown(A)")]
        [InlineData("A ? B")]
        public void BadExpressionIsARecognitionError(string expression)
        {
            // ThrowsAny also accepts subclasses of RecognitionException, so any specific parse
            // error raised by the parser passes.
            Assert.ThrowsAny<RecognitionException>(() => Parse(expression));
        }

        [Fact]
        public void ValidationParsesConditionsWithTheirGenericNamesReplaced()
        {
            Condition condition = new Condition();
            condition.Expression = "$TANK.PV > 10";
            ICollection<string> names = new List<string> { "$TANK" };

            // Both calls must return without throwing: the first with no mapping, the second
            // mapping $TANK to FIC100.
            ModifierValidationService.ValidateCondition(condition, names, null);
            ModifierValidationService.ValidateCondition(condition, names, new Dictionary<string, string> { { "$TANK", "FIC100" } });

            condition.Expression = "$TANK.PV >";
            // An incomplete condition comes back as DataLinkValidationException; its message
            // quotes the expression and its inner exception is the parser's RecognitionException.
            DataLinkValidationException error = Assert.Throws<DataLinkValidationException>(() => ModifierValidationService.ValidateCondition(condition, names, null));
            Assert.Contains("$TANK.PV >", error.Message);
            Assert.IsAssignableFrom<RecognitionException>(error.InnerException);
        }
    }
}
