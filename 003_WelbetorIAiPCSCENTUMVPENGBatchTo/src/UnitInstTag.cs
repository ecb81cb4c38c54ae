/*
 * Loads one unit-instrument tag file and checks what it refers to against the engineering
 * database. The references checked are its initialize and monitoring operations, its unit
 * procedure, its matrix, and its tag and operation generic-name tables. The constructor reads the
 * file once into fields. CheckForResident or CheckForNonResident then runs the private checks in a
 * fixed order, and they add detail rows and error rows to caller-owned OutcomeTable instances. A
 * false return from any check means a lookup, path or read step failed and stops the sequence;
 * reference problems that are found become "ERROR" rows and the sequence goes on. How the unit
 * procedure analyser is found depends on the procedure name: a "UT_" prefix means this tag's own
 * file with "HISR", otherwise a path resolved in the station's sequence library.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// The UnitInstTag class.
    /// </summary>
    class UnitInstTag : TagBase
    {

        #region Field

        /// <summary>
        /// The full path.
        /// </summary>
        string fullPath = string.Empty;

        /// <summary>
        /// The project name.
        /// </summary>
        string project = string.Empty;

        /// <summary>
        /// The InitializeOperation instance.
        /// </summary>
        string initializeOperation = string.Empty;

        /// <summary>
        /// The MonitoringOperation1 instance.
        /// </summary>
        string monitoringOperation1 = string.Empty;

        /// <summary>
        /// The MonitoringOperation2 instance.
        /// </summary>
        string monitoringOperation2 = string.Empty;

        /// <summary>
        /// The UnitProcedure instance.
        /// </summary>
        string unitProcedureName = string.Empty;

        /// <summary>
        /// The tag generic table instance.
        /// </summary>
        List<TagGenericItem> tagGenericTable;

        /// <summary>
        /// The operation generic table instance.
        /// </summary>
        List<OperationGenericItem> operationGenericTable;

        #endregion

        #region Property

        /// <summary>
        /// Gets the initialize operation.
        /// </summary>
        public string InitializeOperation
        {
            // Filled only by the constructor from the unit-instrument file. An empty value means
            // no initialize operation is set, and CheckInitialAndMonitorOperation then adds
            // neither a detail row nor an error row for it.
            get { return initializeOperation; }
        }

        /// <summary>
        /// Gets the monitoring operation 1.
        /// </summary>
        public string MonitoringOperation1
        {
            // Filled by the constructor. When not empty, it is checked like the initialize
            // operation, but its error rows use the 0xC009 code family, which it shares with the
            // second monitoring operation.
            get { return monitoringOperation1; }
        }

        /// <summary>
        /// Gets the monitoring operation 2.
        /// </summary>
        public string MonitoringOperation2
        {
            // Filled by the constructor. It shares the 0xC0090001/0xC0090002 codes with the first
            // monitoring operation, so the two are told apart only by the operationTagName column
            // of the error row.
            get { return monitoringOperation2; }
        }

        /// <summary>
        /// Gets the unit procedure name.
        /// </summary>
        public string UnitProcedureName
        {
            // The value picks how procedure analysers are found. A "UT_" prefix loads them from
            // this tag's own file with "HISR"; any other non-empty name is resolved in the
            // station's sequence library. CheckForNonResident refuses to run unless this is empty.
            get { return unitProcedureName; }
        }

        #endregion

        /// <summary>
        /// The UnitInstTag construction.
        /// </summary>
        /// <param name="path">E.G: $PROFILE://ProhectName/StationName/Drawing.bke/TagName.fil </param>
        /// <param name="projectName">project name</param>
        /// <param name="tagTblInfo">TagTbl information.</param>
        public UnitInstTag(String path, String projectName, BKETagTblInfo tagTblInfo)
            : base(path, tagTblInfo)
        {
            // The path is kept because CheckMatrix reopens the same file for the matrix name, and
            // the "UT_" analysers are looked up by this path.
            fullPath = path;
            // The project name is used only by CheckMatrix, to initialize the project matrix
            // wrapper and the station wrapper, and in its messages.
            project = projectName;
            // Starts as null so that the catch block is the only way out of a failed read; the
            // fields below are read only after a successful parse.
            UnitInstrumentFileContents unitInstrumentFileContents = null;
            try
            {
                // A failed read is logged with the path and then thrown again, so no UnitInstTag
                // is ever built from a file that could not be read.
                unitInstrumentFileContents = new UnitInstrumentFileContents(fullPath);

            }
            catch (IOException e)
            {
                Logger.SetLog(LogType.ERROR,
                    CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                    "UnitInstTag",
                    fullPath + " file contents failed.");
                throw e;
            }
            // The four names are copied out once here. The checks later read these fields and do
            // not reopen the file, except CheckMatrix, which needs the matrix name that is not
            // kept.
            initializeOperation = unitInstrumentFileContents.GetInitializeOperation();
            monitoringOperation1 = unitInstrumentFileContents.GetMonitoringOperation1();
            monitoringOperation2 = unitInstrumentFileContents.GetMonitoringOperation2();
            unitProcedureName = unitInstrumentFileContents.GetUnitProcedure();
            // The two generic tables are filled through ref arguments. GetTagNameByTagGenericName,
            // GetOperationTagNameByGenericName, CheckTagGeneric and CheckOperationGeneric all walk
            // these tables, so they rely on this call having filled them.
            if (!unitInstrumentFileContents.GetGenericNameTable(ref tagGenericTable, ref operationGenericTable))
            {
                Logger.SetLog(LogType.ERROR,
                    CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                    "UnitInstTag",
                    fullPath + " generic name table failed.");
                // A false result from the table read becomes an IOException, so callers handle it
                // the same way as a failed file read, after it has been logged.
                throw new IOException("Get generic table error!");
            }
        }

        /// <summary>
        /// Check for ResidentWizard.
        /// </summary>
        /// <param name="tagCheckResultTab">The tag check result table.</param>
        /// <param name="opeGenNameCheckResultTab">The operation generic name check result table.</param>
        /// <param name="unitProcTranCondCheckResultTab">The unit procedure transition parameter check result table.</param>
        /// <param name="tagGenNameCheckResultTab">The tag generic name check result table.</param>
        /// <param name="geneInsTypeCheckResultTab">The generic name instrument type check result table.</param>
        /// <returns>True for success, otherwise false.</returns>
        public bool CheckForResident(
            ref OutcomeTable tagCheckResultTab,
            ref OutcomeTable opeGenNameCheckResultTab,
            ref OutcomeTable unitProcTranCondCheckResultTab,
            ref OutcomeTable tagGenNameCheckResultTab,
            ref OutcomeTable geneInsTypeCheckResultTab)
        {
            // OP tag is existed?
            if (!CheckInitialAndMonitorOperation(true, ref tagCheckResultTab, ref opeGenNameCheckResultTab))
            {
                // From here on, a false return means a database lookup or file step failed.
                // Reference problems are not failures: they are added as rows, and the next check
                // still runs.
                return false;
            }
            // unit procedure is existed?
            if (!CheckUnitpProcedureExistance(ref tagCheckResultTab))
            {
                // Only CheckForResident runs this step. It adds an error row when a library
                // procedure name is missing from the station's sequence library, and it skips
                // empty and "UT_" names.
                return false;
            }
            // matrix is existed?
            if (!CheckMatrix(ref tagCheckResultTab))
            {
                // Returns false only when the matrix name or the matrix lists cannot be read. A
                // matrix missing from the project or from the station only adds an error row.
                return false;
            }
            // tag generic is existed?
            if (!CheckTagGeneric(null, ref tagCheckResultTab, ref tagGenNameCheckResultTab))
            {
                // A null recipe tells CheckTagGeneric to get the operation tag list from the unit
                // procedure analyser instead of from a recipe.
                return false;
            }
            // operation generic name is existed?
            if (!CheckOperationGeneric(ref tagCheckResultTab, ref opeGenNameCheckResultTab, null))
            {
                // With a null recipe, CheckOperationGeneric reports generic names bound to unit
                // operation instruments (0xC0070003). It marks procedure usage from the unit
                // procedure analyser instead of the recipe.
                return false;
            }
            // created analyser.
            UnitProcedure procedureObj = null;
            // A "UT_" procedure is analysed from this tag's own file with the "HISR" argument, so
            // no sequence-library path is needed.
            if (unitProcedureName.StartsWith("UT_"))
            {
                // The cast with "as" gives null when the analyser is missing or of another type;
                // that null is handled below.
                procedureObj = AnalyserManager.GetInstatnce().GetObject(
                    AnalyserType.UnitProcedure,
                    fullPath,
                    "HISR",
                    null) as UnitProcedure;
            }
            else
            {
                string unitProcedureFullFilePath = string.Empty;
                // Any other name must be resolved to a file in the station's sequence library
                // first. If resolution fails, the failure is logged and the method returns false.
                if (EdaWrapperDBIF.FilePath.GetFCSSeqLibUnitProcPath(stationName, unitProcedureName, ref unitProcedureFullFilePath) != Misc.SUCCEED)
                {
                    Logger.SetLog(LogType.ERROR,
                        CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                        "UnitInstTag",
                        string.Format("From {0} get path of procedure \"{1}\" failed.", stationName, unitProcedureName));
                    return false;
                }
                procedureObj = AnalyserManager.GetInstatnce().GetObject(
                    AnalyserType.UnitProcedure,
                    unitProcedureFullFilePath,
                    string.Empty,
                    null) as UnitProcedure;
            }
            // A missing procedure analyser counts as success: the rows already added stay, and
            // only the procedure-level check is skipped. CheckTagGeneric handles the library case
            // the same way.
            if (procedureObj == null)
            {
                return true;
            }
            // The procedure's own check receives this tag and three of the tables. Its false
            // result is passed straight back, and the instrument-type rows are then not stamped.
            if (!procedureObj.Check(
                this,
                ref tagCheckResultTab,
                ref geneInsTypeCheckResultTab,
                ref unitProcTranCondCheckResultTab))
            {
                return false;
            }
            // After the procedure check, each GenericNameInstrumentTypeCheckResult row in the
            // table gets this tag's name. The loop covers the whole table, so rows already there
            // from earlier calls are stamped too; rows of other types are skipped by the "as"
            // cast.
            for (int index = 0; index < geneInsTypeCheckResultTab.Count; index++)
            {
                GenericNameInstrumentTypeCheckResult o = geneInsTypeCheckResultTab[index] as GenericNameInstrumentTypeCheckResult;
                if (o != null)
                {
                    o.unitInstrumentTagName = this.tagName;
                }
            }
            // Reached only when every step succeeded. The tables may still hold ERROR rows.
            return true;
        }

        /// <summary>
        /// Check for NonResidentWizard.
        /// </summary>
        /// <param name="tagCheckResultTab">The tag check result table.</param>
        /// <param name="opeGenNameCheckResultTab">The operation generic name check result table.</param>
        /// <param name="tagGenNameCheckResultTab">The tag generic name check result table.</param>
        /// <param name="unitRcpProObj">The unit recipe procedure.</param>
        /// <returns>True for success, otherwise false.</returns>
        public bool CheckForNonResident(
            ref OutcomeTable tagCheckResultTab,
            ref OutcomeTable opeGenNameCheckResultTab,
            ref OutcomeTable tagGenNameCheckResultTab,
            UnitRcpProcedure unitRcpProObj)
        {
            // Non-resident unit need not resolve unit procedure.
            if (!string.IsNullOrEmpty(unitProcedureName) || unitRcpProObj == null)
            {
                // Precondition for the non-resident path: the unit must have no unit procedure
                // name, and a recipe object must be given. If either is not met, the method
                // returns false without adding any rows.
                return false;
            }
            // OP tag is existed?
            if (!CheckInitialAndMonitorOperation(false, ref tagCheckResultTab, ref opeGenNameCheckResultTab))
            {
                // Passing false makes each operation detail row carry this tag's name in
                // unitInstrumentTagName.
                return false;
            }
            // matrix is existed?
            if (!CheckMatrix(ref tagCheckResultTab))
            {
                // No unit procedure existence check runs here, because the precondition above
                // already requires the procedure name to be empty.
                return false;
            }
            // tag generic is existed?
            if (!CheckTagGeneric(unitRcpProObj, ref tagCheckResultTab, ref tagGenNameCheckResultTab))
            {
                // The recipe supplies the operation tag list, including RO steps. No procedure
                // analyser is loaded.
                return false;
            }
            // operation generic name is existed?
            if (!CheckOperationGeneric(ref tagCheckResultTab, ref opeGenNameCheckResultTab, unitRcpProObj))
            {
                // With a recipe, unit operation instrument tags are not reported as errors, and
                // rows are marked from the recipe's generic-name usage.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Get operation tag name by its generic name.
        /// </summary>
        /// <param name="genericName">Generic name.</param>
        /// <returns>Singer operation tag name</returns>
        public string GetOperationTagNameByGenericName(string genericName)
        {
            // Linear search of the operation generic table. The first entry whose GenericName
            // matches exactly wins, null entries are skipped, and an empty string is returned when
            // nothing matches.
            string opeTagName = string.Empty;
            foreach (OperationGenericItem opeGenItem in operationGenericTable)
            {
                // Matching is an ordinal, case-sensitive string comparison. For example, "OP1"
                // does not match an entry named "op1".
                if (opeGenItem != null && opeGenItem.GenericName == genericName)
                {
                    opeTagName = opeGenItem.TagName;
                    break;
                }
            }
            return opeTagName;
        }

        /// <summary>
        /// Get tag name by tag generic name. 
        /// 0=> Succ
        /// 1=> Same tag generic name array_number but different tag_name
        /// 2=> Invalid tag reference argument or other reason
        /// tagGenName, e.g. FirstVar1[3]
        /// In this function, returned tagName can be null, if and only if the return value is 0. if the return value is 1, thire's exist two 
        /// tag gnenric name: FirstVar1, [0]  FirstVar10[0]
        /// </summary>
        /// <param name="tagGenName">Tag generic name.</param>
        /// <param name="tagName">Tag name. 'Out' parameter.</param>
        /// <returns>Result code</returns>
        public uint GetTagNameByTagGenericName(string tagGenName, ref string tagName)
        {
            // A null or empty generic name returns code 2 right away, and tagName is left exactly
            // as the caller passed it.
            if (string.IsNullOrEmpty(tagGenName)) return 2; // wrong reference argument(s).
            string genName = "";
            int arrayNumber = 0;
            // A bracketed name is split at the first '['. For "FirstVar1[3]" (length 12), '[' is
            // at index 9, so genName is "FirstVar1", and Substring(10, 12-9-2=1) gives "3".
            if (Regex.IsMatch(tagGenName, Misc.PATTERN_OF_GENNAME_DIMENSIONAL_ARRAY, RegexOptions.IgnoreCase)) // r.g. FirstVar[4]
            {
                genName = tagGenName.Substring(0, tagGenName.IndexOf('['));
                // int.Parse runs on whatever lies between '[' and the last character. The parse
                // succeeds only if the regular expression has already limited that text to digits.
                arrayNumber = int.Parse(tagGenName.Substring(genName.Length + 1, tagGenName.Length - genName.Length - 2));
                // An explicit index 0 is searched as -1. Unbracketed generic names carry
                // ArrayNumber 0, as the formatting in CheckTagGeneric shows, so "Name[0]" never
                // matches a plain "Name" entry.
                if (arrayNumber == 0) { arrayNumber = -1; }
            }
            else
            {
                // A name without brackets is looked up with array number 0, the number plain
                // entries carry.
                genName = tagGenName;
                arrayNumber = 0;
            }
            // tagName is reset before the search, so codes 1 and 2 return it as an empty string.
            // Only code 0 fills it.
            tagName = string.Empty;
            // Code 2 stays when no entry has this generic name at all.
            uint status = 2;
            foreach (TagGenericItem item in tagGenericTable)
            {
                // An entry with the same generic name but another array number sets code 1. The
                // search goes on, so an exact match found later still turns the result into 0.
                if (item != null && item.ArrayNumber != arrayNumber && genName == item.GenericName)
                {
                    status = 1;
                }
                // The first exact match on both name and array number ends the search with code 0.
                // For example, entries FirstVar1[1] and FirstVar1[3] with input "FirstVar1[3]"
                // give code 0 and the tag name of the second entry.
                if (item != null && item.ArrayNumber == arrayNumber && genName == item.GenericName)
                {
                    tagName = item.TagName;
                    status = 0;
                    break;
                }
            }
            // For example, input "FirstVar1[2]" against entries FirstVar1[1] and FirstVar1[3]
            // returns 1 with an empty tagName.
            return status;
        }

        #region Private method

        /// <summary>
        /// Works in two phases. First, each configured operation (initialize, monitor 1, monitor 2)
        /// gets a detail row in opeGenNameCheckResultTab. Then each operation that is not an
        /// operation instrument on this drawing gets an ERROR row in tagCheckResultTab. isResident
        /// only decides whether detail rows carry this tag's name.
        /// </summary>
        private bool CheckInitialAndMonitorOperation(
            bool isResident,
            ref OutcomeTable tagCheckResultTab,
            ref OutcomeTable opeGenNameCheckResultTab)
        {
            // Get operation instrument's tag.
            List<string> opeInstTagNameList = new List<string>();
            // Holds every tag name on this drawing. It is used to tell a name that does not exist
            // apart from one that exists but is of the wrong instrument type.
            List<string> tagNameList = new List<string>();
            List<BKETagTblInfo> operationTagTable = new List<BKETagTblInfo>();
            // Gets every operation-instrument tag of the station. A failed call or a null list
            // stops the method with false before any rows are added.
            if (!EdaWrapperDBIF.GetTagListByFcs(
                stationName,
                Misc.INST_OPERATION,
                ref operationTagTable) || operationTagTable == null)
            {
                Logger.SetLog(LogType.ERROR,
                    CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                    "UnitInstTag",
                    string.Format("From {0} get {1} failed.", stationName, "Operation instrument"));
                return false;
            }
            // The station-wide list is cut down to this drawing. An operation instrument that sits
            // on another drawing of the same station is therefore still reported as an error
            // below.
            foreach (BKETagTblInfo tagItem in operationTagTable)
            {
                // The match is an exact comparison of the tag's file name with this tag's drawing
                // name.
                if (tagItem.strFileName == this.drawingName)
                {
                    opeInstTagNameList.Add(tagItem.strTagName);
                }
            }
            // Get all tag name.
            List<BKETagTblInfo> allTagTable = null;
            // Lists every tag in this drawing's file (drawingName plus EDF_SUFFIX) with no further
            // filters. A failed call or a null list returns false.
            if (!EdaWrapperDBIF.GetTagList(
                stationName,
                drawingName + Misc.EDF_SUFFIX,
                null,
                null,
                null,
                ref allTagTable) || allTagTable == null)
            {
                Logger.SetLog(LogType.ERROR,
                    CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                    "UnitInstTag",
                    string.Format("From {0} in {1} get {2} failed.", drawingName, stationName, "tags list"));
                return false;
            }
            // Only tag names are kept; the other tag-table columns are not needed for the
            // membership tests below.
            foreach (BKETagTblInfo tagItem in allTagTable)
            {
                tagNameList.Add(tagItem.strTagName);
            }
            // Initial operation checking.
            if (!string.IsNullOrEmpty(initializeOperation))
            {
                // The detail row is labelled with the localized initialize-operation name, not
                // with the tag's own generic name.
                OperationGenericNameCheckResult opeGenNameCheckResultRow = new OperationGenericNameCheckResult();
                opeGenNameCheckResultRow.operationGenericName = LocalizableResource.NameOfInitializeOperation;
                opeGenNameCheckResultRow.tagName = initializeOperation;
                // Set null when resident.
                if (!isResident)
                {
                    // Resident units leave unitInstrumentTagName unset; only the non-resident path
                    // fills it.
                    opeGenNameCheckResultRow.unitInstrumentTagName = this.tagName;
                }
                // Get tag comment.
                TagBaseInfo tagBaseInfoWithInitializeOperation = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(
                    null,
                    this.initializeOperation);
                // The comment comes from a tag-table search by tag name alone, with a null station
                // argument, and is not limited to this tag's station.
                opeGenNameCheckResultRow.tagComment = tagBaseInfoWithInitializeOperation.comment;

                // Get operation instrumet.
                GetTagInstrumetnName(
                    tagBaseInfoWithInitializeOperation,
                    ref opeGenNameCheckResultRow.instrumentType);
                // Get SFCSequenceName.
                string filePathWithInitializeOperation = string.Empty;
                // The block file path is found from the station and drawing that the tag-table
                // search reported. If the path cannot be resolved, the whole method returns false,
                // before this row is added and before any error row of the second phase.
                if (EdaWrapperDBIF.FilePath.GetFCSBlockPathByName(
                    tagBaseInfoWithInitializeOperation.stationName,
                    tagBaseInfoWithInitializeOperation.drawingName,
                    this.initializeOperation,
                    ref filePathWithInitializeOperation) != Misc.SUCCEED)
                {
                    return false;
                }
                // A block file that does not exist is not an error; the row is still added,
                // without an SFC sequence name.
                if (File.Exists(filePathWithInitializeOperation))
                {
                    SFCBlockOperationTagFileContents sfcBlockOperationTagFileContents = null;
                    // A read failure of the block file is only logged. The row is still added,
                    // with the sequence name left unset.
                    try
                    {
                        sfcBlockOperationTagFileContents = new SFCBlockOperationTagFileContents(filePathWithInitializeOperation);
                    }
                    catch (IOException exception)
                    {
                        string strLog = string.Format(
                            "Call {0} err: {1}.",
                            Misc.CONSTRUCTOR_OF_BASE_FILE_CONTENTS,
                            exception.Message.ToString());
                        Logger.SetLog(LogType.ERROR,
                            CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                            this.GetType().Name,
                            strLog);
                    }
                    if (sfcBlockOperationTagFileContents != null)
                    {
                        opeGenNameCheckResultRow.SFCSequenceName = sfcBlockOperationTagFileContents.GetSFCSequenceName();
                    }
                }
                // The detail row goes in even if the operation turns out below not to be an
                // operation instrument on this drawing.
                opeGenNameCheckResultTab.Add(opeGenNameCheckResultRow);
            }
            // Monitor operation 1 checking.
            if (!string.IsNullOrEmpty(monitoringOperation1))
            {
                // Same steps as for the initialize operation, with the row labelled by the
                // localized monitor-operation-1 name. A block path failure here returns false
                // after the initialize row has already been added.
                OperationGenericNameCheckResult opeGenNameCheckResultRow = new OperationGenericNameCheckResult();
                opeGenNameCheckResultRow.operationGenericName = LocalizableResource.NameOfMonitorOperation1;
                opeGenNameCheckResultRow.tagName = monitoringOperation1;
                // Set null when resident.
                if (!isResident)
                {
                    opeGenNameCheckResultRow.unitInstrumentTagName = this.tagName;
                }
                // Get tag comment.
                TagBaseInfo tagBaseInfoWithMonitoringOperation1 = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(
                    null,
                    this.monitoringOperation1);
                opeGenNameCheckResultRow.tagComment = tagBaseInfoWithMonitoringOperation1.comment;
                // Get operation instrumet.
                GetTagInstrumetnName(
                    tagBaseInfoWithMonitoringOperation1,
                    ref opeGenNameCheckResultRow.instrumentType);
                // Get SFCSequenceName.
                string filePathWithMonitoringOperation1 = string.Empty;
                if (EdaWrapperDBIF.FilePath.GetFCSBlockPathByName(
                    tagBaseInfoWithMonitoringOperation1.stationName,
                    tagBaseInfoWithMonitoringOperation1.drawingName,
                    this.monitoringOperation1,
                    ref filePathWithMonitoringOperation1) != Misc.SUCCEED)
                {
                    return false;
                }
                if (File.Exists(filePathWithMonitoringOperation1))
                {
                    SFCBlockOperationTagFileContents sfcBlockOperationTagFileContents = null;
                    try
                    {
                        sfcBlockOperationTagFileContents = new SFCBlockOperationTagFileContents(filePathWithMonitoringOperation1);
                    }
                    catch (IOException exception)
                    {
                        string strLog = string.Format(
                            "Call {0} err: {1}.",
                            Misc.CONSTRUCTOR_OF_BASE_FILE_CONTENTS,
                            exception.Message.ToString());
                        Logger.SetLog(LogType.ERROR,
                            CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                            this.GetType().Name,
                            strLog);
                    }
                    if (sfcBlockOperationTagFileContents != null)
                    {
                        opeGenNameCheckResultRow.SFCSequenceName = sfcBlockOperationTagFileContents.GetSFCSequenceName();
                    }
                }
                opeGenNameCheckResultTab.Add(opeGenNameCheckResultRow);
            }
            // Monitor operation 2 check.
            if (!string.IsNullOrEmpty(monitoringOperation2))
            {
                // Same steps again for monitor operation 2. An early false return here leaves the
                // rows for the initialize operation and monitor operation 1 in the table.
                OperationGenericNameCheckResult opeGenNameCheckResultRow = new OperationGenericNameCheckResult();
                opeGenNameCheckResultRow.operationGenericName = LocalizableResource.NameOfMonitorOperation2;
                opeGenNameCheckResultRow.tagName = monitoringOperation2;
                // Set null when resident.
                if (!isResident)
                {
                    opeGenNameCheckResultRow.unitInstrumentTagName = this.tagName;
                }
                // Get tag comment.
                TagBaseInfo tagBaseInfoWithMonitoringOperation2 = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(
                    null,
                    this.monitoringOperation2);
                opeGenNameCheckResultRow.tagComment = tagBaseInfoWithMonitoringOperation2.comment;
                // Get operation instrumet.
                GetTagInstrumetnName(
                    tagBaseInfoWithMonitoringOperation2,
                    ref opeGenNameCheckResultRow.instrumentType);
                // Get SFCSequenceName.
                string filePathWithMonitoringOperation2 = string.Empty;
                if (EdaWrapperDBIF.FilePath.GetFCSBlockPathByName(
                    tagBaseInfoWithMonitoringOperation2.stationName,
                    tagBaseInfoWithMonitoringOperation2.drawingName,
                    this.monitoringOperation2,
                    ref filePathWithMonitoringOperation2) != Misc.SUCCEED)
                {
                    return false;
                }
                if (File.Exists(filePathWithMonitoringOperation2))
                {
                    SFCBlockOperationTagFileContents sfcBlockOperationTagFileContents = null;
                    try
                    {
                        sfcBlockOperationTagFileContents = new SFCBlockOperationTagFileContents(filePathWithMonitoringOperation2);
                    }
                    catch (IOException exception)
                    {
                        string strLog = string.Format(
                            "Call {0} err: {1}.",
                            Misc.CONSTRUCTOR_OF_BASE_FILE_CONTENTS,
                            exception.Message.ToString());
                        Logger.SetLog(LogType.ERROR,
                            CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                            this.GetType().Name,
                            strLog);
                    }
                    if (sfcBlockOperationTagFileContents != null)
                    {
                        opeGenNameCheckResultRow.SFCSequenceName = sfcBlockOperationTagFileContents.GetSFCSequenceName();
                    }
                }
                opeGenNameCheckResultTab.Add(opeGenNameCheckResultRow);
            }

            // Check initialize operation.
            if (this.initializeOperation != string.Empty)
            {
                // An operation that is an operation instrument on this drawing passes with no row.
                // Otherwise, 0xC0080001 means the name is not on the drawing at all, and
                // 0xC0080002 means it is on the drawing but is not an operation instrument.
                if (opeInstTagNameList.Contains(this.initializeOperation) == false)
                {
                    string errorCode = string.Empty;
                    string strMessage = string.Empty;
                    // The check of the drawing's full tag list decides which of the two codes and
                    // which localized message is used. The 0001 message also names this unit tag.
                    if (!tagNameList.Contains(this.initializeOperation))
                    {
                        errorCode = "0xC0080001";
                        strMessage = string.Format(LocalizableResource.xC0080001,
                            this.initializeOperation, this.tagName);
                    }
                    else
                    {
                        errorCode = "0xC0080002";
                        strMessage = string.Format(LocalizableResource.xC0080002,
                            this.initializeOperation);
                    }
                    // The error row records this unit tag, its procedure name, station and
                    // drawing, plus the offending operation tag, so a report can group rows by
                    // unit.
                    CheckResult initOpCheckRow = new CheckResult();
                    initOpCheckRow.unitInstrumentTagName = this.tagName;
                    initOpCheckRow.unitProcedureName = this.unitProcedureName;
                    initOpCheckRow.stationName = this.stationName;
                    initOpCheckRow.drawingName = this.drawingName;
                    initOpCheckRow.operationTagName = this.InitializeOperation;
                    initOpCheckRow.errorCode = errorCode;
                    initOpCheckRow.errorType = "ERROR";
                    initOpCheckRow.message = strMessage;
                    tagCheckResultTab.Add(initOpCheckRow);
                }
            }
            // Check monitor operation 1.
            if (this.monitoringOperation1 != string.Empty)
            {
                // Same classification for monitor operation 1, but with the 0xC009 codes. These
                // codes are shared with monitor operation 2.
                if (opeInstTagNameList.Contains(this.monitoringOperation1) == false)
                {
                    string errorCode = string.Empty;
                    string strMessage = string.Empty;
                    if (!tagNameList.Contains(this.monitoringOperation1))
                    {
                        errorCode = "0xC0090001";
                        strMessage = string.Format(LocalizableResource.xC0090001,
                            this.monitoringOperation1, this.tagName);
                    }
                    else
                    {
                        errorCode = "0xC0090002";
                        strMessage = string.Format(LocalizableResource.xC0090002,
                            this.monitoringOperation1);
                    }
                    CheckResult monOpeCheckRow = new CheckResult();
                    monOpeCheckRow.unitInstrumentTagName = tagName;
                    monOpeCheckRow.unitProcedureName = unitProcedureName;
                    monOpeCheckRow.stationName = this.stationName;
                    monOpeCheckRow.drawingName = this.drawingName;
                    monOpeCheckRow.operationTagName = this.monitoringOperation1;
                    monOpeCheckRow.errorCode = errorCode;
                    monOpeCheckRow.errorType = "ERROR";
                    monOpeCheckRow.message = strMessage;
                    tagCheckResultTab.Add(monOpeCheckRow);
                }
            }
            // Check monitor operation 2.
            if (this.monitoringOperation2 != string.Empty)
            {
                // Monitor operation 2 reuses the 0xC0090001/0xC0090002 codes and messages. Only
                // the operationTagName column tells its row apart from a monitor-1 row.
                if (opeInstTagNameList.Contains(this.monitoringOperation2) == false)
                {
                    string errorCode = string.Empty;
                    string strMessage = string.Empty;
                    if (!tagNameList.Contains(this.monitoringOperation2))
                    {
                        errorCode = "0xC0090001";
                        strMessage = string.Format(LocalizableResource.xC0090001,
                            this.monitoringOperation2, this.tagName);
                    }
                    else
                    {
                        errorCode = "0xC0090002";
                        strMessage = string.Format(LocalizableResource.xC0090002,
                            this.monitoringOperation2);
                    }
                    CheckResult monOpeCheckRow = new CheckResult();
                    monOpeCheckRow.unitInstrumentTagName = this.tagName;
                    monOpeCheckRow.unitProcedureName = this.unitProcedureName;
                    monOpeCheckRow.stationName = this.stationName;
                    monOpeCheckRow.drawingName = this.drawingName;
                    monOpeCheckRow.operationTagName = this.monitoringOperation2;
                    monOpeCheckRow.errorCode = errorCode;
                    monOpeCheckRow.errorType = "ERROR";
                    monOpeCheckRow.message = strMessage;
                    tagCheckResultTab.Add(monOpeCheckRow);
                }
            }
            // Returns true even when error rows were added; false is kept for lookup and path
            // failures.
            return true;
        }

        private bool CheckMatrix(ref OutcomeTable tagCheckResultTab)
        {
            // The unit-instrument file is reopened because the constructor does not keep the
            // matrix name. An IOException is logged, and the null result below then returns false.
            UnitInstrumentFileContents runit = null;
            try
            {
                runit = new UnitInstrumentFileContents(this.fullPath);
            }
            catch (IOException e)
            {
                Logger.SetExceptionLog(LogType.ERROR, CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID, "UnitInstTag", e);
            }
            // A file that cannot be read stops the resident and non-resident sequences at this
            // step.
            if (runit == null)
            {
                return false;
            }
            string matrixName = runit.GetMatrixName();
            // A missing matrix name is treated as a read failure and returns false. It is not
            // reported as an ERROR row.
            if (string.IsNullOrEmpty(matrixName))
            {
                Logger.SetLog(LogType.ERROR,
                    CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                    "UnitInstTag",
                    this.fullPath + "get matrix failed.");
                return false;
            }

            // The matrix name is looked up in two places: the matrix list of the whole project,
            // and the matrix list of this station. A failure to get either list returns false.
            CBKEMatrixEpaWrapper bkEpaWrapper = new CBKEMatrixEpaWrapper();
            // Init.
            if (bkEpaWrapper.InitProject(project) != Misc.SUCCEED)
            {
                Logger.SetLog(LogType.ERROR,
                    CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                    "UnitInstTag",
                    string.Format("From project of {0} get matrix list failed.", this.project));
                return false;
            }
            // Get matrix list.
            string[] matrixList = null;
            // MatrixMode.All asks for every matrix of the project. A non-success status or a null
            // array both count as failure.
            if (bkEpaWrapper.GetMatrixList(ref matrixList, MatrixMode.All) != Misc.SUCCEED || matrixList == null)
            {
                Logger.SetLog(LogType.ERROR,
                    CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                    "UnitInstTag",
                    string.Format("From project of {0} get matrix list failed.", this.project));
                return false;
            }

            // Get fcs matrix list.
            List<string> fcsMatrixList = new List<string>();
            // The station wrapper is initialized with the project and this tag's station before
            // its matrix property list is read.
            CBKESVFileFcslWrapper bkSvFileWrapper = new CBKESVFileFcslWrapper();

            // Init.
            if (bkSvFileWrapper.Init(project, stationName, 1) != Misc.SUCCEED)
            {
                Logger.SetLog(LogType.ERROR,
                    CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                    "UnitInstTag",
                    string.Format("From {0} in project of {1} get matrix list failed.", this.stationName, this.project));
                return false;
            }

            // Get matrix list.
            if (bkSvFileWrapper.GetFcslMatrixProperty(ref fcsMatrixList) != Misc.SUCCEED || fcsMatrixList == null)
            {
                Logger.SetLog(LogType.ERROR,
                    CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                    "UnitInstTag",
                    string.Format("From {0} in project of {1} get matrix list failed.", this.stationName, this.project));
                return false;
            }
            // Exit from server.
            bkSvFileWrapper.Exit();

            // Decision table: a name not in the project list gives 0xC00A0001; a name in the
            // project but not in the station list gives 0xC00A0002; a name in both gives no row.
            // The station list is searched only after a project match.
            bool matrixInProjectExist = false;
            bool matrixInStationExist = false;
            foreach (string matrix in matrixList)
            {
                if (matrix == matrixName)
                {
                    matrixInProjectExist = true;
                    foreach (string fcsMatrix in fcsMatrixList)
                    {
                        if (matrixName == fcsMatrix)
                        {
                            matrixInStationExist = true;
                            break;
                        }
                    }
                    break;
                }
            }
            // The project-level message names the matrix and the project. The station-level
            // message below names the matrix and the station.
            if (!matrixInProjectExist)
            {
                CheckResult outcomeItem = new CheckResult();
                outcomeItem.unitInstrumentTagName = this.tagName;
                outcomeItem.unitProcedureName = this.unitProcedureName;
                outcomeItem.stationName = this.stationName;
                outcomeItem.drawingName = this.drawingName;
                outcomeItem.errorType = "ERROR";
                outcomeItem.errorCode = "0xC00A0001";
                outcomeItem.message = string.Format(LocalizableResource.xC00A0001, matrixName, this.project);
                tagCheckResultTab.Add(outcomeItem);
            }
            else if (matrixInProjectExist && !matrixInStationExist)
            {
                // This row is reached only when the name was found in the project but not among
                // the station's matrices.
                CheckResult outcomeItem = new CheckResult();
                outcomeItem.unitInstrumentTagName = this.tagName;
                outcomeItem.unitProcedureName = this.unitProcedureName;
                outcomeItem.stationName = this.stationName;
                outcomeItem.drawingName = this.drawingName;
                outcomeItem.errorType = "ERROR";
                outcomeItem.errorCode = "0xC00A0002";
                outcomeItem.message = string.Format(LocalizableResource.xC00A0002, matrixName, this.stationName);
                tagCheckResultTab.Add(outcomeItem);
            }
            // Returns true whether or not a matrix row was added.
            return true;
        }

        private bool CheckUnitpProcedureExistance(ref OutcomeTable tagCheckResultTab)
        {
            // Empty names and "UT_" names are skipped, because "UT_" procedures are analysed from
            // this tag's own file and not from the sequence library.
            if (string.IsNullOrEmpty(this.unitProcedureName) || this.unitProcedureName.StartsWith("UT_"))
            {
                return true;
            }
            // Gets the names of the unit procedure files in the station's sequence library. The
            // membership test is an exact, case-sensitive List.Contains.
            List<string> fileList = EdaWrapperDBIF.GetSeqLibFileList(SeqLibFileType.UnitProcedure, this.stationName);
            // A missing procedure only adds a 0xC00B0001 row and still returns true, so
            // CheckForResident carries on to the matrix check.
            if (!fileList.Contains(this.unitProcedureName))
            {
                CheckResult outcomeItem = new CheckResult();
                outcomeItem.unitInstrumentTagName = this.tagName;
                outcomeItem.unitProcedureName = this.unitProcedureName;
                outcomeItem.stationName = this.stationName;
                outcomeItem.drawingName = this.drawingName;
                outcomeItem.errorType = "ERROR";
                outcomeItem.errorCode = "0xC00B0001";
                outcomeItem.message = string.Format(LocalizableResource.xC00B0001, this.unitProcedureName, this.tagName);
                tagCheckResultTab.Add(outcomeItem);
            }
            // The method never returns false, so this step can only add rows.
            return true;
        }

        /// <summary>
        /// Check tag generic name existed?
        /// </summary>
        /// <param name="unitRcpProObj">Unit procedure.</param>
        /// <param name="tagCheckResultTab">The tag check result table.</param>
        /// <param name="tagGenNameCheckResultTab">Call sequence function, block instrument check result table.</param>
        /// <returns>True for success, otherwise false.</returns>
        private bool CheckTagGeneric(
            UnitRcpProcedure unitRcpProObj,
            ref OutcomeTable tagCheckResultTab,
            ref OutcomeTable tagGenNameCheckResultTab)
        {

            // The operation tags that may use tag generic names come from one of three sources:
            // the recipe, the "UT_" procedure analyser from this tag's file, or the library
            // procedure analyser.
            List<string> opeTagNameList = new List<string>();
            Procedure procedureObj = null;
            // A non-null recipe always wins, whatever the procedure name; CheckForNonResident
            // guarantees both that it is non-null and that the name is empty.
            if (unitRcpProObj != null) // Use for unit module tag.
            {
                // Get operation tag list.
                opeTagNameList = unitRcpProObj.GetAllOperationTagNameListIncludeRONoDuplicate(this);
            }
            else if (unitProcedureName.StartsWith("UT_")) // Use for unit procedure tag.
            {
                // Get operation tag list.
                procedureObj = AnalyserManager.GetInstatnce().GetObject(
                    AnalyserType.UnitProcedure,
                    fullPath,
                    "HISR",
                    null) as Procedure;
                // A missing "UT_" analyser is a failure and returns false. A missing library
                // analyser further down returns true instead.
                if (procedureObj == null)
                {
                    Logger.SetLog(LogType.ERROR,
                        CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                        "UnitInstTag",
                        string.Format("Get analyser of {0} failed.", fullPath));
                    return false;
                }
                // The operation tag list is built for this unit tag, which is passed to the
                // analyser.
                opeTagNameList = procedureObj.GetAllOperationTagNameListNoDuplicate(this);
            }
            else // Use for unit procedure tag.
            {
                string unitProcedureFullFilePath = string.Empty;
                if (EdaWrapperDBIF.FilePath.GetFCSSeqLibUnitProcPath(stationName, unitProcedureName, ref unitProcedureFullFilePath) != Misc.SUCCEED)
                {
                    Logger.SetLog(LogType.ERROR,
                        CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                        "UnitInstTag",
                        string.Format("From {0} get path of {1} failed.", stationName, unitProcedureName));
                    return false;
                }
                procedureObj = AnalyserManager.GetInstatnce().GetObject(
                    AnalyserType.UnitProcedure,
                    unitProcedureFullFilePath,
                    string.Empty,
                    null) as Procedure;
                // The library procedure exists but has no analyser. The method returns true
                // without adding any tag generic rows.
                if (procedureObj == null) // Normal procedure exist, but dirty procedure not exit.
                {
                    return true;
                }
                // Get operation tag list.
                opeTagNameList = procedureObj.GetAllOperationTagNameListNoDuplicate(this);
            }

            // Convert tag name to full tag name. For update time.
            Dictionary<string, string> opeTagNameFullPathList = new Dictionary<string, string>();
            // Full tag paths are built once per operation tag, before the generic-table loop, so
            // that both inner loops reuse them for every generic entry.
            foreach (string opeTagName in opeTagNameList)
            {
                // Dictionary.Add throws ArgumentException if opeTagNameList holds the same name
                // twice, so each source list must hold every name only once.
                string opeTagNameFullPath = Misc.MakeTagFullPathByTagName(opeTagName);
                opeTagNameFullPathList.Add(opeTagName, opeTagNameFullPath);
            }

            // Traversal tag generic table.
            foreach (TagGenericItem tagGen in tagGenericTable)
            {
                // A fresh TagBaseInfo for each entry. IsTagExisted fills it for concrete tag
                // names, and wildcard or template entries keep its default values.
                TagBaseInfo tagBaseInfoFromTagGen = new TagBaseInfo();

                // Check existence of tag corresponding to generic name.
                if (!tagGen.TagName.Contains("*") && !tagGen.TagName.StartsWith("%") &&
                    !EdaWrapperDBIF.IsTagExisted(null, tagGen.TagName, ref tagBaseInfoFromTagGen))
                {
                    // Output: Tag corresponding to the tag genname does not exist.
                    CheckResult outcomeItem = new CheckResult();
                    // Tag names holding '*' or starting with '%' skip the existence check. Any
                    // other missing tag gives a 0xC0060001 error plus a bare generic row with only
                    // name and tag, and the entry is then finished.
                    outcomeItem.unitInstrumentTagName = this.tagName;
                    outcomeItem.unitProcedureName = this.unitProcedureName;
                    outcomeItem.stationName = this.stationName;
                    outcomeItem.drawingName = this.drawingName;
                    outcomeItem.errorType = "ERROR";
                    outcomeItem.errorCode = "0xC0060001";
                    outcomeItem.message = string.Format(LocalizableResource.xC0060001, tagGen.TagName, this.project);
                    tagCheckResultTab.Add(outcomeItem);

                    // This row has no operation tag, instrument type or comment, because the tag
                    // could not be found.
                    TagGenericNameCheckResult tagGenNameCheckRow = new TagGenericNameCheckResult();
                    // ArrayNumber 0 is shown without brackets; any other value, negative ones
                    // included, is appended in brackets. For example, Name with 3 gives "Name[3]".
                    tagGenNameCheckRow.tagGenericName = tagGen.ArrayNumber == 0 ? tagGen.GenericName : tagGen.GenericName +
                        "[" + tagGen.ArrayNumber.ToString() + "]";
                    tagGenNameCheckRow.tagName = tagGen.TagName;
                    tagGenNameCheckResultTab.Add(tagGenNameCheckRow);
                    continue;
                }
                // Stays empty for wildcard and template entries, so their "not used" row below has
                // no instrument type.
                string instrumentNameFromTagGen = string.Empty;
                bool tagExitedInOpeTag = false;
                // Here a '%' anywhere in the name sends the entry to the wildcard branch, while
                // the existence check above only looked for a leading '%'.
                if (!tagGen.TagName.Contains("*") && !tagGen.TagName.Contains("%"))
                {
                    // Get tag comment and instrument.
                    if (!GetTagInstrumetnName(tagBaseInfoFromTagGen, ref instrumentNameFromTagGen))
                    {
                        // For a concrete tag, failing to get its instrument type aborts the whole
                        // check with false; rows from earlier entries stay in the tables.
                        Logger.SetLog(LogType.ERROR,
                            CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                            "UnitInstTag",
                            string.Format("Get instrument type of tag corresponding to the tag genname {0} failed.", tagGen.GenericName));

                        return false;
                    }
                    // Does tag is listed in operation tag?
                    foreach (string opeTagName in opeTagNameList)
                    {
                        // Every operation tag's SFC block analyser is asked whether it uses this
                        // generic name. Each operation tag that uses it adds its own row, so one
                        // generic entry can produce several rows.
                        string opeTagNameFullPath = opeTagNameFullPathList[opeTagName];
                        // An operation tag with no SFC block analyser is skipped without any
                        // message.
                        SFCBlockOperationTag sfcBlockOpeTag = AnalyserManager.GetInstatnce().GetObject(
                            AnalyserType.SFCBlockOperationTag,
                            opeTagNameFullPath,
                            string.Empty,
                            null) as SFCBlockOperationTag;
                        if (sfcBlockOpeTag != null)
                        {
                            string tagGenericName = tagGen.ArrayNumber == 0 ? tagGen.GenericName :
                                tagGen.GenericName + "[" + tagGen.ArrayNumber.ToString() + "]";
                            // The analyser is asked with the same bracketed form used in the rows,
                            // so "Name[3]" is checked as one string and not as a bare name.
                            if (sfcBlockOpeTag.IsUsedForTagGeneric(tagGenericName))
                            {
                                TagGenericNameCheckResult tagGenNameCheckRow = new TagGenericNameCheckResult();
                                // Usage rows for concrete tags carry the instrument type, comment,
                                // station and drawing from the tag lookup, plus the operation tag
                                // and its SFC sequence name.
                                tagGenNameCheckRow.tagGenericName = tagGen.ArrayNumber == 0 ? tagGen.GenericName : tagGen.GenericName +
                                    "[" + tagGen.ArrayNumber.ToString() + "]";
                                tagGenNameCheckRow.tagName = tagGen.TagName;
                                tagGenNameCheckRow.instrumentType = instrumentNameFromTagGen;
                                tagGenNameCheckRow.tagComment = tagBaseInfoFromTagGen.comment;
                                tagGenNameCheckRow.stationName = tagBaseInfoFromTagGen.stationName;
                                tagGenNameCheckRow.drawingName = tagBaseInfoFromTagGen.drawingName;
                                tagGenNameCheckRow.operationTagName = sfcBlockOpeTag.TagName;
                                tagGenNameCheckRow.SFCSequenceName = sfcBlockOpeTag.SequenceName;
                                tagGenNameCheckResultTab.Add(tagGenNameCheckRow);
                                // Marks that at least one operation tag uses the entry, which
                                // stops the "not used" row below from being added.
                                tagExitedInOpeTag = true;
                            }
                        }
                    }
                }
                else // Matching tag is wild character tag or a template which started with '%'.
                {
                    // Does tag is listed in operation tag?
                    foreach (string opeTagName in opeTagNameList)
                    {
                        // Wildcard and template entries go through the same usage search. Their
                        // rows leave out instrument type, comment, station and drawing, because no
                        // tag information was read.
                        string opeTagNameFullPath = opeTagNameFullPathList[opeTagName];
                        SFCBlockOperationTag sfcBlockOpeTag = AnalyserManager.GetInstatnce().GetObject(
                            AnalyserType.SFCBlockOperationTag,
                            opeTagNameFullPath,
                            string.Empty,
                            null) as SFCBlockOperationTag;
                        if (sfcBlockOpeTag != null)
                        {
                            string tagGenericName = tagGen.ArrayNumber == 0 ? tagGen.GenericName :
                                tagGen.GenericName + "[" + tagGen.ArrayNumber.ToString() + "]";
                            if (sfcBlockOpeTag.IsUsedForTagGeneric(tagGenericName))
                            {
                                // Only the generic name, tag name, operation tag and sequence name
                                // are set on this kind of row.
                                TagGenericNameCheckResult tagGenNameCheckRow = new TagGenericNameCheckResult();
                                tagGenNameCheckRow.tagGenericName = tagGen.ArrayNumber == 0 ? tagGen.GenericName : tagGen.GenericName +
                                    "[" + tagGen.ArrayNumber.ToString() + "]";
                                tagGenNameCheckRow.tagName = tagGen.TagName;
                                tagGenNameCheckRow.operationTagName = sfcBlockOpeTag.TagName;
                                tagGenNameCheckRow.SFCSequenceName = sfcBlockOpeTag.SequenceName;
                                tagGenNameCheckResultTab.Add(tagGenNameCheckRow);
                                tagExitedInOpeTag = true;
                            }
                        }
                    }
                }
                // A generic entry that no operation tag uses is still listed once, with no
                // operation tag or sequence name.
                if (!tagExitedInOpeTag)
                {
                    // For wildcard and template entries, the instrument type is empty and the
                    // comment, station and drawing are whatever a new TagBaseInfo holds.
                    TagGenericNameCheckResult tagGenNameCheckRow = new TagGenericNameCheckResult();
                    tagGenNameCheckRow.tagGenericName = tagGen.ArrayNumber == 0 ? tagGen.GenericName : tagGen.GenericName
                        + "[" + tagGen.ArrayNumber.ToString() + "]";
                    tagGenNameCheckRow.tagName = tagGen.TagName;
                    tagGenNameCheckRow.instrumentType = instrumentNameFromTagGen;
                    tagGenNameCheckRow.tagComment = tagBaseInfoFromTagGen.comment;
                    tagGenNameCheckRow.stationName = tagBaseInfoFromTagGen.stationName;
                    tagGenNameCheckRow.drawingName = tagBaseInfoFromTagGen.drawingName;
                    tagGenNameCheckResultTab.Add(tagGenNameCheckRow);
                }
            }

            // end.
            return true;
        }

        /// <summary>
        /// Check operation generic name.
        /// </summary>
        /// <param name="tagCheckResultTab">Call sequence function, block instrument check result table.</param>
        /// <param name="opeGenNameCheckResultTab">Call sequence function, block instrument check result table.</param>
        /// <param name="unitRcpProObj">The unit recipe procedure.</param>
        /// <returns>True for success, otherwise false.</returns>
        private bool CheckOperationGeneric(
            ref OutcomeTable tagCheckResultTab,
            ref OutcomeTable opeGenNameCheckResultTab,
            UnitRcpProcedure unitRcpProObj)
        {

            // Get operation instrument tag.
            List<BKETagTblInfo> operationTagTable = new List<BKETagTblInfo>();
            // Two station-wide lists are read: operation instruments and unit operation
            // instruments. A failed call or a null list for either returns false before any rows
            // are added.
            if (!EdaWrapperDBIF.GetTagListByFcs(
                this.stationName,
                Misc.INST_OPERATION,
                ref operationTagTable) || operationTagTable == null)
            {
                Logger.SetLog(LogType.ERROR,
                    CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                    "UnitInstTag",
                    string.Format("From {0} get operation tag list failed.", this.stationName));
                return false;
            }

            // Get unit operation instrument tag.
            List<BKETagTblInfo> unitOperationTagTable = new List<BKETagTblInfo>();
            // This list makes it possible to tell a unit operation instrument apart from a tag
            // that is not an operation instrument of either kind.
            if (!EdaWrapperDBIF.GetTagListByFcs(
                this.stationName,
                Misc.INST_UNIT_OPERATION,
                ref unitOperationTagTable) || unitOperationTagTable == null)
            {
                Logger.SetLog(LogType.ERROR,
                    CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                    "UnitInstTag",
                    string.Format("From {0} get unit operation tag list failed.", this.stationName));
                return false;
            }

            // Traversal operation genric tagble.
            foreach (OperationGenericItem opeGen in operationGenericTable)
            {
                // existed?
                bool opeExist = false;
                // is a operation inst ?
                bool isOpe = false;
                // is a unit ope inst ?
                bool isUOpe = false;
                // Filled by IsTagExisted when the tag exists, and used later for the
                // station-specific instrument type, comment and block path.
                TagBaseInfo tagBaseInfoFromOpeGenTagBase = new TagBaseInfo();
                // Existence is checked in this tag's station only. The detail lookup further down
                // searches the tag table with a null station.
                if (EdaWrapperDBIF.IsTagExisted(
                    this.stationName,
                    opeGen.TagName,
                    ref tagBaseInfoFromOpeGenTagBase))
                {
                    // tag is existed in current station.
                    opeExist = true;
                    // whether the tag is operation instrument.
                    foreach (BKETagTblInfo opeInstTag in operationTagTable)
                    {
                        // Exact name match against the station's operation-instrument list.
                        if (opeGen.TagName == opeInstTag.strTagName)
                        {
                            isOpe = true;
                            break;
                        }
                    }
                    // whether the tag is unit operation tag?
                    foreach (BKETagTblInfo uOpeInstTag in unitOperationTagTable)
                    {
                        // A tag can be found in both lists. The flags are set independently, and
                        // each break only leaves its own loop.
                        if (opeGen.TagName == uOpeInstTag.strTagName)
                        {
                            isUOpe = true;
                            break;
                        }
                    }
                }

                // Output: Tag corresponding to the tag genname does not exist.
                if (!opeExist)
                {
                    // Codes: 0xC0070001 when the tag is not in this station, 0xC0070002 when it
                    // exists but is neither kind of operation instrument, and 0xC0070003 when it
                    // is a unit operation instrument and no recipe was given.
                    CheckResult outcomeItem = new CheckResult();
                    outcomeItem.unitInstrumentTagName = this.tagName;
                    outcomeItem.unitProcedureName = this.unitProcedureName;
                    outcomeItem.operationTagName = opeGen.TagName;
                    outcomeItem.operationGenericName = opeGen.GenericName;
                    outcomeItem.stationName = this.stationName;
                    outcomeItem.drawingName = this.drawingName;
                    outcomeItem.errorCode = "0xC0070001";
                    outcomeItem.errorType = "ERROR";
                    outcomeItem.message = string.Format(LocalizableResource.xC0070001,
                        opeGen.TagName, this.tagName);
                    tagCheckResultTab.Add(outcomeItem);
                }
                // Ouput: Tag corresponding to the operation genric name is not operation instrument.
                if (opeExist && isOpe == false && isUOpe == false)
                {
                    // This condition needs the tag to exist, so an entry gets 0xC0070001 or
                    // 0xC0070002 but never both.
                    CheckResult outcomeItem = new CheckResult();
                    outcomeItem.unitInstrumentTagName = this.tagName;
                    outcomeItem.unitProcedureName = this.unitProcedureName;
                    outcomeItem.operationTagName = opeGen.TagName;
                    outcomeItem.operationGenericName = opeGen.GenericName;
                    outcomeItem.stationName = this.stationName;
                    outcomeItem.drawingName = this.drawingName;
                    outcomeItem.errorCode = "0xC0070002";
                    outcomeItem.errorType = "ERROR";
                    outcomeItem.message = string.Format(LocalizableResource.xC0070002, opeGen.TagName);
                    tagCheckResultTab.Add(outcomeItem);

                }
                // Output: Tag corresponding to the operation genric name is unit operation instrument.
                if (unitRcpProObj == null && isUOpe == true)
                {
                    // isUOpe can only be true for an existing tag, so 0xC0070003 never comes
                    // together with 0xC0070001. With a recipe, unit operation instruments are
                    // accepted.
                    CheckResult outcomeItem = new CheckResult();
                    outcomeItem.unitInstrumentTagName = this.tagName;
                    outcomeItem.unitProcedureName = this.unitProcedureName;
                    outcomeItem.operationTagName = opeGen.TagName;
                    outcomeItem.operationGenericName = opeGen.GenericName;
                    outcomeItem.stationName = this.stationName;
                    outcomeItem.drawingName = this.drawingName;
                    outcomeItem.errorCode = "0xC0070003";
                    outcomeItem.errorType = "ERROR";
                    outcomeItem.message = string.Format(LocalizableResource.xC0070003, opeGen.TagName);
                    tagCheckResultTab.Add(outcomeItem);
                }

                // Output: Read the operation generic name.
                OperationGenericNameCheckResult opeGenNameCheckRow = new OperationGenericNameCheckResult();
                // One detail row is built for every entry in the operation generic table, whatever
                // errors were found. It is added at the end, or before the continue further down.
                opeGenNameCheckRow.operationGenericName = opeGen.GenericName;
                opeGenNameCheckRow.tagName = opeGen.TagName;
                // Get tag comment.
                TagBaseInfo tagBaseInfoFromOpeTag = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(null, opeGen.TagName);
                // First filled from the tag-table search without a station. When the tag exists in
                // this station, the instrument type and comment are overwritten further down.
                opeGenNameCheckRow.tagComment = tagBaseInfoFromOpeTag.comment;
                // Get operation instrumet.
                GetTagInstrumetnName(
                    tagBaseInfoFromOpeTag,
                    ref opeGenNameCheckRow.instrumentType);
                // Get SFCSequenceName.
                string filePathWithOpeTag = string.Empty;
                // If the block path cannot be resolved, the whole method returns false. Rows added
                // for earlier entries stay, and this entry's detail row is dropped.
                if (EdaWrapperDBIF.FilePath.GetFCSBlockPathByName(
                    tagBaseInfoFromOpeTag.stationName,
                    tagBaseInfoFromOpeTag.drawingName,
                    opeGen.TagName,
                    ref filePathWithOpeTag) != Misc.SUCCEED)
                {
                    // Error rows already added for this entry stay in tagCheckResultTab, even
                    // though its detail row never reaches opeGenNameCheckResultTab.
                    return false;
                }
                // As in CheckInitialAndMonitorOperation, a missing block file or a read error only
                // leaves the sequence name unset.
                if (File.Exists(filePathWithOpeTag))
                {
                    SFCBlockOperationTagFileContents sfcBlockOperationTagFileContents = null;
                    try
                    {
                        sfcBlockOperationTagFileContents = new SFCBlockOperationTagFileContents(filePathWithOpeTag);
                    }
                    catch (IOException exception)
                    {
                        string strLog = string.Format(
                            "Call {0} err: {1}.",
                            Misc.CONSTRUCTOR_OF_BASE_FILE_CONTENTS,
                            exception.Message.ToString());
                        Logger.SetLog(LogType.ERROR,
                            CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                            this.GetType().Name,
                            strLog);
                    }
                    if (sfcBlockOperationTagFileContents != null)
                    {
                        opeGenNameCheckRow.SFCSequenceName = sfcBlockOperationTagFileContents.GetSFCSequenceName();
                    }
                }
                // Get tag instrument form tag base.
                if (opeExist)
                {
                    // Station-specific information replaces the values from the station-less
                    // search. A failure to get the instrument type here aborts with false.
                    string instrumentNameFromTagBase = string.Empty;
                    if (!GetTagInstrumetnName(tagBaseInfoFromOpeGenTagBase, ref instrumentNameFromTagBase))
                    {
                        Logger.SetLog(LogType.ERROR,
                            CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                            "UnitInstTag",
                            string.Format("Get instrument type of tag corresponding to the tag {0} is failed.",
                            tagBaseInfoFromOpeGenTagBase.tagName));
                        return false;
                    }
                    // The instrument type and comment now come from the same tag record that the
                    // existence check used.
                    opeGenNameCheckRow.instrumentType = instrumentNameFromTagBase;
                    opeGenNameCheckRow.tagComment = tagBaseInfoFromOpeGenTagBase.comment;
                }
                // Get SFCSequenceName.
                if (opeExist)
                {
                    // For operation instruments, the SFC sequence name is read again from a path
                    // built from the station, drawing and tag name. It replaces the earlier value,
                    // or on a read error keeps it.
                    if (isOpe)
                    {
                        // The path is built from the station-specific tag record, not from the
                        // station-less search used for the first read.
                        string opeInstTagFullPath = Misc.MakeTagFullPathByFCSName(
                            tagBaseInfoFromOpeGenTagBase.stationName,
                            tagBaseInfoFromOpeGenTagBase.drawingName,
                            tagBaseInfoFromOpeGenTagBase.tagName);
                        try
                        {
                            // An IOException is only logged, and the row keeps any sequence name
                            // set earlier.
                            SFCBlockOperationTagFileContents sfcOpeTag = new SFCBlockOperationTagFileContents(opeInstTagFullPath);
                            opeGenNameCheckRow.SFCSequenceName = sfcOpeTag.GetSFCSequenceName();
                        }
                        catch (IOException exception)
                        {
                            string strLog = string.Format(
                                "Call {0} err: {1}.",
                                Misc.CONSTRUCTOR_OF_BASE_FILE_CONTENTS,
                                exception.Message.ToString());
                            Logger.SetLog(LogType.ERROR,
                                CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                                this.GetType().Name,
                                strLog);
                        }
                    }
                }
                //Output: Read unit recipe.
                if (unitRcpProObj != null)
                {
                    // In recipe mode, unitRecipeNo2 gets MARK_TO_REPLACE when this generic name is
                    // used by an RO step. A null RO list is skipped.
                    List<TagGenericName> roTagGenericNameList = unitRcpProObj.GetAllROStepTagGenericNameList(this);
                    if (roTagGenericNameList != null)
                    {
                        foreach (TagGenericName tagGeneric in roTagGenericNameList)
                        {
                            if (tagGeneric.operationGenericName == opeGen.GenericName)
                            {
                                // The mark is the same for both tests, so a name matching both the
                                // RO list and the operation list is marked only once.
                                opeGenNameCheckRow.unitRecipeNo2 = Misc.MARK_TO_REPLACE;
                                break;
                            }
                        }
                    }
                    // The recipe's list of operation generic names, RO included, gives a second
                    // route to the same mark.
                    List<string> OpeGenericNameList = unitRcpProObj.GetAllOperationGenericNameListIncludeRONoDuplicate(this);
                    if (OpeGenericNameList.Contains(opeGen.GenericName))
                    {
                        opeGenNameCheckRow.unitRecipeNo2 = Misc.MARK_TO_REPLACE;
                    }
                    // Every row in recipe mode carries this unit tag's name, whether or not it was
                    // marked.
                    opeGenNameCheckRow.unitInstrumentTagName = this.tagName;
                }
                else if (unitProcedureName.StartsWith("UT_"))
                {
                    // For "UT_" procedures, a missing analyser aborts with false. If this generic
                    // name is used, the row's procedure column gets this tag's own name and
                    // comment.
                    UnitProcedure unitProcObj = AnalyserManager.GetInstatnce().GetObject(AnalyserType.UnitProcedure, fullPath, "HISR", null) as UnitProcedure;
                    if (unitProcObj == null)
                    {
                        Logger.SetLog(LogType.ERROR,
                            CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                            "UnitInstTag",
                            string.Format("Get unit procedure of \"{0}\" failed.", fullPath));
                        return false;
                    }
                    // A match requires the operation generic name of a used tag generic name to
                    // equal this entry's generic name.
                    List<TagGenericName> opeTagGenericNameList = unitProcObj.GetAllOperationTagGenericNameList(this);
                    bool foundMach = false;
                    foreach (TagGenericName tagGeneric in opeTagGenericNameList)
                    {
                        if (tagGeneric.operationGenericName == opeGen.GenericName)
                        {
                            foundMach = true;
                            break;
                        }
                    }
                    if (foundMach)
                    {
                        // The procedure name column is filled with this tag's name, because the
                        // procedure lives in this tag's own file.
                        opeGenNameCheckRow.unitProcedureName = this.tagName;
                        opeGenNameCheckRow.unitProcedureComment = this.comment;
                    }
                }
                else
                {
                    string unitProcUnitFullFilePath = string.Empty;
                    // For library procedures, failing to resolve the file path aborts with false.
                    if (EdaWrapperDBIF.FilePath.GetFCSSeqLibUnitProcPath(
                        stationName,
                        unitProcedureName,
                        ref unitProcUnitFullFilePath) != Misc.SUCCEED)
                    {
                        Logger.SetLog(LogType.ERROR,
                            CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                            "UnitInstTag",
                            string.Format("From {0} get path of procedure \"{1}\" failed.", 
                            this.stationName, this.unitProcedureName));
                        return false;
                    }
                    UnitProcedure unitProcObj = AnalyserManager.GetInstatnce().GetObject(
                        AnalyserType.UnitProcedure,
                        unitProcUnitFullFilePath,
                        string.Empty,
                        null) as UnitProcedure;
                    // When the library procedure has no analyser, the row is added here and the
                    // loop moves to the next entry. The continue skips the shared Add below, so
                    // the row is not added twice.
                    if (unitProcObj == null)
                    {
                        // Procedure not exist.
                        opeGenNameCheckResultTab.Add(opeGenNameCheckRow);
                        // Nothing about procedure usage is set on this row.
                        continue;
                    }
                    // The generic names used by the procedure's operations decide whether this
                    // entry's row is linked to the procedure.
                    List<TagGenericName> roTagGenericNameList = unitProcObj.GetAllOperationTagGenericNameList(this);
                    bool isRecipe = false;
                    foreach (TagGenericName tagGeneric in roTagGenericNameList)
                    {
                        if (tagGeneric.operationGenericName == opeGen.GenericName)
                        {
                            isRecipe = true;
                            break;
                        }
                    }
                    if (isRecipe)
                    {
                        try
                        {
                            // The procedure comment is read from the library file. On an
                            // IOException it is only logged, and the procedure name is still set
                            // below.
                            UnitProcedureFileContents unitProcFI = new UnitProcedureFileContents(unitProcUnitFullFilePath);
                            opeGenNameCheckRow.unitProcedureComment = unitProcFI.GetComment();
                        }
                        catch (IOException exception)
                        {

                            string strLog = string.Format(
                                "Call {0} err: {1}.",
                                Misc.CONSTRUCTOR_OF_BASE_FILE_CONTENTS,
                                exception.Message.ToString());
                            Logger.SetLog(LogType.ERROR,
                                CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                                this.GetType().Name,
                                strLog);
                        }
                        // In the library case, the row carries the real unit procedure name,
                        // unlike the "UT_" case, which uses this tag's name.
                        opeGenNameCheckRow.unitProcedureName = this.unitProcedureName;
                    }
                }
                // Add line.
                opeGenNameCheckResultTab.Add(opeGenNameCheckRow);
            }

            // end.
            return true;
        }

        /// <summary>
        /// Gets an instrument type name from one of two sources, chosen by the category. Categories
        /// in INST_UINT_RANGE and INST_SFC_BLOCK read it from the tag's block file; every other
        /// category uses instName from the tag record. Returns true only when a non-empty name was
        /// obtained.
        /// </summary>
        private bool GetTagInstrumetnName(TagBaseInfo tagBaseInfo, ref string tagInstName)
        {
            bool isInstExist = false;
            // When the category is in the range, there is no fallback to instName: if the block
            // path or the file read fails, the method returns false.
            if (Misc.INST_UINT_RANGE.Contains(tagBaseInfo.instCategory) || tagBaseInfo.instCategory == Misc.INST_SFC_BLOCK)
            {
                string blockFilePath = string.Empty;
                // The block path must resolve with success and must also be non-empty before the
                // file is opened.
                if (EdaWrapperDBIF.FilePath.GetFCSBlockPathByName(
                    tagBaseInfo.stationName,
                    tagBaseInfo.drawingName,
                    tagBaseInfo.tagName,
                    ref blockFilePath) == Misc.SUCCEED && !string.IsNullOrEmpty(blockFilePath))
                {
                    try
                    {
                        TagBaseFileContents tagBasefi = new TagBaseFileContents(blockFilePath);
                        // A read error is logged and swallowed. Success is then decided by the
                        // non-empty test below.
                        tagInstName = tagBasefi.GetInstrumentName();
                    }
                    catch (IOException exception)
                    {
                        string strLog = string.Format(
                            "Call {0} err: {1}.",
                            Misc.CONSTRUCTOR_OF_BASE_FILE_CONTENTS,
                            exception.Message.ToString());
                        Logger.SetLog(LogType.ERROR,
                            CrossReferenceLibrary.Wrapper.Misc.LOG_APPLICATION_ID,
                            this.GetType().Name,
                            strLog);
                    }
                    // Success needs a non-empty name. An empty instrument name read from the file
                    // counts as not found.
                    if (!string.IsNullOrEmpty(tagInstName))
                    {
                        isInstExist = true;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(tagBaseInfo.instName))
            {
                // For categories outside the range, a non-empty instName is copied and counts as
                // success. An empty instName leaves tagInstName unchanged and returns false.
                tagInstName = tagBaseInfo.instName;
                isInstExist = true;
            }
            // Callers that fill a row field through the ref argument ignore this result, while
            // CheckTagGeneric and CheckOperationGeneric abort on false.
            return isInstExist;
        }
        #endregion
    }

}
