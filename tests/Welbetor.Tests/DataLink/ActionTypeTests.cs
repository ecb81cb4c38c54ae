using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Xunit;

namespace Welbetor.Tests.DataLink
{
    public class ActionTypeTests
    {
        // The data link page stores its colour option and "Yes" blinking; the run time applies the
        // colour of DEFAULT_COLOR and drops only the controls' own pre-made LogicTrue actions.
        [Fact]
        public void PageColourAndBlinkingOptionsAreTheValuesTheRunTimeApplies()
        {
            Assert.Equal(TYPE_COLORCHANGE.DEFAULT_COLOR, TYPE_COLORCHANGE.SET_COLOR_CHANGE);
            Assert.NotEqual(TYPE_COLORCHANGE.LogicTrue, TYPE_COLORCHANGE.SET_COLOR_CHANGE);
            Assert.NotEqual(TYPE_BLINKING.LogicTrue, TYPE_BLINKING.COMPONENT_BLINKING);
        }
    }
}
