/*
 * Loads one operation recipe header file and checks its formulas and equipment requirements
 * against the project's definitions, writing rows into OutcomeTable objects that the caller
 * supplies. The constructor reads the recipe name, comment, date, unit recipe comments, train
 * paths, formulas and instrument requirement units through RecipeHeaderFileContents. It also takes
 * the recipe group and recipe number from the directory names in the path. CheckFormula looks up
 * each formula's common block and data item through CommonBlock analysers. CheckInstReq checks
 * train paths and then the requirement unit lists, and both pass each pair of unit recipe number
 * and unit tag through CheckInstReqUnit. Analyser objects come from the AnalyserManager singleton
 * keyed by definition file path, project data comes from EdaWrapperDBIF, and
 * FindCommonBlockFromFormula parses a formula reference into a result code from 0 to 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;
using System.IO;
using System.Text.RegularExpressions;


namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Operation recipe header
    /// </summary>
    internal class RecipeHeader
    {
        /// <summary>
        /// Engineering project name, used only to fill the 0xC0010003 message when a unit tag is
        /// not registered.
        /// </summary>
        private string projectName = string.Empty;
        /// <summary>
        /// Full path of the header file; GetUnitRecipeProcedure takes its directory part to find
        /// unit recipe files stored beside it.
        /// </summary>
        private string filePath = string.Empty;

        /// <summary>
        /// Recipe group number taken from the grandparent directory name. It stays 0 when the path
        /// is too short or the name does not match the group pattern. It selects which group's
        /// TrainName.edf GetTrainPathDefFilePath resolves.
        /// </summary>
        private uint rcpGrNo;
        /// <summary>
        /// Recipe number taken from the parent directory name, or 0 when that name does not match
        /// the recipe pattern.
        /// </summary>
        private int rcpNo;
        private string rcpName;
        private string rcpComment;
        /// <summary>
        /// Unit recipe comments, where element k-1 belongs to unit recipe number k, as
        /// GetUnitRecipeComment reads it.
        /// </summary>
        private BKEUnitRcpControlInfo[] unitRcpCommentArray;
        /// <summary>
        /// Train and path name pairs from the header; an entry may hold '*' wildcards, which
        /// CheckInstReqTrainPathList passes over when checking.
        /// </summary>
        private List<BKETrainPathNameInfo> trainPathList;
        /// <summary>
        /// Requirement units. GetUnitInstListByUnitRecipeNo treats element k-1 as unit recipe k,
        /// while CheckInstReqUnitList takes the number from each element's UnitRecipeNo field.
        /// </summary>
        private BKEInstrumentRequirementUnit[] instrumentRequirementUnitList;
        /// <summary>
        /// Formula entries naming a common block, a data item, two indexes and a value. In
        /// FindCommonBlockFromFormula an entry with an empty item name stands for the whole block.
        /// </summary>
        private List<BKERcpFormulaInfo> formulaList;
        private string updatedDate;

        public string RcpComment
        {
            get { return rcpComment; }
        }

        public string RcpName
        {
            get { return rcpName; }
        }

        public string UpdatedDate
        {
            get { return updatedDate; }
        }


        /// <summary>
        /// Constructor of RecipeHeader class
        /// </summary>
        /// <param name="path">File path of recipe header</param>
        /// <param name="pjtName">Eng. project name</param>
        public RecipeHeader(string path, string pjtName)
        {
            filePath = path;
            // Both numbers come from directory names only, before the file itself is read, so a
            // path outside the expected layout gives zeros rather than an error.
            rcpGrNo = GetRecipeGroupNo(path);
            rcpNo = GetRecipeNo(path);
            // The four lists start as null and are filled by reference in the condition below.
            unitRcpCommentArray = null;
            trainPathList = null;
            instrumentRequirementUnitList = null;
            formulaList = null;
            projectName = pjtName;
            // Every read below goes through this one RecipeHeaderFileContents object built from
            // the same path.
            RecipeHeaderFileContents RecipeHeaderFileCont = new RecipeHeaderFileContents(path);
            rcpName = RecipeHeaderFileCont.GetRecipeName();
            rcpComment = RecipeHeaderFileCont.GetRecipeComment();
            updatedDate = RecipeHeaderFileCont.GetUpdatedDate();
            string errMsg = string.Empty;
            // The || chain stops at the first getter that fails, so the lists after it stay null;
            // the constructor then throws, so no half-filled header reaches a caller.
            if ((!RecipeHeaderFileCont.GetUnitRecipeCommentList(ref unitRcpCommentArray))
                || (!RecipeHeaderFileCont.GetTrainPathNameList(ref trainPathList))
                || (!RecipeHeaderFileCont.GetFormulaList(ref formulaList))
                || (!RecipeHeaderFileCont.GetInstrumentRequirementUnitList(ref instrumentRequirementUnitList)))
            {
                errMsg = string.Format("There is error occured in getting contents of recipe header" 
                                        + ", when recipe header({0}) is constructed.", path);
                Logger.SetLog(LogType.ERROR, 0, this.GetType().Name, errMsg);
                // The IOException carries no message. The path and reason are only in the log
                // written just above, so the log is where a failed header can be identified.
                throw new IOException();
            }
        }

        /// <summary>
        /// 執行オペレーションレシピのチェック（共有通信領域定義のチェック）
        /// </summary>
        /// <param name="checkResultTab">Last check result</param>
        /// <param name="formulaComBlkCheckResultTab">Formula and common block check result</param>
        /// <returns>Boolean</returns>
        public bool CheckFormula(ref OutcomeTable  checkResultTab, ref OutcomeTable  formulaComBlkCheckResultTab)
        {
            BKECommonBlockNameInfo[] commonBlockNameList = null;
            // The project's common block list is fetched once per call and reused for every
            // formula. If it cannot be read, nothing is added to either table.
            if (EdaWrapperDBIF.BatchEpaPrcMng.CommonBlockNameList(ref commonBlockNameList) != Misc.SUCCEED)
            {
                Logger.SetLog(LogType.ERROR, 0, 
                              this.GetType().Name, "Fail to get common block list defined in the project.");
                return false;
            }

            // Each formula gives exactly one row in formulaComBlkCheckResultTab, except when a
            // CommonBlock analyser cannot be loaded. That case returns false and leaves the rows
            // already added for earlier formulas in place.
            for (int i = 0; i < formulaList.Count; i++)
            {
                FormulaCommonBlockCheckResult checkResult = new FormulaCommonBlockCheckResult();
                CommonBlockDataItemDef dataItemDef = new CommonBlockDataItemDef();
                CommonBlock commonBlock = null;
                string dataType = string.Empty;
                string errMsg = string.Empty;
                // defined starts as true. A formula with a known block but an empty item name is
                // therefore recorded as OK, with an empty type and the default data item
                // definition.
                bool defined = true;

                string commonBlockName = formulaList[i].CommonBlockName;
                // Block names are matched exactly and with case through IsCommonBlockNameExisted;
                // an unknown or empty name adds error 0xC0020001 and marks the row NG.
                if (string.IsNullOrEmpty(commonBlockName) || (!IsCommonBlockNameExisted(commonBlockName, commonBlockNameList)))
                {
                    defined = false;
                    CheckResult error = new CheckResult();
                    errMsg = string.Format(LocalizableResource.xC0020001, commonBlockName);
                    MakeOneFormulaCheckResultRecord("0xC0020001", Misc.ERR_TYPE_ERROR, errMsg, ref error);
                    checkResultTab.Add(error);
                }
                else if (!string.IsNullOrEmpty(formulaList[i].ItemName))
                {
                    // Get CommonBlock object from the analyser manager
                    if (!GetCommonBlockObject(formulaList[i].CommonBlockName, commonBlockNameList, ref commonBlock))
                    {
                        // Failing to load the analyser stops the whole check. A block name that is
                        // simply missing only adds an error row.
                        return false;
                    }

                    // Check the data item
                    List<CheckResult> errorList = new List<CheckResult>();
                    // CheckDataItem returns false only when the item is missing. Index and value
                    // errors still leave defined true, so the type and array sizes are filled in
                    // for an item that exists but is used wrongly.
                    defined = CheckDataItem(formulaList[i], commonBlock, ref dataItemDef, ref errorList);
                    if (defined)
                    {
                        // The type text is built by the analyser from the item's numeric type and
                        // size codes.
                        dataType = commonBlock.GetDataType((uint)dataItemDef.DataType, (uint)dataItemDef.DataSize);
                    }

                    foreach (CheckResult error in errorList)
                    {
                        checkResultTab.Add(error);
                    }
                }

                // dataItemDef is whatever CheckDataItem left in it, or the fresh object created
                // above when the block was unknown or the item name was empty.
                MakeOneFormulaCommonBlockTableRecord(formulaList[i], dataItemDef, defined, dataType, ref checkResult);
                formulaComBlkCheckResultTab.Add(checkResult);
            }

            return true;
        }

        /// <summary>
        /// 執行オペレーションレシピの機器要求のチェック
        /// </summary>
        /// <param name="checkResultTab">Last check result</param>
        /// <param name="equipRequirCheckResultTab">Equipment requirement check result</param>
        /// <param name="unitRcpUnitInstPairList">Unit Rcp - unit inst name pair list</param>
        /// <returns>Boolean</returns>
        public bool CheckInstReq(ref OutcomeTable  checkResultTab,
                                 ref OutcomeTable  equipRequirCheckResultTab,
                                 ref List<UnitRcpUnitInstPair> unitRcpUnitInstPairList)
        {
            bool RetVal = true;

            List<UnitRcpUnitInstPair> trainPathUnitRcpUnitInstList = new List<UnitRcpUnitInstPair>();
            List<UnitRcpUnitInstPair> unitListUnitRcpUnitInstList = new List<UnitRcpUnitInstPair>();

            // Train paths are checked first, so their pairs come before the requirement unit pairs
            // in the merged list.
            RetVal = CheckInstReqTrainPathList(ref checkResultTab, ref equipRequirCheckResultTab, ref trainPathUnitRcpUnitInstList);
            if (!RetVal)
            {//if unhandled error occured, return
                // A false here means an analyser, a tag lookup or an instrument type lookup
                // failed, not that check errors were found; the unit list check is then skipped.
                return RetVal;
            }

            RetVal = CheckInstReqUnitList(ref checkResultTab, ref equipRequirCheckResultTab, ref unitListUnitRcpUnitInstList);
            if (RetVal)
            {
                // Pairs are merged into the caller's list, which must already exist, and
                // UnitRcpUnitInstPairComparer removes duplicates. When the unit list check fails
                // nothing is merged, though rows already written to the tables stay.
                MergeList(trainPathUnitRcpUnitInstList, unitListUnitRcpUnitInstList, ref unitRcpUnitInstPairList);
            }

            return RetVal;
        }

        /// <summary>
        /// 機能単位レシピ番号から、機能単位機器名リスト（floorNo.stationNo.instName）を取得、但し、登録済みのみ対象、未登録の場合、
        /// 返値は空リストになる
        /// 返り値：true：処理成功、false：処理失敗
        /// 引数：unitRcpNo　：機能単位レシピ番号
        ///           unitInstNameList：機能単位機器名リスト
        /// </summary>
        /// <param name="unitRcpNo">Unit recipe No</param>
        /// <param name="unitInstNameList">Unit instrument tag name list</param>
        /// <returns>Boolean</returns>
        public bool GetUnitInstListByUnitRecipeNo(int unitRcpNo, ref List<string> unitInstNameList)
        {
            // The valid range is 1 to the number of requirement units. For example, with three
            // units, 0 and 4 are rejected before the output list is touched.
            if ((unitRcpNo < 1) || (unitRcpNo > instrumentRequirementUnitList.Length))
            {
                return false;
            }

            // The caller's list is replaced here, so a failure below returns false with an empty
            // list.
            unitInstNameList = new List<string>();

            // Get TrainPathDef analyser object
            TrainPathDef trainPathDef = null;
            if (!GetTrainPathDefObject(ref trainPathDef))
            {
                return false;
            }

            List<string> unitListInstNameList = new List<string>();
            // Unlike CheckInstReqTrainPathList, this loop does not pass over wildcard entries;
            // every train path is handed to the TrainPathDef analyser.
            foreach (BKETrainPathNameInfo trainPath in trainPathList)
            {
                string[] unitInstNameArray = null;
                if (trainPathDef.GetUnitInstListByTrainPath(trainPath, ref unitInstNameArray))
                {
                    if (unitInstNameArray != null)
                    {
                        // Position unitRcpNo-1 of a train path's array holds the unit for that
                        // unit recipe. For unitRcpNo 2 the second element is taken, and arrays
                        // shorter than that, or empty slots, are passed over.
                        if ((unitRcpNo <= unitInstNameArray.Length) && (!string.IsNullOrEmpty(unitInstNameArray[unitRcpNo - 1])))
                        {
                            unitListInstNameList.Add(unitInstNameArray[unitRcpNo - 1]);
                        }
                    }
                }
            }

            // The requirement unit is picked by its position in the array, not by its UnitRecipeNo
            // field.
            BKEInstrumentRequirementUnit inst = this.instrumentRequirementUnitList[unitRcpNo - 1];
            // Names from the requirement unit come first, then names found through train paths,
            // with duplicates dropped.
            MergeList(inst.UnitInstNameList, unitListInstNameList, ref unitInstNameList);
            
            return true;
        }

        /// <summary>
        /// Get unit recipe comment
        /// </summary>
        /// <param name="unitRecipeNo">Unit recipe no</param>
        /// <returns>Unit recipe comment</returns>
        public string GetUnitRecipeComment(int unitRecipeNo)
        {
            string retVal = string.Empty;
            // Numbers are 1-based. Zero, a negative number or one past the end gives an empty
            // string rather than an exception, so callers can pass any unit recipe number.
            if ((unitRecipeNo > 0) && (unitRecipeNo <= unitRcpCommentArray.Length))
            {
                retVal = unitRcpCommentArray[unitRecipeNo - 1].UnitRecipeComment;
            }

            return retVal;
        }

        /// <summary>
        /// Get recipe group number
        /// </summary>
        /// <param name="recipeHeadPath">Recipe header file path</param>
        /// <returns></returns>
        private uint GetRecipeGroupNo(string recipeHeadPath)
        {
            uint rcpGrNo = 0;
            string dirName = string.Empty;

            // The path is cut twice at the last separator to drop the file name and the recipe
            // directory, and then the last remaining segment is taken. The > 0 test also rejects a
            // separator at position 0. For a\RG03\R1\h.edf the segment is RG03, which gives 3 if
            // it matches the group pattern.
            if (recipeHeadPath.LastIndexOf(Path.DirectorySeparatorChar) > 0)
            {
                dirName = recipeHeadPath.Substring(0, recipeHeadPath.LastIndexOf(Path.DirectorySeparatorChar));
                if (dirName.LastIndexOf(Path.DirectorySeparatorChar) > 0)
                {
                    dirName = dirName.Substring(0, dirName.LastIndexOf(Path.DirectorySeparatorChar));
                    if (dirName.LastIndexOf(Path.DirectorySeparatorChar) > 0)
                    {
                        dirName = dirName.Substring(dirName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        if (Regex.IsMatch(dirName, Misc.PATTERN_OF_RECIPE_GROUP, RegexOptions.IgnoreCase))
                        {
                            // The text after the two-character prefix is parsed as an unsigned
                            // number, so the group pattern must leave only digits there.
                            rcpGrNo = uint.Parse(dirName.Substring("RG".Length));
                        }
                    }
                }
            }

            return rcpGrNo;
        }

        /// <summary>
        /// Get recipe No from recipe header path
        /// </summary>
        /// <param name="recipeHeadPath">Recipe header path</param>
        /// <returns>The recipe number</returns>
        private int GetRecipeNo(string recipeHeadPath)
        {
            int rcpNo = 0;
            string dirName = string.Empty;

            // Only one level is removed here: the file name is dropped, the parent directory name
            // is tested against the recipe pattern, and Misc.GetRcpNoFromRcpName turns it into a
            // number.
            if (recipeHeadPath.LastIndexOf(Path.DirectorySeparatorChar) > 0)
            {
                dirName = recipeHeadPath.Substring(0, recipeHeadPath.LastIndexOf(Path.DirectorySeparatorChar));
                if (dirName.LastIndexOf(Path.DirectorySeparatorChar) > 0)
                {
                    dirName = dirName.Substring(dirName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    if (Regex.IsMatch(dirName, Misc.PATTERN_OF_RECIPE, RegexOptions.IgnoreCase))
                    {
                        rcpNo = Misc.GetRcpNoFromRcpName(dirName);
                    }
                }
            }

            return rcpNo;
        }

        /// <summary>
        /// Get train path definition file path
        /// </summary>
        /// <returns>TrainName.edf path</returns>
        private string GetTrainPathDefFilePath()
        {
            string edfPath = string.Empty;
            // The lookup's return code is not checked here; GetTrainPathDefObject treats an empty
            // path as failure instead.
            EdaWrapperDBIF.FilePath.GetSystemBatchRGPath(this.rcpGrNo, "TrainName.edf", ref edfPath);
            return edfPath;
        }

        /// <summary>
        /// Merge two list, and remove duplicates
        /// </summary>
        /// <param name="listA">List A</param>
        /// <param name="listB">List B</param>
        /// <param name="listResult">Merge result list</param>
        private void MergeList(List<string> listA, List<string> listB, ref List<string> listResult)
        {
            // listResult must already exist. Items keep their first-seen order, listA before
            // listB, and an item already in listResult is not added again. For A = [x, y] and B =
            // [y, z] merged into an empty list, the result is [x, y, z]; each Contains is a linear
            // scan.
            if (listA != null)
            {
                foreach (string unit in listA)
                {
                    if (!listResult.Contains(unit))
                    {
                        listResult.Add(unit);
                    }
                }
            }

            if (listB != null)
            {
                foreach (string unit in listB)
                {
                    if (!listResult.Contains(unit))
                    {
                        listResult.Add(unit);
                    }
                }
            }
        }
        
        /// <summary>
        /// Merge two list, and remove duplicates
        /// </summary>
        /// <param name="listA">List A</param>
        /// <param name="listB">List B</param>
        /// <param name="listResult">Merge result list</param>
        private void MergeList(List<UnitRcpUnitInstPair> listA, List<UnitRcpUnitInstPair> listB, ref List<UnitRcpUnitInstPair> listResult)
        {
            if (listA != null)
            {
                foreach (UnitRcpUnitInstPair ele in listA)
                {
                    // Duplicates are decided by UnitRcpUnitInstPairComparer through LINQ's
                    // Contains rather than by reference, so separate pair objects that the
                    // comparer treats as equal are added only once.
                    if (!listResult.Contains<UnitRcpUnitInstPair>(ele, new UnitRcpUnitInstPairComparer()))
                    {
                        listResult.Add(ele);
                    }
                }
            }

            if (listB != null)
            {
                foreach (UnitRcpUnitInstPair ele in listB)
                {
                    if (!listResult.Contains<UnitRcpUnitInstPair>(ele, new UnitRcpUnitInstPairComparer()))
                    {
                        listResult.Add(ele);
                    }
                }
            }
        }
        
        /// <summary>
        /// Check the name of CommonBlock used in the formula exist or not
        /// </summary>
        /// <param name="commonBlockName">CommonBlock name</param>
        /// <param name="commonBlockNameList">full CommonBlock list</param>
        /// <returns>true: exist, false: not</returns>
        private bool IsCommonBlockNameExisted(string commonBlockName, BKECommonBlockNameInfo[] commonBlockNameList)
        {
            bool existed = false;
            for (int i = 0; i < commonBlockNameList.Length; i++)
            {
                // The comparison on strName is exact and keeps case, whereas
                // FindCommonBlockFromFormula compares block names ignoring case. commonBlockName
                // must not be null, which CheckFormula ensures by testing for empty first.
                if (commonBlockName.Equals(commonBlockNameList[i].strName))
                {
                    existed = true;
                    break;
                }
            }

            return existed;
        }

        /// <summary>
        /// Make the formula common block table record
        /// </summary>
        /// <param name="formulaInfo">Formua info</param>
        /// <param name="commonBlockDataItemDef">CommonBlock data item definition</param>
        /// <param name="isDefined">Is defined</param>
        /// <param name="dataType">Data type</param>
        /// <param name="formulaCommonBlockCheckResult">The formula common block table record</param>
        private void MakeOneFormulaCommonBlockTableRecord(BKERcpFormulaInfo formulaInfo, 
                                                          CommonBlockDataItemDef commonBlockDataItemDef, 
                                                          bool isDefined, 
                                                          string dataType, 
                                                          ref FormulaCommonBlockCheckResult formulaCommonBlockCheckResult)
        {
            // Indexes are written as numeric text, so an unused index shows as 0.
            formulaCommonBlockCheckResult.commonBlockName = formulaInfo.CommonBlockName;
            formulaCommonBlockCheckResult.dataItemName = formulaInfo.ItemName;
            formulaCommonBlockCheckResult.array1 = formulaInfo.Array1.ToString();
            formulaCommonBlockCheckResult.array2 = formulaInfo.Array2.ToString();
            formulaCommonBlockCheckResult.value = formulaInfo.Value;
            formulaCommonBlockCheckResult.formulaComment = formulaInfo.Comment;
            // Only the definition flag, the array sizes and the security level depend on
            // isDefined. The item comment, initial value and limits are copied from the definition
            // object either way.
            formulaCommonBlockCheckResult.definition = isDefined ? "OK" : "NG";
            formulaCommonBlockCheckResult.dataType = dataType;
            formulaCommonBlockCheckResult.array1Size = isDefined ? commonBlockDataItemDef.Array1.ToString() : string.Empty;
            formulaCommonBlockCheckResult.array2Size = isDefined ? commonBlockDataItemDef.Array2.ToString() : string.Empty;
            formulaCommonBlockCheckResult.comment = commonBlockDataItemDef.ItemComment;
            formulaCommonBlockCheckResult.securityLevel = isDefined ? commonBlockDataItemDef.AccessLevle.ToString() : string.Empty;
            formulaCommonBlockCheckResult.initialValue = commonBlockDataItemDef.InitValue;
            formulaCommonBlockCheckResult.highLimitValue = commonBlockDataItemDef.MaxValue;
            formulaCommonBlockCheckResult.lowLimitValue = commonBlockDataItemDef.MinValue;
        }

        /// <summary>
        /// Make formula check result record
        /// </summary>
        /// <param name="errorCode">Error code</param>
        /// <param name="errorType">Error type</param>
        /// <param name="errorMessage">Error message</param>
        /// <param name="checkResult">CheckResult instanse</param>
        private void MakeOneFormulaCheckResultRecord(string errorCode, string errorType, string errorMessage, ref CheckResult checkResult)
        {
            // Only the code, type and message are filled; the unit and tag fields of the record
            // stay as the new CheckResult left them.
            checkResult.errorCode = errorCode;
            checkResult.errorType = errorType;
            checkResult.message = errorMessage;
        }

        /// <summary>
        /// Get CommonBlock analyser object
        /// </summary>
        /// <param name="commonBlockName">CommonBlock name</param>
        /// <param name="commonBlockNameInfoArray">CommonBlock name info array</param>
        /// <param name="commonBlock">out parameter, the instance of CommonBlock analyser</param>
        /// <returns></returns>
        private bool GetCommonBlockObject(string commonBlockName, 
                                          BKECommonBlockNameInfo[] commonBlockNameInfoArray, 
                                          ref CommonBlock commonBlock)
        {
            string commonBlockFilePath = string.Empty;
            string errMsg = string.Empty;

            // The name is first turned into a definition file path through the project list, and
            // then the analyser for that path is fetched from the AnalyserManager singleton. Both
            // failures are logged and reported as false.
            if (!GetCommonBlockFilePath(commonBlockName, commonBlockNameInfoArray, ref commonBlockFilePath))
            {
                errMsg = string.Format("Fail to get the path of CommonBlock {0} definition file.", commonBlockName);
                Logger.SetLog(LogType.ERROR, 0, "RecipeHeader", errMsg);
                return false;
            }

            commonBlock = (CommonBlock)AnalyserManager.GetInstatnce().GetObject(AnalyserType.CommonBlock, commonBlockFilePath, string.Empty, null);

            if (commonBlock == null)
            {
                errMsg = string.Format("Fail to get CommonBlock {0} analyser object.", commonBlockName);
                Logger.SetLog(LogType.ERROR, 0, "RecipeHeader", errMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check the data item used in the forumula whether exist in the CommonBlock that it belonged.
        /// </summary>
        /// <param name="formulaInfo">Formula info</param>
        /// <param name="commonBlock">CommonBlock analyser object</param>
        /// <param name="commonBlockDataItemDef">CommonBlock data item definition</param>
        /// <param name="checkResultList">CheckResult list</param>
        /// <returns>true: defined, false: undefined</returns>
        private bool CheckDataItem(BKERcpFormulaInfo formulaInfo, CommonBlock commonBlock, 
                                           ref CommonBlockDataItemDef commonBlockDataItemDef, 
                                           ref List<CheckResult> checkResultList)
        {
            string errMsg = string.Empty;

            // An empty item name, or an item the block does not define, gives error 0xC0020002 and
            // false. This is the only case in which the item counts as undefined.
            if (string.IsNullOrEmpty(formulaInfo.ItemName) || !commonBlock.GetDataItemInfo(formulaInfo.ItemName, ref commonBlockDataItemDef))
            {
                CheckResult error = new CheckResult();
                errMsg = string.Format(LocalizableResource.xC0020002, formulaInfo.CommonBlockName, formulaInfo.ItemName);
                MakeOneFormulaCheckResultRecord("0xC0020002", "ERROR", errMsg, ref error);
                checkResultList.Add(error);
                return false;
            }

            string dataItemNameOfFormula = GetDataItemNameOfFormula(formulaInfo);

            // At most one index error is reported per formula, because the second index is checked
            // only when the first is in range. For a one-dimensional item of size 5, the index
            // pair (6, 0) reports index 1, while (3, 1) passes index 1 but fails index 2 because a
            // range of 0 allows only index 0.
            if (IsIndexOfFormulaExceededRange(formulaInfo.Array1, commonBlockDataItemDef.Array1))
            {
                CheckResult error = new CheckResult();
                errMsg = string.Format(LocalizableResource.xC0020003, 1, dataItemNameOfFormula, formulaInfo.CommonBlockName);
                MakeOneFormulaCheckResultRecord("0xC0020003", "ERROR", errMsg, ref error);
                checkResultList.Add(error);
            }
            else if (IsIndexOfFormulaExceededRange(formulaInfo.Array2, commonBlockDataItemDef.Array2))
            {
                CheckResult error = new CheckResult();
                errMsg = string.Format(LocalizableResource.xC0020003, 2, dataItemNameOfFormula, formulaInfo.CommonBlockName);
                MakeOneFormulaCheckResultRecord("0xC0020003", "ERROR", errMsg, ref error);
                checkResultList.Add(error);
            }

            // The value range test belongs to the CommonBlock analyser. It is skipped for an empty
            // value and runs even when an index error was found.
            if (!string.IsNullOrEmpty(formulaInfo.Value) && commonBlock.IsValueExceededRange(formulaInfo.Value, commonBlockDataItemDef))
            {
                CheckResult error = new CheckResult();
                errMsg = string.Format(LocalizableResource.xC0020004, formulaInfo.Value, dataItemNameOfFormula, formulaInfo.CommonBlockName);
                MakeOneFormulaCheckResultRecord("0xC0020004", "ERROR", errMsg, ref error);
                checkResultList.Add(error);
            }
            
            // True means the item exists, even if index or value errors were added to
            // checkResultList.
            return true;
        }
        
        /// <summary>
        /// Get the CommonBlock definition file path
        /// </summary>
        /// <param name="commonBlockName">CommonBlock name</param>
        /// <param name="commonBlockNameInfoArray">CommonBlock name info list</param>
        /// <param name="filePath">out parameter, file path of CommonBlock definition</param>
        /// <returns></returns>
        private bool GetCommonBlockFilePath(string commonBlockName, 
                                            BKECommonBlockNameInfo[] commonBlockNameInfoArray, 
                                            ref string filePath)
        {
            // fileNum 0 marks not found, and the first entry with an exactly matching name wins. A
            // matching entry whose file number is 0 is treated the same as no match.
            uint fileNum = 0;
            for (int i = 0; i < commonBlockNameInfoArray.Length; i++)
            {
                if (commonBlockName.Equals(commonBlockNameInfoArray[i].strName))
                {
                    fileNum = commonBlockNameInfoArray[i].nFileNumber;
                    break;
                }
            }

            if ((fileNum <= 0) 
                || (EdaWrapperDBIF.FilePath.GetSystemBatchCommonPath(fileNum, ref filePath) != Misc.SUCCEED))
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// 所属事業本部のチェック：引数TrainPathListは、レシピヘッダから取得した編成名と実行系の組み合わせのリスト
        ///                            　但し、编成名と实行系名にワイルドカードを含むレコードは無効。
        /// </summary>
        /// <param name="checkResultTab">Last check result</param>
        /// <param name="equipRequirCheckResultTab">Equipment requirement check result</param>
        /// <param name="unitRcpUnitInstPairList">Unit Rcp - unit inst name pair list</param>
        /// <returns>Boolean value, true: success, false: fail</returns>
        private bool CheckInstReqTrainPathList(ref OutcomeTable checkResultTab, 
                                                    ref OutcomeTable equipRequirCheckResultTab, 
                                                    ref List<UnitRcpUnitInstPair> unitRcpUnitInstPairList)
        {
            bool procRetVal = true;
            string errMsg = string.Empty;

            // Get TrainPathDef analyser object
            TrainPathDef trainPathDef = null;
            // One TrainPathDef analyser, for this header's recipe group, serves every train path
            // in the loop.
            if (!GetTrainPathDefObject(ref trainPathDef))
            {
                return false;
            }
            
            foreach (BKETrainPathNameInfo trainPath in trainPathList)
            {
                List<EquipmentRequirementCheckResult> trainPathCheckResultList = new List<EquipmentRequirementCheckResult>();

                // A '*' in either the train or the path name skips every check for that entry. The
                // entry still gets a row in the equipment table below, holding just the train and
                // path names.
                if (!(trainPath.TrainName.Contains<char>('*') || trainPath.PathName.Contains<char>('*')))
                {
                    // Get unit inst name array and check result record
                    if (!trainPathDef.IsTrainExisted(trainPath.TrainName))
                    {
                        // Reached for an unknown train. The path is then not examined, so at most
                        // one of the two name errors is reported per entry.
                        CheckResult error = new CheckResult();
                        error.errorCode = "0xC0010001";
                        error.errorType = Misc.ERR_TYPE_ERROR;
                        error.message = string.Format(LocalizableResource.xC0010001, trainPath.TrainName);
                        checkResultTab.Add(error);
                    }
                    else if (!trainPathDef.IsPathExisted(trainPath.TrainName, trainPath.PathName))
                    {
                        CheckResult error = new CheckResult();
                        error.errorCode = "0xC0010002";
                        error.errorType = Misc.ERR_TYPE_ERROR;
                        error.message = string.Format(LocalizableResource.xC0010002, trainPath.PathName);
                        checkResultTab.Add(error);
                    }
                    else
                    {
                        string[] unitInstNameArray = null;
                        // When the analyser cannot produce the unit array, no error is recorded
                        // and the entry gets a bare row, like a wildcard entry.
                        if (trainPathDef.GetUnitInstListByTrainPath(trainPath, ref unitInstNameArray))
                        {
                            procRetVal = CheckTrainPathUnitInstArray(unitInstNameArray, ref checkResultTab, 
                                                                     ref trainPathCheckResultList, ref unitRcpUnitInstPairList);
                            if (!procRetVal)
                            {//if unhandled error occured, break
                                // break leaves the foreach at once, so rows gathered for the
                                // current train path are not added and later train paths are not
                                // checked; the method then returns false.
                                break;
                            }
                        }
                    }
                }

                // Each unit row is stamped here with the train and path it came from, because
                // CheckTrainPathUnitInstArray fills rows without them.
                if (trainPathCheckResultList.Count > 0)
                {
                    foreach (EquipmentRequirementCheckResult eq in trainPathCheckResultList)
                    {
                        eq.train = trainPath.TrainName;
                        eq.path = trainPath.PathName;
                        equipRequirCheckResultTab.Add(eq);
                    }
                }
                else
                {//if trainPathCheckResultList is empty, add one record to equipment requirment result list.
                    EquipmentRequirementCheckResult eq = new EquipmentRequirementCheckResult();
                    eq.train = trainPath.TrainName;
                    eq.path = trainPath.PathName;
                    equipRequirCheckResultTab.Add(eq);
                }
            }
            
            return procRetVal;
        }

        /// <summary>
        /// 所属機能単位のチェック（機器要求で定義された機能単位に対する機能単位レシピ番号と機能単位機器が存在するかチェック）
        /// </summary>
        /// <param name="checkResultTab">Last check result</param>
        /// <param name="equipRequirCheckResultTab">Equipment requirement check result</param>
        /// <param name="unitRcpUnitInstPairList">Unit Rcp - unit inst name pair list</param>
        /// <returns>Boolean value, true: success, false: fail</returns>
        private bool CheckInstReqUnitList(ref OutcomeTable checkResultTab, 
                                               ref OutcomeTable equipRequirCheckResultTab, 
                                               ref List<UnitRcpUnitInstPair> unitRcpUnitInstPairList)
        {
            bool procRetVal = true;
            // Each tag name listed under each requirement unit gives one equipment row, whether or
            // not errors were found, and its error records are stamped with the unit recipe
            // number.
            for (int i = 0; i < instrumentRequirementUnitList.Length; i++)
            {
                BKEInstrumentRequirementUnit instReqUnit = instrumentRequirementUnitList[i];
                foreach (string unitInstName in instReqUnit.UnitInstNameList)
                {
                    List<CheckResult> unitCheckResultList = new List<CheckResult>();
                    EquipmentRequirementCheckResult unitCheckResult = new EquipmentRequirementCheckResult();
                    
                    procRetVal = CheckInstReqUnit(instReqUnit.UnitRecipeNo, unitInstName, ref unitCheckResultList, ref unitCheckResult, ref unitRcpUnitInstPairList);
                    if (!procRetVal)
                    {
                        // A failure stops the check of all remaining requirement units.
                        return procRetVal;
                    }
                    // The row's unit recipe number and comment come from the requirement unit's
                    // own UnitRecipeNo, not from its position in the array.
                    unitCheckResult.unitRecipeNo = instReqUnit.UnitRecipeNo.ToString();
                    unitCheckResult.unitRecipeComment = this.GetUnitRecipeComment(instReqUnit.UnitRecipeNo);
                    equipRequirCheckResultTab.Add(unitCheckResult);
                    
                    foreach (CheckResult checkResult in unitCheckResultList)
                    {
                        checkResult.unitRecipeNo = instReqUnit.UnitRecipeNo.ToString();
                        checkResultTab.Add(checkResult);
                    }
                }
            }

            return procRetVal;
        }

        /// <summary>
        /// Check train path - unit inst names pair
        /// </summary>
        /// <param name="unitInstNameArray">Unit instrument tag name array</param>
        /// <param name="checkResultTab">Last check result</param>
        /// <param name="equipRequirCheckResultList">Equipment requirement check result</param>
        /// <param name="unitRcpUnitInstPairList">Unit Rcp - unit inst name pair list</param>
        /// <returns>Boolean value, true: success, false: fail</returns>
        private bool CheckTrainPathUnitInstArray(string[] unitInstNameArray, 
                                                      ref OutcomeTable checkResultTab, 
                                                      ref List<EquipmentRequirementCheckResult> equipRequirCheckResultList, 
                                                      ref List<UnitRcpUnitInstPair> unitRcpUnitInstPairList)
        {
            bool procRetVal = true;
            // A null array counts as a failure, so CheckInstReqTrainPathList stops the whole train
            // path check.
            if (unitInstNameArray == null)
            {
                return false;
            }

            for (int i = 0; i < unitInstNameArray.Length; i++)
            {
                string unitInstName = unitInstNameArray[i];
                // The array position gives the unit recipe number. For ["U1", "-", "U2"] the slots
                // are checked as unit recipes 1, 2 and 3, and the "-" slot gives a row with no tag
                // check.
                int unitRcpNo = i + 1;
                List<CheckResult> checkResultList = new List<CheckResult>();
                EquipmentRequirementCheckResult equipRequirCheckResult = new EquipmentRequirementCheckResult();

                procRetVal = CheckInstReqUnit(unitRcpNo, unitInstName, 
                                                  ref checkResultList, ref equipRequirCheckResult, ref unitRcpUnitInstPairList);
                if (!procRetVal)
                {//if unhandled error occured, break
                    // On failure the current slot gets no row, and the false result passes up
                    // through CheckInstReqTrainPathList.
                    break;
                }

                equipRequirCheckResult.unitRecipeNo = unitRcpNo.ToString();
                equipRequirCheckResult.unitRecipeComment = this.GetUnitRecipeComment(unitRcpNo);
                equipRequirCheckResultList.Add(equipRequirCheckResult);
                
                foreach (CheckResult checkResult in checkResultList)
                {
                    checkResult.unitRecipeNo = unitRcpNo.ToString();
                    checkResultTab.Add(checkResult);
                }
            }

            return procRetVal;
        }
        
        /// <summary>
        /// Check unit inst tag
        /// </summary>
        /// <param name="unitRcpNo">Unit recipe no</param>
        /// <param name="unitInstName">Unit instrument tag name</param>
        /// <param name="checkResultList">Check result list</param>
        /// <param name="equipRequirCheckResult">Equipment requirement check result</param>
        /// <param name="unitRcpUnitInstPairList">Unit Rcp - unit inst name pair list</param>
        /// <returns>Boolean value, true: success, false: fail</returns>
        private bool CheckInstReqUnit(int unitRcpNo, string unitInstName, ref List<CheckResult> checkResultList, 
                                                             ref EquipmentRequirementCheckResult equipRequirCheckResult,
                                                             ref List<UnitRcpUnitInstPair> unitRcpUnitInstPairList)
        {
            TagBaseInfo tagBaseInfo;
            // A fresh TagBaseInfo is made for each call. IsTagExisted fills it by reference, and
            // the record and row below report its station, drawing and comment fields.
            tagBaseInfo = new TagBaseInfo();
            string instName  = string.Empty;
            bool isRoStepDefined = false;
            string errorMessage = string.Empty;
            string errMsg       = string.Empty;
            // The unit recipe procedure file is optional. When it is missing or cannot be loaded,
            // isRoStepDefined stays false and no pair is recorded, but the tag is still checked.
            UnitRcpProcedure unitRcpProcedure = null;

            // Get unit recipe procedure analyser object
            if (GetUnitRecipeProcedure(unitRcpNo, ref unitRcpProcedure))
            {
                isRoStepDefined = unitRcpProcedure.IsROStepDefined();
            }

            // Check unit inst tag
            if (unitInstName.Equals("-"))
            {
                // "-" marks an empty slot: no registration or placement check, no instrument name,
                // and a row whose unit name is "-".
                tagBaseInfo.tagName = "-";
            }
            else if (!EdaWrapperDBIF.IsTagExisted(null, unitInstName, ref tagBaseInfo))
            {//未登録：不正登録
                // For an unregistered tag the looked-up name is written into tagBaseInfo, so the
                // error record shows the name the recipe used.
                CheckResult error = new CheckResult();
                tagBaseInfo.tagName = unitInstName;
                errMsg = string.Format(LocalizableResource.xC0010003, unitInstName, projectName);
                MakeOneUnitInstCheckResultTableRecord(tagBaseInfo, "0xC0010003", Misc.ERR_TYPE_ERROR, errMsg, ref error);
                checkResultList.Add(error);
            }
            else
            {
                instName = GetInstrumentName(tagBaseInfo);
                // An instrument type that cannot be resolved is the only case that returns false
                // here, and it is logged as an EVENT. It stops the caller's loop, whereas a
                // registration error is only recorded.
                if (string.IsNullOrEmpty(instName))
                {
                    errorMessage = string.Format("Fail to get the instrument type of tag {0}.", unitInstName);
                    Logger.SetLog(LogType.EVENT, 0, GetType().Name, errorMessage);
                    return false;
                }
                 
                // With an RO step defined, the tag must be in the SN list, and 0xC0010005 is
                // reported otherwise. Without one, either the SN or the N list is accepted, and
                // 0xC0010004 is reported otherwise.
                if (isRoStepDefined)
                {
                    if (!IsNonResidentSNUnitTag(unitInstName))
                    {//収容外SN計器：不正登録
                        CheckResult error = new CheckResult();
                        errMsg = string.Format(LocalizableResource.xC0010005, instName, unitInstName);
                        MakeOneUnitInstCheckResultTableRecord(tagBaseInfo, "0xC0010005", "ERROR", errMsg, ref error);
                        checkResultList.Add(error);
                    }
                }
                else
                {
                    if (!IsNonResidentUnitTag(unitInstName))
                    {//非収容計器：不正登録
                        CheckResult error = new CheckResult();
                        errMsg = string.Format(LocalizableResource.xC0010004, instName, unitInstName);
                        MakeOneUnitInstCheckResultTableRecord(tagBaseInfo, "0xC0010004", "ERROR", errMsg, ref error);
                        checkResultList.Add(error);
                    }
                }
            }
            
            // Make instrument requirement table record
            MakeOneInstReqTableRecord(tagBaseInfo, instName, isRoStepDefined, ref equipRequirCheckResult);

            // A pair is kept only for a slot with no errors whose procedure file was loaded, so a
            // "-" slot can give a pair whose tag name is "-".
            if (checkResultList.Count == 0 && unitRcpProcedure != null)
            {
                UnitRcpUnitInstPair pair = new UnitRcpUnitInstPair();
                // The pair's unit recipe name uses the same Misc.FORMAT_DISPLAY_UNIT_RECIPE format
                // that GetUnitRecipeProcedure uses to build the file name.
                pair.unitRcpName = string.Format(Misc.FORMAT_DISPLAY_UNIT_RECIPE, unitRcpNo);
                pair.unitInstName = unitInstName;
                unitRcpUnitInstPairList.Add(pair);
            }

            // Returns true even when errors were added to checkResultList; callers read that list
            // for the findings.
            return true;
        }
        
        /// <summary>
        /// Get unit recipe procedure analyser object
        /// </summary>
        /// <param name="unitRcpNo">Unit recipe no</param>
        /// <param name="unitRcpProcedure">(out) Unit recipe procedure analyser object</param>
        /// <returns>Boolean value，true: success, false: fail</returns>
        private bool GetUnitRecipeProcedure(int unitRcpNo, ref UnitRcpProcedure unitRcpProcedure)
        {
            string filePath = string.Empty;
            string fileName = string.Format(Misc.FORMAT_DISPLAY_UNIT_RECIPE, unitRcpNo);

            // The directory part of the header path is kept, with its trailing separator, so unit
            // recipe files are looked for beside the header. With no separator the prefix is empty
            // and the name resolves against the current directory.
            filePath = this.filePath.Substring(0, this.filePath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            filePath = filePath + fileName + Misc.EDF_SUFFIX;
            
            // Existence is tested before asking the analyser manager. Either failure leaves
            // unitRcpProcedure null, which CheckInstReqUnit relies on when deciding whether to
            // record a pair.
            if (!File.Exists(filePath))
            {
                return false;
            }

            unitRcpProcedure = (UnitRcpProcedure)AnalyserManager.GetInstatnce().GetObject(AnalyserType.UnitRcpProcedure, filePath, string.Empty, null);

            if (unitRcpProcedure == null)
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Get the instrument name of the  full name of tag
        /// </summary>
        /// <param name="tagBaseInfo">Tag base information</param>
        /// <returns>Instrument type name</returns>
        private string GetInstrumentName(TagBaseInfo tagBaseInfo)
        {
            string instName = string.Empty;

            // For unit categories in Misc.INST_UINT_RANGE and for SFC blocks, the name is read
            // from the block's own file, found by station, drawing and tag name. For other
            // categories tagBaseInfo already holds it.
            if (Misc.INST_UINT_RANGE.Contains(tagBaseInfo.instCategory) 
                || tagBaseInfo.instCategory == Misc.INST_SFC_BLOCK)
            {
                string filePath = string.Empty;
                
                if ((EdaWrapperDBIF.FilePath.GetFCSBlockPathByName(tagBaseInfo.stationName, 
                                                                        tagBaseInfo.drawingName, 
                                                                        tagBaseInfo.tagName, 
                                                                        ref filePath) 
                        == Misc.SUCCEED)
                    && File.Exists(filePath))
                {
                    TagBaseFileContents tagBaseFileContent = null;

                    // A read failure is logged and swallowed, leaving an empty name, which
                    // CheckInstReqUnit turns into a false return. A missing file gives the same
                    // empty result without a log entry.
                    try
                    {
                        tagBaseFileContent = new TagBaseFileContents(filePath);
                        instName = tagBaseFileContent.GetInstrumentName();
                    }
                    catch (Exception ex)
                    {
                        Logger.SetExceptionLog(LogType.ERROR, 0, this.GetType().Name, ex);
                    }
                }
            }
            else
            {
                instName = tagBaseInfo.instName;
            }

            return instName;
        }

        /// <summary>
        /// Check whether the tag is SN unit recipe[収容外SN計器]
        /// </summary>
        /// <param name="tagName">Tag name</param>
        /// <returns>Boolean value, true: yes, false: no</returns>
        private bool IsNonResidentSNUnitTag(string tagName)
        {
            return IsNonResidentUnitInfoArrayConstainsTag(EdaWrapperDBIF.NonResidentSNUnitInfoArray, tagName);
        }
        
        /// <summary>
        /// Check whether the tag is non-Resident unit recipe[非収容機器]
        /// </summary>
        /// <param name="tagName">Tag name</param>
        /// <returns>Boolean value, true: yes, false: no</returns>
        private bool IsNonResidentUnitTag(string tagName)
        {
            bool isNonResidentUnitTag = false;

            //If the tag is SN unit recipe，then return true
            isNonResidentUnitTag = IsNonResidentSNUnitTag(tagName);

            // SN tags are tested first, so this check passes every tag that IsNonResidentSNUnitTag
            // passes, plus those in the N list.
            if (!isNonResidentUnitTag)
            {
                // Check whether the tag is n-SN unit recipe
                isNonResidentUnitTag = IsNonResidentUnitInfoArrayConstainsTag(
                                                EdaWrapperDBIF.NonResidentNUnitInfoArray, tagName);
            }

            return isNonResidentUnitTag;
        }

        /// <summary>
        /// Check whether the non-Resident unit info array contains the tag
        /// </summary>
        /// <param name="unitInfoArray">Non-Resident unit array</param>
        /// <param name="tagName">Tag name</param>
        /// <returns>true: yes, false: no</returns>
        private bool IsNonResidentUnitInfoArrayConstainsTag(BKENonResidentUnitInfo[] unitInfoArray, string tagName)
        {
            bool isNonResidentUnitTag = false;

            // A null array or an empty tag gives false. Matching is exact and keeps case, and
            // stops at the first hit.
            if ((unitInfoArray != null) && !string.IsNullOrEmpty(tagName))
            {
                for (int i = 0; i < unitInfoArray.Length; i++)
                {
                    if (tagName.Equals(unitInfoArray[i].strNonResidentUnit))
                    {
                        isNonResidentUnitTag = true;
                        break;
                    }
                }
            }

            return isNonResidentUnitTag;
        }

        /// <summary>
        /// Make check result record of one unit inst
        /// </summary>
        /// <param name="tagBaseInfo">Tag base information</param>
        /// <param name="errorCode">Error code</param>
        /// <param name="errorType">Error type</param>
        /// <param name="errorMessage">Error message</param>
        /// <param name="checkResult">Check result</param>
        private void MakeOneUnitInstCheckResultTableRecord(TagBaseInfo tagBaseInfo, string errorCode, string errorType, string errorMessage, ref CheckResult checkResult)
        {
            // Station and drawing come from whatever the tag lookup left in tagBaseInfo; the
            // caller has already set the tag name.
            checkResult.unitInstrumentTagName = tagBaseInfo.tagName;
            checkResult.stationName = tagBaseInfo.stationName;
            checkResult.drawingName = tagBaseInfo.drawingName;
            checkResult.errorCode = errorCode;
            checkResult.errorType = errorType;
            checkResult.message = errorMessage;
        }

        /// <summary>
        /// Make one instrument requirement table record
        /// </summary>
        /// <param name="tagBaseInfo">Tag base information</param>
        /// <param name="instName">Instrument name</param>
        /// <param name="isRoStepDefined">Whether ROSTEP defined in the unit recipe or not</param>
        /// <param name="equipRequirCheckResult">Check result</param>
        private void MakeOneInstReqTableRecord(TagBaseInfo tagBaseInfo, string instName, bool isRoStepDefined, ref EquipmentRequirementCheckResult equipRequirCheckResult)
        {
            // The RO step shows as Yes or No. The remaining fields come from tagBaseInfo, which
            // for a "-" slot holds only the name "-".
            equipRequirCheckResult.recipeOperationDefinition = isRoStepDefined? "Yes" : "No";
            equipRequirCheckResult.unitName = tagBaseInfo.tagName;
            equipRequirCheckResult.instrumentType = instName;
            equipRequirCheckResult.tagComment = tagBaseInfo.comment;
            equipRequirCheckResult.stationName = tagBaseInfo.stationName;
            equipRequirCheckResult.drawingName = tagBaseInfo.drawingName;
        }

        /// <summary>
        /// Get the TrainPathDef analyser object
        /// </summary>
        /// <param name="trainPathDef">out parameter,TrainPathDef instance</param>
        /// <returns>Boolean, true: success, false: fail</returns>
        private bool GetTrainPathDefObject(ref TrainPathDef trainPathDef)
        {
            string errMsg = string.Empty;
            string trainPathDefPath = GetTrainPathDefFilePath();
            if (string.IsNullOrEmpty(trainPathDefPath))
            {
                // The group number is written with two digits, so group 3 appears as RG03 in the
                // log.
                errMsg = string.Format("Fail to get the path of Train path definition file of RG{0:00}.", this.rcpGrNo);
                Logger.SetLog(LogType.ERROR, 0, this.GetType().Name, errMsg);
                return false;
            }

            // Analysers are fetched by file path from the AnalyserManager singleton.
            // GetUnitInstListByUnitRecipeNo and CheckInstReqTrainPathList both call this method,
            // and each asks the manager again.
            trainPathDef = (TrainPathDef)AnalyserManager.GetInstatnce().GetObject(AnalyserType.TrainPathDef, trainPathDefPath, string.Empty, null);

            if (trainPathDef == null)
            {
                errMsg = string.Format("Fail to get TrainPathDef analyser object {0}.", trainPathDefPath);
                Logger.SetLog(LogType.ERROR, 0, this.GetType().Name, errMsg);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Get the CommonBlockName.DataItemName with array string.
        /// </summary>
        /// <param name="formula">Formula info</param>
        /// <returns>CommonBlockName.DataItemName string part of the formula</returns>
        private string GetDataItemNameOfFormula(BKERcpFormulaInfo formula)
        {
            // Builds the item text used in error messages, always with both indexes: ItemName TEMP
            // with indexes 2 and 0 gives TEMP[2,0]. The block name is not included; the messages
            // pass it separately.
            string tempFormula = formula.ItemName + "[" + formula.Array1 + "," + formula.Array2 + "]";
            return tempFormula;
        }

        /// <summary>
        /// Check index of formula does exceed or not
        /// </summary>
        /// <param name="index">Index value in the formula</param>
        /// <param name="range">Range value defined in the CommonBlock</param>
        /// <returns></returns>
        private bool IsIndexOfFormulaExceededRange(int index, int range)
        {
            // A range of 0 means the dimension is unused and allows only index 0, while a positive
            // range allows 1 to range. With range 5, indexes 1 and 5 pass and 0 and 6 fail; with
            // range 0, index 1 fails. A negative range rejects every index.
            bool exceeded = true;

            if ((range == 0) && (index == 0))
            {
                exceeded = false;
            }
            else if ((range > 0) && (index > 0) && (index <= range))
            {
                exceeded = false;
            }

            return exceeded;
        }

        /// <summary>
        /// Find the CommonBlock defined in the recipe for the formula 
        /// </summary>
        /// <param name="formulaName">Formula name</param>
        /// <returns>0:formula find;1:defined error;2:item name not exist;3:grammer error</returns>
        public int FindCommonBlockFromFormula(string formulaName)
        {
            // -1 is never returned, because every path below ends with 0, 1, 2 or 3.
            int Result = -1;
            string ComBlkName = "";
            string DataItemName = "";
            int Array1 = 0;
            int Array2 = 0;
            byte Dim = 0;
            //公式無し
            if (string.IsNullOrEmpty(formulaName))
            {
                // An empty formula gives code 1, the same code as a block that this header does
                // not use.
                return 1;
            }

            //２次元配列形式
            if (Regex.IsMatch(formulaName, Misc.PATTERN_OF_FORMULA_TWO_DIMENSIONAL, RegexOptions.IgnoreCase))
            {
                // For BLK.ITEM[2,3] the block is BLK, the item is ITEM and the indexes are 2 and
                // 3, split at the first '.', '[', ',' and ']'. Dim 1 marks this two-index form, 2
                // the one-index form and 3 the scalar form.
                ComBlkName = formulaName.Substring(0, formulaName.IndexOf('.'));
                DataItemName = formulaName.Substring(ComBlkName.Length + 1, formulaName.IndexOf('[') - ComBlkName.Length - 1);
                Array1 = int.Parse(formulaName.Substring(formulaName.IndexOf('[') + 1, formulaName.IndexOf(',') - formulaName.IndexOf('[') - 1));
                Array2 = int.Parse(formulaName.Substring(formulaName.IndexOf(',') + 1, formulaName.IndexOf(']') - formulaName.IndexOf(',') - 1));
                Dim = 1;
            }
            //１次元配列形式
            else if (Regex.IsMatch(formulaName, Misc.PATTERN_OF_FORMULA_ONE_DIMENSIONAL, RegexOptions.IgnoreCase))
            {
                ComBlkName = formulaName.Substring(0, formulaName.IndexOf('.'));
                DataItemName = formulaName.Substring(ComBlkName.Length + 1, formulaName.IndexOf('[') - ComBlkName.Length - 1);
                // The one-index form leaves Array2 at 0, so BLK.ITEM[4] matches only an entry with
                // indexes 4 and 0.
                Array1 = int.Parse(formulaName.Substring(formulaName.IndexOf('[') + 1, formulaName.IndexOf(']') - formulaName.IndexOf('[') - 1));
                Dim = 2;
            }
            //スカラー項目形式
            else if (Regex.IsMatch(formulaName, Misc.PATTERB_OF_FORMUAL_NO_DEIMENSIONAL, RegexOptions.IgnoreCase))
            {
                ComBlkName = formulaName.Substring(0, formulaName.IndexOf('.'));
                // The scalar form keeps both indexes at 0. When none of the three patterns match,
                // the block and item names stay empty.
                DataItemName = formulaName.Substring(ComBlkName.Length + 1, formulaName.Length - ComBlkName.Length - 1);
                Dim = 3;
            }

            List<BKERcpFormulaInfo> tmpFormulaList = new List<BKERcpFormulaInfo>(); 

            // Header formulas are selected by block name ignoring case, unlike the exact match
            // that CheckFormula uses.
            for (int i = 0; i < formulaList.Count; i++)
            {
                if (String.Compare(formulaList[i].CommonBlockName, ComBlkName, true) == 0)
                {
                    tmpFormulaList.Add(formulaList[i]);
                }
            }

            if (tmpFormulaList.Count <= 0)
            {
                Result = 1;
            }
            else
            {
                BKECommonBlockNameInfo[] commonBlockNameList = null;
                // If the project block list cannot be read, matching continues with the header's
                // explicit items only, and whole-block entries are not expanded.
                if (EdaWrapperDBIF.BatchEpaPrcMng.CommonBlockNameList(ref commonBlockNameList) != Misc.SUCCEED)
                {
                    Logger.SetLog(LogType.ERROR, 0, this.GetType().Name, "Fail to get common block list defined in the project.");
                    commonBlockNameList = null;
                }

                List<BKERcpFormulaInfo> tempList = new List<BKERcpFormulaInfo>();
                foreach (BKERcpFormulaInfo singleFormula in tmpFormulaList)
                {
                    if (String.Compare(singleFormula.ItemName, DataItemName, true) == 0)
                    {
                        tempList.Add(singleFormula);
                    }
                    else if (singleFormula.ItemName == String.Empty && (commonBlockNameList != null))
                    {
                        // An entry with an empty item name stands for the whole block. Every
                        // element of every item is generated from the CommonBlock definition and
                        // kept when its item name matches, ignoring case.
                        List<BKERcpFormulaInfo> tempFormulaList = new List<BKERcpFormulaInfo>();
                        AddFormulaInfoIntoFromulaList(singleFormula.CommonBlockName, commonBlockNameList, ref tempFormulaList);
                        foreach (BKERcpFormulaInfo tempFormula in tempFormulaList)
                        {
                            if (String.Compare(tempFormula.ItemName, DataItemName, true) == 0)
                            {
                                tempList.Add(tempFormula);
                            }
                        }
                    }
                }

                if (tempList.Count <= 0)
                {
                    Result = 2;
                }
                else
                {
                    // Shape rules: the two-index form needs both indexes above 0, so BLK.ITEM[2,0]
                    // gives 3. The one-index form needs its index above 0, so BLK.ITEM[0] gives 3.
                    // The scalar form has no shape rule.
                    if (Dim == 1)
                    {
                        if (((Array1 == 0) && (Array2 == 0)) || ((Array1 > 0) && (Array2 == 0)) || ((Array1 == 0) && (Array2 > 0)))
                        {
                            Result = 3;
                        }
                    }
                    else if (Dim == 2)
                    {
                        if ((Array1 == 0) || ((Array1 == 0) && (Array2 > 0)))
                        {
                            Result = 3;
                        }
                    }

                    if (Result != 3)
                    {
                        // When the shape is acceptable, an exact index match against any collected
                        // entry gives 0, and no match gives 3. For example, a whole-block entry
                        // whose ITEM has size 3 expands to ITEM[1,0] through ITEM[3,0], so
                        // BLK.ITEM[2] gives 0 and BLK.ITEM[4] gives 3.
                        foreach (BKERcpFormulaInfo singleInfoInList in tempList)
                        {
                            if ((singleInfoInList.Array1 == Array1) && (singleInfoInList.Array2 == Array2))
                            {
                                Result = 0;
                                break;
                            }
                        }

                        if (Result != 0)
                        {
                            Result = 3;
                        }
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// 対象公式の成分リストを作る
        /// </summary>
        /// <param name="commonBlockName">オペレーションレシピの指定通信領域定義名</param>
        /// <param name="formulaList">公式の成分リスト</param>
        private void AddFormulaInfoIntoFromulaList(string commonBlockName, BKECommonBlockNameInfo[] commonBlockNameList, ref List<BKERcpFormulaInfo> formulaList)
        {
            // The formulaList parameter hides the field of the same name, so entries go only into
            // the caller's list and the header's own formulas are unchanged. If the block analyser
            // cannot be loaded, the list is left as it was.
            CommonBlock commonBlock = null;
            if (!GetCommonBlockObject(commonBlockName, commonBlockNameList, ref commonBlock))
            {
                return;
            }

            List<CommonBlockDataItemDef> commonBlockDefList = commonBlock.CommonBlockDataItemList;
            if (commonBlockDefList == null)
            {
                return;
            }

            foreach (CommonBlockDataItemDef commonBlockDef in commonBlockDefList)
            {
                // A scalar item adds one entry with indexes 0 and 0, and a one-dimensional item of
                // size n adds indexes 1 to n with the second index 0. A two-dimensional item of
                // sizes 2 and 3 adds six entries, (1,1) to (2,3), with the first index outermost.
                // Items whose first size is 0 while the second is not add nothing.
                if ((commonBlockDef.Array1 == 0) && (commonBlockDef.Array2 == 0))
                {
                    BKERcpFormulaInfo formulaInfo = new BKERcpFormulaInfo();
                    formulaInfo.CommonBlockName = commonBlockName;
                    formulaInfo.ItemName = commonBlockDef.ItemName;
                    formulaInfo.Array1 = 0;
                    formulaInfo.Array2 = 0;
                    formulaList.Add(formulaInfo);
                }
                else if ((commonBlockDef.Array1 > 0) && (commonBlockDef.Array2 == 0))
                {
                    for (int i = 1; i <= commonBlockDef.Array1; i++)
                    {
                        BKERcpFormulaInfo formulaInfo = new BKERcpFormulaInfo();
                        formulaInfo.CommonBlockName = commonBlockName;
                        formulaInfo.ItemName = commonBlockDef.ItemName;
                        formulaInfo.Array1 = (ushort)i;
                        formulaInfo.Array2 = 0;
                        formulaList.Add(formulaInfo);
                    }
                }
                else if ((commonBlockDef.Array1 > 0) && (commonBlockDef.Array2 > 0))
                {
                    for (int i = 1; i <= commonBlockDef.Array1; i++)
                    {
                        for (int j = 1; j <= commonBlockDef.Array2; j++)
                        {
                            BKERcpFormulaInfo formulaInfo = new BKERcpFormulaInfo();
                            formulaInfo.CommonBlockName = commonBlockName;
                            formulaInfo.ItemName = commonBlockDef.ItemName;
                            formulaInfo.Array1 = (ushort)i;
                            formulaInfo.Array2 = (ushort)j;
                            formulaList.Add(formulaInfo);
                        }
                    }
                }
            }
        }
    }
}
