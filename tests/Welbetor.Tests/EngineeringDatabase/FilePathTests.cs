/*
 * Checks the path getters of VPBKEFilePath after InitProject. Station paths land in the station's
 * BCVO folder, and project-wide definitions land in Common/SYSTEM. Each getter returns its path
 * through a ref string and gives 0 on success. An unknown station makes the getter fail and leaves
 * the ref argument as it was.
 */
using System.IO;
using Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda;
using Xunit;

namespace Welbetor.Tests.EngineeringDatabase
{
    [Collection("EngineeringDatabase")]
    public class FilePathTests
    {
        [Fact]
        public void GettersResolveInsideTheInitializedProject()
        {
            using (EngineeringProject project = new EngineeringProject())
            {
                VPBKEFilePath filePath = new VPBKEFilePath();
                string path = null;
                Assert.Equal(0u, filePath.InitProject(project.Folder));
                // FCS0101 is the station that EngineeringProject creates and lists in
                // STATIONS.txt. FCS9999, used in the next test, is neither.
                Assert.Equal(0u, filePath.GetBCVOConfigurationFilePath("FCS0101", ref path));
                Assert.Equal(Path.Combine(project.Station, "BCVO", "BCVOFOLDERCONFIGURATION"), path);
                Assert.Equal(0u, filePath.GetBCVOLoadFilePath("FCS0101", ref path));
                Assert.Equal(Path.Combine(project.Station, "BCVO", "BCVOFOLDERLOAD"), path);
                // The getters without a station resolve against the project folder only.
                Assert.Equal(0u, filePath.GetEngUnitEdfFilePath(ref path));
                Assert.Equal(Path.Combine(project.Folder, "Common", "SYSTEM", "SYUNTEDF.edf"), path);
                Assert.Equal(0u, filePath.GetInstLabelEdfFilePath(ref path));
                Assert.Equal(Path.Combine(project.Folder, "Common", "SYSTEM", "SYSWT.edf"), path);
                Assert.Equal(0u, filePath.GetCustomPlantEdfFilePath(ref path));
                Assert.Equal(Path.Combine(project.Folder, "Common", "SYSTEM", "SYPLTEDF.edf"), path);
            }
        }

        [Fact]
        public void FailedLookupLeavesThePathAsItWas()
        {
            using (EngineeringProject project = new EngineeringProject())
            {
                VPBKEFilePath filePath = new VPBKEFilePath();
                string path = "unchanged";
                Assert.Equal(0u, filePath.InitProject(project.Folder));
                // Because the path keeps its old value on failure, a caller has to check the
                // return code rather than the string.
                Assert.NotEqual(0u, filePath.GetBCVOLoadFilePath("FCS9999", ref path));
                Assert.Equal("unchanged", path);
            }
        }
    }
}
