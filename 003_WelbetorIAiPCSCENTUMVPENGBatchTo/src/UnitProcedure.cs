/*
 * Checks unit procedures against a unit instrument tag and adds the findings as rows to
 * OutcomeTable objects passed by ref. UnitProcedure handles a plain unit procedure.
 * UnitRcpProcedure handles a recipe unit procedure whose steps may name recipe operation files,
 * which it loads through AnalyserManager from the project's operations folder and checks in turn.
 * Both run their stages in a fixed order and stop at the first stage that returns false. They
 * share a dictionary of checked operation tags, which is cleared at the start of each Check call
 * and passed by ref into the later tag checks. Steps are taken from the inherited stepInfoList and
 * are matched to recipe operation files by step number.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// A unit procedure checked without a recipe header. The individual checks it calls come from
    /// Procedure.
    /// </summary>
    internal class UnitProcedure:Procedure
    {
        /// <summary>
        /// The temporary variable which is used for saving the checked operation tag.
        /// </summary>
        private Dictionary<string, OutcomeTable> checkedOperationTag = new Dictionary<string, OutcomeTable>();

        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="path"></param>
        /// <param name="projectNm"></param>
        public UnitProcedure(string path, string projectNm)
            : base(path, projectNm)
        {
        }
        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="path"></param>
        /// <param name="projectNm"></param>
        /// <param name="hisr"></param>
        public UnitProcedure(string path, string hisr, string projectNm)
            : base(path, hisr, projectNm)
        {
        }

      
        /// <summary>
        /// Check this unitprocedure, mainly include:
        /// the operationTag "GenericName" item if valid or not;
        /// the operationTag "OperationTagName" item if valid or not.
        /// the transition condition is valid (regardless the target is "end" or "non-exsit")
        /// the gennerics types used in 
        /// </summary>
        /// <param name="unitTag"></param>
        /// <param name="checkResultTable"></param>
        /// <param name="geneInsTypeCheckResultTab"></param>
        /// <param name="tranCondCheckResultTab"></param>
        /// <returns></returns>
        public bool Check(UnitInstTag unitTag, ref OutcomeTable checkResultTable, ref OutcomeTable geneInsTypeCheckResultTab,
                          ref OutcomeTable tranCondCheckResultTab)
        {
            // ret starts true, so the first stage always runs and each later stage runs only if
            // every earlier one succeeded.
            bool ret = true;
            // Clearing keeps tags recorded by an earlier Check call on the same instance from
            // affecting this one.
            checkedOperationTag.Clear();

            // The list is built once and shared by the generic-name check and the tag-name check.
            List<TagGenericName> allTagGenericNameList = GetAllOperationTagGenericNameList(unitTag);

            if (ret)
            {
                ret = CheckOpeGenName(unitTag, allTagGenericNameList, ref checkResultTable);          
            }

            if (ret)
            {
                ret = CheckOpeTagName(unitTag, allTagGenericNameList, ref checkResultTable, ref geneInsTypeCheckResultTab, 
                                      ref checkedOperationTag);
            }

            if (ret)
            {
                // A plain unit procedure has no recipe header, so null is passed.
                ret = CheckTransition(unitTag, null, ref checkResultTable);
                if (ret)
                {                   
                    // The transition condition table is built only after the transition check
                    // passes. It is given tag names with duplicates removed.
                    List<string> allTagNoDuplicate = GetAllOperationTagNameListNoDuplicate(unitTag);
                    ret = MakeTranCondTableRecords(allTagNoDuplicate, unitTag, ref tranCondCheckResultTab);
                }
            }

            return ret;
        }
    }

    /// <summary>
    /// Class represents the Recipe Unit Procedure.
    /// </summary>
    internal class UnitRcpProcedure : Procedure
    {
      /// <summary>
      /// The temporary variable which is used for saving the checked operation tag.
      /// </summary>
        private Dictionary<string, OutcomeTable> checkedOperationTag = new Dictionary<string, OutcomeTable>();

        /// <summary>
        /// Recipe unit procedures are built only with a path and a project name. The project name
        /// is later used to locate recipe operation files.
        /// </summary>
        public UnitRcpProcedure(string path, string projectName)
            : base(path, projectName)
        {
        }

        /// <summary>
        /// Exposes the inherited updatedDate field read-only.
        /// </summary>
        public string UpdatedDate
        {
            get { return updatedDate; }
        }

        /// <summary>
        /// Get the recipe steps list which are using the specified recipe operation.
        /// </summary>
        /// <param name="recipeOperationName"></param>
        /// <param name="recipeOperationStepInfoList"></param>
        /// <returns></returns>
        public bool GetSpecifiedRcpOpStepInfo(string recipeOperationName, ref List<StepInfo> recipeOperationStepInfoList)
        {
            // A new list always replaces the caller's list, so earlier contents are discarded.
            recipeOperationStepInfoList = new List<StepInfo>();
            if (stepInfoList != null)
            {
                foreach (StepInfo info in stepInfoList)
                {
                    // The match is exact and case-sensitive. Steps with no recipe operation file
                    // are skipped.
                    if (!string.IsNullOrEmpty(info.recipeOperationFileName) && info.recipeOperationFileName.Equals(recipeOperationName))
                    {
                        recipeOperationStepInfoList.Add(info);
                    }
                }
            }
            // The result is true even when nothing matched or stepInfoList is null, so callers
            // detect "not used" by an empty list.
            return true;
        }

        /// <summary>
        /// Mainly check the tag itemfields, unit procedure transcondition and substituting generics.
        /// </summary>
        /// <param name="checkResultTable"></param>
        /// <param name="recipeHeaderObj"></param>
        /// <param name="unitProcTranCondCheckResultTab"></param>
        /// <param name="unitInstTagObj"></param>
        /// <returns></returns>
        public bool Check(ref OutcomeTable tagCheckResultTab, ref OutcomeTable unitProcTranCondCheckResultTab, 
                          ref OutcomeTable geneInsTypeCheckResultTab, RecipeHeader recipeHeaderObj, UnitInstTag unitInstTagObj )
        {
            bool ret = true;

            // Both objects are needed by later stages. The guard logs and returns false before any
            // table is touched.
            if (recipeHeaderObj == null || unitInstTagObj == null)
            {
                string errorInfo = "The parameter RecipeHeader or UnitInstTag is null, when do Check(), path=" + procedureFilePath;
                Logger.SetLog(LogType.Error, 0, this.GetType().Name, errorInfo);
                return false; 
            }

            // Cleared here rather than in the guard, so an early return leaves the dictionary from
            // the previous call as it was.
            checkedOperationTag.Clear();
            
            //Check all tag in this unit procedure.
            if (ret)
            {
                // Stage 1 checks the tags named directly in the unit procedure's own steps.
                List<TagGenericName> unitProAllTagNameList = GetAllOperationTagGenericNameList(unitInstTagObj);
                ret = CheckOpeGenName(unitInstTagObj, unitProAllTagNameList, ref tagCheckResultTab);
                if (ret)
                {
                    ret = CheckOpeTagName(unitInstTagObj, unitProAllTagNameList, ref tagCheckResultTab, 
                                          ref geneInsTypeCheckResultTab, ref checkedOperationTag);
                }
            }

            //Check all tag in all recipe operations used by this unit procedure
            List<TagGenericName> roStepUsedTagList = GetAllROStepTagGenericNameList(unitInstTagObj);
            // Stage 2 checks the tags that steps calling recipe operations resolve to. It runs
            // only if stage 1 succeeded.
            if (ret)
            {
                ret = CheckROStepGenName(unitInstTagObj, roStepUsedTagList, ref tagCheckResultTab);
                if (ret)
                {
                    ret = CheckROStepTagName(unitInstTagObj, roStepUsedTagList, ref tagCheckResultTab);
                }
            }

            //Check unit procedure trancondition
            List<string> allTagListNoRepeat = GetAllOperationTagNameListIncludeRONoDuplicate(unitInstTagObj);
            // Stage 3 checks the transition conditions, this time with the recipe header. The
            // table it builds is given tag names that include those from the recipe operations.
            if (ret)
            {
                ret = CheckTransition(unitInstTagObj, recipeHeaderObj, ref tagCheckResultTab);               
                if (ret)
                {                   
                    ret = MakeTranCondTableRecords(allTagListNoRepeat, unitInstTagObj, ref unitProcTranCondCheckResultTab);
                }
            }

            //Check Recipe Operation
            if (ret)
            {
                // Stage 4 checks each recipe operation. It passes the same tables, so findings for
                // recipe operations land in the unit procedure's tables.
                ret = CheckAllROProcedure(unitInstTagObj, recipeHeaderObj, roStepUsedTagList, allTagListNoRepeat,
                                          ref tagCheckResultTab, ref geneInsTypeCheckResultTab, ref unitProcTranCondCheckResultTab);
            }

            return ret;
        }

        /// <summary>
        /// Make the full path of the recipe operation procedure file.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string MakeRecipeOperationProcedureFullPath(string fileName)
        {
            // The path is cut at the first occurrence of projectName, and then the project name,
            // the recipe and operations folders, and the file name plus the EDF suffix are
            // appended. For example, "D:\Eng\PJT\...\UP1" with project "PJT" and file "OP1"
            // becomes "D:\Eng\PJT\<recipe>\<operations>\OP1<suffix>". A path that does not contain
            // projectName makes IndexOf return -1, and Substring then throws.
            string fullPath = procedureFilePath.Substring(0, procedureFilePath.IndexOf(projectName));
            fullPath = Path.Combine(fullPath + projectName, Misc.RECIPE_PATH_RECIPE, Misc.RECIPE_PATH_OPERATIONS, fileName + Misc.EDF_SUFFIX);
            return fullPath;
        }

        /// <summary>
        /// Check the genericName if defined the "RECIPE_OPERATION" stepTag, which use to replace 
        /// the operationTag "GenericName".
        /// </summary>
        /// <param name="unitTag"></param>
        /// <param name="checkResultTable"></param>
        /// <param name="allROStepTagGenericNameList"></param>
        /// <returns></returns>
        private bool CheckROStepGenName(UnitInstTag unitTag, List<TagGenericName> allROStepTagGenericNameList, ref OutcomeTable checkResultTable)
        {
            // Always returns true. Problems are reported as error rows, not as a false result.
            bool ret = true;

            if (allROStepTagGenericNameList != null)
            {
                string unitTagNm = string.Empty;
                if (unitTag != null)
                {
                    unitTagNm = unitTag.TagName;
                }

                string errMsg = string.Empty;
                foreach (TagGenericName tagGenName in allROStepTagGenericNameList)
                {
                    // Flags a step that calls an operation by generic name when the unit tag
                    // resolved no tag name for that generic name.
                    if (!string.IsNullOrEmpty(tagGenName.operationGenericName) && string.IsNullOrEmpty(tagGenName.operationTagName))
                    { 
                        //E-0104(T-C)
                        errMsg = string.Format(LocalizableResource.xC0040003, tagGenName.operationGenericName,
                                               unitTagNm);
                        // A new TransitionConditionInfo is passed because the record needs
                        // coordinates and this finding does not come from a transition condition.
                        AddOneUnitRcpProcedureCheckResultTableRecord(unitTag, tagGenName, new TransitionConditionInfo(),
                                                                     "0xC0040003", Misc.ERR_TYPE_ERROR, errMsg,
                                                                     ref checkResultTable);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Check the tag if defined on the stepTag, which use to replace the operationTag "GenericName".
        /// </summary>
        /// <param name="unitTag"></param>
        /// <param name="checkResultTable"></param>
        /// <param name="allROStepTagGenericNameList"></param>
        /// <returns></returns>
        private bool CheckROStepTagName(UnitInstTag unitTag, List<TagGenericName> allROStepTagGenericNameList, ref OutcomeTable checkResultTable)
        {
            // Always returns true, like the generic-name check. Each finding becomes an error row.
            bool ret = true;
            
            if (allROStepTagGenericNameList != null)
            {
                string unitTagNm = string.Empty;
                string unitTagStn = string.Empty;
                if (unitTag != null)
                {
                    unitTagNm = unitTag.TagName;
                    unitTagStn = unitTag.StationName;
                }
                
                string errMsg = string.Empty;
                foreach (TagGenericName tagGenName in allROStepTagGenericNameList)
                {
                    // Steps without a resolved tag name are skipped here, because
                    // CheckROStepGenName already reported them.
                    if (!string.IsNullOrEmpty(tagGenName.operationTagName))
                    {
                        // Looks the tag up in the tag table and compares its station and
                        // instrument category with the unit tag.
                        TagBaseInfo tagBsInfoInTagInfoDB = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(null, tagGenName.operationTagName);
                       // An empty station from the lookup, or a station that differs from the
                       // unit's, is an error. When unitTag is null, unitTagStn is empty, so any
                       // non-empty station counts as different.
                       if (string.IsNullOrEmpty(tagBsInfoInTagInfoDB.stationName) || 
                            !unitTagStn.Equals(tagBsInfoInTagInfoDB.stationName))
                       {//E-0107,E-0108(T-C)
                           // The error code depends on how the step named the operation:
                           // 0xC0040001 when it used the tag directly, 0xC0040004 when it used a
                           // generic name.
                           if (string.IsNullOrEmpty(tagGenName.operationGenericName))
                           {
                               errMsg = string.Format(LocalizableResource.xC0040001,tagGenName.operationTagName,unitTagNm);
                               AddOneUnitRcpProcedureCheckResultTableRecord(unitTag, tagGenName, new TransitionConditionInfo(),
                                                                            "0xC0040001", Misc.ERR_TYPE_ERROR, errMsg,
                                                                            ref checkResultTable); 
                           }
                           else
                           {
                               errMsg = string.Format(LocalizableResource.xC0040004,tagGenName.operationTagName,
                                                      tagGenName.operationGenericName,unitTagNm);
                               AddOneUnitRcpProcedureCheckResultTableRecord(unitTag, tagGenName, new TransitionConditionInfo(),
                                                                            "0xC0040004", Misc.ERR_TYPE_ERROR, errMsg,
                                                                            ref checkResultTable); 
                           }
                      }
                      else if (Misc.INST_UNIT_OPERATION != tagBsInfoInTagInfoDB.instCategory)
                      {//E-0103,E-0106(T-C)
                          if (string.IsNullOrEmpty(tagGenName.operationGenericName))
                          {
                              errMsg = string.Format(LocalizableResource.xC0040002, tagGenName.operationTagName);
                              AddOneUnitRcpProcedureCheckResultTableRecord(unitTag, tagGenName, new TransitionConditionInfo(),
                                                                           "0xC0040002", Misc.ERR_TYPE_ERROR, errMsg,
                                                                           ref checkResultTable); 
                          }
                          else
                          {
                              errMsg = string.Format(LocalizableResource.xC0040005, tagGenName.operationTagName,
                                                     tagGenName.operationGenericName);
                              AddOneUnitRcpProcedureCheckResultTableRecord(unitTag, tagGenName, new TransitionConditionInfo(),
                                                                           "0xC0040005", Misc.ERR_TYPE_ERROR, errMsg,
                                                                           ref checkResultTable); 
                          }
                      }
                  }
                }
            }
            return ret; 
        }

        /// <summary>
        /// Add one Unit Procedure checked result record, which uses the RecipeOperation tag.
        /// </summary>
        /// <param name="unitTag"></param>
        /// <param name="tagGenNameInfo"></param>
        /// <param name="tranCondInfo"></param>
        /// <param name="errCode"></param>
        /// <param name="errType"></param>
        /// <param name="errMessage"></param>
        /// <param name="checkResultTable"></param>
        /// <returns></returns>
        private bool AddOneUnitRcpProcedureCheckResultTableRecord(UnitInstTag unitTag, TagGenericName tagGenNameInfo,TransitionConditionInfo tranCondInfo,
                                                                 string errCode, string errType, string errMessage, ref OutcomeTable checkResultTable)
        {
            CheckResult urpcr = new CheckResult();
            // With a null unitTag, the unit fields keep whatever defaults CheckResult gives them.
            if (unitTag != null)
            {
                urpcr.unitInstrumentTagName = unitTag.TagName;
                urpcr.unitProcedureName = unitTag.UnitProcedureName;
                urpcr.stationName = unitTag.StationName;
                urpcr.drawingName = unitTag.DrawingName;
            }
            urpcr.unitStepNo = tagGenNameInfo.stepNo; 
            // The recipe operation name is found by step number and is empty when no step matches.
            urpcr.recipeOperationName = GetRecipeOperationNameByStepNo(tagGenNameInfo.stepNo);
            urpcr.operationTagName = tagGenNameInfo.operationTagName;
            urpcr.operationGenericName = tagGenNameInfo.operationGenericName;
            urpcr.transitionConditionXCoordinate = tranCondInfo.x;
            urpcr.transitionConditionYCoordinate = tranCondInfo.y;
            urpcr.errorType = errType;
            urpcr.errorCode = errCode;
            urpcr.message = errMessage;
 
            // The row is appended and the method always reports success.
            checkResultTable.Add(urpcr);

            return true; 
        }

        /// <summary>
        /// According to recipe operation step number to find the mapped recipe operation name.
        /// </summary>
        /// <param name="stepNo"></param>
        /// <returns></returns>
        private string GetRecipeOperationNameByStepNo(string stepNo)
        {
            // The first step with a matching number wins. The result is empty when nothing matches
            // or stepInfoList is null.
            string recipeOperationName = string.Empty; 
            if (stepInfoList != null)
            {
                foreach (StepInfo info in stepInfoList)
                {
                    if (info.stepNo.Equals(stepNo))
                    {
                        recipeOperationName = info.recipeOperationFileName; 
                        break; 
                    }
                }
            }
            return recipeOperationName; 
        }

        /// <summary>
        /// Get gathered tagname list, which is from the unit procedure and all used recipe operations.
        /// </summary>
        /// <param name="unitTag"></param>
        /// <returns></returns>
        public List<string> GetAllOperationTagNameListIncludeRONoDuplicate(UnitInstTag unitTag)
        {
            // The unit procedure's own tags come first, then each recipe operation's tags in step
            // order, with duplicates skipped.
            List<string> allTagNameIncludeRONoDuplicate = new List<string>(); 
            List<TagGenericName> roStepUsedTagList = GetAllROStepTagGenericNameList(unitTag);
            List<TagGenericName> unitProAllTagList = GetAllOperationTagGenericNameList(unitTag);
            AddTagNameIntoList(unitProAllTagList, ref allTagNameIncludeRONoDuplicate);
 
            // Used as a set of file names, so a recipe operation called by several steps is loaded
            // and read only once.
            Dictionary<string, string> ROFileNameDic = new Dictionary<string, string>(); 

            foreach (TagGenericName tagGenName in roStepUsedTagList)
            {
                string roFileName = GetRecipeOperationNameByStepNo(tagGenName.stepNo); 
                if (!string.IsNullOrEmpty(roFileName) && !ROFileNameDic.ContainsKey(roFileName))
                {
                    ROFileNameDic.Add(roFileName, "");
                    string rcpOpPath = MakeRecipeOperationProcedureFullPath(roFileName);
                    // Each recipe operation is obtained from AnalyserManager by its full path. A
                    // null result skips that operation without error.
                    RcpOpProcedure rcpOp = (RcpOpProcedure)AnalyserManager.GetInstatnce().GetObject(AnalyserType.RcpOpProcedure, rcpOpPath, String.Empty, null);
                    if (rcpOp != null)
                    {
                        List<TagGenericName> rcpOpTagGenNameList = rcpOp.GetAllOperationTagGenericNameList(unitTag);
                        AddTagNameIntoList(rcpOpTagGenNameList, ref allTagNameIncludeRONoDuplicate);
                    }
                }
            }

            return allTagNameIncludeRONoDuplicate; 
        }

        /// <summary>
        /// Get all used recipe operations of this procedure.
        /// </summary>
        /// <param name="unitTag"></param>
        /// <returns></returns>
        public List<TagGenericName> GetAllROStepTagGenericNameList(UnitInstTag unitTag)
        {
            // Produces one entry for each step that names a recipe operation file, in step order.
            // Steps without such a file are left out.
            List<TagGenericName> roStepUsedTagList = new List<TagGenericName>();
            if (stepInfoList != null)
            {
                foreach (StepInfo info in stepInfoList)
                {
                    if (!string.IsNullOrEmpty(info.recipeOperationFileName))
                    {
                        TagGenericName tagGenName = new TagGenericName();
                        tagGenName.stepNo = info.stepNo;
                        // A Type_Gen step gets its tag name from the unit tag's mapping, which is
                        // the only place unitTag is dereferenced. A Type_Tag step uses the step's
                        // operation name directly.
                        if (info.operationType == OperationType.Type_Gen)
                        {
                            tagGenName.operationTagName = unitTag.GetOperationTagNameByGenericName(info.operationName);
                            tagGenName.operationGenericName = info.operationName;
                        }
                        else if (info.operationType == OperationType.Type_Tag)
                        {
                            tagGenName.operationTagName = info.operationName;
                            tagGenName.operationGenericName = string.Empty;
                        }
                        // A step of any other operation type is still added, with only stepNo set.
                        roStepUsedTagList.Add(tagGenName); 
                    }
                }
            }

            return roStepUsedTagList; 
        }

        /// <summary>
        /// Get gathered generic name list, which is from the unit procedure and all used recipe operations.
        /// </summary>
        /// <param name="unitTag"></param>
        /// <returns></returns>
        public List<string> GetAllOperationGenericNameListIncludeRONoDuplicate(UnitInstTag unitTag)
        {
            // Works the same way as the tag-name gathering, but collects generic names. Tag-only
            // steps contribute nothing here because their generic name is empty.
            List<string> allGenNameIncludeRONoDuplicate = new List<string>();
            List<TagGenericName> roStepUsedTagList = GetAllROStepTagGenericNameList(unitTag);
            List<TagGenericName> unitProAllTagList = GetAllOperationTagGenericNameList(unitTag);
            AddGenericNameIntoList(unitProAllTagList, ref allGenNameIncludeRONoDuplicate);

            Dictionary<string, string> ROFileNameDic = new Dictionary<string, string>();

            foreach (TagGenericName tagGenName in roStepUsedTagList)
            {
                string roFileName = GetRecipeOperationNameByStepNo(tagGenName.stepNo);
                if (!string.IsNullOrEmpty(roFileName) && !ROFileNameDic.ContainsKey(roFileName))
                {
                    ROFileNameDic.Add(roFileName, "");
                    string rcpOpPath = MakeRecipeOperationProcedureFullPath(roFileName);
                    RcpOpProcedure rcpOp = (RcpOpProcedure)AnalyserManager.GetInstatnce().GetObject(AnalyserType.RcpOpProcedure, rcpOpPath, String.Empty, null);
                    if (rcpOp != null)
                    {
                        List<TagGenericName> rcpOpTagGenNameList = rcpOp.GetAllOperationTagGenericNameList(unitTag);
                        AddGenericNameIntoList(rcpOpTagGenNameList, ref allGenNameIncludeRONoDuplicate);
                    }
                }
            }
            return allGenNameIncludeRONoDuplicate;
        }
        
        /// <summary>
        /// Add tag name into list.
        /// </summary>
        /// <param name="allTagGenericNameListOfProcedure"></param>
        /// <param name="allOperationTagNameList"></param>
        /// <returns></returns>
        private bool AddTagNameIntoList(List<TagGenericName> allTagGenericNameListOfProcedure, ref List<string> allOperationTagNameList)
        {
            foreach (TagGenericName tagGenName in allTagGenericNameListOfProcedure)
            {
                // Order of first appearance is kept. Empty names are skipped, and List.Contains
                // does a linear scan for duplicates.
                if (!string.IsNullOrEmpty(tagGenName.operationTagName) && !allOperationTagNameList.Contains(tagGenName.operationTagName))
                {
                    allOperationTagNameList.Add(tagGenName.operationTagName); 
                }
            }

            return true; 
        }

        /// <summary>
        /// Add generic name into list.
        /// </summary>
        /// <param name="allTagGenericNameListOfProcedure"></param>
        /// <param name="allOperationGenericNameList"></param>
        /// <returns></returns>
        private bool AddGenericNameIntoList(List<TagGenericName> allTagGenericNameListOfProcedure, ref List<string> allOperationGenericNameList)
        {
            foreach (TagGenericName tagGenName in allTagGenericNameListOfProcedure)
            {
                // Uses the same rules as AddTagNameIntoList, applied to operationGenericName.
                if (!string.IsNullOrEmpty(tagGenName.operationGenericName) && !allOperationGenericNameList.Contains(tagGenName.operationGenericName))
                {
                    allOperationGenericNameList.Add(tagGenName.operationGenericName);
                }
            }

            return true;
        }

        /// <summary>
        /// Check each recipe operation.
        /// </summary>
        /// <param name="unitInstTagObj"></param>
        /// <param name="recipeHeaderObj"></param>
        /// <param name="allROStepTagGenericNameList"></param>
        /// <param name="allTagNameList"></param>
        /// <param name="tagCheckResultTab"></param>
        /// <returns></returns>
        private bool CheckAllROProcedure(UnitInstTag unitInstTagObj, RecipeHeader recipeHeaderObj, List<TagGenericName> allROStepTagGenericNameList, 
                                         List<string> allTagNameList, ref OutcomeTable tagCheckResultTab,  ref OutcomeTable geneInsTypeCheckResultTab,
                                         ref OutcomeTable unitProcTranCondCheckResultTab)
        {
            bool ret = true;
            // Tracks which files already produced transition condition rows. rcpOp.Check itself
            // runs once per step, so an operation used by two steps is checked once with each step
            // number.
            Dictionary<string, string> ROFileNameDic = new Dictionary<string, string>(); 
            int oldRecordsCnt = 0;
            foreach (TagGenericName tgName in allROStepTagGenericNameList)
            {
                string roFileName = GetRecipeOperationNameByStepNo(tgName.stepNo); 
                if (!string.IsNullOrEmpty(roFileName))
                {
                    string rcpOpPath = MakeRecipeOperationProcedureFullPath(roFileName);
                    RcpOpProcedure rcpOp = (RcpOpProcedure)AnalyserManager.GetInstatnce().GetObject(AnalyserType.RcpOpProcedure, rcpOpPath, String.Empty, null);
                    if (rcpOp != null)
                    {
                       
                        ret = rcpOp.Check(tgName.stepNo, roFileName, unitInstTagObj, recipeHeaderObj, 
                                            ref tagCheckResultTab, ref geneInsTypeCheckResultTab, ref checkedOperationTag);
                        // The loop stops at the first failing operation check, and that result is
                        // returned.
                        if (!ret) break;

                        if (!ROFileNameDic.ContainsKey(roFileName))
                        {
                            ROFileNameDic.Add(roFileName, "");
                            // The row count is taken before adding rows, so only the rows this
                            // operation adds receive its name.
                            oldRecordsCnt = unitProcTranCondCheckResultTab.Count;
                            ret = rcpOp.MakeTranCondTableRecords(allTagNameList, unitInstTagObj, ref unitProcTranCondCheckResultTab);
                            // The labelling runs before the failure test, so rows added by a
                            // failing call are still labelled before the loop exits.
                            AddInfoToTranCondTableRecords(oldRecordsCnt, roFileName, ref unitProcTranCondCheckResultTab);

                            if (!ret) break;
                        }
                    }

                }
            }

            return ret; 
        }

        /// <summary>
        /// Add the recipeoperation name to the added new records.
        /// </summary>
        /// <param name="oldRecordsCnt"></param>
        /// <param name="roFileName"></param>
        /// <param name="unitProcTranCondCheckResultTab"></param>
        private void AddInfoToTranCondTableRecords(int oldRecordsCnt, string roFileName, 
                                                   ref OutcomeTable unitProcTranCondCheckResultTab)
        {
           if (unitProcTranCondCheckResultTab !=null)
           { 
              // Every row from oldRecordsCnt onward must be a
              // UnitProcedureTransitionConditionCheckResult, or the cast throws
              // InvalidCastException.
              for (int ix = oldRecordsCnt; ix < unitProcTranCondCheckResultTab.Count; ix++ )
              {
                    ((UnitProcedureTransitionConditionCheckResult)unitProcTranCondCheckResultTab[ix]).recipeOperationName = roFileName; 
              }
           }
        }

        /// <summary>
        /// Check wether relevant std-rcp-op procedure defined in the RecipeUnitProcedure or not
        /// </summary>
        /// <returns></returns>
        public bool IsROStepDefined()
        {
            // Returns true at the first step that names a recipe operation file, and false when
            // there is none or stepInfoList is null.
            bool ret = false;
            if (stepInfoList != null)
            {
                foreach (StepInfo info in stepInfoList)
                {
                    if (!string.IsNullOrEmpty(info.recipeOperationFileName))
                    {
                        ret = true; 
                        break; 
                    }
                }
           }

            return ret; 
        }

    }
}
