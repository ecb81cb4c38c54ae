/*
 * Runs the Chx engineering-database wrappers against files written into a temporary
 * EngineeringProject and checks their uint return codes, where 0 is success and any other value is
 * failure. Most tests call a wrapper once before and once after the file it reads exists, which
 * shows that the file is read at call time. Wrappers are disposed through using blocks, except in
 * the last test, which disposes them by hand.
 */
using System.IO;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper.BKEFcsMatrixEpa;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeEdtEpa;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda;
using Xunit;

namespace Welbetor.Tests.EngineeringDatabase
{
    /// <summary>
    /// The EngineeringDatabase collection makes xUnit run these tests one at a time with the other
    /// classes in that collection. This matters because state such as the initialized project and
    /// held databases is shared between wrapper objects.
    /// </summary>
    [Collection("EngineeringDatabase")]
    public class ChronusWrapperTests
    {
        [Fact]
        public void FcsDatabaseOpensAnExistingFile()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (ChxCBKEEdaFcsDatabase database = new ChxCBKEEdaFcsDatabase())
            {
                string custom = Path.Combine(project.Station, "CUSTOM.edf");
                // Opening fails while CUSTOM.edf is absent, and the same path opens once the file
                // is written into the station folder.
                Assert.NotEqual(0u, database.Open(custom));
                project.Write("FCS0101/CUSTOM.edf", "[FIELDS]\n");
                Assert.Equal(0u, database.Open(custom));
            }
        }

        [Fact]
        public void FunctionBlockDatabaseIsHeldUntilClosedOrItsControllerDisposed()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (ChxBKEEdtEpaFBRDBCtrl fbr = new ChxBKEEdtEpaFBRDBCtrl())
            {
                ChxBKEEdtEpaFBRDBCtrl first = new ChxBKEEdtEpaFBRDBCtrl();
                // While first holds FCS0101's function block database, a second controller cannot
                // open it. Disposing first releases the hold just as a close would.
                Assert.Equal(0u, first.OpenFBRDB(project.Folder, "FCS0101"));
                Assert.NotEqual(0u, fbr.OpenFBRDB(project.Folder, "FCS0101"));
                first.Dispose();
                Assert.Equal(0u, fbr.OpenFBRDB(project.Folder, "FCS0101"));
                Assert.Equal(0u, fbr.CloseFBRDB(project.Folder, "FCS0101"));
                // A second close of the same station fails because nothing is held any more.
                Assert.NotEqual(0u, fbr.CloseFBRDB(project.Folder, "FCS0101"));
            }
        }

        [Fact]
        public void RevisionUpFollowsTheProjectAttribute()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (ChxCFileProjectAtr attribute = new ChxCFileProjectAtr())
            {
                // InitProject is called on a separate ChxBKEFilePath, yet attribute sees that
                // project, so the initialized project is shared. IsRevisionUp is false while
                // PJTATTR.edf is absent and true once it holds REVISION_UP=1.
                Assert.Equal(0u, new ChxBKEFilePath().InitProject(project.Folder));
                Assert.False(attribute.IsRevisionUp());
                project.Write("PJTATTR.edf", "[FIELDS]\nREVISION_UP=1\n");
                Assert.True(attribute.IsRevisionUp());
            }
        }

        [Fact]
        public void DrawingSchemaIsReadFromItsFolder()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (ChxCBKEDrawingSchemaAccessor schema = new ChxCBKEDrawingSchemaAccessor())
            {
                // The file name ID01_SUB01.edf carries the two keys that ReadInstData takes. The
                // COLUMNS row is tab-separated, and its fields supply the title Tag and the combo
                // items A and B.
                string folder = Path.GetDirectoryName(project.Write("Common/DRAWSCHEMA/ID01_SUB01.edf", "[FIELDS]\nDEFAULT=1\n[INST]\nINST1\n[COLUMNS]\n0\t1\t0\t16\t100\t0\t0\t0\t\tTag\t1,2\tA,B\n"));
                Assert.Equal(0u, schema.ReadDrawSrcSchema(folder));
                ChxCBKEInstData data;
                Assert.Equal(0u, schema.ReadInstData("ID01", "SUB01", "INST1", out data));
                Assert.True(data.DefaultInf);
                Assert.Equal(new[] { "INST1" }, data.InstAry);
                Assert.Equal("Tag", data.ColDataPtrAry[0].Title);
                Assert.Equal(new[] { "A", "B" }, data.ColDataPtrAry[0].ComboItem);
                // An instance that is not listed under [INST] fails and leaves data with a null
                // InstAry.
                Assert.NotEqual(0u, schema.ReadInstData("ID01", "SUB01", "INST9", out data));
                Assert.Null(data.InstAry);
            }
        }

        [Fact]
        public void MatrixTableNumbersComeFromTheProjectOrTheOpenedStation()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (ChxBKEFcsMatrixEpa matrix = new ChxBKEFcsMatrixEpa())
            using (ChxCBKEEdaFcsDatabase database = new ChxCBKEEdaFcsDatabase())
            {
                // The project-wide MX01 gives tables 3 and 4, and the station's copy gives 7 and
                // 8, so each lookup shows which file it read. MATRIX.txt lists MX01 for the
                // station.
                project.Write("Common/MATRIX/MX01.edf", "[FIELDS]\nBLKSTS_TABLE=3\nSTSCHG_TABLE=4\n");
                project.Write("FCS0101/MATRIX.txt", "MX01\n");
                project.Write("FCS0101/MATRIX/MX01.edf", "[FIELDS]\nBLKSTS_TABLE=7\nSTSCHG_TABLE=8\n");
                // FromFCS reads the station that this database object has opened.
                Assert.Equal(0u, database.Open(project.Folder, "FCS0101"));
                ushort blkSts = 0, stsChg = 0;
                Assert.Equal(0u, matrix.GetTableNumberByMatrixFromPJT("MX01", ref blkSts, ref stsChg));
                Assert.Equal(new ushort[] { 3, 4 }, new[] { blkSts, stsChg });
                Assert.Equal(0u, matrix.GetTableNumberByMatrixFromFCS("MX01", ref blkSts, ref stsChg));
                Assert.Equal(new ushort[] { 7, 8 }, new[] { blkSts, stsChg });
                // MX02 is not known to the station, so the call fails and leaves the ref values at
                // 7 and 8.
                Assert.NotEqual(0u, matrix.GetTableNumberByMatrixFromFCS("MX02", ref blkSts, ref stsChg));
                Assert.Equal(new ushort[] { 7, 8 }, new[] { blkSts, stsChg });
            }
        }

        [Fact]
        public void InstrumentFilesAreReadForAStationAndForTheCurrentProject()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (CBKECSEdaInstWrapper instruments = new CBKECSEdaInstWrapper())
            {
                // Reading for the station fails until INSTRUMENT.tsv exists. The parameterless
                // overload then succeeds for the current project.
                Assert.NotEqual(0u, instruments.ReadFile(project.Folder, "FCS0101"));
                project.Write("FCS0101/INSTRUMENT.tsv", "PID\tPV\tF\n");
                Assert.Equal(0u, instruments.ReadFile(project.Folder, "FCS0101"));
                Assert.Equal(0u, instruments.ReadFile());
            }
        }

        [Fact]
        public void DisposingTwiceReleasesTheNativeObjectsOnce()
        {
            ChxBKEEdaRefCom com = new ChxBKEEdaRefCom();
            ChxBKEFcsMatrixEpa matrix = new ChxBKEFcsMatrixEpa();
            ChxBKEEdaFileMap map = new ChxBKEEdaFileMap();
            ChxBKECHGLock chgLock = new ChxBKECHGLock();
            CBKECSEdaInstWrapper instruments = new CBKECSEdaInstWrapper();
            // Each wrapper is disposed twice, and the second Dispose must not throw.
            for (int i = 0; i < 2; i++)
            {
                com.Dispose();
                matrix.Dispose();
                map.Dispose();
                chgLock.Dispose();
                instruments.Dispose();
            }
            // IsOpen on a disposed wrapper returns false instead of throwing.
            Assert.False(com.IsOpen());
        }
    }
}
