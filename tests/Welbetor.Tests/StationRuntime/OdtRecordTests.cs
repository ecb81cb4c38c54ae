/*
 * Checks the Odt record types from managed code alone. It covers value equality and hashing of
 * records with equal fields, copy behaviour on assignment and the marshalled size of the project
 * record. It also covers the length limits of the name setters and the trace line written when a
 * setter rejects a value.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Wrapper.ODBH;
using Xunit;

namespace Welbetor.Tests.StationRuntime
{
    public class OdtRecordTests
    {
        [Fact]
        public void TagPlantKeepsNamesAndEqualRecordsCompareAndHashAlike()
        {
            OdtTagPlant a = new OdtTagPlant();
            a.PlantName = "FCS0101";
            a.TagName = "FIC100";
            OdtTagPlant b = new OdtTagPlant();
            b.PlantName = "FCS0101";
            b.TagName = "FIC100";

            Assert.Equal("FIC100", a.TagName);
            // == compares fields, not references: two separately built records with the same plant
            // and tag are equal until one tag changes.
            Assert.True(a == b);
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            b.TagName = "FIC200";
            Assert.True(a != b);
        }

        [Fact]
        public void TagInfRecordsWithEqualTextCompareAndHashAlike()
        {
            OdtTagInf a = new OdtTagInf();
            a.TagName = "FIC100";
            a.TagCmnt = "FEED FLOW";
            OdtTagInf b = new OdtTagInf();
            b.TagName = "FIC100";
            b.TagCmnt = "FEED FLOW";

            Assert.True(a == b);
            Assert.True(a.Equals(b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
        }

        [Fact]
        public void SettingTheNameOfACopiedTagListLeavesTheOriginal()
        {
            OdtTagList original = new OdtTagList();
            original.TagName = "FIC100";
            // The assertion below holds only if assignment copies the record, as it does for a
            // struct.
            OdtTagList copy = original;
            copy.TagName = "FIC200";

            Assert.Equal("FIC100", original.TagName);
        }

        [Fact]
        public void ProjectRecordMarshalsToTheNativeSize()
        {
            // ProjectInfHandle frees the native project record as 256 bytes.
            Assert.Equal(256, Marshal.SizeOf(typeof(OdtProjectInf)));
        }

        [Fact]
        public void NameSettersAcceptTheLimitAndRejectLongerOrNullKeepingTheOldValue()
        {
            OdtTagPlant tagPlant = new OdtTagPlant();
            // The tag limit is 16 characters and the plant limit is 8. One more character, or
            // null, throws ArgumentException and leaves the previous value in place.
            tagPlant.TagName = new string('T', 16);
            tagPlant.PlantName = new string('P', 8);
            Assert.Throws<ArgumentException>(() => tagPlant.TagName = new string('T', 17));
            Assert.Throws<ArgumentException>(() => tagPlant.TagName = null);
            Assert.Throws<ArgumentException>(() => tagPlant.PlantName = new string('P', 9));
            Assert.Equal(new string('T', 16), tagPlant.TagName);
            Assert.Equal(new string('P', 8), tagPlant.PlantName);

            OdtNames names = new OdtNames();
            // OdtNames.Name has the same 8-character limit, so "ABCDEFGH" fits and nine characters
            // do not.
            names.Name = "ABCDEFGH";
            Assert.Throws<ArgumentException>(() => names.Name = "ABCDEFGHI");
            Assert.Throws<ArgumentException>(() => names.Name = null);
            Assert.Equal("ABCDEFGH", names.Name);
        }

        [Fact]
        public void RejectedNameIsLoggedWithSourceAndMessage()
        {
            StringBuilder log = new StringBuilder();
            TextWriterTraceListener listener = new TextWriterTraceListener(new System.IO.StringWriter(log));
            // Trace listeners are global, so this one is removed in finally to keep other tests
            // from writing into this log. Flush pushes buffered text into the StringBuilder before
            // it is read.
            Trace.Listeners.Add(listener);
            try
            {
                OdtNames names = new OdtNames();
                Assert.Throws<ArgumentException>(() => names.Name = "TOO-LONG-NAME");
                listener.Flush();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            // The expected line carries a numeric code, the type and setter name, and the message
            // text.
            Assert.Contains("1001000120100007 OdtNames.set_Name: The length of ItemName is inaccurate.", log.ToString());
        }
    }
}
