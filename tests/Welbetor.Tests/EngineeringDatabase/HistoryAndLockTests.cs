/*
 * Covers audit history, access checks, logon state and lock release over a temporary project.
 * PutLogAndFile appends a tab-separated record to LOG/FDAHIST.log from the values set on a
 * VPBKEFDAHistLog. It also writes a LOG/CHGHIST.log record whose eighth field names a file holding
 * the changed file's contents. CheckAccessPermission matches rows of ACCESS.tsv, IsLogonSystemView
 * consults LOGON.tsv, and the unlock calls rewrite LOCKS.txt.
 */
using System;
using System.IO;
using System.Linq;
using CENTUMVP.ENG.UTY.HISCVLIB;
using Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.LibBKEFDAHistDB;
using Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkecseda;
using Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper.libBKEFDALogin;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda;
using Xunit;

namespace Welbetor.Tests.EngineeringDatabase
{
    [Collection("EngineeringDatabase")]
    public class HistoryAndLockTests
    {
        [Fact]
        public void PutLogAndFileWritesTheAuditRecordAndTheChangedFile()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (VPBKEFDAHistLog histLog = new VPBKEFDAHistLog())
            using (VPBKEFDADBAccess access = new VPBKEFDADBAccess())
            {
                string changed = project.Write("FCS0101/ELEMENT.tsv", "%%FIC100\tPID\n");
                Assert.Equal(0u, histLog.SetData(1, 70000, "TOOL", "FIC100", "OK", "deleted", true));
                Assert.Equal(0u, access.PutLogAndFile(2, project.Folder, "FCS0101", 0, histLog, changed));
                // Program ID 70000 is stored as 4464, its low 16 bits (70000 − 65536). The user
                // name comes from Environment.UserName, not from SetData, and the record's first
                // field is not compared.
                string[] audit = project.Read("LOG/FDAHIST.log").TrimEnd('\n').Split('\t');
                Assert.Equal(new[] { "2", "FCS0101", Environment.UserName, "1", "4464", "TOOL", "FIC100", "OK", "deleted", changed }, audit.Skip(1).ToArray());
                string[] change = project.Read("LOG/CHGHIST.log").TrimEnd('\n').Split('\t');
                // Index 7 of the change record is a path, and that file holds the contents the
                // changed file had when it was logged.
                Assert.Equal("%%FIC100\tPID\n", File.ReadAllText(change[7]));
            }
        }

        [Fact]
        public void AFailedChangeHistoryWinsOverTheWrittenAuditRecord()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (VPBKEFDAHistLog histLog = new VPBKEFDAHistLog())
            using (VPBKEFDADBAccess access = new VPBKEFDADBAccess())
            {
                Assert.Equal(0u, histLog.SetData(1, 1, "TOOL", "FIC100", "OK", "deleted"));
                // The changed file does not exist, so the change history fails and the call
                // returns nonzero, even though FDAHIST.log has already been written.
                Assert.NotEqual(0u, access.PutLogAndFile(2, project.Folder, null, 0, histLog, Path.Combine(project.Root, "missing.txt")));
                Assert.True(File.Exists(Path.Combine(project.Folder, "LOG", "FDAHIST.log")));
                Assert.False(File.Exists(Path.Combine(project.Folder, "LOG", "CHGHIST.log")));
            }
        }

        [Fact]
        public void AccessPermissionUsesTheLowSixteenBitsOfTheProgramID()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (VPBKEFDADBAccess access = new VPBKEFDADBAccess())
            {
                project.Write("ACCESS.tsv", "*\t4464\t1\n");
                // The ACCESS.tsv row names 4464, the value 70000 becomes once cut to 16 bits. The
                // check passes with 1, the third field of that row, and fails with 2.
                Assert.Equal(0u, access.CheckAccessPermission(1, 70000, 1, 0, project.Folder, null, null));
                Assert.NotEqual(0u, access.CheckAccessPermission(1, 70000, 2, 0, project.Folder, null, null));
            }
        }

        [Fact]
        public void LogonSystemViewIsTrueOnlyForALoggedOnUser()
        {
            using (EngineeringProject project = new EngineeringProject())
            using (ChxBKEFDACertifyManage certify = new ChxBKEFDACertifyManage())
            {
                Assert.Equal(0u, new ChxBKEFilePath().InitProject(project.Folder));
                // Without LOGON.tsv the result is false. Once the file holds the current user
                // name, the result is true, even with a null name argument.
                Assert.False(certify.IsLogonSystemView(1, 1, "TOOL", 1));
                project.Write("LOGON.tsv", Environment.UserName + "\n");
                Assert.True(certify.IsLogonSystemView(1, 1, null, 1));
            }
        }

        [Fact]
        public void UnlockReleasesTheNamedLocksLeftOnTheProject()
        {
            using (EngineeringProject project = new EngineeringProject())
            {
                // The file starts with four locks, two PROJECT and two BACKUP, held by ENG1 and
                // ENG2.
                project.Write("LOCKS.txt", "BACKUP\tENG1\nPROJECT\tENG1\nPROJECT\tENG2\nBACKUP\tENG2\n");
                Assert.Equal(0u, new VPBKEFilePath().InitProject(project.Folder));
                // The VP Unlock removes only PROJECT ENG2. The Chx Unlock below then removes
                // PROJECT ENG1 and BACKUP ENG2, leaving BACKUP ENG1.
                Assert.Equal(0u, new VPBKEEdaLock().Unlock());
                Assert.Equal("BACKUP\tENG1\nPROJECT\tENG1\nBACKUP\tENG2\n", project.Read("LOCKS.txt"));
                using (ChxBKECHGLock chgLock = new ChxBKECHGLock())
                {
                    Assert.Equal(0u, new ChxBKEFilePath().InitProject(project.Folder));
                    Assert.Equal(0u, chgLock.Unlock());
                    Assert.Equal("BACKUP\tENG1\n", project.Read("LOCKS.txt"));
                    project.Write("LOCKS.txt", "PROJECT\tENG1\n");
                    // With only a PROJECT line present, Unlock empties the file yet returns
                    // nonzero.
                    Assert.NotEqual(0u, chgLock.Unlock());
                    Assert.Equal("", project.Read("LOCKS.txt"));
                }
            }
        }

        [Fact]
        public void ProjectUnlockWithoutLocksReturnsTheNotFoundCode()
        {
            // No project is set up in this test, and ProjectUnlock must return exactly 536871179
            // rather than 0.
            Assert.Equal(536871179, new CBKEEdaLockAdpt().ProjectUnlock());
        }
    }
}
