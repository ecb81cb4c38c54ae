/*
 * Builds a throwaway engineering project folder, then runs the engineering-database wrapper
 * classes against it through open, table, transaction, map, path, drawing, log, lock and schema
 * calls, printing what each returns. MakeProject must run first, because every later call reads
 * the files it writes. Several checks (row counts, file existence, the EDA.map text, a mapped
 * byte) compare state before and after a call. Most statuses go through Show, which prints a uint
 * as eight hex digits; other results are printed directly. Main returns 0 once every step has run;
 * an exception from any step ends the run instead.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using CENTUMVP.ENG.UTY.HISCVLIB;
using Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.LibBKEFDAHistDB;
using Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkecseda;
using Welbetor.IA.iPCS.CENTUMVP.UGS.ENG.CSWrapper.libbkeeda;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper.BKEFcsMatrixEpa;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper.libBKEFDALogin;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeEdtEpa;
using Welbetor.IA.iPCS.ChronusENG.CSWrapper.libbkeeda;

namespace EngineeringDatabaseExample
{
    /// <summary>
    /// Makes a small engineering project folder (first argument, default a temporary folder) and
    /// calls each job of the engineering-database wrappers (parts 004, 010, 011) on it; the
    /// header/footer drawing is saved as hf.png in that folder.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // GetFullPath resolves a relative argument against the current directory. With no
            // argument the project goes to <temp>/EngineeringDatabaseExample/PJT0001. MakeProject
            // deletes whatever folder this names, contents included.
            string pjt = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "EngineeringDatabaseExample", "PJT0001"));
            // FCS0101 is the only station MakeProject lists in STATIONS.txt, and the station-level
            // calls below use this folder.
            string fcs = Path.Combine(pjt, "FCS0101");
            // Must run before any wrapper call, since every call below reads the files it writes.
            MakeProject(pjt);
            Console.WriteLine("project folder: {0}", pjt);

            // 010: unit file, FCS file and tag file: open, tables, transactions, close.
            VPBKEEdaRefCom refCom = new VPBKEEdaRefCom();
            // This instance keeps the project open through the table and transaction calls below;
            // DbClose and Dispose at the end release it.
            Show("010 RefCom.DbOpen", refCom.DbOpen(pjt, true));
            // A second, separate instance opens the same project while refCom still has it open,
            // so the printed status shows how a concurrent open is answered.
            Show("010 RefCom.DbOpen again (second, exclusive held)", new VPBKEEdaRefCom().DbOpen(pjt));
            Console.WriteLine("010 RefCom.IsOpen: {0}", refCom.IsOpen());
            Show("010 RefCom.LabelTblOpen", refCom.LabelTblOpen());
            Show("010 RefCom.UnitTblOpen", refCom.UnitTblOpen(true, true));
            // Begin, commit and rollback run back to back with no table edit between them, and the
            // rollback follows the commit with no new BeginTrans.
            Show("010 RefCom.BeginTrans", refCom.BeginTrans());
            Show("010 RefCom.CommitTrans", refCom.CommitTrans());
            Show("010 RefCom.Rollback", refCom.Rollback());
            Show("010 RefCom.LabelTblClose", refCom.LabelTblClose());
            Show("010 RefCom.UnitTblClose", refCom.UnitTblClose());
            refCom.DbClose();
            // Printed again after DbClose so it can be compared with the IsOpen print above.
            Console.WriteLine("010 RefCom.IsOpen after DbClose: {0}", refCom.IsOpen());
            refCom.Dispose();

            VPBKEEdaRefFCS refFcs = new VPBKEEdaRefFCS();
            Show("010 RefFCS.DbOpen", refFcs.DbOpen(fcs));
            Show("010 RefFCS.ElemTblOpen", refFcs.ElemTblOpen());
            Show("010 RefFCS.BeginTrans", refFcs.BeginTrans());
            // ELEMENT.tsv starts with two rows, %%FIC100 and %%FIC200. This delete is rolled back
            // and the rows counted; the same delete is then committed and counted again. The two
            // counts show whether rollback kept the row and commit removed it.
            Show("010 RefFCS.ElemTblDel(%%FIC100)", refFcs.ElemTblDel("%%FIC100"));
            Show("010 RefFCS.Rollback", refFcs.Rollback());
            Console.WriteLine("010   ELEMENT.tsv rows after rollback: {0}", Rows(Path.Combine(fcs, "ELEMENT.tsv")));
            Show("010 RefFCS.ElemTblDel(%%FIC100)", refFcs.ElemTblDel("%%FIC100"));
            Show("010 RefFCS.CommitTrans", refFcs.CommitTrans());
            Console.WriteLine("010   ELEMENT.tsv rows after commit: {0}", Rows(Path.Combine(fcs, "ELEMENT.tsv")));
            // %%NONE is not in ELEMENT.tsv, so this shows the status for deleting an element that
            // is absent.
            Show("010 RefFCS.ElemTblDel(%%NONE)", refFcs.ElemTblDel("%%NONE"));
            Show("010 RefFCS.ElemTblClose", refFcs.ElemTblClose());
            refFcs.DbClose();

            VPBKEEdaRefTag refTag = new VPBKEEdaRefTag();
            // The tag delete is committed with no BeginTrans before it. The existence check on
            // FIC200.edf, which MakeProject created, shows whether the commit removed the tag's
            // file.
            Show("010 RefTag.DbOpen", refTag.DbOpen(pjt, false, false));
            Show("010 RefTag.TagTblOpen", refTag.TagTblOpen());
            Show("010 RefTag.TagTblDel(FCS0101, FIC200)", refTag.TagTblDel("FCS0101", "FIC200"));
            Show("010 RefTag.CommitTrans", refTag.CommitTrans());
            Console.WriteLine("010   FIC200.edf exists after commit: {0}", File.Exists(Path.Combine(fcs, "FUNCTION_BLOCK", "DR0001", "FIC200.edf")));
            Show("010 RefTag.TagTblClose", refTag.TagTblClose());
            refTag.DbClose();

            // 010 / 011: plant hierarchy.
            VPBKEEdaPlantClass plant = new VPBKEEdaPlantClass();
            // Both plant classes open the same project with the same second argument; PLANT.tsv
            // holds two rows for them.
            Show("010 PlantClass.Open", plant.Open(pjt, 0));
            Show("010 PlantClass.Close", plant.Close());
            using (ChxBKEEdaPlantClass chxPlant = new ChxBKEEdaPlantClass())
            {
                Show("011 PlantClass.Open", chxPlant.Open(pjt, 0));
                Show("011 PlantClass.Close", chxPlant.Close());
            }

            // 010 / 011: mapped file.
            VPBKEEdaFileMap map = new VPBKEEdaFileMap();
            // CheckInitialized runs first with false and then with its default argument, before
            // the map address is used.
            Show("010 FileMap.CheckInitialized(false)", map.CheckInitialized(false));
            Show("010 FileMap.CheckInitialized", map.CheckInitialized());
            // The program writes straight into mapped memory. Byte 4 becomes 'X', its address is
            // turned into a file offset, and that one-byte range is registered with AddModifyList
            // before CommitAll. Printing EDA.map afterwards, which MakeProject wrote as twelve
            // characters, shows whether the change reached the file.
            IntPtr address = map.GetMapAddress();
            Marshal.WriteByte(address, 4, (byte)'X');
            IntPtr offset = map.ConvFileAddr(address + 4);
            Console.WriteLine("010 FileMap.ConvFileAddr(map + 4): {0}", offset);
            Show("010 FileMap.AddModifyList", map.AddModifyList(offset, 1));
            Show("010 FileMap.CommitAll", map.CommitAll());
            Console.WriteLine("010   EDA.map after commit: {0}", File.ReadAllText(Path.Combine(pjt, "EDA.map")));
            map.Close();
            // Repeats the write with 'Y' at byte 5 but rolls back instead. Reading byte 5 again
            // shows what the rollback left there; CommitAll then runs after the rollback.
            using (ChxBKEEdaFileMap chxMap = new ChxBKEEdaFileMap())
            {
                Show("011 FileMap.CheckInitialized", chxMap.CheckInitialized(true));
                IntPtr chxAddress = chxMap.GetMapAddress();
                Marshal.WriteByte(chxAddress, 5, (byte)'Y');
                IntPtr chxOffset = chxMap.ConvFileAddr(chxAddress + 5);
                Console.WriteLine("011 FileMap.ConvFileAddr(map + 5): {0}", chxOffset);
                Show("011 FileMap.AddModifyList", chxMap.AddModifyList(chxOffset, 1));
                Show("011 FileMap.Rollback", chxMap.Rollback());
                Console.WriteLine("011   byte 5 after rollback: {0}", (char)Marshal.ReadByte(chxAddress, 5));
                Show("011 FileMap.CommitAll", chxMap.CommitAll());
                chxMap.Close();
            }

            // 010: file paths.
            VPBKEFilePath filePath = new VPBKEFilePath();
            // path is passed by ref to each getter and overwritten each time, so each print shows
            // only the latest result.
            string path = null;
            Show("010 FilePath.InitProject", filePath.InitProject(pjt));
            Show("010 FilePath.GetBCVOConfigurationFilePath", filePath.GetBCVOConfigurationFilePath("FCS0101", ref path));
            Console.WriteLine("010   {0}", path);
            Show("010 FilePath.GetBCVOLoadFilePath", filePath.GetBCVOLoadFilePath("FCS0101", ref path));
            Console.WriteLine("010   {0}", path);
            Show("010 FilePath.GetEngUnitEdfFilePath", filePath.GetEngUnitEdfFilePath(ref path));
            Console.WriteLine("010   {0}", path);
            Show("010 FilePath.GetInstLabelEdfFilePath", filePath.GetInstLabelEdfFilePath(ref path));
            Console.WriteLine("010   {0}", path);
            Show("010 FilePath.GetCustomPlantEdfFilePath", filePath.GetCustomPlantEdfFilePath(ref path));
            Console.WriteLine("010   {0}", path);
            // FCS9999 is not in STATIONS.txt, so this shows the status for an unknown station; its
            // path is not printed.
            Show("010 FilePath.GetBCVOLoadFilePath(FCS9999)", filePath.GetBCVOLoadFilePath("FCS9999", ref path));
            using (ChxBKEFilePath chxFilePath = new ChxBKEFilePath())
            {
                Show("011 FilePath.InitProject", chxFilePath.InitProject(pjt));
            }

            // 010: print header, footer and border onto a bitmap.
            VPBKEEdaHFDrawing hf = VPBKEEdaHFDrawing.GetInstance();
            // The HFINFO.edf that MakeProject wrote sets header height 20, footer height 15,
            // DATA_AREA_BORDER=1 and COMPATIBLE=0, so the next print can be checked against those
            // values.
            Console.WriteLine("010 HFDrawing.LoadHFInfo: {0}", hf.LoadHFInfo(pjt));
            Console.WriteLine("010 HFDrawing heights header/footer: {0}/{1}, compatible: {2}, border: {3}", hf.GetHeaderHeight(false), hf.GetFooterHeight(false), hf.IsCompatibleMode(), hf.IsDataAreaBorder());
            // HFINFO.edf has one $(...) field for each of the eleven values set here, from
            // $(PROJECT) to $(PAGE).
            hf.SetProjectName("PJT0001");
            hf.SetProjectComment("Example plant");
            hf.SetStationName("FCS0101");
            hf.SetSheetName("DR0001");
            hf.SetSectionTitle("Control drawing");
            hf.SetComment("Printed by the example");
            hf.SetFileName("DR0001.edf");
            hf.SetFileLastSave("2026/12/01 10:00");
            hf.SetPrintDate(new DateTime(2026, 12, 14, 9, 30, 0));
            hf.SetFrontingPageNo("A-");
            hf.SetPageNo(3);
            string png = Path.Combine(pjt, "hf.png");
            // 600 by 420 pixels; at the 72 dpi set below that is also 600 by 420 points.
            using (Bitmap bitmap = new Bitmap(600, 420))
            {
                // Page units in points, as on a printed page, on a 72-dpi bitmap so that a point is
                // a pixel: libgdiplus neither transforms points between page units (the border
                // drawing does) nor applies the page unit to where a text is laid out.
                bitmap.SetResolution(72f, 72f);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                using (Font font = new Font(FontFamily.GenericSansSerif, 8f, GraphicsUnit.Point))
                {
                    // Every coordinate below is in points, so with one point per pixel each one is
                    // also a pixel position.
                    graphics.PageUnit = GraphicsUnit.Point;
                    graphics.Clear(Color.White);
                    // The three areas stack with 15-point margins: the header spans 15..75, the
                    // border 82..337 and the footer 345..405. Each is 570 wide from x 15, which
                    // leaves 15 points on the right of 600, and 405 leaves 15 at the bottom of
                    // 420.
                    Console.WriteLine("010 HFDrawing.DrawGraphicsHeaderArea: {0}", hf.DrawGraphicsHeaderArea(graphics, font, 15, 15, 570, 60, false));
                    Console.WriteLine("010 HFDrawing.DrawGraphicsDataAreaBorder: {0}", hf.DrawGraphicsDataAreaBorder(graphics, 15, 82, 570, 255));
                    Console.WriteLine("010 HFDrawing.DrawGraphicsFooterArea: {0}", hf.DrawGraphicsFooterArea(graphics, font, 15, 345, 570, 60, false));
                }
                // Saved after the Graphics object is disposed, so all three drawings are in the
                // bitmap.
                bitmap.Save(png, ImageFormat.Png);
            }
            Console.WriteLine("010   saved {0}", png);

            // 010 / 011: audit trail, change history, permission, logon.
            using (VPBKEFDAHistLog histLog = new VPBKEFDAHistLog())
            using (VPBKEFDADBAccess access = new VPBKEFDADBAccess())
            {
                // The history record is filled first and then handed, with ELEMENT.tsv, to
                // PutLogAndFile.
                Show("010 FDAHistLog.SetData", histLog.SetData(1, 70000, "EXAMPLE", "FIC100", "OK", "tag deleted", true));
                Show("010 FDADBAccess.PutLogAndFile", access.PutLogAndFile(1, pjt, "FCS0101", 0, histLog, Path.Combine(fcs, "ELEMENT.tsv")));
                // MakeProject creates no LOG folder, so these two reads throw unless PutLogAndFile
                // wrote both logs.
                Console.WriteLine("010   FDAHIST.log: {0}", File.ReadAllText(Path.Combine(pjt, "LOG", "FDAHIST.log")).Trim());
                Console.WriteLine("010   CHGHIST.log: {0}", File.ReadAllText(Path.Combine(pjt, "LOG", "CHGHIST.log")).Trim());
                // ACCESS.tsv holds one row of *, 4464 and 1. The two calls differ only in their
                // third argument, 1 then 2, so one matches that row's last value and one does not.
                Show("010 FDADBAccess.CheckAccessPermission(4464, 1)", access.CheckAccessPermission(1, 4464, 1, 0, pjt, "FCS0101", null));
                Show("010 FDADBAccess.CheckAccessPermission(4464, 2)", access.CheckAccessPermission(1, 4464, 2, 0, pjt, "FCS0101", null));
                // DisConnect is static and runs before the using blocks dispose histLog and
                // access.
                VPBKEFDADBAccess.DisConnect();
            }
            using (ChxBKEFDACertifyManage certify = new ChxBKEFDACertifyManage())
            {
                // LOGON.tsv holds the name from Environment.UserName, the user running this
                // program.
                Console.WriteLine("011 FDACertifyManage.IsLogonSystemView: {0}", certify.IsLogonSystemView(1, 1, "EXAMPLE", 1));
            }

            // 010 / 011 / 004: locks.
            Show("010 EdaLock.Unlock", new VPBKEEdaLock().Unlock());
            // Unlock is called twice on the same object, so the second status shows what a repeat
            // unlock returns.
            using (ChxBKECHGLock chgLock = new ChxBKECHGLock())
            {
                Show("011 CHGLock.Unlock", chgLock.Unlock());
                Show("011 CHGLock.Unlock again", chgLock.Unlock());
            }
            // This status is printed in hex directly rather than through Show.
            Console.WriteLine("004 EdaLockAdpt.ProjectUnlock: 0x{0:X8}", new CBKEEdaLockAdpt().ProjectUnlock());

            // 011: FCS database, function-block database, project attribute, schema, matrix, instruments.
            using (ChxCBKEEdaFcsDatabase fcsDatabase = new ChxCBKEEdaFcsDatabase())
            {
                // One object is opened by file path and then by project and station, with no close
                // between the two opens.
                Show("011 FcsDatabase.Open(file)", fcsDatabase.Open(Path.Combine(fcs, "CUSTOM.edf")));
                Show("011 FcsDatabase.Open(project, station)", fcsDatabase.Open(pjt, "FCS0101"));
            }
            using (ChxBKEEdtEpaFBRDBCtrl fbr = new ChxBKEEdtEpaFBRDBCtrl())
            {
                // CloseFBRDB runs a second time after the database has already been closed.
                Show("011 EdtEpaFBRDBCtrl.OpenFBRDB", fbr.OpenFBRDB(pjt, "FCS0101"));
                Show("011 EdtEpaFBRDBCtrl.CloseFBRDB", fbr.CloseFBRDB(pjt, "FCS0101"));
                Show("011 EdtEpaFBRDBCtrl.CloseFBRDB again", fbr.CloseFBRDB(pjt, "FCS0101"));
            }
            using (ChxCFileProjectAtr attribute = new ChxCFileProjectAtr())
            {
                // PJTATTR.edf sets REVISION_UP=1.
                Console.WriteLine("011 CFileProjectAtr.IsRevisionUp: {0}", attribute.IsRevisionUp());
            }
            using (ChxCBKEDrawingSchemaAccessor schema = new ChxCBKEDrawingSchemaAccessor())
            {
                // ReadInstData asks for ID01, SUB01 and INST1. This matches ID01_SUB01.edf, which
                // MakeProject wrote with DEFAULT=1, one INST1 entry and one column row holding the
                // text "Tag name". The prints below list what the read returned, one line per
                // column.
                Show("011 DrawingSchemaAccessor.ReadDrawSrcSchema", schema.ReadDrawSrcSchema(Path.Combine(pjt, "Common", "DRAWSCHEMA")));
                ChxCBKEInstData instData;
                Show("011 DrawingSchemaAccessor.ReadInstData(ID01, SUB01, INST1)", schema.ReadInstData("ID01", "SUB01", "INST1", out instData));
                Console.WriteLine("011   default {0}, options {1}, {2} column(s)", instData.DefaultInf, string.Join(",", instData.InstAry), instData.ColDataPtrAry.Count);
                foreach (ChxCBKEColData col in instData.ColDataPtrAry)
                {
                    Console.WriteLine("011   column \"{0}\": max length {1}, range {2}..{3}, title IDs {4}", col.Title, col.MaxLen, col.Min, col.Max, string.Join(",", col.TitleIDAry));
                }
            }
            using (ChxBKEFcsMatrixEpa matrix = new ChxBKEFcsMatrixEpa())
            {
                // blkSts and stsChg are reused by ref for both calls. The project's MX01.edf holds
                // 3 and 4 and the station's holds 7 and 8, so the prints show which file each call
                // read; if the second call left them unchanged, the first pair prints again.
                ushort blkSts = 0, stsChg = 0;
                Show("011 FcsMatrixEpa.GetTableNumberByMatrixFromPJT(MX01)", matrix.GetTableNumberByMatrixFromPJT("MX01", ref blkSts, ref stsChg));
                Console.WriteLine("011   block status table {0}, status change table {1}", blkSts, stsChg);
                Show("011 FcsMatrixEpa.GetTableNumberByMatrixFromFCS(MX01)", matrix.GetTableNumberByMatrixFromFCS("MX01", ref blkSts, ref stsChg));
                Console.WriteLine("011   block status table {0}, status change table {1}", blkSts, stsChg);
            }
            using (CBKECSEdaInstWrapper instruments = new CBKECSEdaInstWrapper())
            {
                // ReadFile runs with project and station, then with no arguments on the same
                // object; INSTRUMENT.tsv holds two PID rows.
                Show("011 CSEdaInstWrapper.ReadFile(project, FCS0101)", instruments.ReadFile(pjt, "FCS0101"));
                Show("011 CSEdaInstWrapper.ReadFile()", instruments.ReadFile());
            }

            // 011: unit file open/close.
            using (ChxBKEEdaRefCom chxRefCom = new ChxBKEEdaRefCom())
            {
                // Unlike the first RefCom, this one opens with false and true and reads the
                // user-group table, which USERGROUP.tsv fills with one row.
                Show("011 RefCom.DbOpen", chxRefCom.DbOpen(pjt, false, true));
                Show("011 RefCom.UserGroupTblOpen", chxRefCom.UserGroupTblOpen());
                Show("011 RefCom.UserGroupTblClose", chxRefCom.UserGroupTblClose());
                chxRefCom.DbClose();
                Console.WriteLine("011 RefCom.IsOpen after DbClose: {0}", chxRefCom.IsOpen());
            }
            // Reached only when every step above ran without throwing.
            return 0;
        }

        /// <summary>
        /// Prints the label and the status as eight upper-case hex digits; for example, status 1
        /// prints as 0x00000001.
        /// </summary>
        private static void Show(string call, uint status)
        {
            Console.WriteLine("{0}: 0x{1:X8}", call, status);
        }

        /// <summary>
        /// File.ReadAllLines does not count the final newline as an extra line, so the two-row
        /// ELEMENT.tsv counts 2, not 3.
        /// </summary>
        private static int Rows(string file)
        {
            return File.ReadAllLines(file).Length;
        }

        /// <summary>
        /// Rebuilds the project from scratch: an existing folder at pjt is first deleted
        /// recursively, so every run starts from the same files. All text files use \n line
        /// endings.
        /// </summary>
        private static void MakeProject(string pjt)
        {
            string fcs = Path.Combine(pjt, "FCS0101");
            if (Directory.Exists(pjt))
            {
                Directory.Delete(pjt, true);
            }
            // CreateDirectory also creates missing parents, so this call brings the project and
            // FCS0101 folders into being.
            Directory.CreateDirectory(Path.Combine(fcs, "FUNCTION_BLOCK", "DR0001"));
            Directory.CreateDirectory(Path.Combine(fcs, "MATRIX"));
            Directory.CreateDirectory(Path.Combine(pjt, "Common", "MATRIX"));
            Directory.CreateDirectory(Path.Combine(pjt, "Common", "DRAWSCHEMA"));
            Directory.CreateDirectory(Path.Combine(pjt, "PRINT"));
            // FCS0101 is the only station listed, which is why FCS9999 counts as unknown above.
            File.WriteAllText(Path.Combine(pjt, "STATIONS.txt"), "FCS0101\n");
            File.WriteAllText(Path.Combine(pjt, "LABEL.tsv"), "1\tRUN\tSTOP\n2\tOPEN\tCLOSE\n");
            File.WriteAllText(Path.Combine(pjt, "UNIT.tsv"), "1\tm3/h\n2\tkPa\n");
            File.WriteAllText(Path.Combine(pjt, "USERGROUP.tsv"), "1\tOPERATOR\n");
            File.WriteAllText(Path.Combine(pjt, "PLANT.tsv"), "1\t0\tPLANT1\t1\n2\t1\tAREA1\t2\n");
            // Three lock rows: PROJECT and BACKUP for ENG1, and PROJECT for ENG2.
            File.WriteAllText(Path.Combine(pjt, "LOCKS.txt"), "PROJECT\tENG1\nBACKUP\tENG1\nPROJECT\tENG2\n");
            File.WriteAllText(Path.Combine(pjt, "EDA.map"), "EDA-abcdefgh");
            File.WriteAllText(Path.Combine(pjt, "ACCESS.tsv"), "*\t4464\t1\n");
            File.WriteAllText(Path.Combine(pjt, "LOGON.tsv"), Environment.UserName + "\n");
            File.WriteAllText(Path.Combine(pjt, "PJTATTR.edf"), "[FIELDS]\nREVISION_UP=1\n");
            File.WriteAllText(Path.Combine(pjt, "Common", "MATRIX", "MX01.edf"), "[FIELDS]\nMODE=SIGNAL\nBLKSTS_TABLE=3\nSTSCHG_TABLE=4\n");
            File.WriteAllText(Path.Combine(pjt, "Common", "DRAWSCHEMA", "ID01_SUB01.edf"), "[FIELDS]\nDEFAULT=1\n[INST]\nINST1\n[COLUMNS]\n0\t1\t0\t16\t100\t0\t0\t0\t\tTag name\t1,2\t\n");
            // The header holds three TEXT items and a LINE, and the footer a TEXT, a BOX and a
            // TEXT, each as tab-separated fields. Their $(...) fields match the eleven values set
            // through HFDrawing.
            File.WriteAllText(Path.Combine(pjt, "PRINT", "HFINFO.edf"),
                "[FIELDS]\nHEADER_HEIGHT=20\nFOOTER_HEIGHT=15\nHEADER_BORDER=1\nFOOTER_BORDER=1\nDATA_AREA_BORDER=1\nCOMPATIBLE=0\n" +
                "[HEADER]\nTEXT\t0.02\t0.05\t0.6\t0.45\tL\t1.5\t$(PROJECT) - $(PROJECTCOMMENT)\n" +
                "TEXT\t0.62\t0.05\t0.36\t0.45\tR\t1\tStation $(STATION)  Sheet $(SHEET)\n" +
                "LINE\t0\t0.5\t1\t0\tL\t1\t\n" +
                "TEXT\t0.02\t0.55\t0.96\t0.4\tC\t1.2\t$(SECTION): $(COMMENT)\n" +
                "[FOOTER]\nTEXT\t0.02\t0.1\t0.5\t0.8\tL\t1\t$(FILE) saved $(LASTSAVE)\n" +
                "BOX\t0.6\t0.15\t0.38\t0.7\tL\t1\t\n" +
                "TEXT\t0.6\t0.15\t0.38\t0.7\tC\t1\tPrinted $(PRINTDATE)  Page $(FRONTPAGE)$(PAGE)\n");
            // Two element rows and two matching function-block files, so the element and tag
            // deletes above have rows and a file to remove.
            File.WriteAllText(Path.Combine(fcs, "ELEMENT.tsv"), "%%FIC100\tPID\n%%FIC200\tPID\n");
            File.WriteAllText(Path.Combine(fcs, "MATRIX.txt"), "MX01\n");
            // The station's table numbers, 7 and 8, differ from the project's 3 and 4, so the two
            // matrix lookups can be told apart.
            File.WriteAllText(Path.Combine(fcs, "MATRIX", "MX01.edf"), "[FIELDS]\nBLKSTS_TABLE=7\nSTSCHG_TABLE=8\n");
            File.WriteAllText(Path.Combine(fcs, "CUSTOM.edf"), "[FIELDS]\nCOMMENT=control custom file\n");
            File.WriteAllText(Path.Combine(fcs, "INSTRUMENT.tsv"), "PID\tPV\tF\nPID\tSV\tF\n");
            File.WriteAllText(Path.Combine(fcs, "FUNCTION_BLOCK", "DR0001", "FIC100.edf"), "[FIELDS]\nTYPE=PID\nCOMMENT=flow\n");
            File.WriteAllText(Path.Combine(fcs, "FUNCTION_BLOCK", "DR0001", "FIC200.edf"), "[FIELDS]\nTYPE=PID\nCOMMENT=flow 2\n");
        }
    }
}
