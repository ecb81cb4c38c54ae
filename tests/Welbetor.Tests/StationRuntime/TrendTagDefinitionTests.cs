/*
 * Reads trend tag definitions through OdbhOpecon.OdTrTagDef from a TRENDTAG.tsv file written into
 * the shared cross-reference project folder. The fixture supplies the folder, and each test writes
 * its file and queries by plant and tag name. The file is deleted in finally so the next test in
 * the collection does not see it.
 */
using System.IO;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH;
using Welbetor.Tests.CrossReference;
using Xunit;

namespace Welbetor.Tests.StationRuntime
{
    /// <summary>Runs in the cross-reference collection, whose project is the installation root (TOP).</summary>
    [Collection("CrossReference")]
    public class TrendTagDefinitionTests
    {
        /// <summary>
        /// The collection's shared fixture, which xUnit injects through the constructor.
        /// </summary>
        private readonly CrossReferenceProject project;

        public TrendTagDefinitionTests(CrossReferenceProject project)
        {
            this.project = project;
        }

        [Fact]
        public void TrendTagDefinitionsOfATagAreReadFromItsProjectFolder()
        {
            string file = Path.Combine(project.ProjectPath, "TRENDTAG.tsv");
            // Tab-separated columns follow the # line. Only the two TREND-TAG rows are expected
            // back, in file order; the # line and the OTHER-TAG row are not.
            File.WriteAllText(file,
                "# refStation refBlock ownBlock group pen tag item array1 array2 period type\r\n"
                + "FCS0101\t3\t4\t2\t1\tTREND-TAG\tPV\t0\t0\t10\t1\r\n"
                + "FCS0101\t3\t4\t2\t2\tOTHER-TAG\tPV\t0\t0\t10\t1\r\n"
                + "FCS0102\t5\t6\t7\t3\tTREND-TAG\tSV\t1\t2\t60\t0\r\n");
            try
            {
                OdtTagPlant tagPlant = new OdtTagPlant();
                tagPlant.PlantName = CrossReferenceProject.Name;
                tagPlant.TagName = "TREND-TAG";
                OdtTrTagDef[] definitions;

                Assert.Equal(0UL, new OdbhOpecon().OdTrTagDef(tagPlant, out definitions));
                Assert.Equal(2, definitions.Length);
                Assert.Equal("FCS0101", definitions[0].RefStnName);
                // Columns map to fields by position: group 2 becomes GroupNo and period 10 becomes
                // GatherPeriod. In the second row, ownBlock 6 becomes OwnBlockNo.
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
                File.Delete(file);
            }
        }

        [Fact]
        public void TrendTagDefinitionsReadTwiceCompareEqual()
        {
            string file = Path.Combine(project.ProjectPath, "TRENDTAG.tsv");
            File.WriteAllText(file, "FCS0101\t3\t4\t2\t1\tTREND-TAG\tPV\t0\t0\t10\t1\r\n");
            try
            {
                OdtTagPlant tagPlant = new OdtTagPlant();
                tagPlant.PlantName = CrossReferenceProject.Name;
                tagPlant.TagName = "TREND-TAG";
                OdtTrTagDef[] first;
                OdtTrTagDef[] second;

                Assert.Equal(0UL, new OdbhOpecon().OdTrTagDef(tagPlant, out first));
                Assert.Equal(0UL, new OdbhOpecon().OdTrTagDef(tagPlant, out second));
                // Two separate reads of the same row produce records that compare equal by value
                // and hash alike.
                Assert.True(first[0] == second[0]);
                Assert.Equal(first[0].GetHashCode(), second[0].GetHashCode());
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
