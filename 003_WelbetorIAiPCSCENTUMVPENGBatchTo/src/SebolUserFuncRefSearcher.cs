/*
 * Builds a cross-reference report for one SEBOL user function. Starting from the key function, it
 * walks the reference table breadth-first to collect each chain of SEBOL user functions reachable
 * from it, up to SEBOLFUNC_CALLED_LAYER steps deep. It then emits result rows for the last
 * function of every chain. The constructor reads the key file's comment and updated date, which
 * feed only the key's own XML items and output columns; Execute must run after construction to
 * fill the SebolUserFunctionSearchResult table of ActionResult. For each chain that table gets one
 * SEBOL row, one SFC row per referenced SFC sequence (each followed by rows for the tags that
 * sequence references), and one TAG row per tag referenced directly. Rows hold the chain in
 * columns No0 to No7, and rows already in the table act as a cache so a file read once is not read
 * again.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Each instance serves one key file. The FCS name scopes every reference-table lookup and
    /// file-path build, and every row written here lands in the single
    /// SebolUserFunctionSearchResult table of ActionResult.
    /// </summary>
    internal class SebolUserFuncRefSearcher : BaseActionKey
    {
        /// <summary>
        /// FCS name from the constructor arguments; used as the station for every lookup and
        /// written as stationName on every result row.
        /// </summary>
        private string fcsName = string.Empty;
        private string fullPath = string.Empty;
        /// <summary>
        /// Comment and updated date come from the key file itself and are read once in the
        /// constructor; result rows read their own values instead.
        /// </summary>
        private string comment = string.Empty;
        private string updatedDate = string.Empty;

        /// <summary>
        /// Expects a string array of project name, FCS name and full key-file path, in that order.
        /// A missing file is logged and throws before any other state is set.
        /// </summary>
        public SebolUserFuncRefSearcher(object args)
		{
            string[] strArrArgs = args as string[];

            projectName = strArrArgs[0];
            fcsName = strArrArgs[1];
            fullPath = strArrArgs[2];

            if (!File.Exists(fullPath))
            {
                string logStr = "Can not find the Key file :" + fullPath + ".";
                Logger.SetLog(LogType.ERROR, 0, GetType().Name, logStr);
                throw new Exception("Can not find the Key file.");
            }

            try
            {
                FileInfo fileInfo = new FileInfo(fullPath);
                // keyName is the file name up to its first dot, so "ABC.x.y" gives "ABC". A name
                // without a dot makes IndexOf return -1 and Substring throw; that exception is
                // logged and rethrown.
                keyName = fileInfo.Name.Substring(0, fileInfo.Name.IndexOf('.'));
            }
            catch (Exception e)
            {
                string logStr = "Key object(" + fullPath + ") made error:" + e.Message.ToString();
                Logger.SetLog(LogType.ERROR, 0, GetType().Name, logStr);
                throw;
            }

            // ActionResult must exist before Execute, because every result helper writes into its
            // SebolUserFunctionSearchResult table.
            ActionResult = new ActionOutcome(KeyType.Sebol);

            // Reading here makes an unreadable key file fail construction, since the IOException
            // is rethrown.
            GetItemsValueFromEdfFileContents();
		}

        /// <summary>
        /// Only ever returns true; a read failure surfaces as the rethrown IOException rather than
        /// as a false result.
        /// </summary>
        private bool GetItemsValueFromEdfFileContents()
        {
            try
            {
                SebolUserFunctionFileContents sebolFileContents = new SebolUserFunctionFileContents(fullPath);
                comment = sebolFileContents.GetComment();
                updatedDate = sebolFileContents.GetUpdatedDate();
            }
            catch (IOException e)
            {
                string logStr = string.Format("Call BaseFileContents() err: " + e.Message.ToString() + ".");
                Logger.SetLog(LogType.ERROR, 0, GetType().Name, logStr);
                throw;
            }
            return true;
        }

        /// <summary>
        /// If building the chain list reports any failed lookup, no rows are emitted at all.
        /// Otherwise every chain is processed, and a failure in one chain only turns the final
        /// result false while later chains still run.
        /// </summary>
        public override bool Execute()
        {
            List<string[]> funcCalledLayersPathList = null;
            if (!MakeCalledLayersPathList(ref funcCalledLayersPathList))
            {
                return false;
            }

            bool excuteStatus = true;
            int lastLayer;
            // The list holds every prefix as its own chain, so functions at every depth get rows,
            // shallower chains first.
            for (int i = 0; i < funcCalledLayersPathList.Count; i++)
            {
                lastLayer = FindLastLayerOfPath(funcCalledLayersPathList[i]);
                if (!MakeResultRecordsOfLastLayerFunction(funcCalledLayersPathList[i], lastLayer))
                {
                    excuteStatus = false;
                }
            }
            return excuteStatus;
        }

        /// <summary>
        /// Breadth-first expansion. If key A references B and C, and B references D, the list
        /// becomes [A], [A,B], [A,C], [A,B,D]. Entries are only appended, and the entries of one
        /// layer are contiguous. The returned flag is false if any lookup failed, but expansion
        /// still covers all layers.
        /// </summary>
        private bool MakeCalledLayersPathList(ref List<string[]> funcCalledLayersPathList)
        {
            bool excuteStatus = true;
            funcCalledLayersPathList = new List<string[]>();

            // The root chain holds only the key name at index 0; all other entries stay empty.
            string[] onePath = MakeNewSebolFuncCalledLayersPath();
            onePath[0] = keyName;
            funcCalledLayersPathList.Add(onePath);

            // baseLayerIndex and currentLayerRecordsCount mark the window of chains that end at
            // layer i; these are the only entries expanded in pass i.
            int baseLayerIndex = 0;
            int currentLayerRecordsCount = 1;
            for (int i = 0; i < Misc.SEBOLFUNC_CALLED_LAYER; i++)
            {
                for (int j = 0; j < currentLayerRecordsCount; j++)
                {
                    // 对于上一层的每一个SEBOL USER FUNCTION名
                    string[] oneBeforCalledLayersPath = funcCalledLayersPathList[baseLayerIndex + j];

                    // Selects chains that end exactly at layer i (entry i filled, entry i+1
                    // empty). Only these have a free slot for the next layer's name.
                    if (!oneBeforCalledLayersPath[i].Equals(string.Empty) && oneBeforCalledLayersPath[i + 1].Equals(string.Empty))
                    {
                        // 从上一层SEBOL USER FUNCTION开始寻找下一层被呼出的函数名
                        List<string> nextLayerSebolFuncs = null;
                        // A failed lookup marks the status false, but the loop goes on to expand
                        // the remaining chains.
                        if (!EdaWrapperDBIF.GetNameListByEngRefTblList(ProcessDistinguish.FromReferencedSebolFuncToSebolFuncList, fcsName, oneBeforCalledLayersPath[i], ref nextLayerSebolFuncs))
                        {
                            excuteStatus = false;
                        }

                        AddNextLayerFuncsIntoCalledLayersPathList(oneBeforCalledLayersPath, i, nextLayerSebolFuncs, ref funcCalledLayersPathList);
                    }
                }

                // Advances the window to the chains just appended. In the example, after pass 0
                // the base is 1 and the count is 2 ([A,B], [A,C]). After pass 1 the base is 3 and
                // the count is 1 ([A,B,D]). A count of 0 leaves later passes with nothing to do.
                baseLayerIndex += currentLayerRecordsCount;
                currentLayerRecordsCount = funcCalledLayersPathList.Count - baseLayerIndex;
            }

            return excuteStatus;
        }

        /// <summary>
        /// Produces SEBOLFUNC_CALLED_LAYER + 1 slots filled with empty strings. The empty-string
        /// checks elsewhere rely on this: the first empty slot marks where a chain ends.
        /// </summary>
        private string[] MakeNewSebolFuncCalledLayersPath()
        {
            string[] nowPath = new string[Misc.SEBOLFUNC_CALLED_LAYER + 1];
            for (int i = 0; i < nowPath.Length; i++)
            {
                nowPath[i] = string.Empty;
            }
            return nowPath;
        }

        /// <summary>
        /// For each next-layer name that does not already appear in the chain, appends a new chain.
        /// It copies slots 0..currentLayer and puts the name at currentLayer + 1. A name already in
        /// the chain is skipped, so a call cycle such as A→B→A ends the branch instead of
        /// repeating.
        /// </summary>
        private void AddNextLayerFuncsIntoCalledLayersPathList(string[] currentPath, int currentLayer, List<string> nextLayerFuncs, ref List<string[]> funcCalledLayersPathList)
        {
            string[] nextPath;

            int i;
            // 把下一层函数名填入路径List
            foreach (string oneNextLayerFunc in nextLayerFuncs)
            {
                // 检查下一层函数名是否会造成循环，当函数循环查找路径中发现了已有的函数名，即为循环而不列出路线
                if (!CheckFuncNameExistedInPath(currentPath, currentLayer, oneNextLayerFunc))
                {
                    // A fresh array per chain is needed because the list keeps every prefix;
                    // writing into currentPath would change an entry that is already stored.
                    nextPath = MakeNewSebolFuncCalledLayersPath();
                    for (i = 0; i <= currentLayer; i++)
                    {
                        nextPath[i] = currentPath[i];
                    }
                    nextPath[currentLayer + 1] = oneNextLayerFunc;

                    funcCalledLayersPathList.Add(nextPath);
                }
            }
        }

        /// <summary>
        /// Compares with case-sensitive Equals against slots 0..currentLayer of this chain only, so
        /// the same function may still appear on sibling branches.
        /// </summary>
        private bool CheckFuncNameExistedInPath(string[] currentPath, int currentLayer, string nextFuncName)
        {
            bool existed = false;
            for (int i = 0; i <= currentLayer; i++)
            {
                if (currentPath[i].Equals(nextFuncName))
                {
                    existed = true;
                    break;
                }
            }

            return existed;
        }

        /// <summary>
        /// Returns the index of the last filled slot before the first empty one; a fully filled
        /// array returns Length - 1. For example, [A,B,"",""] gives 1.
        /// </summary>
        private int FindLastLayerOfPath(string[] onePathArr)
        {
            int lastLayer = 0;
            for (int i = 0; i < onePathArr.Length; i++)
            {
                lastLayer = i;
                if (onePathArr[i].Equals(string.Empty))
                {
                    lastLayer = i - 1;
                    break;
                }
            }
            
            return lastLayer;
        }

        /// <summary>
        /// Order matters. The SEBOL row goes into the table immediately, so a later chain ending in
        /// the same function reuses its comment and date. The SFC and tag rows are added only after
        /// each list is complete, so the cache lookups while building them see only rows from
        /// earlier chains.
        /// </summary>
        private bool MakeResultRecordsOfLastLayerFunction(string[] oneCalledLayersPath, int lastLayer)
        {
            bool excuteStatus = true;

            // 将这一条层路径的最后一层记录为type == TYPE_SEQUENCE_LIB_SEBOL_FNC的检索记录登录到表中
            SebolUserFunctionSearchResult sebolResult = MakeResultRecordsOfTypeSebol(oneCalledLayersPath, lastLayer, ref excuteStatus);
            // Added before the SFC and tag lookups so this function's row is already cached.
            ActionResult.OutcomeTableCollection[SebolUserFunctionSearchResult.TableTypeName].Add(sebolResult);

            // 将这一条层路径的最后一层引用的SFC Sequence和TAG存储名字为type == SFC与type == TAG的检索记录登录到表中
            //    （如果lastLayer是最后一层,则nextLayer类层为空,因此会返回空白的List不会对结果集增加任何记录） 
            List<SebolUserFunctionSearchResult> sfcSequenceResults = MakeResultRecordsOfTypeSFC(oneCalledLayersPath, lastLayer, ref excuteStatus);
            // When lastLayer has no free column after it, both helpers return empty lists and
            // nothing is added.
            AddIntoResultTable(sfcSequenceResults);

            List<SebolUserFunctionSearchResult> tagResults = MakeResultRecordsOfTypeTag(oneCalledLayersPath, lastLayer, ref excuteStatus);
            AddIntoResultTable(tagResults);

            return excuteStatus;
        }


        // 填写一个SEBOL类型的搜索结果条目
        private SebolUserFunctionSearchResult MakeResultRecordsOfTypeSebol(string[] oneCalledLayersPath, int lastLayer, ref bool excuteStatus)
        {
            // The row's own name is the last function of the chain, and columns 0..lastLayer
            // repeat the whole chain typed SEBOL. For chain [A,B] with lastLayer 1: name = B, No0
            // = A, No1 = B.
            SebolUserFunctionSearchResult oneSebolFuncResult = new SebolUserFunctionSearchResult();

            // 1. 设置基本信息（使用函数名读表获取结果集中记录过的信息,没有则读文件）
            if (!SetBaseInfoForSebolFunction(oneCalledLayersPath[lastLayer], ref oneSebolFuncResult))
            {
                // A failed file read still yields a row with name, type and station set; only
                // comment and date stay at their defaults.
                excuteStatus = false;
            }
            // 2. 设置路径上各层的列号信息
            if (lastLayer >= Misc.LAYER_0)
            {
                oneSebolFuncResult.No0Type = Misc.RESULT_TYPE_SEBOL;
                oneSebolFuncResult.No0 = oneCalledLayersPath[Misc.LAYER_0];
            }
            if (lastLayer >= Misc.LAYER_1)
            {
                oneSebolFuncResult.No1Type = Misc.RESULT_TYPE_SEBOL;
                oneSebolFuncResult.No1 = oneCalledLayersPath[Misc.LAYER_1];
            }
            if (lastLayer >= Misc.LAYER_2)
            {
                oneSebolFuncResult.No2Type = Misc.RESULT_TYPE_SEBOL;
                oneSebolFuncResult.No2 = oneCalledLayersPath[Misc.LAYER_2];
            }
            if (lastLayer >= Misc.LAYER_3)
            {
                oneSebolFuncResult.No3Type = Misc.RESULT_TYPE_SEBOL;
                oneSebolFuncResult.No3 = oneCalledLayersPath[Misc.LAYER_3];
            }
            if (lastLayer >= Misc.LAYER_4)
            {
                oneSebolFuncResult.No4Type = Misc.RESULT_TYPE_SEBOL;
                oneSebolFuncResult.No4 = oneCalledLayersPath[Misc.LAYER_4];
            }
            if (lastLayer >= Misc.LAYER_5)
            {
                oneSebolFuncResult.No5Type = Misc.RESULT_TYPE_SEBOL;
                oneSebolFuncResult.No5 = oneCalledLayersPath[Misc.LAYER_5];
            }
            if (lastLayer >= Misc.LAYER_6)
            {
                oneSebolFuncResult.No6Type = Misc.RESULT_TYPE_SEBOL;
                oneSebolFuncResult.No6 = oneCalledLayersPath[Misc.LAYER_6];
            }
            // Equality is used here because LAYER_7 is the last column this row type fills.
            if (lastLayer == Misc.LAYER_7)
            {
                oneSebolFuncResult.No7Type = Misc.RESULT_TYPE_SEBOL;
                oneSebolFuncResult.No7 = oneCalledLayersPath[Misc.LAYER_7];
            }

            return oneSebolFuncResult;
        }

        // 给检索结果的每一层SEBOL FUNCTION设置基本信息（type,name,Station Name,Comment,Updated Date,以及自定义的EDFFileUpdatedDate）
        private bool SetBaseInfoForSebolFunction(string sebolFuncName, ref SebolUserFunctionSearchResult oneSebolFuncResult)
        {
            // Shared by every SEBOL row. It reuses data from the first SEBOL row with the same
            // name, or reads the function's file when no such row exists yet.
            bool excuteStatus = true;

            oneSebolFuncResult.type = Misc.RESULT_TYPE_SEBOL;
            oneSebolFuncResult.name = sebolFuncName;
            oneSebolFuncResult.stationName = fcsName;

            // The cache key is the exact name plus the type, so SFC or TAG rows with the same name
            // are never taken as a match.
            int modelIndex = FindExistedRecordIndex(sebolFuncName, Misc.RESULT_TYPE_SEBOL);
            if (modelIndex >= 0)
            {
                // 时间上发生在再次查找同一层的同一个SEBOL USER FUNCTION时，可以利用在读硬盘上文件的同时保存起来,避免再次读同一个文件
                SebolUserFunctionSearchResult sameResultRecord = (SebolUserFunctionSearchResult)ActionResult.OutcomeTableCollection[SebolUserFunctionSearchResult.TableTypeName][modelIndex];
                oneSebolFuncResult.comment = sameResultRecord.comment;
                oneSebolFuncResult.EDFFileUpdatedDate = sameResultRecord.EDFFileUpdatedDate;
            }
            else
            {
                // The path comes back empty when the path wrapper is missing or fails. The file
                // read then runs with that empty path.
                string sebolFuncFullPath = MakeSebolFuncFullPath(fcsName, sebolFuncName);
                try
                {
                    SebolUserFunctionFileContents sebolFuncFileObj = new SebolUserFunctionFileContents(sebolFuncFullPath);
                    oneSebolFuncResult.comment = sebolFuncFileObj.GetComment();
                    oneSebolFuncResult.EDFFileUpdatedDate = sebolFuncFileObj.GetUpdatedDate();
                }
                catch (IOException e)
                {
                    string logStr = string.Format("Call BaseFileContents() err: " + e.Message.ToString() + ".");
                    Logger.SetLog(LogType.ERROR, 0, GetType().Name, logStr);
                    // An IOException is logged and reported through the return value instead of
                    // thrown, so one unreadable file does not stop the report.
                    excuteStatus = false;
                }
            }

            return excuteStatus;
        }

        /// <summary>
        /// Linear scan of the whole result table that returns the first row matching both name and
        /// type exactly, or -1. Its cost grows with the table, since rows are never removed.
        /// </summary>
        private int FindExistedRecordIndex(string name, string type)
        {
            int existedIndex = -1;

            SebolUserFunctionSearchResult oneRecord;
            for (int i = 0; i < ActionResult.OutcomeTableCollection[SebolUserFunctionSearchResult.TableTypeName].Count; i++)
            {
                oneRecord = (SebolUserFunctionSearchResult)ActionResult.OutcomeTableCollection[SebolUserFunctionSearchResult.TableTypeName][i];

                if (oneRecord.name.Equals(name) && oneRecord.type.Equals(type))
                {
                    existedIndex = i;
                    break;
                }
            }

            return existedIndex;
        }

        private string MakeSebolFuncFullPath(string oneFcsName, string sebolFuncName)
        {
            string sebolFuncFullPath = string.Empty;

            // When no path wrapper is available, this returns an empty path without logging.
            if (EdaWrapperDBIF.FilePath != null)
            {
                uint wrapperStatus = EdaWrapperDBIF.FilePath.GetFCSSeqLibSebolFncPath(oneFcsName, sebolFuncName, ref sebolFuncFullPath);
                if (wrapperStatus != Misc.SUCCEED)
                {
                    string logStr = "Can not make the full path of the Sebol user function file(" + sebolFuncName + ") by filePathWrapper.GetFCSSeqLibSebolFncPath().";
                    Logger.SetLog(LogType.ERROR, 0, GetType().Name, logStr);
                    sebolFuncFullPath = string.Empty;
                }
            }

            return sebolFuncFullPath;
        }

        // 读取EDF File并格式化结果文件中的记录数据
        private List<SebolUserFunctionSearchResult> MakeResultRecordsOfTypeSFC(string[] oneCalledLayersPath, int lastLayer, ref bool excuteStatus)
        {
            List<SebolUserFunctionSearchResult> results = new List<SebolUserFunctionSearchResult>();

            // An SFC row needs a column after lastLayer. A function at the deepest layer
            // (lastLayer equal to SEBOLFUNC_CALLED_LAYER) therefore gets no SFC rows.
            if (lastLayer < Misc.SEBOLFUNC_CALLED_LAYER)
            {
                List<string> sfcSequenceNames = null;
                // A failed lookup marks the status false; the loop below still runs over whatever
                // list came back.
                if (!EdaWrapperDBIF.GetNameListByEngRefTblList(ProcessDistinguish.FromReferencedSeboFuncToSfcSeqList, fcsName, oneCalledLayersPath[lastLayer], ref sfcSequenceNames))
                {
                    excuteStatus = false;
                }

                SebolUserFunctionSearchResult oneSequenceResult;
                // Each SFC row is followed directly by the rows for the tags that sequence
                // references, so the output groups tags under their sequence.
                foreach (string oneSfcSequence in sfcSequenceNames)
                {
                    oneSequenceResult = new SebolUserFunctionSearchResult();

                    // 1. 设置基本信息（使用函数名读表获取结果集中记录过的信息,没有则读文件）
                    if (!SetBaseInfoForSFCSequence(lastLayer, oneSfcSequence, ref oneSequenceResult))
                    {
                        excuteStatus = false;
                    }

                    // 2. 设置前几层的检索结果信息
                    SetNo0ToNo7InfosOfOneResult(oneCalledLayersPath, lastLayer, Misc.RESULT_TYPE_SFC, oneSfcSequence, ref oneSequenceResult);

                    // The row is added to the local list before its tags are built, so the tag
                    // rows can copy its columns.
                    results.Add(oneSequenceResult);

                    // 3. 如果还没到最深层,再寻找SFC SEQUENCE的下一层TAG
                    if (lastLayer < (Misc.SEBOLFUNC_CALLED_LAYER - 1))
                    {
                        // Tags of the sequence sit one column further right, at lastLayer + 2.
                        // That is why this step runs only while lastLayer < SEBOLFUNC_CALLED_LAYER
                        // - 1.
                        MakeResultRecordsOfTypeTagBySFCSequence(lastLayer + 1, oneSfcSequence, oneSequenceResult, ref results, ref excuteStatus);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Uses the same cache-or-read pattern as the SEBOL rows, keyed on the sequence name with
        /// type SFC. It only finds rows from earlier chains, because this chain's SFC rows are not
        /// in the table yet.
        /// </summary>
        private bool SetBaseInfoForSFCSequence(int lastLayer, string sequenceFileName, ref SebolUserFunctionSearchResult oneSequenceResult)
        {
            bool excuteStatus = true;

            oneSequenceResult.type = Misc.RESULT_TYPE_SFC;
            oneSequenceResult.name = sequenceFileName;
            oneSequenceResult.stationName = fcsName;

            int modelIndex = FindExistedRecordIndex(sequenceFileName, Misc.RESULT_TYPE_SFC);
            if (modelIndex >= 0)
            {
                // 时间上发生在再次查找同一层的同一个SFC SEQUENCE时，可以利用在读硬盘上文件的同时保存起来,避免再次读同一个文件
                SebolUserFunctionSearchResult sameResultRecord = (SebolUserFunctionSearchResult)ActionResult.OutcomeTableCollection[SebolUserFunctionSearchResult.TableTypeName][modelIndex];
                oneSequenceResult.comment = sameResultRecord.comment;
                oneSequenceResult.EDFFileUpdatedDate = sameResultRecord.EDFFileUpdatedDate;
            }
            else
            {
                // Built through the wrapper's SFC-sequence path call. As with functions, the path
                // is empty when the wrapper is absent or fails.
                string sfcSequenceFullPath = MakeSFCSequenceFullPath(fcsName, sequenceFileName);
                try
                {
                    SFCSequenceFileContents sfcSequenceFileObj = new SFCSequenceFileContents(sfcSequenceFullPath);
                    oneSequenceResult.comment = sfcSequenceFileObj.GetComment();
                    oneSequenceResult.EDFFileUpdatedDate = sfcSequenceFileObj.GetUpdatedDate();
                }
                catch (IOException e)
                {
                    string logStr = string.Format("Call BaseFileContents() err: " + e.Message.ToString() + ".");
                    Logger.SetLog(LogType.ERROR, 0, GetType().Name, logStr);
                    excuteStatus = false;
                }
            }

            return excuteStatus;
        }

        /// <summary>
        /// Mirrors MakeSebolFuncFullPath but resolves an SFC sequence file.
        /// </summary>
        private string MakeSFCSequenceFullPath(string oneFcsName, string sfcSequenceFileName)
        {
            string sebolFuncFullPath = string.Empty;

            if (EdaWrapperDBIF.FilePath != null)
            {
                uint wrapperStatus = EdaWrapperDBIF.FilePath.GetFCSSeqLibSfcSeqPath(oneFcsName, sfcSequenceFileName, ref sebolFuncFullPath);
                if (wrapperStatus != Misc.SUCCEED)
                {
                    string logStr = "Can not make the full path of the SFC Sequence file(" + sfcSequenceFileName + ") by filePathWrapper.GetFCSSeqLibSfcSeqPath().";
                    Logger.SetLog(LogType.ERROR, 0, GetType().Name, logStr);
                    sebolFuncFullPath = string.Empty;
                }
            }

            return sebolFuncFullPath;
        }

        // 读取EDD File并格式化结果文件中的记录数据
        private List<SebolUserFunctionSearchResult> MakeResultRecordsOfTypeTag(string[] oneCalledLayersPath, int lastLayer, ref bool excuteStatus)
        {
            List<SebolUserFunctionSearchResult> results = new List<SebolUserFunctionSearchResult>();

            // Same column limit as for SFC rows: a tag needs a free column after lastLayer.
            if (lastLayer < Misc.SEBOLFUNC_CALLED_LAYER)
            {
                // 使用函数名字在引用表中查找函数中引用的TAG名
                List<string> tagNames = null;
                // Looks up the tags the function references directly. Tags reached through an SFC
                // sequence are handled in MakeResultRecordsOfTypeTagBySFCSequence.
                if (!EdaWrapperDBIF.GetNameListByEngRefTblList(ProcessDistinguish.FromReferencedSebolFuncToTagList, fcsName, oneCalledLayersPath[lastLayer], ref tagNames))
                {
                    excuteStatus = false;
                }

                SebolUserFunctionSearchResult oneResult;
                foreach (string tag in tagNames)
                {
                    oneResult = new SebolUserFunctionSearchResult();

                    // 1. 设置基本信息(使用tag name读Tag Tbl获取StationName和DrawingName,然后用路径读文件获取Comment和EdfUpdateDate)
                    if (!SetBaseInfoForSFCBlockOperationTag(lastLayer, tag, ref oneResult))
                    {
                        excuteStatus = false;
                    }

                    // 2. 设置前几层的检索结果信息
                    SetNo0ToNo7InfosOfOneResult(oneCalledLayersPath, lastLayer, Misc.RESULT_TYPE_TAG, tag, ref oneResult);

                    results.Add(oneResult);
                }
            }

            return results;
        }

        /// <summary>
        /// Fills a TAG row. The cache copies all five data fields from an earlier TAG row with the
        /// same name. Otherwise the comment and drawing name come from the tag table, while the
        /// instrument type, SFC sequence name and date come from the tag's own file.
        /// </summary>
        private bool SetBaseInfoForSFCBlockOperationTag(int lastLayer, string tagFileName, ref SebolUserFunctionSearchResult oneTagResult)
        {
            bool excuteStatus = true;

            oneTagResult.type = Misc.RESULT_TYPE_TAG;
            oneTagResult.name = tagFileName;
            oneTagResult.stationName = fcsName;

            int modelIndex = FindExistedRecordIndex(tagFileName, Misc.RESULT_TYPE_TAG);
            if (modelIndex >= 0)
            {
                // 时间上发生在再次查找同一层的同一个SFC BLOCK OPERATION TAG时，可以利用在读硬盘上文件的同时保存起来,避免再次读同一个文件
                SebolUserFunctionSearchResult sameResultRecord = (SebolUserFunctionSearchResult)ActionResult.OutcomeTableCollection[SebolUserFunctionSearchResult.TableTypeName][modelIndex];
                oneTagResult.comment = sameResultRecord.comment;
                oneTagResult.instrumentType = sameResultRecord.instrumentType;
                oneTagResult.SFCSequenceName = sameResultRecord.SFCSequenceName;
                oneTagResult.drawingName = sameResultRecord.drawingName;
                oneTagResult.EDFFileUpdatedDate = sameResultRecord.EDFFileUpdatedDate;
            }
            else
            {
                // The tag-table entry supplies the drawing name, which is needed to locate the tag
                // file, and the comment used below.
                TagBaseInfo tagInfo = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(fcsName, tagFileName);
                // The tag path is derived from the key file's own full path plus FCS, drawing and
                // tag names, not from the path wrapper.
                string sfcBOTFullPath = Misc.MakeTagFullPathByPath(fullPath, fcsName, tagInfo.drawingName, tagFileName);
                try
                {
                    SFCBlockOperationTagFileContents sfcBlockOTagFileObj = new SFCBlockOperationTagFileContents(sfcBOTFullPath);
                    oneTagResult.instrumentType = sfcBlockOTagFileObj.GetInstrumentName();
                    oneTagResult.SFCSequenceName = sfcBlockOTagFileObj.GetSFCSequenceName();
                    oneTagResult.EDFFileUpdatedDate = sfcBlockOTagFileObj.GetUpdatedDate();
                }
                catch (IOException e)
                {
                    string logStr = string.Format("Call BaseFileContents() err: " + e.Message.ToString() + ".");
                    Logger.SetLog(LogType.ERROR, 0, GetType().Name, logStr);
                    excuteStatus = false;
                }

                // These are set after the try block, so a row still gets its comment and drawing
                // name even when the tag file could not be read.
                oneTagResult.comment = tagInfo.comment;
                oneTagResult.drawingName = tagInfo.drawingName;
            }

            return excuteStatus;
        }

        /// <summary>
        /// Writes the chain's SEBOL names into columns 0..lastLayer and the added SFC or TAG entry
        /// into lastLayer + 1. For chain [A,B] with lastLayer 1 and sequence S: No0 = A, No1 = B
        /// (both SEBOL), No2 = S (SFC). Each later block overwrites the entry an earlier block put
        /// in its column, so only the entry after the true last layer survives.
        /// </summary>
        private void SetNo0ToNo7InfosOfOneResult(string[] oneCalledLayersPath, int lastLayer, string addLayerType, string addLayerName, ref SebolUserFunctionSearchResult oneResult)
        {
            if (lastLayer >= Misc.LAYER_0)
            {
                oneResult.No0Type = Misc.RESULT_TYPE_SEBOL;
                oneResult.No0 = oneCalledLayersPath[Misc.LAYER_0];
                if (lastLayer == Misc.LAYER_0)
                {
                    oneResult.No1Type = addLayerType;
                    oneResult.No1 = addLayerName;
                }
            }
            if (lastLayer >= Misc.LAYER_1)
            {
                oneResult.No1Type = Misc.RESULT_TYPE_SEBOL;
                oneResult.No1 = oneCalledLayersPath[Misc.LAYER_1];
                if (lastLayer == Misc.LAYER_1)
                {
                    oneResult.No2Type = addLayerType;
                    oneResult.No2 = addLayerName;
                }
            }
            if (lastLayer >= Misc.LAYER_2)
            {
                oneResult.No2Type = Misc.RESULT_TYPE_SEBOL;
                oneResult.No2 = oneCalledLayersPath[Misc.LAYER_2];
                if (lastLayer == Misc.LAYER_2)
                {
                    oneResult.No3Type = addLayerType;
                    oneResult.No3 = addLayerName;
                }
            }
            if (lastLayer >= Misc.LAYER_3)
            {
                oneResult.No3Type = Misc.RESULT_TYPE_SEBOL;
                oneResult.No3 = oneCalledLayersPath[Misc.LAYER_3];
                if (lastLayer == Misc.LAYER_3)
                {
                    oneResult.No4Type = addLayerType;
                    oneResult.No4 = addLayerName;
                }
            }
            if (lastLayer >= Misc.LAYER_4)
            {
                oneResult.No4Type = Misc.RESULT_TYPE_SEBOL;
                oneResult.No4 = oneCalledLayersPath[Misc.LAYER_4];
                if (lastLayer == Misc.LAYER_4)
                {
                    oneResult.No5Type = addLayerType;
                    oneResult.No5 = addLayerName;
                }
            }
            if (lastLayer >= Misc.LAYER_5)
            {
                oneResult.No5Type = Misc.RESULT_TYPE_SEBOL;
                oneResult.No5 = oneCalledLayersPath[Misc.LAYER_5];
                if (lastLayer == Misc.LAYER_5)
                {
                    oneResult.No6Type = addLayerType;
                    oneResult.No6 = addLayerName;
                }
            }
            // The highest handled lastLayer is LAYER_6, which puts the added entry in the last
            // column, No7.
            if (lastLayer == Misc.LAYER_6)
            {
                oneResult.No6Type = Misc.RESULT_TYPE_SEBOL;
                oneResult.No6 = oneCalledLayersPath[Misc.LAYER_6];
                oneResult.No7Type = addLayerType;
                oneResult.No7 = addLayerName;
            }
        }

        /// <summary>
        /// Appends in list order, so each SFC row stays directly before its tag rows.
        /// </summary>
        private void AddIntoResultTable(List<SebolUserFunctionSearchResult> resultRecords)
        {
            foreach (SebolUserFunctionSearchResult oneResult in resultRecords)
            {
                ActionResult.OutcomeTableCollection[SebolUserFunctionSearchResult.TableTypeName].Add(oneResult);
            }
        }

        // 完成ActionKey的XML配置(将itemNames添加在当前节点下,实现SfcSequenceFileContents时请注意子节点的派生类是否重复调用基类的AppendKeyXmlNode())
        public override bool AppendKeyXmlNode(ref XmlNode node)
        {
            // The array is sized to the column-name list, but only the first three slots are
            // assigned: key name, comment, updated date. Their order must match
            // SEBOL_FUNCTION_COLUMN_NAMES.
            string[] itemValueList = new string[Misc.SEBOL_FUNCTION_COLUMN_NAMES.Length];
            itemValueList[0] = keyName;
            itemValueList[1] = comment;
            itemValueList[2] = updatedDate;

            XmlNode xmlNodeOfItem;
            foreach (string v in itemValueList)
            {
                // Each value becomes one "Item" element created through the node's owner document,
                // so the node must already belong to a document.
                xmlNodeOfItem = node.OwnerDocument.CreateNode(XmlNodeType.Element, "Item", "");
                xmlNodeOfItem.InnerText = v;
                node.AppendChild(xmlNodeOfItem);
            }

            return true;
        }

        // 输出文件时为获取对应key的相应列名所在的值
        protected override string GetValueOfColumn(string columnName)
        {
            // Maps key-level column headers to this key's values. "Type" and "Type of Key" both
            // look up KEY_TYPE by the runtime type, the FCS name serves as the station, and any
            // unknown header yields an empty string.
            string returnStr;
            switch (columnName)
            {
                case "Type":
                    returnStr = Misc.KEY_TYPE[this.GetType()];
                    break;
                case "Name":
                    returnStr = KeyName;
                    break;
                case "Comment":
                    returnStr = comment;
                    break;
                case "Station Name":
                    returnStr = fcsName;
                    break;
                case "Updated Date":
                    returnStr = updatedDate;
                    break;
                case "Type of Key":
                    returnStr = Misc.KEY_TYPE[this.GetType()];
                    break;
                case "Station Name of Key":
                    returnStr = fcsName;
                    break;
                case "SEBOL User Function Name":
                    returnStr = KeyName;
                    break;
                case "SEBOL User Function Updated Date":
                    returnStr = updatedDate;
                    break;
                default:
                    returnStr = string.Empty;
                    break;
            }

            return returnStr;
        }

        #region 用于SEBOLFUNC寻找SFC SEQUENCE结果以及寻找到SFC SEQUENCE名称列表后继续寻找TAG
        /// <summary>
        /// Adds TAG rows for the tags a given SFC sequence references. The sequence sits at column
        /// sfcSequenceLayer and each tag goes one column right of it; rows are appended to the
        /// caller's list, not to the table.
        /// </summary>
        private void MakeResultRecordsOfTypeTagBySFCSequence(int sfcSequenceLayer, string sfcSequenceName, SebolUserFunctionSearchResult sfcSequenceResult, ref List<SebolUserFunctionSearchResult> resultRecords, ref bool excuteStatus)
        {
            // 使用SFC SEQUENCE名在引用表中查找其引用的TAG名
            List<string> tagNames = null;
            // A failed lookup marks the status false; the tags that came back are still processed.
            if (!EdaWrapperDBIF.GetNameListByEngRefTblList(ProcessDistinguish.FromReferencedSfcSeqToTagList, fcsName, sfcSequenceName, ref tagNames))
            {
                excuteStatus = false;
            }

            SebolUserFunctionSearchResult oneResult;
            foreach (string tag in tagNames)
            {
                oneResult = new SebolUserFunctionSearchResult();

                // 1. 设置基本信息(使用tag name读Tag Tbl获取StationName和DrawingName,然后用路径读文件获取Comment和EdfUpdateDate)
                if (!SetBaseInfoForSFCBlockOperationTag(sfcSequenceLayer, tag, ref oneResult))
                {
                    excuteStatus = false;
                }

                // Columns are copied from the finished SFC row rather than rebuilt from the chain,
                // so the tag row repeats exactly the sequence's prefix.
                SetNo0ToNo7InfosForSFCSequenceTagResult(sfcSequenceLayer, sfcSequenceResult, tag, ref oneResult);

                resultRecords.Add(oneResult);
            }
        }

        /// <summary>
        /// Copies columns 0..lastLayer from the SFC row and puts the tag at lastLayer + 1. For SFC
        /// row A, B, S (S at column 2) with lastLayer 2 and tag T: No0 = A, No1 = B, No2 = S, No3 =
        /// T (TAG).
        /// </summary>
        private void SetNo0ToNo7InfosForSFCSequenceTagResult(int lastLayer, SebolUserFunctionSearchResult sfcSequenceResult, string tagName, ref SebolUserFunctionSearchResult oneResult)
        {
            if (lastLayer >= Misc.LAYER_0)
            {
                oneResult.No0Type = sfcSequenceResult.No0Type;
                oneResult.No0 = sfcSequenceResult.No0;
                if (lastLayer == Misc.LAYER_0)
                {
                    oneResult.No1Type = Misc.RESULT_TYPE_TAG;
                    oneResult.No1 = tagName;
                }
            }
            if (lastLayer >= Misc.LAYER_1)
            {
                oneResult.No1Type = sfcSequenceResult.No1Type;
                oneResult.No1 = sfcSequenceResult.No1;
                if (lastLayer == Misc.LAYER_1)
                {
                    oneResult.No2Type = Misc.RESULT_TYPE_TAG;
                    oneResult.No2 = tagName;
                }
            }
            if (lastLayer >= Misc.LAYER_2)
            {
                oneResult.No2Type = sfcSequenceResult.No2Type;
                oneResult.No2 = sfcSequenceResult.No2;
                if (lastLayer == Misc.LAYER_2)
                {
                    oneResult.No3Type = Misc.RESULT_TYPE_TAG;
                    oneResult.No3 = tagName;
                }
            }
            if (lastLayer >= Misc.LAYER_3)
            {
                oneResult.No3Type = sfcSequenceResult.No3Type;
                oneResult.No3 = sfcSequenceResult.No3;
                if (lastLayer == Misc.LAYER_3)
                {
                    oneResult.No4Type = Misc.RESULT_TYPE_TAG;
                    oneResult.No4 = tagName;
                }
            }
            if (lastLayer >= Misc.LAYER_4)
            {
                oneResult.No4Type = sfcSequenceResult.No4Type;
                oneResult.No4 = sfcSequenceResult.No4;
                if (lastLayer == Misc.LAYER_4)
                {
                    oneResult.No5Type = Misc.RESULT_TYPE_TAG;
                    oneResult.No5 = tagName;
                }
            }
            if (lastLayer >= Misc.LAYER_5)
            {
                oneResult.No5Type = sfcSequenceResult.No5Type;
                oneResult.No5 = sfcSequenceResult.No5;
                if (lastLayer == Misc.LAYER_5)
                {
                    oneResult.No6Type = Misc.RESULT_TYPE_TAG;
                    oneResult.No6 = tagName;
                }
            }
            // LAYER_6 is the deepest sequence column, which leaves the tag in No7.
            if (lastLayer == Misc.LAYER_6)
            {
                oneResult.No6Type = sfcSequenceResult.No6Type;
                oneResult.No6 = sfcSequenceResult.No6;
                oneResult.No7Type = Misc.RESULT_TYPE_TAG;
                oneResult.No7 = tagName;
            }
        }
        #endregion

    }
}
