/*
 * Covers the VP reference wrappers and their Chx counterparts over a temporary project. The tests
 * open databases and tables, delete inside transactions that reach the files only on commit, check
 * exclusive opens, and check the plant hierarchy. Results are uint codes with 0 for success, and
 * the tests read files on disk to see what a commit or a rollback actually wrote.
 */
using System.IO;
using Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda;
using Xunit;

namespace Welbetor.Tests.EngineeringDatabase
{
    /// <summary>
    /// Sharing the EngineeringDatabase collection keeps these tests from running in parallel with
    /// the other database tests.
    /// </summary>
    [Collection("EngineeringDatabase")]
    public class EdaDatabaseTests
    {
        [Fact]
        public void RefFcsElementDeleteIsUndoneByRollbackAndWrittenByCommit()
        {
            using (EngineeringProject project = new EngineeringProject())
            {
                // ELEMENT.tsv holds one tab-separated row per element, so a committed delete
                // should leave exactly one row.
                string elements = project.Write("FCS0101/ELEMENT.tsv", "%%FIC100\tPID\n%%FIC200\tPID\n");
                VPBKEEdaRefFCS fcs = new VPBKEEdaRefFCS();
                Assert.Equal(0u, fcs.DbOpen(project.Station));
                Assert.Equal(0u, fcs.ElemTblOpen());
                Assert.Equal(0u, fcs.BeginTrans());
                // The delete after BeginTrans is pending until the transaction ends. Rollback
                // discards it, and the file keeps both lines.
                Assert.Equal(0u, fcs.ElemTblDel("%%FIC100"));
                Assert.Equal(0u, fcs.Rollback());
                Assert.Equal(2, File.ReadAllLines(elements).Length);
                // Even without a fresh BeginTrans, this delete is written to the file by
                // CommitTrans.
                Assert.Equal(0u, fcs.ElemTblDel("%%FIC100"));
                Assert.Equal(0u, fcs.CommitTrans());
                Assert.Equal(new[] { "%%FIC200\tPID" }, File.ReadAllLines(elements));
                // Deleting the already removed element returns ERR_COM_NO_INFO instead of 0.
                Assert.Equal(VPBKEEdaRefCom.ERR_COM_NO_INFO, fcs.ElemTblDel("%%FIC100"));
                Assert.Equal(0u, fcs.ElemTblClose());
                fcs.DbClose();
                Assert.False(fcs.IsOpen());
            }
        }

        [Fact]
        public void RefTagDeleteRemovesTheTagFileOnCommit()
        {
            using (EngineeringProject project = new EngineeringProject())
            {
                // The tag file sits under the station's FUNCTION_BLOCK/DR0001 folder, and
                // TagTblDel is given only the station name and the tag name.
                string tag = project.Write("FCS0101/FUNCTION_BLOCK/DR0001/FIC200.edf", "[FIELDS]\nTYPE=PID\n");
                VPBKEEdaRefTag tags = new VPBKEEdaRefTag();
                Assert.Equal(0u, tags.DbOpen(project.Folder, false, false));
                Assert.Equal(0u, tags.TagTblOpen());
                // No BeginTrans is called, yet the file survives the delete until CommitTrans
                // removes it.
                Assert.Equal(0u, tags.TagTblDel("FCS0101", "FIC200"));
                Assert.True(File.Exists(tag));
                Assert.Equal(0u, tags.CommitTrans());
                Assert.False(File.Exists(tag));
                Assert.Equal(0u, tags.TagTblClose());
                tags.DbClose();
            }
        }

        [Fact]
        public void RefComOpensTablesOfTheUnitFileAndKeepsAnExclusiveOpenToItself()
        {
            using (EngineeringProject project = new EngineeringProject())
            {
                project.Write("LABEL.tsv", "1\tRUN\n");
                project.Write("UNIT.tsv", "1\tkPa\n");
                VPBKEEdaRefCom com = new VPBKEEdaRefCom();
                // While this object holds the database open with the true flag, another object's
                // DbOpen on the same folder fails. After DbClose, a fresh object opens the folder
                // again.
                Assert.Equal(0u, com.DbOpen(project.Folder, true));
                Assert.True(com.IsOpen());
                Assert.NotEqual(0u, new VPBKEEdaRefCom().DbOpen(project.Folder));
                Assert.Equal(0u, com.LabelTblOpen());
                Assert.NotEqual(0u, com.LabelTblOpen());
                Assert.Equal(0u, com.UnitTblOpen(true, true));
                Assert.Equal(0u, com.BeginTrans());
                Assert.Equal(0u, com.CommitTrans());
                Assert.Equal(0u, com.LabelTblClose());
                Assert.NotEqual(0u, com.LabelTblClose());
                Assert.Equal(0u, com.UnitTblClose());
                com.DbClose();
                Assert.False(com.IsOpen());
                Assert.Equal(0u, new VPBKEEdaRefCom().DbOpen(project.Folder));
            }
        }

        [Fact]
        public void ChxRefComOpensTheUserGroupTableAndClosesTheDatabase()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (ChxBKEEdaRefCom com = new ChxBKEEdaRefCom())
            {
                Assert.Equal(0u, com.DbOpen(project.Folder, false, true));
                Assert.True(com.IsOpen());
                // UserGroupTblOpen fails until USERGROUP.tsv exists in the project folder.
                Assert.NotEqual(0u, com.UserGroupTblOpen());
                project.Write("USERGROUP.tsv", "1\tOPERATOR\n");
                Assert.Equal(0u, com.UserGroupTblOpen());
                Assert.Equal(0u, com.UserGroupTblClose());
                com.DbClose();
                Assert.False(com.IsOpen());
            }
        }

        [Fact]
        public void PlantClassOpensAProjectHierarchyWhoseParentsAreAllPlants()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (ChxBKEEdaPlantClass chx = new ChxBKEEdaPlantClass())
            {
                // The two writes differ only in AREA1's second field. Here it is 9, naming no row,
                // so both wrappers fail to open. Rewritten to 1, it points at PLANT1's row, and
                // both wrappers open.
                project.Write("PLANT.tsv", "1\t0\tPLANT1\t1\n2\t9\tAREA1\t2\n");
                VPBKEEdaPlantClass plant = new VPBKEEdaPlantClass();
                Assert.NotEqual(0u, plant.Open(project.Folder, 0));
                Assert.NotEqual(0u, chx.Open(project.Folder, 0));
                project.Write("PLANT.tsv", "1\t0\tPLANT1\t1\n2\t1\tAREA1\t2\n");
                Assert.Equal(0u, plant.Open(project.Folder, 0));
                Assert.Equal(0u, plant.Close());
                // A second close of the plant class fails.
                Assert.NotEqual(0u, plant.Close());
                Assert.Equal(0u, chx.Open(project.Folder, 0));
                Assert.Equal(0u, chx.Close());
            }
        }
    }
}
