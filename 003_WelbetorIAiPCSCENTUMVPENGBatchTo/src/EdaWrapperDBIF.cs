/*
 * Keeps one set of static handles to a project's cross-reference databases and answers tag and
 * engineering-reference queries against them. OpenRefDB must run first. It opens the tag reference
 * DB into refTag, opens one engineering reference DB per FCS into refEngMap, and loads the
 * non-resident unit lists through batchEpaPrcMng. It then copies every tag row of each FCS into
 * tagInfosCache, grouped by station and file. Most tag lookups read that cache through
 * TagTblListByCache, while engineering lookups build a query record with GetEngRefTblInfo and list
 * rows from the station's refEngMap entry. CloseRefDB closes the databases and clears the caches,
 * so later tag and engineering queries return false or empty results until OpenRefDB runs again.
 */
using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// All state is static and shared by every caller in the process, and no member takes a lock,
    /// so one OpenRefDB/CloseRefDB cycle serves every query made between the two calls.
    /// </summary>
    internal static class EdaWrapperDBIF
    {
        /// <summary>
        /// The three dictionaries are created once here and are later only cleared, never replaced,
        /// so the query methods can use them without null checks even before OpenRefDB has run.
        /// </summary>
        static EdaWrapperDBIF()
        {
            projectName = string.Empty;
            refTag = null;
            filePath = null;
            batchEpaPrcMng = null;
            nonResidentSNUnitInfoArray = null;
            nonResidentNUnitInfoArray = null;

            tagInfosCache = new Dictionary<string, Dictionary<string, List<Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper.BKETagTblInfo>>>();
            edaInstWrapper = new Dictionary<string, Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper.CBKECSEdaInstWrapper>();
            refEngMap = new Dictionary<string, Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper.CBKEEdaRefEngWrapper>();
        }

        /// <summary>
        /// The steps run in a fixed order: file paths, tag DB, FCS list, per-FCS engineering DBs,
        /// non-resident units, then the tag cache. It returns false when path init, system object
        /// init, FCS listing, batch manager init or non-resident unit listing fails. Handles opened
        /// by earlier steps stay open on a false return. A failure to find or open the tag DB or
        /// any FCS engineering DB is only logged, so the call can still return true with refTag
        /// null or some refEngMap values null.
        /// </summary>
        public static bool OpenRefDB(string pjtName)
        {
            uint result = Misc.SUCCEED;
            string tagRdbPath = string.Empty;
            string logInfo = string.Empty;

            // Replaces the static handle on every call, before InitProject is checked, so FilePath
            // exposes this object even when initialization fails.
            filePath = new Wrapper.CBKEFilePathWrapper();
            result = filePath.InitProject(pjtName);

            if (result != Misc.SUCCEED)
            {
                logInfo = string.Format("Fail to initialize the BKEFilePathWrapper object.");
                Logger.SetLog(LogType.Error, 0ul, "EdaWrapperDBIF", logInfo);
                return false;
            }

            result = filePath.GetSystemTagRefPath(ref tagRdbPath);

            if (result == Misc.SUCCEED)
            {
                // Leaves refTag either fully open with its tag table open, or null; the cache fill
                // at the end of this method depends on that.
                OpenRefTagDB(tagRdbPath, filePath);
            }
            else
            {
                logInfo = string.Format("Fail to open the tag rdb file of project.");
                Logger.SetLog(LogType.Error, 0ul, "EdaWrapperDBIF", logInfo);
            }

            Wrapper.CBKEEdaSysObjWrapper edaSysObj = new Wrapper.CBKEEdaSysObjWrapper();

            if (Misc.SUCCEED != edaSysObj.Init(pjtName))
            {
                logInfo = string.Format("Fail to initialize the object of EdaSysObjWrapper.");
                Logger.SetLog(LogType.Error, 0ul, "EdaWrapperDBIF", logInfo);
                return false;
            }

            string[] fcsNameArray = null;

            if (Misc.SUCCEED != edaSysObj.FCSList(ref fcsNameArray) || null == fcsNameArray)
            {
                logInfo = string.Format("Fail to get the list of FCS name.");
                Logger.SetLog(LogType.Error, 0ul, "EdaWrapperDBIF", logInfo);
                return false;
            }

            List<string> fcsNameList = new List<string>(fcsNameArray);

            // FCS names already present in refEngMap are skipped, so a second OpenRefDB without
            // CloseRefDB keeps the earlier handles for those stations, including null
            // placeholders.
            OpenEngRefDB(fcsNameList, filePath);

            // Open non-resident unit batch information reference DB
            batchEpaPrcMng = new Wrapper.CBKEBatchEpaPrcMngWrapper();

            if (batchEpaPrcMng.Initialize(pjtName, null) != Misc.SUCCEED)
            {
                // Dropping the handle keeps BatchEpaPrcMng from exposing an object whose
                // Initialize failed.
                batchEpaPrcMng = null;
                logInfo = string.Format("Fail to initialize the object of BKEEpaPrcMng of project.");
                Logger.SetLog(LogType.Error, 0ul, "EdaWrapperDBIF", logInfo);
                return false;
            }

            // The second argument picks the list: 2u fills nonResidentNUnitInfoArray and 1u fills
            // nonResidentSNUnitInfoArray. Because || short-circuits, the second list is not
            // requested when the first call fails.
            if (batchEpaPrcMng.NonResidentUnitList(ref nonResidentNUnitInfoArray, 2u) != Misc.SUCCEED ||
                batchEpaPrcMng.NonResidentUnitList(ref nonResidentSNUnitInfoArray, 1u) != Misc.SUCCEED)
            {
                logInfo = string.Format("There is error occured in getting non-resident unit instrument tag list of project.");
                Logger.SetLog(LogType.Error, 0ul, "EdaWrapperDBIF", logInfo);
                return false;
            }

            // The cache is rebuilt from scratch. Without this Clear, the Add below would throw for
            // an FCS name still cached from an earlier call.
            tagInfosCache.Clear();
            foreach (string fcsName in fcsNameArray)
            {
                Wrapper.BKETagTblInfo[] tagInfos = null;
                // All filters are null, so every row of the FCS is read. When refTag is null or
                // the call fails, that FCS gets no cache entry and the cached lookups find none of
                // its tags.
                if (refTag != null && Misc.SUCCEED == refTag.TagTblList(fcsName, null, null, null, null, ref tagInfos))
                {
                    // Rows are grouped by file name in the order the DB returns them. For example,
                    // rows r1 and r2 in file X and r3 in file Y give {X: [r1, r2], Y: [r3]}.
                    Dictionary<string, List<Wrapper.BKETagTblInfo>> files = new Dictionary<string, List<Wrapper.BKETagTblInfo>>();
                    for (int i = 0; i < tagInfos.Length; i++)
                    {
                        if (!files.ContainsKey(tagInfos[i].strFileName))
                        {
                            files.Add(tagInfos[i].strFileName, new List<Wrapper.BKETagTblInfo>());
                        }
                        files[tagInfos[i].strFileName].Add(tagInfos[i]);
                    }
                    tagInfosCache.Add(fcsName, files);
                }
            }

            return true;
        }

        /// <summary>
        /// Each table is closed before the DB that holds it, and every handle is dropped. filePath,
        /// batchEpaPrcMng and the non-resident unit arrays are left as they are, so their
        /// properties keep returning the last loaded values.
        /// </summary>
        public static void CloseRefDB()
        {
            // cross ref database
            if (refTag != null)
            {
                refTag.TagTblClose();
                refTag.DBClose();
                refTag = null;
            }

            // eng databases
            string[] stations = new string[refEngMap.Keys.Count];
            // The keys are copied first because the loop writes through the indexer, and writing
            // while enumerating Keys can invalidate the enumerator.
            refEngMap.Keys.CopyTo(stations, 0);
            foreach (string stationName in stations)
            {
                // A value is null when OpenEngRefDB could not open every part of that station's
                // DB; there is nothing to close for it.
                if (refEngMap[stationName] != null)
                {
                    refEngMap[stationName].EngDefTblClose();
                    refEngMap[stationName].EngRefTblClose();
                    refEngMap[stationName].DBClose();
                    refEngMap[stationName] = null;
                }
            }
            refEngMap.Clear();

            // eda instruments
            foreach (Wrapper.CBKECSEdaInstWrapper edaInst in edaInstWrapper.Values)
            {
                if (edaInst != null)
                {
                    // These wrappers are the ones created and kept by GetEdaInstWrapperObj.
                    edaInst.Dispose();
                }
            }
            edaInstWrapper.Clear();

            // cache objects
            tagInfosCache.Clear();
        }

        /// <summary>
        /// Collects the distinct "from" names of engineering reference rows that match the relation
        /// chosen by distinguish, with itemName placed by GetEngRefTblInfo. For example,
        /// FromProcToUnitInstList with procedure P searches rows whose from ID is REFID_ITG_NAME,
        /// whose to ID is REFID_PRC_NAME and whose to name is P, and returns each referencing name
        /// once. The method returns true with an empty list when the station is null, unknown or
        /// has no open DB; it returns false only when EngRefTblList fails.
        /// </summary>
        public static bool GetNameListByEngRefTblList(ProcessDistinguish distinguish, string stationName, string itemName, ref List<string> findResult)
        {
            bool findResultFlag = true;

            // findResult is replaced on every call, so the caller's list is discarded even when
            // the method returns false.
            findResult = new List<string>();
            Wrapper.CBKEEdaRefEngWrapper refEngObj = null;
            Wrapper.BKEEngRefTblInfo engRefTbl = null;
            Wrapper.BKEEngRefQueryInfo[] engRefQueryInfo = null;

            if(stationName != null && refEngMap.TryGetValue(stationName, out refEngObj) && refEngObj != null)
            {
                // The record is reset by the station's wrapper before GetEngRefTblInfo fills the
                // IDs and one name. Fields it does not set keep their initialized values when
                // passed to EngRefTblList.
                refEngObj.EngRefTblInit(ref engRefTbl);
                GetEngRefTblInfo(distinguish, itemName, ref engRefTbl);
                uint retRefEng = refEngObj.EngRefTblList(engRefTbl.strFromID, engRefTbl.strFromName, null,
                                                            engRefTbl.strToID, engRefTbl.strToName, null, ref engRefQueryInfo);

                if (retRefEng == Misc.SUCCEED)
                {
                    for (int lCount = 0; lCount < engRefQueryInfo.Length; lCount++)
                    {
                        // The Contains check removes duplicates while keeping first-seen order; it
                        // costs a linear scan per row.
                        if (!findResult.Contains(engRefQueryInfo[lCount].strFromName))
                        {
                            findResult.Add(engRefQueryInfo[lCount].strFromName);
                        }
                    }
                }
                else
                {
                    findResultFlag = false;
                }
            }

            return findResultFlag;
        }

        /// <summary>
        /// Works in the opposite direction from GetNameListByEngRefTblList: funcName is fixed as
        /// the from name, and the distinct to names are returned. Any failure, including an unknown
        /// station, yields an empty list, the same as a function that calls nothing.
        /// </summary>
        public static List<string> GetSebolFuncListCalledBySpecificSebolFunc(string stationName, string funcName)
        {
            List<string> returnResult = new List<string>();

            Wrapper.CBKEEdaRefEngWrapper refEngObj = null;
            Wrapper.BKEEngRefTblInfo engRefTbl = null;
            Wrapper.BKEEngRefQueryInfo[] engRefQueryInfo = null;

            if (stationName != null && refEngMap.TryGetValue(stationName, out refEngObj) && refEngObj != null)
            {
                refEngObj.EngRefTblInit(ref engRefTbl);
                GetEngRefTblInfo(ProcessDistinguish.FromSebolFuncToReferencedSebolFuncList, funcName, ref engRefTbl);
                uint retRefEng = refEngObj.EngRefTblList(engRefTbl.strFromID, engRefTbl.strFromName, null,
                                                            engRefTbl.strToID, engRefTbl.strToName, null, ref engRefQueryInfo);

                if (retRefEng == Misc.SUCCEED)
                {
                    for (int lCount = 0; lCount < engRefQueryInfo.Length; lCount++)
                    {
                        if (!returnResult.Contains(engRefQueryInfo[lCount].strToName))
                        {
                            returnResult.Add(engRefQueryInfo[lCount].strToName);
                        }
                    }
                }
            }

            return returnResult;
        }

        /// <summary>
        /// Maps the file type to a definition ID and returns the name of every definition row with
        /// that ID on the station. Unlike the reference queries, the names are not deduplicated.
        /// Any other enum value leaves refID empty and returns an empty list.
        /// </summary>
        public static List<string> GetSeqLibFileList(SeqLibFileType fileType, string stationName)
        {
            uint retVal = Misc.SUCCEED;
            List<string> returnResult = new List<string>();
            string refID = string.Empty;

            switch (fileType)
            {
                case SeqLibFileType.UnitProcedure:
                    refID = Misc.REFID_PRC_NAME;
                    break;
                case SeqLibFileType.SFCSequence:
                    refID = Misc.REFID_SFS_NAME;
                    break;
                case SeqLibFileType.SebolUserFunction:
                    refID = Misc.REFID_SFN_NAME;
                    break;
            }

            if (refID != string.Empty && stationName != null)
            {
                Wrapper.CBKEEdaRefEngWrapper refEngObj = null;
                Wrapper.BKEEngDefTblInfo[] defTblInfo = null;

                if (refEngMap.TryGetValue(stationName, out refEngObj) && refEngObj != null)
                {
                    retVal = refEngObj.EngDefTblList(refID, null, ref defTblInfo);

                    if (retVal == Misc.SUCCEED)
                    {
                        for (int lCount = 0; lCount < defTblInfo.Length; lCount++)
                        {
                            returnResult.Add(defTblInfo[lCount].strName);
                        }
                    }
                }
            }

            return returnResult;
        }

        /// <summary>
        /// Returns a TagBaseInfo in every case. Its string fields start as empty strings, and only
        /// the first cached row that matches the upper-cased tag name fills them. A null or empty
        /// stationName searches every station.
        /// </summary>
        public static TagBaseInfo GetTagBaseInfoByTagTblSearch(string stationName, string tagName)
        {
            TagBaseInfo retTagBaseInfo = new TagBaseInfo();
            InitializeTagBaseInfo(ref retTagBaseInfo);

            if (refTag != null && !string.IsNullOrEmpty(tagName))
            {
                Wrapper.BKETagTblInfo[] tagTblInfo = null;
                // The cache compares tag names with exact string equality, so only rows stored in
                // the upper-cased form match.
                uint retVal = TagTblListByCache(stationName, null, tagName.ToUpper(), null, null, ref tagTblInfo);

                if (retVal == Misc.SUCCEED && tagTblInfo != null && tagTblInfo.Length > 0)
                {
                    retTagBaseInfo.stationName = tagTblInfo[0].strStatinName;
                    // The drawing name is the file name up to its first dot, for example
                    // "DR0001.edf" gives "DR0001". IndexOf > 0 skips names with no dot or a
                    // leading dot, leaving drawingName empty.
                    if ((tagTblInfo[0].strFileName != null) && (tagTblInfo[0].strFileName.IndexOf('.') > 0))
                    {
                        retTagBaseInfo.drawingName = tagTblInfo[0].strFileName.Substring(0, tagTblInfo[0].strFileName.IndexOf('.'));
                    }
                    retTagBaseInfo.comment = tagTblInfo[0].strTagComment;
                    retTagBaseInfo.instCategory = tagTblInfo[0].nInstCategory;
                    retTagBaseInfo.instName = tagTblInfo[0].strInstName;
                }
            }

            // The caller's tag name is stored in its original case, whether or not a row was
            // found.
            retTagBaseInfo.tagName = tagName;

            return retTagBaseInfo;
        }

        /// <summary>
        /// Queries refTag directly rather than the cache, filtering by station and instrument
        /// category and sorting ascending by tag name. On false, tagInfoList is left as the caller
        /// passed it.
        /// </summary>
        public static bool GetTagListByFcs(string fcsName, uint tagCategory, ref List<Wrapper.BKETagTblInfo> tagInfoList)
        {
            if (refTag == null)
            {
                return false;
            }

            Wrapper.BKETagTblInfo searchInfo = new Wrapper.BKETagTblInfo();
            Wrapper.BKETagTblSortInfo tagSortInfo = new Wrapper.BKETagTblSortInfo();
            // Both records are initialized by refTag before the filters are set; after that only
            // the station, the category and the tag-name sort order are changed.
            refTag.TagTblInit(ref searchInfo, Misc.BKE_REF_COND_INIT);
            refTag.TagTblSortInit(ref tagSortInfo);
            searchInfo.strStatinName = fcsName;
            searchInfo.nInstCategory = tagCategory;
            tagSortInfo.nTagName = Misc.BKE_REF_ASCEND_ORDER;

            uint retVal = Misc.SUCCEED;
            Wrapper.BKETagTblInfo[] tagInfos = null;
            retVal = refTag.TagTblListAll(searchInfo, tagSortInfo, ref tagInfos);
            if (retVal != Misc.SUCCEED || null == tagInfos)
            {
                return false;
            }

            tagInfoList = new List<Wrapper.BKETagTblInfo>(tagInfos);

            return true;
        }

        /// <summary>
        /// Same search as GetTagListByFcs, but through TagTblListUnitAll and without a category
        /// filter.
        /// </summary>
        public static bool GetUnitTagListByFcs(string fcsName, ref List<Wrapper.BKETagTblInfo> tagInfoList)
        {
            if (refTag == null)
            {
                return false;
            }

            Wrapper.BKETagTblInfo searchInfo = new Wrapper.BKETagTblInfo();
            Wrapper.BKETagTblSortInfo tagSortInfo = new Wrapper.BKETagTblSortInfo();
            refTag.TagTblInit(ref searchInfo, Misc.BKE_REF_COND_INIT);
            refTag.TagTblSortInit(ref tagSortInfo);
            searchInfo.strStatinName = fcsName;
            tagSortInfo.nTagName = Misc.BKE_REF_ASCEND_ORDER;

            uint retVal = Misc.SUCCEED;
            Wrapper.BKETagTblInfo[] tagInfos = null;
            retVal = refTag.TagTblListUnitAll(searchInfo, tagSortInfo, ref tagInfos);
            if (retVal != Misc.SUCCEED || null == tagInfos)
            {
                return false;
            }

            tagInfoList = new List<Wrapper.BKETagTblInfo>(tagInfos);

            return true;
        }

        /// <summary>
        /// Uses the same cached, upper-cased lookup as GetTagBaseInfoByTagTblSearch. tagBaseInfo is
        /// replaced with a new object only when a row is found; otherwise the caller's value is
        /// left untouched.
        /// </summary>
        public static bool IsTagExisted(string stationName, string tagName, ref TagBaseInfo tagBaseInfo)
        {
            bool result = true;
            if (refTag == null || string.IsNullOrEmpty(tagName))
            {
                return false;
            }
            uint retVal = Misc.SUCCEED;
            Wrapper.BKETagTblInfo[] tagTblInfo = null;
            retVal = TagTblListByCache(stationName, null, tagName.ToUpper(), null, null, ref tagTblInfo);

            if (retVal != Misc.SUCCEED || null == tagTblInfo || 0 == tagTblInfo.Length)
            {
                result = false;
            }
            else
            {
                tagBaseInfo = new TagBaseInfo();
                tagBaseInfo.tagName = tagName;
                tagBaseInfo.instCategory = tagTblInfo[0].nInstCategory;
                tagBaseInfo.instName = tagTblInfo[0].strInstName;
                tagBaseInfo.stationName = tagTblInfo[0].strStatinName;
                tagBaseInfo.comment = tagTblInfo[0].strTagComment;
                if ((tagTblInfo[0].strFileName != null) && (tagTblInfo[0].strFileName.IndexOf('.') > 0))
                {
                    tagBaseInfo.drawingName = tagTblInfo[0].strFileName.Substring(0, tagTblInfo[0].strFileName.IndexOf('.'));
                }
            }

            return result;
        }

        /// <summary>
        /// Null or empty filters match anything, and the tag name is compared as given, not
        /// upper-cased. On false, tagList is left as the caller passed it.
        /// </summary>
        public static bool GetTagList(string stationName, string drawName, string tagName, string tagType, string instrumentName, ref List<Wrapper.BKETagTblInfo> tagList)
        {
            if (refTag == null)
            {
                return false;
            }

            Wrapper.BKETagTblInfo[] tagTblInfos = null;
            if (Misc.SUCCEED != TagTblListByCache(stationName, drawName, tagName, tagType, instrumentName, ref tagTblInfos) || null == tagTblInfos)
            {
                return false;
            }

            tagList = new List<Wrapper.BKETagTblInfo>(tagTblInfos);

            return true;
        }

        /// <summary>
        /// instCategory is not reset here and keeps the value it had when TagBaseInfo was
        /// constructed.
        /// </summary>
        private static void InitializeTagBaseInfo(ref TagBaseInfo tagBaseInfo)
        {
            tagBaseInfo.tagName = string.Empty;
            tagBaseInfo.stationName = string.Empty;
            tagBaseInfo.drawingName = string.Empty;
            tagBaseInfo.comment = string.Empty;
            tagBaseInfo.instName = string.Empty;
        }

        /// <summary>
        /// Either assigns refTag an open DB with its tag table open, or sets it to null. When the
        /// table fails to open, the DB is closed first so no half-open handle remains.
        /// </summary>
        private static void OpenRefTagDB(string tagRdbPath, Wrapper.CBKEFilePathWrapper filePath)
        {
            uint result = Misc.SUCCEED;
            string logInfo = string.Empty;

            refTag = new Wrapper.CBKEEdaRefTagWrapper();
            result = refTag.DBOpen(tagRdbPath, 0, 1);

            if (result == Misc.SUCCEED)
            {
                result = refTag.TagTblOpen(1, 1);

                if (result != Misc.SUCCEED)
                {
                    refTag.DBClose();
                    refTag = null;

                    logInfo = string.Format("Fail to close the reference table of tag rdb file of project.");
                    Logger.SetLog(LogType.Error, 0ul, "EdaWrapperDBIF", logInfo);
                    return;
                }
            }
            else
            {
                refTag = null;
                logInfo = string.Format("Fail to open the reference DB of tag rdb file of project.");
                Logger.SetLog(LogType.Error, 0ul, "EdaWrapperDBIF", logInfo);
                return;
            }
        }

        /// <summary>
        /// Each FCS gets a null placeholder before any open attempt. The wrapper is stored only
        /// when the DB, its reference table and its definition table all open. Any failure undoes
        /// the earlier opens for that FCS, leaves null and continues with the next FCS. Because the
        /// placeholder keeps the key, later calls skip that FCS instead of retrying it.
        /// </summary>
        private static void OpenEngRefDB(List<string> fcsNameList, Wrapper.CBKEFilePathWrapper filePath)
        {
            string filePathStr = string.Empty;
            uint result = Misc.SUCCEED;
            string logInfo = string.Empty;

            foreach (string fcsName in fcsNameList)
            {
                if (refEngMap.ContainsKey(fcsName))
                {
                    continue;
                }

                refEngMap.Add(fcsName, null);
                result = filePath.GetFCSEngRefPath(fcsName, ref filePathStr);

                if (result != Misc.SUCCEED)
                {
                    logInfo = string.Format("Fail to get the path of ENG rdb file of FCS <{0}>.", fcsName);
                    Logger.SetLog(LogType.Error, 0ul, "EdaWrapperDBIF", logInfo);
                    continue;
                }

                refEngMap[fcsName] = new Wrapper.CBKEEdaRefEngWrapper();
                result = refEngMap[fcsName].DBOpen(filePathStr, 0, 1);

                if (result != Misc.SUCCEED)
                {
                    refEngMap[fcsName] = null;
                    logInfo = string.Format("Fail to open ENG rdb file of FCS <{0}>.", fcsName);
                    Logger.SetLog(LogType.Error, 0ul, "EdaWrapperDBIF", logInfo);
                    continue;
                }

                result = refEngMap[fcsName].EngRefTblOpen(1, 1);

                if (result != Misc.SUCCEED)
                {
                    refEngMap[fcsName].DBClose();
                    refEngMap[fcsName] = null;

                    logInfo = string.Format("Fail to open the reference table of ENG rdb file of FCS <{0}>.", fcsName);
                    Logger.SetLog(LogType.Error, 0ul, "EdaWrapperDBIF", logInfo);
                    continue;
                }

                result = refEngMap[fcsName].EngDefTblOpen(1, 1);

                if (result != Misc.SUCCEED)
                {
                    refEngMap[fcsName].EngRefTblClose();
                    refEngMap[fcsName].DBClose();
                    refEngMap[fcsName] = null;
                }
            }
        }

        /// <summary>
        /// Sets the from ID, the to ID and one name in the query record. For the "Referenced"
        /// cases, itemName is the to name, so the query finds what references it; for
        /// FromSebolFuncToReferencedSebolFuncList it is the from name, so the query finds what it
        /// references. An unknown value returns false and leaves the record as initialized.
        /// </summary>
        private static bool GetEngRefTblInfo(ProcessDistinguish distinguish, string itemName, ref Wrapper.BKEEngRefTblInfo engRefTbl)
        {
            bool result = true;
            switch (distinguish)
            {
                case ProcessDistinguish.FromProcToUnitInstList:
                    engRefTbl.strFromID = Misc.REFID_ITG_NAME;
                    engRefTbl.strToID = Misc.REFID_PRC_NAME;
                    engRefTbl.strToName = itemName;
                    break;
                case ProcessDistinguish.FromReferencedSeboFuncToSfcSeqList:
                    engRefTbl.strFromID = Misc.REFID_SFS_NAME;
                    engRefTbl.strToID = Misc.REFID_SFN_NAME;
                    engRefTbl.strToName = itemName;
                    break;
                case ProcessDistinguish.FromReferencedSebolFuncToSebolFuncList:
                    engRefTbl.strFromID = Misc.REFID_SFN_NAME;
                    engRefTbl.strToID = Misc.REFID_SFN_NAME;
                    engRefTbl.strToName = itemName;
                    break;
                case ProcessDistinguish.FromReferencedSebolFuncToTagList:
                    engRefTbl.strFromID = Misc.REFID_ITG_NAME;
                    engRefTbl.strToID = Misc.REFID_SFN_NAME;
                    engRefTbl.strToName = itemName;
                    break;
                case ProcessDistinguish.FromReferencedSfcSeqToTagList:
                    engRefTbl.strFromID = Misc.REFID_ITG_NAME;
                    engRefTbl.strToID = Misc.REFID_SFS_NAME;
                    engRefTbl.strToName = itemName;
                    break;
                case ProcessDistinguish.FromReferencedSebolIncToSebolFuncList:
                    engRefTbl.strFromID = Misc.REFID_SFN_NAME;
                    engRefTbl.strToID = Misc.REFID_INC_NAME;
                    engRefTbl.strToName = itemName;
                    break;
                case ProcessDistinguish.FromReferencedSebolIncToSfcSeqList:
                    engRefTbl.strFromID = Misc.REFID_SFS_NAME;
                    engRefTbl.strToID = Misc.REFID_INC_NAME;
                    engRefTbl.strToName = itemName;
                    break;
                case ProcessDistinguish.FromReaferencedSebolIncToTagList:
                    engRefTbl.strFromID = Misc.REFID_ITG_NAME;
                    engRefTbl.strToID = Misc.REFID_INC_NAME;
                    engRefTbl.strToName = itemName;
                    break;
                case ProcessDistinguish.FromReferencedMatrixToUnitInstList:
                    engRefTbl.strFromID = Misc.REFID_ITG_NAME;
                    engRefTbl.strToID = Misc.REFID_MRX_NAME;
                    engRefTbl.strToName = itemName;
                    break;
                case ProcessDistinguish.FromSebolFuncToReferencedSebolFuncList:
                    engRefTbl.strFromID = Misc.REFID_SFN_NAME;
                    engRefTbl.strToID = Misc.REFID_SFN_NAME;
                    engRefTbl.strFromName = itemName;
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Scans the whole cache linearly; each null or empty argument matches anything, and each
        /// other argument must match exactly. Results come in station, then file, then row order.
        /// For example, station "FCS0101" with tag "TIC100" and every other filter null returns
        /// every TIC100 row in every file of that station. The method always returns SUCCEED, with
        /// an empty array when nothing matches.
        /// </summary>
        private static uint TagTblListByCache(string strStationName, string strFileName, string strTagName, string strTagType, string strInstName, ref Wrapper.BKETagTblInfo[] paryTagTblInfo)
        {
            List<Wrapper.BKETagTblInfo> retVal = new List<Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper.BKETagTblInfo>();
            foreach (KeyValuePair<string, Dictionary<string, List<Wrapper.BKETagTblInfo>>> field in tagInfosCache)
            {
                if (!string.IsNullOrEmpty(strStationName) && field.Key != strStationName)
                {
                    continue;
                }
                foreach (KeyValuePair<string, List<Wrapper.BKETagTblInfo>> file in field.Value)
                {
                    if (!string.IsNullOrEmpty(strFileName) && file.Key != strFileName)
                    {
                        continue;
                    }
                    foreach (Wrapper.BKETagTblInfo instInfo in file.Value)
                    {
                        if (!string.IsNullOrEmpty(strTagName) && instInfo.strTagName != strTagName)
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(strTagType) && instInfo.strTagType != strTagType)
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(strInstName) && instInfo.strInstName != strInstName)
                        {
                            continue;
                        }
                        retVal.Add(instInfo);
                    }
                }
            }

            paryTagTblInfo = retVal.ToArray();
            return Misc.SUCCEED;
        }

        /// <summary>
        /// Reads the instrument file for a station on first request and caches the wrapper under
        /// the station name only, so projectName matters only for that first read. A failed read is
        /// logged, not cached, and returns null, so the next call tries again. stationName must not
        /// be null, because Dictionary.ContainsKey throws on a null key.
        /// </summary>
        public static Wrapper.CBKECSEdaInstWrapper GetEdaInstWrapperObj(string projectName, string stationName)
        {
            Wrapper.CBKECSEdaInstWrapper retVal = null;
            if (edaInstWrapper.ContainsKey(stationName))
            {
                retVal = edaInstWrapper[stationName];
            }
            else
            {
                retVal = new Wrapper.CBKECSEdaInstWrapper();
                uint ret = retVal.ReadFile(projectName, stationName);
                if (ret == Misc.SUCCEED)
                {
                    edaInstWrapper.Add(stationName, retVal);
                }
                else
                {
                    string logInfo = "Can not do CBKECSEdaInstWrapper.ReadFile() correctly, stationName=" + stationName + ", ret=" + ret + ".";
                    Logger.SetLog(LogType.Error, 0ul, "EdaWrapperDBIF", logInfo);
                    retVal = null;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Holds whatever the last OpenRefDB call loaded; it is null before the listing step runs,
        /// and CloseRefDB does not reset it.
        /// </summary>
        public static Wrapper.BKENonResidentUnitInfo[] NonResidentNUnitInfoArray
        {
            get { return EdaWrapperDBIF.nonResidentNUnitInfoArray; }
        }
        public static Wrapper.BKENonResidentUnitInfo[] NonResidentSNUnitInfoArray
        {
            get { return EdaWrapperDBIF.nonResidentSNUnitInfoArray; }
        }

        /// <summary>
        /// Set at the start of OpenRefDB, even when InitProject then fails.
        /// </summary>
        public static Wrapper.CBKEFilePathWrapper FilePath
        {
            get { return EdaWrapperDBIF.filePath; }
        }

        public static Wrapper.CBKEBatchEpaPrcMngWrapper BatchEpaPrcMng
        {
            get { return EdaWrapperDBIF.batchEpaPrcMng; }
        }

        static private string projectName;
        static private Wrapper.CBKEEdaRefTagWrapper refTag;
        /// <summary>
        /// Keyed by FCS name; a value is null when any open step for that station failed.
        /// </summary>
        static private Dictionary<string, Wrapper.CBKEEdaRefEngWrapper> refEngMap;
        static private Wrapper.CBKEFilePathWrapper filePath;
        static private Wrapper.CBKEBatchEpaPrcMngWrapper batchEpaPrcMng;
        static private Wrapper.BKENonResidentUnitInfo[] nonResidentSNUnitInfoArray;
        static private Wrapper.BKENonResidentUnitInfo[] nonResidentNUnitInfoArray;
        /// <summary>
        /// Maps FCS name to file name to the tag rows of that file, filled only by OpenRefDB and
        /// read by TagTblListByCache.
        /// </summary>
        static private Dictionary<string, Dictionary<string, List<Wrapper.BKETagTblInfo>>> tagInfosCache; // cache all tags in tag rdb file
        /// <summary>
        /// Keyed by station name alone; filled lazily by GetEdaInstWrapperObj and disposed and
        /// cleared by CloseRefDB.
        /// </summary>
        static private Dictionary<string, Wrapper.CBKECSEdaInstWrapper> edaInstWrapper;
    }
}
