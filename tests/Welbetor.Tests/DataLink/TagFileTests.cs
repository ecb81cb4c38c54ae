/*
 * Exercises the default data provider end to end through the tag file named in its configuration
 * entry. The test writes that file, subscribes one item and reads its first value, then rewrites
 * the file and waits for DataItemChanged to report the new value. The finally block disposes the
 * provider and deletes the file even when an assertion fails.
 */
using System;
using System.IO;
using System.Threading;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkConfiguration;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataLinkSourceProvider.Common;
using Xunit;

namespace Welbetor.Tests.DataLink
{
    public class TagFileTests
    {
        [Fact]
        public void LineWrittenToTheConfiguredTagFileChangesASubscribedDataItem()
        {
            string providerName = DataLinkConfigurationManager.GetDefaultDataProvider();
            // CodeBase is a URI, so it goes through Uri.LocalPath before GetDirectoryName can take
            // its folder; the configured file name is then resolved against that folder.
            string path = Path.Combine(
                Path.GetDirectoryName(new Uri(typeof(DataLinkConfigurationManager).Assembly.CodeBase).LocalPath),
                DataLinkConfigurationManager.GetConfigItem(DataLinkConstants.ConfigsDataProviders, providerName).File);
            // Written before Initialize so that the first GetData already sees the value 1.
            File.WriteAllText(path, "TAGFILE.PV=1\n");

            IDataProvider provider = new DataProviderFactory().Create(providerName);
            try
            {
                Assert.True(provider.Initialize(null, 1000));
                provider.SubscribeData(new[] { "TAGFILE.PV" }, PROVIDER_DATA_TYPE.RealtimeData);
                Assert.Equal(1.0, provider.GetData(new[] { "TAGFILE.PV" }, PROVIDER_DATA_TYPE.RealtimeData)["TAGFILE.PV"].DataValue);

                ManualResetEvent changed = new ManualResetEvent(false);
                provider.DataItemChanged += (sender, e) =>
                {
                    DataItemValue value;
                    // Only an event carrying 42.5 for this tag signals. Events for OTHER.PV or
                    // with older values are ignored. 42.5.Equals(object) is true only for a boxed
                    // double, so a DataValue of another numeric type would not match.
                    if (e.DataItemValues.TryGetValue("TAGFILE.PV", out value) && 42.5.Equals(value.DataValue))
                    {
                        changed.Set();
                    }
                };
                File.WriteAllText(path, "OTHER.PV=0\nTAGFILE.PV=42.5\n");
                // A ten-second timeout fails the test if the rewrite is never reported.
                Assert.True(changed.WaitOne(TimeSpan.FromSeconds(10)));
            }
            finally
            {
                provider.Dispose();
                File.Delete(path);
            }
        }
    }
}
