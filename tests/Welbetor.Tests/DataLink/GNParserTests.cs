/*
 * Pins down GNParser. ParseGN collects generic names, each a $ followed by a name, from a list of
 * expressions, either once each or every occurrence. IsValidGN accepts only text that is one whole
 * name.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common.Exceptions;
using Xunit;

namespace Welbetor.Tests.DataLink
{
    public class GNParserTests
    {
        [Fact]
        public void GenericNamesAreFoundInExpressionsOnceEachAndEscapedOnesSkipped()
        {
            List<string> expressions = new List<string> { "$TANK.PV > 10 AND \\$PRICE < $LEVEL_2", "\"@GN($TANK)\"" };

            // With true, each name appears once in first-seen order: $TANK.PV yields only $TANK,
            // and the escaped \$PRICE is skipped.
            Assert.Equal(new[] { "$TANK", "$LEVEL_2" }, GNParser.ParseGN(expressions, true));
            // With false, the $TANK inside the quoted @GN(...) of the second expression is listed
            // a second time.
            Assert.Equal(new[] { "$TANK", "$LEVEL_2", "$TANK" }, GNParser.ParseGN(expressions, false));
        }

        [Fact]
        public void SymbolWithoutANameIsAParseError()
        {
            Assert.Throws<GNParseException>(() => GNParser.ParseGN(new List<string> { "A + $ > 1" }, true));
        }

        [Theory]
        [InlineData("$TANK", true)]
        [InlineData("$TANK.PV", false)]
        [InlineData("TANK", false)]
        [InlineData("$", false)]
        public void ValidGenericNameIsOneWholeName(string text, bool valid)
        {
            Assert.Equal(valid, GNParser.IsValidGN(text));
        }
    }
}
