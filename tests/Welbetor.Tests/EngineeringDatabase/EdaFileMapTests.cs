/*
 * Checks the file map wrappers of both families. After InitProject, CheckInitialized maps the
 * project's EDA.map into memory and GetMapAddress gives the mapped bytes. ConvFileAddr turns a
 * pointer back into a file offset. Changed ranges are registered with AddModifyList, and then
 * CommitAll writes them back or Rollback restores them.
 */
using System;
using System.Runtime.InteropServices;
using Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda;
using Xunit;

namespace Welbetor.Tests.EngineeringDatabase
{
    [Collection("EngineeringDatabase")]
    public class EdaFileMapTests
    {
        [Fact]
        public void VPFileMapCommitsModifiedBytesToTheFile()
        {
            using (EngineeringProject project = new EngineeringProject())
            {
                project.Write("EDA.map", "EDA-abcd");
                Assert.Equal(0u, new VPBKEFilePath().InitProject(project.Folder));
                VPBKEEdaFileMap map = new VPBKEEdaFileMap();
                // CheckInitialized(false) returns nonzero here, while the call with the default
                // argument maps the file.
                Assert.NotEqual(0u, map.CheckInitialized(false));
                Assert.Equal(0u, map.CheckInitialized());
                IntPtr address = map.GetMapAddress();
                Marshal.WriteByte(address, 4, (byte)'X');
                // Adding 4 to an IntPtr addresses the fifth byte, the 'a' of EDA-abcd, so the file
                // offset is 4.
                IntPtr offset = map.ConvFileAddr(address + 4);
                Assert.Equal(new IntPtr(4), offset);
                // The registered range is the one byte at offset 4, and after CommitAll and Close
                // the file reads EDA-Xbcd.
                Assert.Equal(0u, map.AddModifyList(offset, 1));
                Assert.Equal(0u, map.CommitAll());
                map.Close();
                Assert.Equal("EDA-Xbcd", project.Read("EDA.map"));
            }
        }

        [Fact]
        public void ChxFileMapReadsTheWholeMapAddressAndRollsBack()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (ChxBKEEdaFileMap map = new ChxBKEEdaFileMap())
            {
                project.Write("EDA.map", "EDA-abcd");
                Assert.Equal(0u, new ChxBKEFilePath().InitProject(project.Folder));
                Assert.Equal(0u, map.CheckInitialized(true));
                IntPtr address = map.GetMapAddress();
                // The whole file is mapped from offset 0, so the first byte is 'E'.
                Assert.Equal((byte)'E', Marshal.ReadByte(address));
                Marshal.WriteByte(address, 5, (byte)'Y');
                IntPtr offset = map.ConvFileAddr(address + 5);
                Assert.Equal(new IntPtr(5), offset);
                // A zero pointer converts to a zero offset.
                Assert.Equal(IntPtr.Zero, map.ConvFileAddr(IntPtr.Zero));
                Assert.Equal(0u, map.AddModifyList(offset, 1));
                // Rollback puts the original 'b' back in memory. The later CommitAll then writes
                // the unchanged byte, so the file stays EDA-abcd.
                Assert.Equal(0u, map.Rollback());
                Assert.Equal((byte)'b', Marshal.ReadByte(address, 5));
                Assert.Equal(0u, map.CommitAll());
                map.Close();
                Assert.Equal("EDA-abcd", project.Read("EDA.map"));
            }
        }
    }
}
