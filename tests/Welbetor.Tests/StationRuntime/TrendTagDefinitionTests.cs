using System;
using System.IO;
using Microsoft.Win32;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH;
using Xunit;

namespace Welbetor.Tests.StationRuntime
{
    /// <summary>The tests that point the registry value TOP at a project of their own.</summary>
    [CollectionDefinition("TrendProject", DisableParallelization = true)]
    public class TrendProjectCollection
    {
    }

    [Collection("TrendProject")]
    public class TrendTagDefinitionTests
    {
        private const string CommonKey = "SOFTWARE\\WELBETOR\\CS3K\\COMMON";

        [Fact]
        public void TrendTagDefinitionsOfATagAreReadFromItsProjectFolder()
        {
            string top = Path.Combine(Path.GetTempPath(), "trend-project-" + Guid.NewGuid().ToString("N"));
            string project = Path.Combine(top, "eng", "BKProject", "TRPJT");
            Directory.CreateDirectory(project);
            File.WriteAllText(Path.Combine(project, "TRENDTAG.tsv"),
                "# refStation refBlock ownBlock group pen tag item array1 array2 period type\r\n"
                + "FCS0101\t3\t4\t2\t1\tTREND-TAG\tPV\t0\t0\t10\t1\r\n"
                + "FCS0101\t3\t4\t2\t2\tOTHER-TAG\tPV\t0\t0\t10\t1\r\n"
                + "FCS0102\t5\t6\t7\t3\tTREND-TAG\tSV\t1\t2\t60\t0\r\n");
            object previousTop;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CommonKey))
            {
                previousTop = key.GetValue("TOP");
                key.SetValue("TOP", top);
            }
            try
            {
                OdtTagPlant tagPlant = new OdtTagPlant();
                tagPlant.PlantName = "TRPJT";
                tagPlant.TagName = "TREND-TAG";
                OdtTrTagDef[] definitions;

                Assert.Equal(0UL, new OdbhOpecon().OdTrTagDef(tagPlant, out definitions));
                Assert.Equal(2, definitions.Length);
                Assert.Equal("FCS0101", definitions[0].RefStnName);
                Assert.Equal(2, definitions[0].GroupNo);
                Assert.Equal("PV", definitions[0].ItemName);
                Assert.Equal(10u, definitions[0].GatherPeriod);
                Assert.Equal("TREND-TAG", definitions[1].TagName);
                Assert.Equal("SV", definitions[1].ItemName);
                Assert.Equal(6, definitions[1].OwnBlockNo);
                Assert.Equal(60u, definitions[1].GatherPeriod);
            }
            finally
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CommonKey))
                {
                    if (previousTop == null)
                    {
                        key.DeleteValue("TOP", false);
                    }
                    else
                    {
                        key.SetValue("TOP", previousTop);
                    }
                }
                Directory.Delete(top, true);
            }
        }
    }
}
