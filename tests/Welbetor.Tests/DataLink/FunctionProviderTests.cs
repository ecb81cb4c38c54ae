/*
 * Checks that a ProviderRepository built with its default configuration exposes one provider,
 * marked default, whose runtime accepts a command-source text and executes it with the given
 * arguments. It also checks that asking for an unknown provider name yields null rather than an
 * exception.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Interfaces;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Common.Services;
using Xunit;

namespace Welbetor.Tests.DataLink
{
    public class FunctionProviderTests
    {
        [Fact]
        public void ConfiguredProviderCarriesOutTheFunctionOfACommandSource()
        {
            ProviderRepository repository = new ProviderRepository();

            Provider provider = Assert.Single(repository.Providers);
            Assert.True(provider.IsDefault);

            IFunctionRuntimeProvider runtime = repository.GetRuntimeProvider(provider.Name);
            Assert.True(runtime.CanExecute("OpenWindow(GR0001)"));

            ExecutionArgs args = new ExecutionArgs(new List<string> { "$TANK" }, null);
            runtime.Execute("OpenWindow($TANK)", args);
            // The expected pair is the exact command text and the same args object that were
            // passed to Execute, recorded in the static Executed collection of
            // RecordingFunctionProvider.
            Assert.Contains(new KeyValuePair<string, ExecutionArgs>("OpenWindow($TANK)", args), global::DataLink.StandIns.RecordingFunctionProvider.Executed);

            Assert.Null(repository.GetRuntimeProvider("Unknown"));
        }
    }
}
