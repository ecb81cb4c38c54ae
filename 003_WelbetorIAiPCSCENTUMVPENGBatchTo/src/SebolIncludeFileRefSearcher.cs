/*
 * Finds which SFC sequences, SEBOL user functions and tags in each FCS of a project reference one
 * SEBOL include file, and records each reference as a result row. The constructor checks that the
 * key file exists and records its name and last-write date. Execute then fetches the project's FCS
 * names and, for each FCS, queries the engineering reference table three times by keyName. Each
 * query's records go into ActionResult's outcome table. SFC and SEBOL records take their comment
 * and date from the referencing file itself, while tag records also draw on the tag table.
 * Failures are logged and make the overall result false, but processing of the remaining stations
 * and categories continues.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Uses projectName, keyName, KeyName and ActionResult from BaseActionKey; keyName is the file
    /// name, without directory, that the reference-table queries match against.
    /// </summary>
    class SebolIncludeFileRefSearcher : BaseActionKey
    {
        //private and internal fields
        private String[] fcsNameList;
        private String fullPath = String.Empty;
        /// <summary>
        /// Stays empty until the constructor succeeds; it is formatted with
        /// Misc.MODIFIED_DATE_FORMAT and reused by both the XML key node and the column values.
        /// </summary>
        private String updatedDate = String.Empty;

        /// <summary>
        /// args must be a string array whose element 0 is the project name and element 1 is the key
        /// file path; a missing file is logged with its path and then rethrown as a generic
        /// exception.
        /// </summary>
        public SebolIncludeFileRefSearcher(Object args)
        {
            string[] argss = args as string[];

            projectName = argss[0];
            fullPath = argss[1];
            string message = string.Empty;
            if (!File.Exists(fullPath))
            {
                message = "Can not find the Key file :" + fullPath + ".";
                Logger.SetLog(LogType.Error, 0, GetType().Name, message);
                // The thrown message omits the path, so the path is available only in the log
                // entry.
                throw new Exception("Can not find the Key file.");
            }

            FileInfo keyFileInfo = null;
            try
            {
                keyFileInfo = new FileInfo(fullPath);
                keyName = keyFileInfo.Name;
                updatedDate = keyFileInfo.LastWriteTime.ToString(Misc.MODIFIED_DATE_FORMAT);
            }
            catch (Exception ec)
            {
                message = "Key object(" + fullPath + ") made error:" + ec.Message.ToString();
                Logger.SetLog(LogType.Error, 0, GetType().Name, message);
                // A bare throw rethrows the original exception with its stack trace after the path
                // has been logged.
                throw;
            }

            // The outcome table must exist before Execute, because AddIntoResultTable writes into
            // ActionResult.OutcomeTableCollection.
            ActionResult = new ActionOutcome(KeyType.IncludeFile);
        }

        public override Boolean Execute()
        {
            // Nothing is searched when the FCS list cannot be obtained, and Execute reports
            // failure.
            if (!GetFcsNameList() || fcsNameList == null)
            {
                return false;
            }

            Boolean result = true;
            // A failing station does not stop the loop: with three FCSs where only the second
            // fails, all three are still processed and Execute returns false.
            for (int i = 0; i < fcsNameList.Length; i++)
            {
                if (!MakeResultRecordsOfSebolIncludeFile(fcsNameList[i]))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Init must succeed for the project before FCSList is called; either failure is logged and
        /// returns false, leaving fcsNameList as the wrapper left it.
        /// </summary>
        private Boolean GetFcsNameList()
        {
            CBKEEdaSysObjWrapper edaSysObjWrapper = new CBKEEdaSysObjWrapper();
            UInt32 result;
            result = edaSysObjWrapper.Init(projectName);
            if (result != Misc.SUCCEED)
            {
                String message = "Can not get the FCSs' name list by edaSysObjWrapper.Init().";
                Logger.SetLog(LogType.Error, 0, GetType().Name, message);
                return false;
            }
            result = edaSysObjWrapper.FCSList(ref fcsNameList);
            if (result != Misc.SUCCEED)
            {
                String message = "Can not get the FCSs' name list by edaSysObjWrapper.FCSList().";
                Logger.SetLog(LogType.Error, 0, GetType().Name, message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The three categories run in a fixed order of SFC, SEBOL, then tag, so rows appear in the
        /// table grouped that way per station. The shared status is passed by ref so that any
        /// sub-step failure clears it, yet each category's records are still added.
        /// </summary>
        private Boolean MakeResultRecordsOfSebolIncludeFile(String currentFCSName)
        {
            Boolean result = true;

            // SFC
            List<SebolIncludeFileSearchResult> sfcResults = MakeResultRecordsOfTypeSFC(currentFCSName, ref result);
            AddIntoResultTable(sfcResults);
            
            // Sebol
            List<SebolIncludeFileSearchResult> sebolResults = MakeResultRecordsOfTypeSebol(currentFCSName, ref result);
            AddIntoResultTable(sebolResults);

            // Tag
            List<SebolIncludeFileSearchResult> tagResults = MakeResultRecordsOfTypeTag(currentFCSName, ref result);
            AddIntoResultTable(tagResults);

            return result;
            
        }

        /// <summary>
        /// A record is added only when a path can be built for the name; names without a path are
        /// dropped. If reading the file throws an IOException, the record is still added, with
        /// comment and EDFFileUpdatedDate left unset and the status cleared. Exceptions of other
        /// types are not caught here.
        /// </summary>
        private List<SebolIncludeFileSearchResult> MakeResultRecordsOfTypeSFC(String oneFcsName, ref Boolean excuteStatus)
        {
            List<SebolIncludeFileSearchResult> resultRecords = new List<SebolIncludeFileSearchResult>();

            List<String> SFCNames = null;
            if ( !EdaWrapperDBIF.GetNameListByEngRefTblList(ProcessDistinguish.FromReferencedSebolIncToSfcSeqList, oneFcsName, keyName, ref SFCNames))
            {
                excuteStatus = false;
            }

            foreach (string fileName in SFCNames)
            {
                SebolIncludeFileSearchResult searchResult = new SebolIncludeFileSearchResult();
                // Make Full Path
                String fullPath = MakeFileFullPath(Misc.RESULT_TYPE_SFC, oneFcsName, fileName);
                if (String.IsNullOrEmpty(fullPath) == false)
                {
                    try
                    {
                        SFCSequenceFileContents contents = new SFCSequenceFileContents(fullPath);
                        searchResult.comment = contents.GetComment();
                        searchResult.EDFFileUpdatedDate = contents.GetUpdatedDate();
                    }
                    catch (IOException ec)
                    {
                        String msg = String.Format("Call BaseFileContents() err: " + ec.Message.ToString() + ".");
                        Logger.SetLog(LogType.Error, 0, GetType().Name, msg);
                        excuteStatus = false;
                    }

                    searchResult.type = Misc.RESULT_TYPE_SFC;
                    searchResult.name = fileName;
                    searchResult.stationName = oneFcsName;
                    resultRecords.Add(searchResult);
                }
                
            }

            return resultRecords;
        }

        /// <summary>
        /// Follows the same pattern as the SFC search, but uses the SEBOL user-function reference
        /// list and reads each file as a SEBOL user function.
        /// </summary>
        private List<SebolIncludeFileSearchResult> MakeResultRecordsOfTypeSebol(String oneFcsName, ref Boolean excuteStatus)
        {
            List<SebolIncludeFileSearchResult> resultRecords = new List<SebolIncludeFileSearchResult>();

            List<String> SebolUserFunctionNames = null;
            if (!EdaWrapperDBIF.GetNameListByEngRefTblList(ProcessDistinguish.FromReferencedSebolIncToSebolFuncList, oneFcsName, keyName, ref SebolUserFunctionNames))
            {
                excuteStatus = false;
            }

            foreach (string fileName in SebolUserFunctionNames)
            {
                SebolIncludeFileSearchResult searchResult = new SebolIncludeFileSearchResult();
                // Make Full Path
                String fullPath = MakeFileFullPath(Misc.RESULT_TYPE_SEBOL, oneFcsName, fileName);
                if (String.IsNullOrEmpty(fullPath) == false)
                {
                    try
                    {
                        SebolUserFunctionFileContents contents = new SebolUserFunctionFileContents(fullPath);
                        searchResult.comment = contents.GetComment();
                        searchResult.EDFFileUpdatedDate = contents.GetUpdatedDate();
                    }
                    catch (IOException ec)
                    {
                        String msg = String.Format("Call BaseFileContents() err: " + ec.Message.ToString() + ".");
                        Logger.SetLog(LogType.Error, 0, GetType().Name, msg);
                        excuteStatus = false;
                    }

                    searchResult.type = Misc.RESULT_TYPE_SEBOL;
                    searchResult.name = fileName;
                    searchResult.stationName = oneFcsName;
                    resultRecords.Add(searchResult);
                }

            }

            return resultRecords;
        }

        /// <summary>
        /// A tag's file path depends on its drawing name, so the tag table is searched first. The
        /// comment comes from that table entry, and the instrument type and date come from the tag
        /// file. When the file read fails, the record keeps the table data but has no instrument
        /// type or date.
        /// </summary>
        private List<SebolIncludeFileSearchResult> MakeResultRecordsOfTypeTag(String oneFcsName, ref Boolean excuteStatus)
        {
            List<SebolIncludeFileSearchResult> resultRecords = new List<SebolIncludeFileSearchResult>();

            List<String> TagNames = null;
            if (!EdaWrapperDBIF.GetNameListByEngRefTblList(ProcessDistinguish.FromReaferencedSebolIncToTagList, oneFcsName, keyName, ref TagNames))
            {
                excuteStatus = false;
            }

            foreach (string tagName in TagNames)
            {
                SebolIncludeFileSearchResult searchResult = new SebolIncludeFileSearchResult();
                // Get tag info by tag table search
                TagBaseInfo tagBaseInfo = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(oneFcsName, tagName);
                // Make Full Path
                String fullPath = Misc.MakeTagFullPathByFCSName(oneFcsName, tagBaseInfo.drawingName, tagName);
                if (String.IsNullOrEmpty(fullPath) == false)
                {
                    try
                    {
                        SFCBlockOperationTagFileContents contents = new SFCBlockOperationTagFileContents(fullPath);
                        searchResult.instrumentType = contents.GetInstrumentName();
                        searchResult.EDFFileUpdatedDate = contents.GetUpdatedDate();
                    }
                    catch (IOException ec)
                    {
                        String msg = String.Format("Call BaseFileContents() err: " + ec.Message.ToString() + ".");
                        Logger.SetLog(LogType.Error, 0, GetType().Name, msg);
                        excuteStatus = false;
                    }

                    searchResult.type = Misc.RESULT_TYPE_TAG;
                    searchResult.name = tagName;
                    searchResult.comment = tagBaseInfo.comment;
                    searchResult.stationName = oneFcsName;
                    searchResult.drawingName = tagBaseInfo.drawingName;
                    resultRecords.Add(searchResult);
                }

            }

            return resultRecords;
        }

        /// <summary>
        /// Returns an empty string when the FilePath wrapper is null, when the wrapper call fails,
        /// or when distinguish is neither the SFC nor the SEBOL type; passing Misc.RESULT_TYPE_TAG,
        /// for instance, yields an empty string. Callers treat an empty result as a signal to skip
        /// the record.
        /// </summary>
        private String MakeFileFullPath(String distinguish, String oneFcsName, String fileName)
        {
            String result = String.Empty;
            UInt32 ret = Misc.SUCCEED;
            CBKEFilePathWrapper fpw = EdaWrapperDBIF.FilePath;
            
            if (fpw == null)
                return result;

            // SFC
            if (Misc.RESULT_TYPE_SFC.Equals(distinguish))
            {
                ret = fpw.GetFCSSeqLibSfcSeqPath(oneFcsName, fileName, ref result);
                if (ret != Misc.SUCCEED)
                {
                    String msg = String.Concat("Can not make the full path of the SFC Sequence file(", fileName,
                        ") by filePathWrapper.GetFCSSeqLibSfcSeqPath().");
                    Logger.SetLog(LogType.Error, 0, GetType().Name, msg);
                    // Clears whatever the ref argument now holds, so that a failed lookup always
                    // appears to the caller as an empty path.
                    result = String.Empty;
                }
            }

            // Sebol
            if (Misc.RESULT_TYPE_SEBOL.Equals(distinguish))
            {
                ret = fpw.GetFCSSeqLibSebolFncPath(oneFcsName, fileName, ref result);
                if (ret != Misc.SUCCEED)
                {
                    String msg = String.Concat("Can not make the full path of the Sebol user function file(", fileName,
                        ") by filePathWrapper.GetFCSSeqLibSebolFncPath().");
                    Logger.SetLog(LogType.Error, 0, GetType().Name, msg);
                    // Clears the ref result here as well, so the caller drops this SEBOL function
                    // instead of using a path from a failed call.
                    result = String.Empty;
                }
            }

            return result;
        }

        /// <summary>
        /// Every record is appended to the table keyed by
        /// SebolIncludeFileSearchResult.TableTypeName; an empty list adds nothing.
        /// </summary>
        private void AddIntoResultTable(List<SebolIncludeFileSearchResult> resultRecords)
        {
            foreach (SebolIncludeFileSearchResult result in resultRecords)
            {
                ActionResult.OutcomeTableCollection[SebolIncludeFileSearchResult.TableTypeName].Add(result);
            }
        }

        /// <summary>
        /// One Item element is emitted per include-file column. Only the first two, the key name
        /// and the updated date, are filled, and the remaining array slots stay null. This needs
        /// INCLUDE_FILE_COLUMN_NAMES to have at least two entries and node to belong to an
        /// XmlDocument through OwnerDocument.
        /// </summary>
        public override Boolean AppendKeyXmlNode(ref XmlNode node)
        {
            string[] keyInfoItems = new string[Misc.INCLUDE_FILE_COLUMN_NAMES.Length];
            keyInfoItems[0] = keyName;
            keyInfoItems[1] = updatedDate;

            foreach (string item in keyInfoItems)
            {
                XmlNode itemNode = node.OwnerDocument.CreateNode(XmlNodeType.Element, "Item", "");
                itemNode.InnerText = item;
                node.AppendChild(itemNode);
            }

            return true;
        }

        /// <summary>
        /// Maps a column caption to the key's own value. The general captions and the include-file
        /// captions resolve to the same type, name and date values, and any unrecognised caption
        /// yields an empty string.
        /// </summary>
        protected override String GetValueOfColumn(String columnName)
        {
            String result;
            switch (columnName)
            {
                case "Type":
                    result = Misc.KEY_TYPE[GetType()];
                    break;
                case "Name":
                    result = KeyName;
                    break;
                // The key row has no comment or station of its own, so both of these columns are
                // left empty.
                case "Comment":
                    result = String.Empty;
                    break;
                case "Station Name":
                    result = String.Empty;
                    break;
                case "Updated Date":
                    result = updatedDate;
                    break;
                // --- Include File related
                case "Type of Key":
                    result = Misc.KEY_TYPE[GetType()];
                    break;
                case "SEBOL Include File Name":
                    result = KeyName;
                    break;
                case "SEBOL Include File Updated Date":
                    result = updatedDate;
                    break;

                default:
                    result = String.Empty;
                    break;
            }
            return result;
        }
    }
}
