using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO; 
using System.Linq;
using System.Text.RegularExpressions; 
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Base for analysing one sequence script file. It collects block, genname, assign, define,
    /// include and function declarations into sebolFileInfo and checks them against the tags in the
    /// engineering database. The constructor needs both include directories, so an instance cannot
    /// exist without them.
    /// </summary>
    class SebolBase
    {
        /// <summary>
        /// Shared by the include-merge helpers and the genname and assign checks.
        /// AnalyzeOneStatement also receives a list by ref; block, genname and assign entries go
        /// there, while define, include and function entries always go into this field.
        /// </summary>
        protected SebolFileInfo sebolFileInfo = new SebolFileInfo();

        /// <summary>
        /// System Include files directory
        /// </summary>
        private string systemIncludeDir = string.Empty;

        /// <summary>
        /// Project Include Files directory.
        /// </summary>
        private string projectIncludeDir = string.Empty;

        // The current FCS name.
        protected string fcsName = string.Empty;

        // The current analyzed sebol file path
        protected string sebolFilePath = string.Empty;

        /// <summary>
        /// Constructor of sebol file object.
        /// </summary>
        /// <param name="filePath">The Sebol file path</param>
        public SebolBase(string filePath)
        {
            string logMessage = string.Empty;

            sebolFilePath = filePath;

            // The path is stored before it is validated, so an exception thrown here leaves no
            // half-built object for callers.
            if (string.IsNullOrEmpty(filePath))
            {
                logMessage = string.Format("The parameter of Sebol file path is null or empty, when the sebol file object is constructed.");
                Logger.SetLog(LogType.LOGTYPE_ERROR, 0, GetType().Name, logMessage);
                throw new ArgumentNullException();
            }

            // Both include directories are resolved up front. A later include statement can then
            // be looked up in the system directory first and the project directory second, without
            // another registry or database call.
            if (!GetSystemIncludeFileDirectory(ref this.systemIncludeDir))
            {
                // Failure here throws without logging; GetSystemIncludeFileDirectory has already
                // logged why the path could not be read.
                throw new AccessViolationException("System include directory");
            }

            if (!GetProjectIncludeFileDirecotry(ref this.projectIncludeDir))
            {
                Logger.SetLog(LogType.LOGTYPE_ERROR, 0, GetType().Name, "Fail to get the directory of include file of project.");
                throw new AccessViolationException("Project include directory");
            }

        }

        /// <summary>
        /// Analyze one sebol statement.
        /// </summary>
        /// <param name="statement">The sebol statement.</param>
        /// <param name="planeNo">Current plane number.</param>
        /// <param name="stepNo">Current Step number in one plane.</param>
        /// <param name="sebolFileInfo">The sebol file infomation, the collected infomation
        /// will be outputted into this parameter.</param>
        protected void AnalyzeOneStatement(string statement, string planeNo, string stepNo,
            ref SebolFileInfo sebolFileInfo)
        {
            // Filled only by IsFunctionDeclaration, and only read when that branch is taken.
            List<string> funcNameList = new List<string>();
            string[] statementWords = null;
            try
            {
                // GetStatementItems throws when a double quote has no closing partner. The
                // statement is then skipped with a warning instead of aborting the whole file.
                List<string> statementItems = GetStatementItems(statement);
                statementWords = statementItems.ToArray();
            }
            catch (Exception e)
            {
                e.ToString();
                Logger.SetLog(LogType.LOGTYPE_WARNING, 0, GetType().Name,
                    string.Format("Invalid statement <{0}>.", statement));
                return;
            }

            // Branch order matters. Forms starting with the GLOBAL or UNIT keyword are tried after
            // the plain forms, and their length checks need one extra word for each extra keyword.
            // The declaration constant passed on decides how many leading words are skipped before
            // the instrument type.
            if (statementWords.Length > 2 &&
                string.Compare(statementWords[0], Misc.DECLARATION_BLOCK, true) == 0)
            {
                this.GetBlockStatementInfoListFromOneBlockStatement(statementWords,
                    Misc.DECLARATION_BLOCK, planeNo, stepNo,
                    ref sebolFileInfo.blockStatementInfoList);
            }
            else if (statementWords.Length > 3 &&
                string.Compare(statementWords[0], Misc.DECLARATION_GLOBAL, true) == 0 &&
                string.Compare(statementWords[1], Misc.DECLARATION_BLOCK, true) == 0)
            {
                this.GetBlockStatementInfoListFromOneBlockStatement(statementWords,
                    Misc.DECLARATION_GLOBAL_BLOCK, planeNo, stepNo, ref sebolFileInfo.blockStatementInfoList);
            }
            else if (statementWords.Length > 2 &&
                string.Compare(statementWords[0], Misc.DECLARATION_GENNAME, true) == 0)
            {
                this.GetGennameStatementInfoFromOneGennameStatement(statementWords,
                    Misc.DECLARATION_GENNAME, planeNo, stepNo, ref sebolFileInfo.genericStatementInfoList);
            }
            else if (statementWords.Length > 3 &&
                string.Compare(statementWords[0], Misc.DECLARATION_GLOBAL, true) == 0 &&
                string.Compare(statementWords[1], Misc.DECLARATION_GENNAME, true) == 0)
            {
                this.GetGennameStatementInfoFromOneGennameStatement(statementWords,
                    Misc.DECLARATION_GLOBAL_GENNAME, planeNo, stepNo,
                    ref sebolFileInfo.genericStatementInfoList);
            }
            else if (statementWords.Length > 3 &&
                string.Compare(statementWords[0], Misc.DECLARATION_UNIT, true) == 0 &&
                string.Compare(statementWords[1], Misc.DECLARATION_GENNAME, true) == 0)
            {
                this.GetGennameStatementInfoFromOneGennameStatement(statementWords,
                    Misc.DECLARATION_UNIT_GENNAME, planeNo, stepNo, ref sebolFileInfo.genericStatementInfoList);
            }
            else if (statementWords.Length > 4 &&
                string.Compare(statementWords[0], Misc.DECLARATION_GLOBAL, true) == 0 &&
                string.Compare(statementWords[1], Misc.DECLARATION_UNIT, true) == 0 &&
                string.Compare(statementWords[2], Misc.DECLARATION_GENNAME, true) == 0)
            {
                this.GetGennameStatementInfoFromOneGennameStatement(statementWords,
                    Misc.DECLARATION_GLOBAL_UNIT_GENNAME, planeNo, stepNo,
                    ref sebolFileInfo.genericStatementInfoList);
            }
            else if (statementWords.Length >= 4 &&
                string.Compare(statementWords[0], Misc.DECLARATION_ASSIGN, true) == 0 &&
                statementWords[1].Trim().Length > 0 &&
                string.Compare(statementWords[2], Misc.DECLARATION_TO, true) == 0)
            {
                AssignStatementInfo assignStatementInfo = new AssignStatementInfo();
                GetAssignStatementInfoFromOneAssignStatement(statementWords, planeNo, stepNo,
                    ref assignStatementInfo);
                sebolFileInfo.assignStatementInfoList.Add(assignStatementInfo);
            }
            else if (IsFunctionDeclaration(statementWords, ref funcNameList))
            {
                this.GetFunctionStatementInfoListFromOneFuncStatement(funcNameList, planeNo, stepNo);
            }
            else if (planeNo.Equals(Misc.FIRST_PLANE_NO) && stepNo.Equals(Misc.FIRST_STEP_NO) &&
                statementWords.Length >= 3 &&
                string.Compare(statementWords[0].Trim(), Misc.DECLARATION_DEFINE, true) == 0)
            {
                DefineStatementInfo defineStatementInfo = new DefineStatementInfo();
                defineStatementInfo.indentifier = statementWords[1].Trim();
                defineStatementInfo.characterString = statementWords[2].Trim();
                AddOneDefineStatementIntoDefineList(defineStatementInfo);
            }
            else if (planeNo.Equals(Misc.FIRST_PLANE_NO) && stepNo.Equals(Misc.FIRST_STEP_NO) &&
                statementWords.Length >= 2 && string.Compare(statementWords[0], Misc.DECLARATION_INCLUDE, true) == 0)
            {
                string includeFileName = string.Empty;
                // The words after the keyword are joined without spaces, so a quoted name split by
                // GetStatementItems is put back together before the pattern test.
                for (int i = 1; i < statementWords.Length; i++)
                {
                    includeFileName += statementWords[i];
                }
                if (Regex.IsMatch(includeFileName, Misc.PATTERN_OF_INCLUDE_FILE_NAME, RegexOptions.IgnoreCase))
                {
                    // Drops the first and last character, which are the delimiters the pattern
                    // requires around the include file name.
                    includeFileName = includeFileName.Substring(1, includeFileName.Length - 2).Trim();
                    AddIncludeFileInfoIntoSebolFileInfo(includeFileName);
                }
            }
        }

        /// <summary>
        /// Check cross-reference of one block statement.
        /// </summary>
        /// <param name="blockStatementInfo">The block statement information.</param>
        /// <param name="checkResultList">The check result list.</param>
        /// <param name="gennameInstNameCheckResult">The object of check result corresponding
        /// to the generic name and instrument type table of sebol file.</param>
        /// <returns>False indicates that there is some error occured.</returns>
        protected bool CheckOneBlockStatementInfo(BlockStatementInfo blockStatementInfo,
            ref List<CheckResult> checkResultList, ref GenericNameInstrumentTypeCheckResult gennameInstNameCheckResult)
        {
            // check arguments
            if (string.IsNullOrEmpty(blockStatementInfo.tagName) ||
                string.IsNullOrEmpty(blockStatementInfo.instName))
            {
                return false;
            }
            TagBaseInfo tagBaseInfo = new TagBaseInfo();
            string instrumentType = string.Empty;
            string errorMessage = string.Empty;
            string logMessage = string.Empty;
            // Tag names with the variable prefix are resolved at run time and cannot be looked up.
            // They skip both checks but still get a table row, with empty tag details.
            if (!blockStatementInfo.tagName.StartsWith(Misc.PREFIX_VARIABLE_FOR_TAG_NAME))
            {
                // 1. Check if the tag name is defined.
                if (EdaWrapperDBIF.IsTagExisted(null, blockStatementInfo.tagName, ref tagBaseInfo) == false)
                {
                    errorMessage = string.Format(LocalizableResource.x800C0004, blockStatementInfo.tagName);
                    AddOneRecordIntoCheckResultList(Misc.ID_OF_CHECK_ITEM_800C0004, Misc.ERR_TYPE_ERROR,
                        errorMessage, ref checkResultList);
                }
                else // 2. Check if the tag's instrument type is consistent with the one defined ib the block statement.
                {
                    if (!GetTagInstrumetnName(tagBaseInfo, ref instrumentType))
                    {
                        logMessage = string.Format("Fail to get the instrument type of tag {0}, " +
                            "when check the block statement of file {1}.", blockStatementInfo.tagName, sebolFilePath);
                        Logger.SetLog(LogType.LOGTYPE_WARNING, 0, GetType().Name, logMessage);
                        // Returning false here also skips the table row for this block.
                        return false;
                    }
                    // An empty instrument type from the tag is treated as unknown, so no mismatch
                    // warning is raised.
                    if (!string.IsNullOrEmpty(instrumentType) && 
                        !TagInstrumentTypeEquals(tagBaseInfo.drawingName, instrumentType, blockStatementInfo.instName))
                    {
                        errorMessage = string.Format(LocalizableResource.x800C0003, blockStatementInfo.instName,
                            instrumentType, blockStatementInfo.tagName);
                        AddOneRecordIntoCheckResultList(Misc.ID_OF_CHECK_ITEM_800C0003, Misc.ERR_TYPE_WARNING,
                            errorMessage, ref checkResultList);
                    }
                }
            }
            // Make the result of generic checking solution.
            MakeOneGennameInstNameCheckResultRecordByBlock(blockStatementInfo, tagBaseInfo,
                instrumentType, ref gennameInstNameCheckResult);

            return true;
        }

        /// <summary>
        /// Check cross-reference of one genname statement.
        /// </summary>
        /// <param name="gennameStatementInfo">The genname statement information.</param>
        /// <param name="checkResultList">The check result list.</param>
        /// <param name="gennameInstNameCheckResultList">The check result list corresponding
        /// to the generic name and instrument type table.</param>
        /// <returns>False indicates that there is some error.</returns>
        protected bool CheckOneGennameStatementInfo(GennameStatementInfo gennameStatementInfo,
            ref List<CheckResult> checkResultList,
            ref List<GenericNameInstrumentTypeCheckResult> gennameInstNameCheckResultList)
        {
            bool bRet = true;

            bRet = CheckOneGennameByAssignStatementInfos(gennameStatementInfo,
                    ref checkResultList, ref gennameInstNameCheckResultList);

            return bRet;
        }
        /// <summary>
        /// Check cross-reference of one genname statement.
        /// </summary>
        /// <param name="gennameStatementInfo">The genname statement information.</param>
        /// <param name="unitInstTag">The unit instance tag.</param>
        /// <param name="checkResultList">The check result list.</param>
        /// <param name="gennameInstNameCheckResultList">The check result list corresponding
        /// to the generic name and instrument type table.</param>
        /// <returns>False indicates that there is some error.</returns>
        protected bool CheckOneUnitGennameStatementInfo(GennameStatementInfo gennameStatementInfo,
            UnitInstTag unitInstTag, ref List<CheckResult> checkResultList,
            ref List<GenericNameInstrumentTypeCheckResult> gennameInstNameCheckResultList)
        {
            string errorMessage = string.Empty;
            string logMessage = string.Empty;

#region Check the consistency between the instrument type and tag's instrument type, which defined in unit generic name table.
            bool existedInTagGenericTable = false;
            string instrumentType = string.Empty;
            // Without a unit instance tag, the unit generic name table is not consulted and only
            // the assign check below runs.
            if (unitInstTag != null)
            {
                string tagName = string.Empty;
                TagBaseInfo tagBaseInfo = new TagBaseInfo();
                // The unit table is searched with the generic name in upper case, so matching
                // there does not depend on the case used in the script.
                if (unitInstTag.GetTagNameByTagGenericName(gennameStatementInfo.fullGenericName.ToUpper(),
                    ref tagName) != Misc.SUCCEED)
                {
                    errorMessage = string.Format(LocalizableResource.xC00C0001,
                            gennameStatementInfo.fullGenericName, unitInstTag.TagName);
                    AddOneRecordIntoCheckResultList(Misc.ID_OF_CHECK_ITEM_C00C0001, Misc.ERR_TYPE_ERROR,
                        errorMessage, ref checkResultList); 
                }
                else if (!tagName.Contains('*') && !tagName.StartsWith(Misc.PREFIX_VARIABLE_FOR_TAG_NAME))
                {
                    // make check result of generic name instrument type table
                    existedInTagGenericTable = true;
                    // A tag named in the unit table but missing from the database is not reported
                    // here. The row below then has empty tag details.
                    if (EdaWrapperDBIF.IsTagExisted(null, tagName, ref tagBaseInfo))
                    {
                        if (!GetTagInstrumetnName(tagBaseInfo, ref instrumentType))
                        {
                            logMessage = string.Format("Fail to get the instrument type of tag {0} " +
                                "corresponding to the unit generic name {1} in file {2}.", tagBaseInfo.tagName,
                                gennameStatementInfo.fullGenericName, sebolFilePath);
                            Logger.SetLog(LogType.LOGTYPE_WARNING, 0, GetType().Name, logMessage);
                            return false;
                        }
                        if (!string.IsNullOrEmpty(instrumentType) && 
                            !TagInstrumentTypeEquals(tagBaseInfo.drawingName, instrumentType, gennameStatementInfo.instName))
                        {
                            errorMessage = string.Format(LocalizableResource.x800C0001, gennameStatementInfo.instName,
                                gennameStatementInfo.fullGenericName, instrumentType, tagName);
                            AddOneRecordIntoCheckResultList(Misc.ID_OF_CHECK_ITEM_800C0001, Misc.ERR_TYPE_WARNING,
                                errorMessage, ref checkResultList);
                        }                       
                    }
                }
                else
                {
                    existedInTagGenericTable = true;
                }

                #region Make result of generic name instrument type table by the tag from the unit generic name table              
                
                // One row per unit genname is always added, even when the unit table lookup
                // failed. In that case existenceofTagGenericNameTable is "No".
                GenericNameInstrumentTypeCheckResult gennameInstNamecheckResult = new GenericNameInstrumentTypeCheckResult();
                gennameInstNamecheckResult.instrumentType = gennameStatementInfo.instName;
                gennameInstNamecheckResult.model = gennameStatementInfo.model;
                gennameInstNamecheckResult.genericName = gennameStatementInfo.fullGenericName;
                gennameInstNamecheckResult.declaration = gennameStatementInfo.declaration;
                gennameInstNamecheckResult.existenceofTagGenericNameTable = existedInTagGenericTable ? "Yes" : "No";
                gennameInstNamecheckResult.instrumentTypeofTagGenericNameTable = instrumentType;
                gennameInstNamecheckResult.tagName = tagName;
                gennameInstNamecheckResult.instrumentTypeofTag = instrumentType;
                gennameInstNamecheckResult.tagComment = tagBaseInfo.comment;
                gennameInstNamecheckResult.stationName = tagBaseInfo.stationName;
                gennameInstNamecheckResult.drawingname = tagBaseInfo.drawingName;
                gennameInstNameCheckResultList.Add(gennameInstNamecheckResult);

                #endregion

            }
#endregion
            // Captured after the unit row is added, so the loop below only touches rows that the
            // assign check adds.
            int rowIndex = gennameInstNameCheckResultList.Count;
            
            
#region Check the generic name, which in SFC statement, is defined in unit generic name table.
            if (!CheckOneGennameByAssignStatementInfos(gennameStatementInfo,
                    ref checkResultList, ref gennameInstNameCheckResultList))
            {
                return false;
            };
                
            // Rows added by the assign check report presence in the table from that check. For a
            // unit genname they are overwritten with the unit table result and its instrument
            // type.
            for (int i = rowIndex; i < gennameInstNameCheckResultList.Count; i++)
            {
                gennameInstNameCheckResultList[i].existenceofTagGenericNameTable = (existedInTagGenericTable ? "Yes" : "No");
                gennameInstNameCheckResultList[i].instrumentTypeofTagGenericNameTable = instrumentType;
            }
#endregion                
            
            return true;
        }

        /// <summary>
        /// Check whether a sebol function mentioned in other included sebol file,
        /// which is stored in same FCS.
        /// </summary>
        /// <param name="functionName">The sebol function name.</param>
        /// <param name="sebolFuncList">The sebol function list stored in this FCS.</param>
        /// <returns>If mentioned in the same fcs, return true, otherwise, return false.</returns>
        protected bool CheckSebolFunctionExistedInSameFcs(string functionName, List<string> sebolFuncList)
        {
            bool bRet = false;
            foreach (string name in sebolFuncList)
            {
                if (string.Compare(functionName, name, true) == 0)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Check whether the function calling relationship of specified sebol function exceeded
        /// specified layers.
        /// </summary>
        /// <param name="userFunc">The sebol function object of analyzed sebol function.</param>
        /// <param name="layerCount">The remaining specified layer count. When 0,
        /// check whether the functions, which called by analyzed sebol function, 
        /// existed in same FCS. If existed, return true, otherwise, return false.
        /// When more than 0. If called sebol function is func1, return
        ///  IsFunctionCallingRelationshipExceededSpecifiedLayers(func1, layerCount-1).
        /// </param>
        /// <param name="sebolFuncList">The sebol function file name list stored in same FCS directory.</param>
        /// <param name="callingFuncMap">The mapping between the full path and the sebol file info object.</param>
        /// <param name="otherFCSFunctionList">The sebol function names, which are stored in other FCS directory, are called by
        /// this analyzed sebol function or some layer sebol functions.</param>
        /// <returns></returns>
        protected bool IsFunctionCallingRelatinshipExceededSpecifiedLayers(UserFunc userFunc, int layerCount,
            List<string> sebolFuncList, ref Dictionary<string,UserFunc> callingFuncMap,
            ref List<string> otherFCSFunctionList, ref List<string> checkedFuncList)
        {
            bool bRet = false;
            List<string> functionNameList = new List<string>();
            
            // Collect calling functions
            foreach (FunctionStatementInfo funcStatementInfo in userFunc.sebolFileInfo.functionList)
            {
                if (!CheckSebolFunctionExistedInSameFcs(funcStatementInfo.funtionName, sebolFuncList))
                {
                    if (!otherFCSFunctionList.Contains(funcStatementInfo.funtionName))
                    {
                        otherFCSFunctionList.Add(funcStatementInfo.funtionName);
                    }
                }
                else
                {
                    if (!functionNameList.Contains(funcStatementInfo.funtionName))
                    {
                        functionNameList.Add(funcStatementInfo.funtionName);
                    }
                }
            }

            // check calling function existeding and recursively check next calling function
            if ((layerCount >= 1) && (functionNameList.Count > 0) )
            {
                foreach (string name in functionNameList)
                {
                    string userFuncPath = string.Empty;
                    // A path that cannot be resolved skips only that callee. The depth check for
                    // the remaining callees continues.
                    if (EdaWrapperDBIF.FilePath.GetFCSSeqLibSebolFncPath(fcsName, name,
                            ref userFuncPath) != Misc.SUCCEED)
                    {
                        string logMessage = string.Format("Fail to get the path of User Sebol function file {0} in station {1}.",
                            name, fcsName);
                        Logger.SetLog(LogType.LOGTYPE_WARNING, 0, GetType().Name, logMessage);
                        continue;
                    }
                    // get the object from the mapping, if no then create it by analyzer manager
                    UserFunc callingFunc = (UserFunc)AnalyserManager.GetInstatnce().GetObject(AnalyserType.UserFunc, userFuncPath, "", null);
                    if (callingFunc != null)
                    {
                        if (!callingFuncMap.Keys.Contains(userFuncPath))
                        {
                            callingFuncMap.Add(userFuncPath, callingFunc);
                        }

                        // checkedFuncList is shared across the whole walk. A function reached by
                        // two routes, or through a cycle, is expanded only once, which also stops
                        // endless recursion on recursive calls.
                        if (!checkedFuncList.Contains(name))
                        {
                            checkedFuncList.Add(name);
                            // if there is one sebol calling which are not mentioned, return true
                            if (IsFunctionCallingRelatinshipExceededSpecifiedLayers(callingFunc, layerCount - 1,
                                sebolFuncList, ref callingFuncMap, ref otherFCSFunctionList, ref checkedFuncList))
                            {
                                bRet = true;
                            }
                        }
                    }
                }
            }
            // check sebol function calling count and return
            else if ((layerCount == 0) && (functionNameList.Count > 0))
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Check all sebol function calling statements.
        /// </summary>
        /// <param name="functionStatementInfoList">The sebol function statement information list.</param>
        /// <param name="unitInstTag">The unit instance tag.</param>
        /// <param name="sebolFuncList">The function file name list which stored in same FCS directory.</param>
        /// <param name="checkResultList">The check result list.</param>
        /// <param name="gennameInstNameCheckResultList">The check result list corresponding
        /// to the generic name and instrument type table.</param>
        /// <returns></returns>
        protected bool CheckFunctionStatementInfoList(List<FunctionStatementInfo> functionStatementInfoList,
            UnitInstTag unitInstTag, List<string> sebolFuncList, ref List<CheckResult> checkResultList,
            ref List<GenericNameInstrumentTypeCheckResult> gennameInstNameCheckResultList)
        {
            string errorMessage = string.Empty;
            string logMessage = string.Empty;

            // Keyed by function file path. Shared across all function statements of this file, so
            // a function reached from several steps is checked only once in step 2.
            Dictionary<string, UserFunc> callingFuncMap = new Dictionary<string, UserFunc>();
            // Maps a function file path to the SFC step text of the first statement that reached
            // it. Later statements never overwrite it.
            Dictionary<string, string> sfcStepLineNoMap = new Dictionary<string, string>();

            /* 1. Check the calling relationship and other FCS file calling relationship
             */
            foreach (FunctionStatementInfo functionStatementInfo in functionStatementInfoList)
            {
                // record the position of sfc step command
                string sfcStepNo = GetSFCStepNo(functionStatementInfo.planeNo, functionStatementInfo.stepNo);

                // local var to record the sebol function file name which located in other fcs.
                List<string> otherFCSFunctionList = new List<string>();

                #region Collect sebol function calling relationship in one FCS
                if (!CheckSebolFunctionExistedInSameFcs(functionStatementInfo.funtionName, sebolFuncList))
                {
                    if (!otherFCSFunctionList.Contains(functionStatementInfo.funtionName))
                    {
                        otherFCSFunctionList.Add(functionStatementInfo.funtionName);
                    }
                }
                else
                {
                    string userFuncPath = string.Empty;
                    if (EdaWrapperDBIF.FilePath.GetFCSSeqLibSebolFncPath(fcsName, functionStatementInfo.funtionName,
                            ref userFuncPath) != Misc.SUCCEED)
                    {
                        logMessage = string.Format("Fail to get the path of User Sebol function file {0} in station {1}.",
                            functionStatementInfo.funtionName, fcsName);
                        Logger.SetLog(LogType.LOGTYPE_WARNING, 0, GetType().Name, logMessage);
                        // Only this statement is skipped; the remaining declarations are still
                        // checked.
                        continue;
                    }

                    UserFunc userFunc = (UserFunc)AnalyserManager.GetInstatnce().GetObject(AnalyserType.UserFunc, userFuncPath, "", null);
                    if (userFunc == null)
                    {
                        logMessage = string.Format("Fail to get the analyser object of User function {0}, " +
                             "when check the function declaration statement.", userFuncPath);
                        Logger.SetLog(LogType.LOGTYPE_WARNING, 0, GetType().Name, logMessage);
                        // A missing analyser aborts the whole function check with false, including
                        // step 2 for functions already collected.
                        return false;
                    }
                    if(!callingFuncMap.Keys.Contains(userFuncPath))
                    {
                        callingFuncMap.Add(userFuncPath, userFunc);
                    }                                       

                    // check if exceed specified layers
                    List<string> currentLayerCheckedFuncNameList = new List<string>();
                    currentLayerCheckedFuncNameList.Add(functionStatementInfo.funtionName);
                    if (IsFunctionCallingRelatinshipExceededSpecifiedLayers(userFunc,
                        Misc.USER_FUNC_MAX_CALLING_LAYERS, sebolFuncList, ref callingFuncMap, ref otherFCSFunctionList,
                        ref currentLayerCheckedFuncNameList))
                    {
                        CheckResult checkResult = new CheckResult();
                        errorMessage = string.Format(LocalizableResource.xC00D0002, functionStatementInfo.funtionName);
                        this.MakeOneCheckResultRecord(Misc.ID_OF_CHECK_ITEM_C00D0002, Misc.ERR_TYPE_ERROR,
                            errorMessage, ref checkResult);
                        checkResult.SFCStepNo = sfcStepNo;
                        checkResult.sebolUserFunctionName = functionStatementInfo.funtionName;
                        checkResultList.Add(checkResult);
                    }

                    // Record the SFC Step No corresponding to the current sebol user function
                    foreach (string sebolUserFunName in callingFuncMap.Keys)
                    {
                        if(!sfcStepLineNoMap.Keys.Contains(sebolUserFunName))
                        {
                            sfcStepLineNoMap.Add(sebolUserFunName, sfcStepNo);
                        }
                    }
                }
#endregion

#region Add error check result into list which the sebol function located in other FCS
                foreach (string name in otherFCSFunctionList)
                {
                    CheckResult checkResult = new CheckResult();
                    errorMessage = string.Format(LocalizableResource.xC00D0001, name);
                    this.MakeOneCheckResultRecord(Misc.ID_OF_CHECK_ITEM_C00D0001, Misc.ERR_TYPE_ERROR,
                        errorMessage, ref checkResult);
                    
                    checkResult.SFCStepNo = sfcStepNo;
                    // The calling function name is filled in only when the other-station function
                    // was reached indirectly. A direct call already names the function in the
                    // message.
                    if (string.Compare(name, functionStatementInfo.funtionName, true) != 0)
                    {
                        checkResult.sebolUserFunctionName = functionStatementInfo.funtionName;
                    }
                    
                    checkResultList.Add(checkResult);
                }
#endregion
            }


            /* 2. Check all sebol user functions declaration and generic name
             */
            foreach (string sebolUserFunPath in callingFuncMap.Keys)
            {
                UserFunc userFunc = callingFuncMap[sebolUserFunPath];

                string sebolUserFunctionName = string.Empty;
                // sfcStepLineNoMap only record calling function, but function check need to function self
                if (sfcStepLineNoMap.Keys.Contains(sebolUserFunPath))
                {
                    sebolUserFunctionName = sfcStepLineNoMap[sebolUserFunPath];
                }

                // check sebol user function
                if (!userFunc.CheckSebolFunction(unitInstTag, sebolUserFunctionName, ref checkResultList, ref gennameInstNameCheckResultList ))
                {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Get the FCS name by using the sebol file path.
        /// </summary>
        /// <param name="filePath">The sebol file path.</param>
        /// <param name="fcsName">The FCS name. The output parameter.</param>
        /// <returns>True if the FCS is got correctly, otherwise false.</returns>
        protected bool GetFCSNameBySebolFilePath(string filePath, ref string fcsName)
        {
            bool bRet = false;
            int index = 0;
            // 1. search and check if the file path is set correctly.
            if (filePath.Contains(Misc.NODE_NAME_OF_SEQ_LIBRARY))
            {
                index = filePath.IndexOf(Misc.NODE_NAME_OF_SEQ_LIBRARY);
            }
            else if (filePath.Contains(Misc.NODE_NAME_OF_FUNCTION_BLOCK))
            {
                index = filePath.IndexOf(Misc.NODE_NAME_OF_FUNCTION_BLOCK);
            }
            else
            {
                return false;
            }

            // 2. Check if FCS name is specified correctly.
            if (index > Misc.NUM_OF_CHARACTER_PATH_SEPARATER)
            {
                // remove "\seq_lib"
                fcsName = filePath.Substring(0, index - Misc.NUM_OF_CHARACTER_PATH_SEPARATER);
                // search the last character "\" and get the FCS Name
                index = fcsName.LastIndexOf(Misc.PATH_SEPARATER);
                if (index > 0)
                {
                    // Keeps the text after the last separator, which is the station segment. It
                    // must still match the station name pattern; fcsName may be changed even when
                    // false is returned.
                    fcsName = fcsName.Substring(index + Misc.NUM_OF_CHARACTER_PATH_SEPARATER);
                    if (Regex.IsMatch(fcsName, Misc.PATTERN_OF_FCS_NAME, RegexOptions.IgnoreCase))
                    {
                        bRet = true;
                    }
                }
            }


            return bRet;
        }

        /// <summary>
        /// Get the Instrument type of the tag defined in FCS use tag base object.
        /// </summary>
        /// <param name="tagBaseInfo">The tag base object which is retrived from the DB.</param>
        /// <param name="tagInstName">The output parameter of instrument name of the tag.</param>
        /// <returns>True if succeed return true, otherwise return false.</returns>
        private bool GetTagInstrumetnName(TagBaseInfo tagBaseInfo, ref string tagInstName)
        {
            bool bRet = false;

            // Tags in the unit instrument categories and SFC blocks keep their instrument type in
            // their block file, not in the database row. Every other category uses instName from
            // the database.
            if (Misc.INST_UINT_RANGE.Contains(tagBaseInfo.instCategory) ||
                tagBaseInfo.instCategory == Misc.INST_SFC_BLOCK)
            {
                string filePath = string.Empty;
                if (EdaWrapperDBIF.FilePath.GetFCSBlockPathByName(tagBaseInfo.stationName, tagBaseInfo.drawingName,
                        tagBaseInfo.tagName, ref filePath) == Misc.SUCCEED && !string.IsNullOrEmpty(filePath))
                {
                    // A block file that cannot be read is logged and treated as having no
                    // instrument type. This gives false below instead of an exception.
                    try
                    {
                        TagBaseFileContents tagBaseFileContents = new TagBaseFileContents(filePath);
                        tagInstName = tagBaseFileContents.GetInstrumentName();
                    }
                    catch (Exception e)
                    {
                        Logger.SetLog(LogType.LOGTYPE_ERROR, 0, GetType().Name,
                            string.Format("There is exception occured in get tag instrument type. Exception: {0}.",
                                            e.ToString()));
                    }

                    // Success means a non-empty type was actually read. A readable file with no
                    // type still gives false.
                    if (!string.IsNullOrEmpty(tagInstName))
                    {
                        bRet = true;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(tagBaseInfo.instName))
            {
                tagInstName = tagBaseInfo.instName;
                bRet = true;
            }
            return bRet;

        }

        /// <summary>
        /// Whether the tag's instrument type and sfc instrument type are same.
        /// </summary>
        /// <param name="drawingName">The drawing name.</param>
        /// <param name="instType">Tag's instrument type.</param>
        /// <param name="instTypeOfSfcSequence">Instrument type defined in SFC.</param>
        /// <returns></returns>
        private bool TagInstrumentTypeEquals(string drawingName, string instType, string instTypeOfSfcSequence)
        {
            bool isSame = false;
            string localInstrumentType = instType;
            string localInstTypeInSFC = instTypeOfSfcSequence;
            
            if (!Regex.IsMatch(drawingName, Misc.PATTERN_OF_DRAWING_NAME, RegexOptions.IgnoreCase))
            {
                // delete "%" prefix both for instrument type and tag
                localInstrumentType = localInstrumentType.Replace("%", string.Empty);
                localInstTypeInSFC = localInstTypeInSFC.Replace("%", string.Empty);
            }
            else
            {
                // delete "_" prefix both for instrument type and tag
                if (instType.StartsWith("_"))
                {
                    localInstrumentType = localInstrumentType.Substring(1);
                }
                if (instTypeOfSfcSequence.StartsWith("_"))
                {
                    localInstTypeInSFC = localInstTypeInSFC.Substring(1);
                }
            }

            if (string.Compare(localInstrumentType, localInstTypeInSFC, true) == 0)
            {
                isSame = true;
            }

            return isSame;
        }

        /// <summary>
        /// Make one gen name instrument type check result record of sebol generic
        /// name and instrument type table by using blockStatementInfo and tagBaseInfo.
        /// </summary>
        /// <param name="blockStatementInfo">The record of block statement analyzed result.</param>
        /// <param name="tagBaseInfo">The tag base tightly related to block statement.</param>
        /// <param name="instrumentType">The tag instrument type.</param>
        /// <param name="gennameInstNameCheckResult">The generic name and instrument type table checking result.</param>
        private void MakeOneGennameInstNameCheckResultRecordByBlock(BlockStatementInfo blockStatementInfo,
            TagBaseInfo tagBaseInfo, string instrumentType, ref GenericNameInstrumentTypeCheckResult gennameInstNameCheckResult)
        {
            // Fills an existing row given by the caller. The generic name field is left as it was,
            // and the alias is copied only on this block path.
            gennameInstNameCheckResult.instrumentType = blockStatementInfo.instName;
            gennameInstNameCheckResult.model = blockStatementInfo.model;
            gennameInstNameCheckResult.declaration = blockStatementInfo.declaration;
            gennameInstNameCheckResult.tagName = blockStatementInfo.tagName;
            gennameInstNameCheckResult.aliasName = blockStatementInfo.aliasName;
            gennameInstNameCheckResult.instrumentTypeofTag = instrumentType;
            // If selcted object which is a Block, set the object comment
            gennameInstNameCheckResult.tagComment = tagBaseInfo.comment;
            gennameInstNameCheckResult.stationName = tagBaseInfo.stationName;
            gennameInstNameCheckResult.drawingname = tagBaseInfo.drawingName;
        }

        /// <summary>
        /// Add one check result record into the specified check result list.
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        /// <param name="errorType">Error type.</param>
        /// <param name="errorMessage">Error message.</param>
        /// <param name="checkResultList">The check result list.</param>
        private void AddOneRecordIntoCheckResultList(string errorCode, string errorType,
            string errorMessage, ref List<CheckResult> checkResultList)
        {
            CheckResult checkResult = new CheckResult();
            MakeOneCheckResultRecord(errorCode, errorType, errorMessage, ref checkResult);
            checkResultList.Add(checkResult);
        }

        /// <summary>
        /// Make one check result record.
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        /// <param name="errorType">Error type.</param>
        /// <param name="errorMessage">Error message.</param>
        /// <param name="checkResult">The output information, that is a check result record.</param>
        private void MakeOneCheckResultRecord(string errorCode, string errorType,
            string errorMessage, ref CheckResult checkResult)
        {
            checkResult.errorCode = errorCode;
            checkResult.errorType = errorType;
            checkResult.message = errorMessage;
        }

        /// <summary>
        /// Add tag name and compare to known variable table.
        /// </summary>
        /// <param name="tagName">The tag name.</param>
        /// <param name="defineStatementList">Define statement list.</param>
        /// <param name="actualTagName">The output parameter of actual tag name.</param>
        /// <returns>True if the actual tag name is not found, otherwise false.</returns>
        private bool IsVarialbeAssignedTagName(string tagName, ref string actualTagName,
            List<DefineStatementInfo> defineStatementList)
        {
            // make a tag name.
            bool bCanNotFoundTagName = true;
            actualTagName = tagName;

            // 1. handle the character option.
            if (Regex.IsMatch(tagName, Misc.PATTERN_OF_STRING_IN_DOUBLE_QUTOES, RegexOptions.IgnoreCase))
            {
                // Strips the surrounding quotes and unescapes \", \t and \n, in that order.
                // Example: "A\"B" becomes A"B.
                actualTagName = tagName.Substring(1, tagName.Length - 2);
                actualTagName = actualTagName.Replace("\\\"", "\"");
                actualTagName = actualTagName.Replace("\\t", "\t");
                actualTagName = actualTagName.Replace("\\n", "\n");
                bCanNotFoundTagName = false;
            }
            // deal with "": input nothing.
            else if (tagName.Equals("\"\""))
            {
                actualTagName = string.Empty;
                bCanNotFoundTagName = false;
            }

            // 2. handle the string variale options
            else 
            {
                foreach (DefineStatementInfo defineStatemementInfo in defineStatementList)
                {
                    // Identifiers are compared case-insensitively. Only a define whose value is
                    // itself a quoted string resolves the name; a numeric define leaves it as a
                    // variable.
                    if (tagName.ToUpper().Equals(defineStatemementInfo.indentifier.ToUpper())
                        && Regex.IsMatch(defineStatemementInfo.characterString, Misc.PATTERN_OF_STRING_IN_DOUBLE_QUTOES,
                        RegexOptions.IgnoreCase))
                    {
                        actualTagName = defineStatemementInfo.characterString;
                        actualTagName = actualTagName.Substring(1, actualTagName.Length - 2);
                        actualTagName = actualTagName.Replace("\\\"", "\"");
                        actualTagName = actualTagName.Replace("\\t", "\t");
                        actualTagName = actualTagName.Replace("\\n", "\n");
                        bCanNotFoundTagName = false;
                        break;
                    }
                }
            }
            return bCanNotFoundTagName;
        }

        /// <summary>
        /// Add sebol file infomation in one sebol include file into current sebol file information object.
        /// </summary>
        /// <param name="includeFileName">The include file that include this information.</param>
        private void AddIncludeFileInfoIntoSebolFileInfo(string includeFileName)
        {
            // The system directory wins when both directories hold a file with the same name. A
            // name found in neither is ignored without a message.
            string includeFilePath = string.Empty;
            SebolInclude sebolInclude = null;
            if (File.Exists(this.systemIncludeDir + Misc.PATH_SEPARATER + includeFileName))
            {
                includeFilePath = this.systemIncludeDir + Misc.PATH_SEPARATER + includeFileName;
                sebolInclude = (SebolInclude)AnalyserManager.GetInstatnce().
                                    GetObject(AnalyserType.SebolInclude, includeFilePath, "", null);
            }
            else if (File.Exists(this.projectIncludeDir + Misc.PATH_SEPARATER + includeFileName))
            {
                includeFilePath = this.projectIncludeDir + Misc.PATH_SEPARATER + includeFileName;
                sebolInclude = (SebolInclude)AnalyserManager.GetInstatnce().
                                    GetObject(AnalyserType.SebolInclude, includeFilePath, "", null);
            }

            if (sebolInclude != null)
            {
                //1.  Add block statements list.
                this.AddBlockStatementOfIncludeFileIntoBlockList(sebolInclude);

                //2.  Add genname statements list.
                this.AddGennameStatementOfIncludeFileIntoGennameList(sebolInclude);

                //3.  Add assign statement list.
                this.AddAssignStatementOfIncludeFileIntoAssignList(sebolInclude);

                //4.  Add define statement list.
                this.AddDefineStatementsOfIncludeFileIntoDefineList(sebolInclude);

                //5.  Add function statement list.
                this.AddFunctionsOfIncludeFileIntoFunctionList(sebolInclude);

            }
        }

        /// <summary>
        /// Add the blockstatement information of include file into block statement information list.
        /// </summary>
        /// <param name="sebolInclude">the sebol include file analyzed result.</param>
        private void AddBlockStatementOfIncludeFileIntoBlockList(SebolInclude sebolInclude)
        {
            if (sebolInclude.BlockStatementInfoList != null)
            {
                foreach (BlockStatementInfo blockStatement in sebolInclude.BlockStatementInfoList)
                {
                    this.sebolFileInfo.blockStatementInfoList.Add(blockStatement);
                }
            }
        }

        /// <summary>
        /// Add the genname statement information of include file into genname statement information list.
        /// </summary>
        /// <param name="sebolInclude">the sebol include file analyzed result.</param>
        private void AddGennameStatementOfIncludeFileIntoGennameList(SebolInclude sebolInclude)
        {
            if (sebolInclude.GennameStatementInfoList != null)
            {
                foreach (GennameStatementInfo gennameStatement in sebolInclude.GennameStatementInfoList)
                {
                    this.sebolFileInfo.genericStatementInfoList.Add(gennameStatement);
                }
            }
        }

        /// <summary>
        /// Add the sebolFunction information of include file into sebolFunction information list.
        /// </summary>
        /// <param name="sebolInclude">the sebol include file analyzed result.</param>
        private void AddFunctionsOfIncludeFileIntoFunctionList(SebolInclude sebolInclude)
        {
            if (sebolInclude.FunctionList != null)
            {
                foreach (FunctionStatementInfo functionStatement in sebolInclude.FunctionList)
                {
                    this.AddFunctionIntoFunctionList(functionStatement);
                }
            }
        }

        /// <summary>
        /// Add one sebol function information into sebol function information list.
        /// </summary>
        /// <param name="functionStatementInfo">one sebol function information.</param>
        private void AddFunctionIntoFunctionList(FunctionStatementInfo functionStatementInfo)
        {
            bool existed = false;
            foreach (FunctionStatementInfo functionStatement in this.sebolFileInfo.functionList)
            {
                if (string.Compare(functionStatementInfo.funtionName,functionStatement.funtionName,true) == 0)
                {
                    existed = true;
                    break;
                }
            }
            if (!existed)
            {
                this.sebolFileInfo.functionList.Add(functionStatementInfo);
            }
        }

        /// <summary>
        /// Add the assign statement information of include file into assign statement information list.
        /// </summary>
        /// <param name="sebolInclude">the sebol include file analyzed result.</param>
        private void AddAssignStatementOfIncludeFileIntoAssignList(SebolInclude sebolInclude)
        {
            if (sebolInclude.AssignStatementInfoList != null)
            {
                foreach (AssignStatementInfo assignStatement in sebolInclude.AssignStatementInfoList)
                {
                    this.sebolFileInfo.assignStatementInfoList.Add(assignStatement);
                }
            }
        }

        /// <summary>
        /// Add the define statement information of include file into define statement information list.
        /// </summary>
        /// <param name="sebolInclude">the sebol include file analyzed result.</param>
        private void AddDefineStatementsOfIncludeFileIntoDefineList(SebolInclude sebolInclude)
        {
            if (sebolInclude.DefineStatementInfoList != null)
            {
                foreach (DefineStatementInfo defineStatement in sebolInclude.DefineStatementInfoList)
                {
                    AddOneDefineStatementIntoDefineList(defineStatement);
                }
            }
        }

        /// <summary>
        /// Add one define statement to sebolfile info object.
        /// </summary>
        /// <param name="defineStatementInfo">a define statement.</param>
        private void AddOneDefineStatementIntoDefineList(DefineStatementInfo defineStatementInfo)
        {
            bool existed = false;
            for (int index = 0; index < this.sebolFileInfo.defineStatementInfoList.Count; index ++)
            {
                DefineStatementInfo definedInfo = this.sebolFileInfo.defineStatementInfoList[index];

                if (definedInfo.indentifier.ToUpper().Equals(defineStatementInfo.indentifier.ToUpper()))
                {
                    existed = true;
                    // The break sits inside the value check, so the scan only continues past an
                    // entry whose value already matched.
                    if (!definedInfo.characterString.ToUpper().Equals(defineStatementInfo.characterString.ToUpper()))
                    {
                        definedInfo.characterString = defineStatementInfo.characterString;
                        this.sebolFileInfo.defineStatementInfoList[index] = definedInfo;
                        break;
                    }

                }
            }
            if (!existed)
            {
                this.sebolFileInfo.defineStatementInfoList.Add(defineStatementInfo);
            }
        }

        /// <summary>
        ///  Check hen and tagName.
        /// </summary>
        /// <param name="gennameStatementInfo">genname statement information.</param>
        /// <param name="checkResultList">The check result list.</param>
        /// <param name="gennameInstNameCheckResultList">The check result list corresponding
        /// to the generic name and instrument type table.</param>
        ///  <returns>False indicates there is some error occured.</returns>
        private bool CheckOneGennameByAssignStatementInfos(GennameStatementInfo gennameStatementInfo,
            ref List<CheckResult> checkResultList,
            ref List<GenericNameInstrumentTypeCheckResult> gennameInstNameCheckResultList)
        {
            string instrumentType = string.Empty;
            TagBaseInfo tagBaseInfo = new TagBaseInfo();
            bool isSetVariable;
            bool existedInTagGenericTable = false;
            string actualTagName = string.Empty;
            string errorMessage = string.Empty;
            string logMessage = string.Empty;
            // Every assign in the file is tested against this genname. One genname can therefore
            // produce several result rows, one per matching assign.
            foreach (AssignStatementInfo assignStatementInfo in this.sebolFileInfo.assignStatementInfoList)
            {
                // Reset per assign, so values from a previous match never leak into this row.
                instrumentType = string.Empty;
                tagBaseInfo = new TagBaseInfo();
                isSetVariable = false;
                existedInTagGenericTable = false;
                actualTagName = string.Empty;
                errorMessage = string.Empty;
                if (IsAssignStatementInfoOfSpecificGenname(gennameStatementInfo, assignStatementInfo))
                {
                    // 1. Check if the SFC tag name is defined.
                    existedInTagGenericTable = true;
                    if (IsVarialbeAssignedTagName(assignStatementInfo.tagName, ref actualTagName,
                        this.sebolFileInfo.defineStatementInfoList))
                    {
                        isSetVariable = true;
                    }
                    // Use a tagname to check tagname exist in FCS or not
                    else if (!actualTagName.StartsWith(Misc.PREFIX_VARIABLE_FOR_TAG_NAME) &&
                        !actualTagName.Contains("*"))
                    {
                        // cut the tag name to the max length
                        if (actualTagName.Length > Misc.MAX_LENGTH_TAG_NAME)
                        {
                            actualTagName = actualTagName.Substring(0, Misc.MAX_LENGTH_TAG_NAME);
                        }

                        if (EdaWrapperDBIF.IsTagExisted(null, actualTagName, ref tagBaseInfo) == false)
                        {
                            // add to normal genname instrument type table
                            if (gennameStatementInfo.declaration.Equals(Misc.DECLARATION_GENNAME) ||
                                gennameStatementInfo.declaration.Equals(Misc.DECLARATION_GLOBAL_GENNAME))
                            {
                                errorMessage = string.Format(LocalizableResource.xC00C0002, actualTagName);
                                AddOneRecordIntoCheckResultList(Misc.ID_OF_CHECK_ITEM_C00C0002,
                                    Misc.ERR_TYPE_ERROR, errorMessage, ref checkResultList);
                            }
                            else
                            {
                                errorMessage = string.Format(LocalizableResource.xC00C0003, actualTagName);
                                AddOneRecordIntoCheckResultList(Misc.ID_OF_CHECK_ITEM_C00C0003,
                                    Misc.ERR_TYPE_ERROR, errorMessage, ref checkResultList);
                            }
                        }
                        else // 2. Ckeck tagName is defined, check if sebol instrument type is same with tagname instrument type
                        {
                            if (!GetTagInstrumetnName(tagBaseInfo, ref instrumentType))
                            {
                                logMessage = string.Format("Fail to get the instrument type of tag {0} " +
                                    "corresponding to the generic name {1}.", tagBaseInfo.tagName,
                                    gennameStatementInfo.fullGenericName);
                                Logger.SetLog(LogType.LOGTYPE_WARNING, 0, GetType().Name, logMessage);
                                // One unreadable instrument type aborts the check of all remaining
                                // assigns for this genname.
                                return false;
                            }
                            if (!string.IsNullOrEmpty(instrumentType) && 
                                !TagInstrumentTypeEquals(tagBaseInfo.drawingName, instrumentType, gennameStatementInfo.instName))
                            {
                                // add to normal genname instrument type table
                                if (gennameStatementInfo.declaration.Equals(Misc.DECLARATION_GENNAME) ||
                                    gennameStatementInfo.declaration.Equals(Misc.DECLARATION_GLOBAL_GENNAME))
                                {
                                    errorMessage = string.Format(LocalizableResource.x800C0002,
                                        gennameStatementInfo.instName, gennameStatementInfo.fullGenericName,
                                        instrumentType, tagBaseInfo.tagName);
                                    AddOneRecordIntoCheckResultList(Misc.ID_OF_CHECK_ITEM_800C0002,
                                        Misc.ERR_TYPE_WARNING, errorMessage, ref checkResultList);
                                }
                                else
                                {
                                    errorMessage = string.Format(LocalizableResource.x800C0001,
                                        gennameStatementInfo.instName, gennameStatementInfo.fullGenericName,
                                        instrumentType, tagBaseInfo.tagName);
                                    AddOneRecordIntoCheckResultList(Misc.ID_OF_CHECK_ITEM_800C0001,
                                        Misc.ERR_TYPE_WARNING, errorMessage, ref checkResultList);
                                }
                            }
                        }
                    }
                    // Set for every matching assign, so a row is added whether the tag was found,
                    // missing, or held in a variable.
                    if(existedInTagGenericTable)
                    {
                        // add to genname instrument type table
                        GenericNameInstrumentTypeCheckResult gennameInstNameCheckResult = new GenericNameInstrumentTypeCheckResult();
                        gennameInstNameCheckResult.tagName = actualTagName;
                        gennameInstNameCheckResult.assignVariable = isSetVariable ? "TRUE" : "FALSE";
                        gennameInstNameCheckResult.instrumentTypeofTag = instrumentType;
                        gennameInstNameCheckResult.tagComment = tagBaseInfo.comment;
                        gennameInstNameCheckResult.stationName = tagBaseInfo.stationName;
                        gennameInstNameCheckResult.drawingname = tagBaseInfo.drawingName;
                        gennameInstNameCheckResult.instrumentType = gennameStatementInfo.instName;
                        gennameInstNameCheckResult.genericName = assignStatementInfo.fullGenericName;
                        gennameInstNameCheckResult.model = gennameStatementInfo.model;
                        gennameInstNameCheckResult.declaration = gennameStatementInfo.declaration;
                        gennameInstNameCheckResultList.Add(gennameInstNameCheckResult);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Check whether the assign statement is of specific genname statement.
        /// </summary>
        /// <param name="gennameStatementInfo">Genname statement information.</param>
        /// <param name="assignStatementInfo">Assign statement information.</param>
        /// <returns></returns>
        private bool IsAssignStatementInfoOfSpecificGenname(GennameStatementInfo gennameStatementInfo,
            AssignStatementInfo assignStatementInfo)
        {
            bool isSame = false;
            // If genname is global genname or global unit genname, needn't check plane and step
            if (gennameStatementInfo.declaration.Equals(Misc.DECLARATION_GLOBAL_GENNAME)||
                gennameStatementInfo.declaration.Equals(Misc.DECLARATION_GLOBAL_UNIT_GENNAME))
            {
                isSame = IsSameGenericName(gennameStatementInfo, assignStatementInfo);
            }
            // If genname is genname or unit genname, need check plane and step
            else if (gennameStatementInfo.declaration.Equals(Misc.DECLARATION_GENNAME) ||
                gennameStatementInfo.declaration.Equals(Misc.DECLARATION_UNIT_GENNAME))
            {
                if(gennameStatementInfo.planeNo.Equals(assignStatementInfo.planeNo) &&
                    gennameStatementInfo.stepNo.Equals(assignStatementInfo.stepNo))
                {
                    isSame = IsSameGenericName(gennameStatementInfo, assignStatementInfo);
                }
            }
            return isSame;
        }

        /// <summary>
        /// Whether the genericNameaName specified in the Genname statement is
        /// same with the genericNaem specified in the Assign statement.
        /// </summary>
        /// <param name="gennameStatementInfo">Genname statemeng information.</param>
        /// <param name="assignStatementInfo">Assign statement information.</param>
        /// <returns></returns>
        private bool IsSameGenericName(GennameStatementInfo gennameStatementInfo,
            AssignStatementInfo assignStatementInfo)
        {
            bool isSame = false;

            // Condition 1: only set the generic name.
            if (Regex.IsMatch(assignStatementInfo.fullGenericName, Misc.PATTERN_OF_GENNAME_DIMENSIONAL_ARRAY, RegexOptions.IgnoreCase)
                || assignStatementInfo.fullGenericName.Equals(assignStatementInfo.genericName))
            {
                if(gennameStatementInfo.fullGenericName.ToUpper().Equals(assignStatementInfo.fullGenericName.ToUpper()))
                {
                    isSame = true;
                }
            }
            // Condition 2: set the full generic name. need match the generic
            else
            {
                if(gennameStatementInfo.genericName.ToUpper().Equals(assignStatementInfo.genericName.ToUpper()))
                {
                    isSame = true;
                }
            }
            return isSame;
        }

        /// <summary>
        /// Get all the block statement information from the block statements of sebol file.
        /// One block statement may contain many blocks.
        /// </summary>
        /// <param name="statementItems">The single words, the words can be connected by white space.</param>
        /// <param name="declaration">The defination of block.</param>
        /// <param name="planeNo">The plane numbers where the block located.</param>
        /// <param name="stepNo">The step numbers where the block located.</param>
        /// <param name="blockStatementInfoList">The collected block statement information, the output parameter.</param>
        /// <returns>False if there is some error.</returns>
        private bool GetBlockStatementInfoListFromOneBlockStatement(string[] statementItems, string declaration,
            string planeNo, string stepNo, ref List<BlockStatementInfo> blockStatementInfoList)
        {
            string logMessage = string.Empty;

            // 1. Analyze instrument type and model for the current block statement.
            int itemCount = declaration.Split(new char[] { Misc.SPLIT_CHARACTER_OF_WHITE_SPACE },
                StringSplitOptions.RemoveEmptyEntries).Length;
            if (itemCount <= 0)
            {
                logMessage = string.Format("The declaration of block statement is not correct.");
                Logger.SetLog(LogType.LOGTYPE_ERROR, 0, GetType().Name, logMessage);
                return false;
            }
            string instType = string.Empty;
            string model = string.Empty;
            if (!GetInstTypeAndModel(statementItems[itemCount], ref instType, ref model))
            {
                logMessage = string.Format("The instrument type and model definition {0} " +
                    "in block statement is not correct.", statementItems[itemCount]);
                Logger.SetLog(LogType.LOGTYPE_ERROR, 0, GetType().Name, logMessage);
                return false;
            }

            // 2. Collect the block names
            string statement = string.Empty;
            // Words are joined with single spaces before splitting on commas, so "A ALIAS B, C"
            // yields "A ALIAS B" and "C". An entry with any other word count is still added, with
            // no tag name.
            for (int i = itemCount + 1; i < statementItems.Length; i++)
            {
                statement = statement + statementItems[i] + Misc.WHILE_SPACE_CHARACTER;
            }
            string[] tagAliasNames = statement.Split(new char[] {Misc.SPLIT_CHARACTER_OF_COMMA},
                StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < tagAliasNames.Length; i++)
            {
                BlockStatementInfo blockStatementInfo = new BlockStatementInfo();
                blockStatementInfo.planeNo = planeNo;
                blockStatementInfo.stepNo = stepNo;
                blockStatementInfo.declaration = declaration;
                blockStatementInfo.instName = instType;
                blockStatementInfo.model = model;

                string[] names = tagAliasNames[i].Split(new char[] { Misc.SPLIT_CHARACTER_OF_WHITE_SPACE },
                    StringSplitOptions.RemoveEmptyEntries);
                if (names.Length == 1)
                {
                    blockStatementInfo.tagName = names[0].Trim();
                }
                // In the alias form the first name is the alias and the third is the tag.
                if (names.Length == 3 && string.Compare(names[1], Misc.KEYWORD_ALIAS, true) == 0)
                {
                    blockStatementInfo.aliasName = names[0].Trim();
                    blockStatementInfo.tagName = names[2].Trim();
                }
                blockStatementInfoList.Add(blockStatementInfo);
            }
            return true;
        }

        /// <summary>
        /// Get the instrument type and model from one statement item.
        /// </summary>
        /// <param name="statementItem">One statement item.</param>
        /// <param name="instType">The instrument type.</param>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        private bool GetInstTypeAndModel(string statementItem, ref string instType, ref string model)
        {
            string machineSeriesId = string.Empty;
                if (statementItem.IndexOf(Misc.INSTRUMENT_TYPE_MODEL_SEPARATOR) > 0)
                {
                    instType = statementItem.Substring(0,
                        statementItem.IndexOf(Misc.INSTRUMENT_TYPE_MODEL_SEPARATOR)).Trim();
                    machineSeriesId = statementItem.Substring(
                        statementItem.IndexOf(Misc.INSTRUMENT_TYPE_MODEL_SEPARATOR) + 1).Trim();
                }
                else if (statementItem.IndexOf(Misc.INSTRUMENT_TYPE_MODEL_SEPARATOR) < 0)
                {
                    instType = statementItem;
                    machineSeriesId = "Omitted";
                }
                else
                {
                    return false;
                }

                // An unknown series id gives an empty model, not a failure.
                model = GetMachineSeries(machineSeriesId);
                return true;
        }

        /// <summary>
        /// Get all the genname statement information from the genname statements of sebol file.
        /// One genname statement may contain many step commands.
        /// </summary>
        /// <param name="statementItems">The single words, the words can be connected by white space.</param>
        /// <param name="declaration">The defination of genname.</param>
        /// <param name="planeNo">The plane numbers where the block located.</param>
        /// <param name="stepNo">The step numbers where the block located.</param>
        /// <param name="gennameStatementInfoList">The collected genname statement information, the output parameter.</param>
        /// <returns>False if there is some error.</returns>
        private bool GetGennameStatementInfoFromOneGennameStatement(string[] statementItems, string declaration,
            string planeNo, string stepNo, ref List<GennameStatementInfo> gennameStatementInfoList)
        {
            // 1. Analyze instrument type and model for the current genname statement.
            int itemCount = declaration.Split(new char[] { Misc.SPLIT_CHARACTER_OF_WHITE_SPACE },
                    StringSplitOptions.RemoveEmptyEntries).Length;
            if (itemCount <= 0)
            {
                return false;
            }
            string instType = string.Empty;
            string model = string.Empty;
            string logMessage = string.Empty;
            if (!GetInstTypeAndModel(statementItems[itemCount], ref instType, ref model))
            {
                logMessage = string.Format("The instrument type and model definition {0} " +
                    "in genname statement is not correct.", statementItems[itemCount]);
                Logger.SetLog(LogType.LOGTYPE_ERROR, 0, GetType().Name, logMessage);
                return false;
            }

            // 2. Collect the generic names
            string statement = string.Empty;
            // Unlike block statements, words are joined without spaces, so "G [ 3 ]" becomes
            // "G[3]" before the array pattern is tested.
            for (int index = itemCount + 1; index < statementItems.Length; index ++)
            {
                statement += statementItems[index];
            }
            string[] genericNames = statement.Split(new char[] { Misc.SPLIT_CHARACTER_OF_COMMA},
                StringSplitOptions.RemoveEmptyEntries);
            if (genericNames != null)
            {
                for (int i = 0; i < genericNames.Length; i++)
                {
                    // get a generic name string
                    string genericName = genericNames[i].Trim();
                    if (Regex.IsMatch(genericName, Misc.PATTERN_OF_GENNAME_DECLARATION, RegexOptions.IgnoreCase))
                    {
                        // Base name before the bracket, before trimming and truncation. The
                        // dimension text is cut relative to this untrimmed length.
                        genericName = genericName.Substring(0, genericName.IndexOf(Misc.START_OF_ARRAY));

                        // get the array size from genname statement, if is a variable, search it according to
                        // the define statement object object field of the current generic name. The demension should be
                        // a const unsigned int value.
                        string dimension = genericNames[i].Trim().Substring(genericName.Length + 1, 
                            genericNames[i].Trim().Length - genericName.Length - 2).Trim();
                        int actualDimensionSize = 0;
                        if (Regex.IsMatch(dimension, Misc.PATTERN_OF_INTEGER, RegexOptions.IgnoreCase))
                        {
                            actualDimensionSize = int.Parse(dimension);
                        }
                        else if (!this.GetArraySizeFromDefineInfo(dimension, ref actualDimensionSize))
                        {
                            Logger.SetLog(LogType.LOGTYPE_ERROR, 0, GetType().Name,
                                string.Format("The demension of genname {0} is not correct.", genericNames[i]));
                            return false;
                        }

                        // 3. get all generic name from one generic name.
                        genericName = genericName.Trim().Length > Misc.MAX_LENGTH_GENERIC_NAME ? 
                            genericName.Trim().Substring(0, Misc.MAX_LENGTH_GENERIC_NAME) : genericName.Trim();
                        // Expands an array into one entry per element, 1-based. For example G[3]
                        // gives G[1], G[2] and G[3]. A dimension of 0 adds nothing.
                        for (int j = 1; j <= actualDimensionSize; j++)
                        {
                            GennameStatementInfo gennameStatementInfo = new GennameStatementInfo();
                            gennameStatementInfo.planeNo = planeNo;
                            gennameStatementInfo.stepNo = stepNo;
                            gennameStatementInfo.declaration = declaration;
                            gennameStatementInfo.instName = instType;
                            gennameStatementInfo.model = model;
                            gennameStatementInfo.genericName = genericName;
                            gennameStatementInfo.fullGenericName = genericName + Misc.START_OF_ARRAY + j.ToString()
                                + Misc.END_OF_ARRAY;
                            gennameStatementInfoList.Add(gennameStatementInfo);
                        }
                    }
                    else
                    {
                        // 4. get the non-array generic name
                        GennameStatementInfo gennameStatementInfo = new GennameStatementInfo();
                        gennameStatementInfo.planeNo = planeNo;
                        gennameStatementInfo.stepNo = stepNo;
                        gennameStatementInfo.declaration = declaration;
                        gennameStatementInfo.instName = instType;
                        gennameStatementInfo.model = model;
                        // When exceeding the max size, cut to the max size.
                       gennameStatementInfo.genericName = genericName.Trim().Length > Misc.MAX_LENGTH_GENERIC_NAME ? 
                            genericName.Trim().Substring(0, Misc.MAX_LENGTH_GENERIC_NAME) : genericName.Trim();
                        gennameStatementInfo.fullGenericName = gennameStatementInfo.genericName;
                        gennameStatementInfoList.Add(gennameStatementInfo);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Get array size from define statement information.
        /// </summary>
        /// <param name="indentifer">The define indentifier.</param>
        /// <param name="arraySize">The out parameter.</param>
        /// <returns></returns>
        private bool GetArraySizeFromDefineInfo(string indentifer, ref int arraySize)
        {
            bool bRet = false;

            // The first define with this identifier and an integer value wins. Defines given later
            // in the file are not yet in the list when this runs.
            foreach (DefineStatementInfo defineInfo in this.sebolFileInfo.defineStatementInfoList)
            {
                if(defineInfo.indentifier.ToUpper().Equals(indentifer.ToUpper()) && 
                    Regex.IsMatch(defineInfo.characterString, Misc.PATTERN_OF_INTEGER, RegexOptions.IgnoreCase))
                {
                    arraySize = int.Parse(defineInfo.characterString);
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Get the machine series information by using the machine ID.
        /// </summary>
        /// <param name="machineID">Machine ID.</param>
        /// <returns>The machine series.</returns>
        private string GetMachineSeries(string machineID)
        {
            string machineSeries = string.Empty;

            if (string.Compare(machineID, Misc.MACHINE_ID_OF_CFCS, true) == 0)
            {
                machineSeries = LocalizableResource.Model_CFCS;
            }
            else if (string.Compare(machineID, Misc.MACHINE_ID_OF_EFCS, true) == 0)
            {
                machineSeries = LocalizableResource.Model_EFCS;

            }
            else if (machineID.Equals("Omitted"))
            {
                machineSeries = LocalizableResource.Model_Optional;
            }

            return machineSeries;
        }

        /// <summary>
        /// Get integer value, long value, float value and double value,
        /// which is defined in function name. The type means integer, double, long and float.
        /// </summary>
        /// <param name="statementItems">Sebol statement items.</param>
        /// <param name="funcNameList">Function name list. Output parameter</param>
        /// <returns>True if the statement is function declaration, otherwise return false.</returns>
        private bool IsFunctionDeclaration(string[] statementItems, ref List<string> funcNameList)
        {
            bool isFuncDec = false;

            if (statementItems.Length < 2)
            {
                return false;
            }

            if (string.Compare(statementItems[0], Misc.KEYWORD_INTEGER, true) == 0 ||
                string.Compare(statementItems[0], Misc.KEYWORD_LONG, true) == 0||
                string.Compare(statementItems[0], Misc.KEYWORD_FLOAT, true) == 0 ||
                string.Compare(statementItems[0], Misc.KEYWORD_DOUBLE, true) == 0)
            {
                if (string.Compare(statementItems[1], Misc.KEYWORD_FUNCTION, true) != 0)
                {
                    isFuncDec = TryToGetFunctionNames(statementItems, 1, ref funcNameList);
                }
            }
            // declaraton is global
            else if (statementItems.Length >= 3 && 
                string.Compare(statementItems[0], Misc.KEYWORD_GLOBAL, true) == 0)
            {
                if (string.Compare(statementItems[1], Misc.KEYWORD_INTEGER, true) == 0 ||
                    string.Compare(statementItems[1], Misc.KEYWORD_LONG, true) == 0||
                    string.Compare(statementItems[1], Misc.KEYWORD_FLOAT, true) == 0 ||
                    string.Compare(statementItems[1], Misc.KEYWORD_DOUBLE, true) == 0)
                {
                    if (string.Compare(statementItems[2], Misc.KEYWORD_FUNCTION, true) != 0)
                    {
                        isFuncDec = TryToGetFunctionNames(statementItems, 2, ref funcNameList);
                        
                    }
                }
    
            }
            return isFuncDec;
        }

        /// <summary>
        /// Try to function names. The function length is max to 16, and must be start with character or _.
        /// </summary>
        /// <param name="statementItems">Sebol statement items.</param>
        /// <param name="startIndex">The start index of statement item which should analyzed.</param>
        /// <param name="funcNameList">Function name list.</param>
        /// <returns>True if the statement is function declaration, otherwise return false.</returns>
        private bool TryToGetFunctionNames(string[] statementItems, int startIndex, ref List<string> funcNameList)
        {
            string statement = string.Empty;
            // Items are trimmed and joined without spaces before splitting on commas. For example
            // "A(x), B(y)" gives the names A and B, each cut at the parameter start and
            // upper-cased.
            for (int i = startIndex; i < statementItems.Length; i++)
            {
                statement += statementItems[i].Trim();
            }
            string[] funcNames = statement.Split(new char[] { Misc.SPLIT_CHARACTER_OF_COMMA }, 
                StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < funcNames.Length; i++)
            {
                if (Regex.IsMatch(funcNames[i], Misc.PATTERN_OF_FUNCTION, RegexOptions.IgnoreCase))
                {
                    funcNameList.Add(funcNames[i].Substring(0, funcNames[i].IndexOf(Misc.FUNC_PARAMETERS_START_CHARACTER)).ToUpper());
                }
            }
            // Items that do not match the pattern are skipped. The statement counts as a
            // declaration only if one name was found.
            if (funcNameList.Count <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get the assign statement info from one statement item.
        /// The assign statement declaration : assgin tagName to fullGenericName.
        /// </summary>
        /// <param name="statementItems">The statement items.</param>
        /// <param name="planeNo">The statement place plane number.</param>
        /// <param name="stepNo">The statement place step number.</param>
        /// <param name="assignStatementInfo">The obtained assign statement info.</param>
        /// <returns>True if get succeed, otherwise return false.</returns>
        private bool GetAssignStatementInfoFromOneAssignStatement(string[] statementItems, string planeNo,
            string stepNo, ref AssignStatementInfo assignStatementInfo)
        {
            assignStatementInfo.planeNo = planeNo;
            assignStatementInfo.stepNo = stepNo;

            // Get tagName, may contanin assignStatementInfo.tagName = "TAGNAME"
            assignStatementInfo.tagName = statementItems[1].Trim();

            // Get genericName
            assignStatementInfo.fullGenericName = statementItems[3].Trim();

            // Anylyze the coresponding genericName, if generic name is array.
            if (Regex.IsMatch(statementItems[3], Misc.PATTERN_OF_GENNAME_DECLARATION, RegexOptions.IgnoreCase))
            {
                assignStatementInfo.genericName = statementItems[3].Trim().Substring(0,
                    statementItems[3].Trim().IndexOf(Misc.START_OF_ARRAY));
                string arrayDimeStr = statementItems[3].Trim().Substring(
                    assignStatementInfo.genericName.Length + 1, statementItems[3].Trim().Length
                    - assignStatementInfo.genericName.Length - 2).Trim();
                assignStatementInfo.genericName = assignStatementInfo.genericName.Trim();
                // The full name is rebuilt only when the base was cut, so it keeps the element
                // index. For example, a base over the limit plus "[2]" becomes the cut base plus
                // "[2]".
                if (assignStatementInfo.genericName.Length > Misc.MAX_LENGTH_GENERIC_NAME)
                {
                    assignStatementInfo.genericName = assignStatementInfo.genericName.Substring(0, Misc.MAX_LENGTH_GENERIC_NAME);
                    assignStatementInfo.fullGenericName = assignStatementInfo.genericName + "[" +
                        arrayDimeStr + "]";
                }
            }
            // if not array, the full generic name is genericName
            else
            {
                // When exceeding the max size, cut to the max size.
                assignStatementInfo.genericName = assignStatementInfo.fullGenericName.Length > Misc.MAX_LENGTH_GENERIC_NAME ? 
                    assignStatementInfo.fullGenericName.Substring(0, Misc.MAX_LENGTH_GENERIC_NAME) : 
                    assignStatementInfo.fullGenericName;
                assignStatementInfo.fullGenericName = assignStatementInfo.genericName;
            }

            return true;
        }

        /// <summary>
        /// Get the sebol function statement information list from one sebol function 
        /// declaration statement.
        /// </summary>
        /// <param name="funcNameList">Function name list.</param>
        /// <param name="planeNo">The place where the function statement located.</param>
        /// <param name="stepNo">The step number place where the function statement located.</param>
        /// <returns>True if analyze succeed, otherwise return false.</returns>
        private bool GetFunctionStatementInfoListFromOneFuncStatement(
            List<string> funcNameList, string planeNo, string stepNo)
        {
            FunctionStatementInfo functionStatementInfo;
            foreach (string funcName in funcNameList)
            {
                functionStatementInfo = new FunctionStatementInfo();
                functionStatementInfo.funtionName = funcName;
                functionStatementInfo.planeNo = planeNo;
                functionStatementInfo.stepNo = stepNo;
                AddFunctionIntoFunctionList(functionStatementInfo);
            }

            return true;
        }

        /// <summary>
        /// Get system installed directory.
        /// </summary>
        /// <param name="systemIncludeDir">The output parameter of obtained installed directory.</param>
        /// <returns>True if get succeed else false.</returns>
        private bool GetSystemIncludeFileDirectory(ref string systemIncludeDir)
        {
            RegistryKey key = null;
            string centumTopPath = string.Empty;
            string message = string.Empty;

            // All failures to read the registry are logged and fall through to the empty-path
            // check below. The method therefore returns false instead of throwing.
            try
            {
                key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WELBETOR\\CS3K\\COMMON", false);
                if (key == null)
                {
                    return false;
                }
                centumTopPath = key.GetValue("TOP") as string;
            }
            catch(System.Security.SecurityException e)
            {
                message = string.Format("There is exception occured in getting system include file directory: {0}.", e.ToString());
                Logger.SetLog(LogType.LOGTYPE_ERROR, 0, GetType().Name, message);
            }
            catch(UnauthorizedAccessException e)
            {
                message = string.Format("There is exception occured in getting system include file directory: {0}.", e.ToString());
                Logger.SetLog(LogType.LOGTYPE_ERROR, 0, GetType().Name, message);
            }
            catch (Exception e)
            {
                message = string.Format("There is exception occured in getting system include file directory: {0}.", e.ToString());
                Logger.SetLog(LogType.LOGTYPE_ERROR, 0, GetType().Name, message);
            }

            if (string.IsNullOrEmpty(centumTopPath))
            {
                message = string.Format("Fail to get the top path of CENTUM.");
                Logger.SetLog(LogType.LOGTYPE_ERROR, 0, GetType().Name, message);
                return false;
            }
            // The include directory sits at a fixed location under the top directory read from the
            // registry.
            systemIncludeDir = Path.Combine(centumTopPath, "eng", "BKSystem", "data", "ENG", "SEBOL", "INCLUDE");
            return true;
        }

        /// <summary>
        /// Get include files directory of project.
        /// </summary>
        /// <param name="projectIncludeDir">The obtained include file directory of project.
        /// It's a output paramter.</param>
        /// <returns>False, if having an error.</returns>
        private bool GetProjectIncludeFileDirecotry(ref string projectIncludeDir)
        {
            uint uRet = EdaWrapperDBIF.FilePath.GetSebolIncludePath(null, ref projectIncludeDir);
            if (uRet == Misc.SUCCEED)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Get statement items, the items are single words. 
        /// The words can be connected by white space. In sebol statement, all space and 
        /// tab are used to connect words, if space and tab are in double quotes,
        /// they are not connected by white space.
        /// The comments which have double quotes inside will not be handled.
        /// </summary>
        /// <param name="statement">one statement.</param>
        /// <returns>List of statement items, the statement item is the single word.</returns>
        protected List<string> GetStatementItems(string statement)
        {
            List<string> statementItems = new List<string>();
            int lIndex = 0;
            int rIndex = 0;
            string line = string.Empty;
            // Analyst every statment item
            while (true)
            {
                // 1. Ignore all spaces
                while (lIndex < statement.Length &&
                    (statement[lIndex] == ' ' || statement[lIndex] == '\t'))
                {
                    lIndex++;
                }
                // 2. If statement is in double quotes, get the item from left index to right index.
                // Do not the handle the statement in comments. This case is hard to determine. 
                if (lIndex < statement.Length && statement[lIndex] == '\"')
                {
                    rIndex = lIndex;
                    do
                    {
                        rIndex = statement.IndexOf('\"', rIndex + 1);
                        if (rIndex < 0)
                        {
                            throw new Exception();
                        }
                        // repeat finding the double quote
                        if (statement[rIndex - 1] == '\\')
                        {
                            continue;
                        }
                        // find correct double quote
                        else
                        {
                            // Two quotes in a row are read as an embedded quote, so the scan steps
                            // past both. A quote at the very end of the text always closes the
                            // item.
                            if (rIndex + 1 == statement.Length || statement[rIndex + 1] != '\"')
                            {
                                break;
                            }
                            rIndex += 1; // to assure the double quotes in the end of statement are parsed correctly.
                        }
                    }
                    while (true);
                    line = statement.Substring(lIndex, rIndex - lIndex + 1);
                }
                // 3. If statement is not in quotes, get the statement by finding the space or tab position.
                else
                {
                    rIndex = lIndex;
                    while (rIndex < statement.Length)
                    {
                        rIndex++;
                        // If there are double quote after chars, all spaces and tab between quote will be ignored,
                        // get all chars until the next double qutoe character, the char must not by " \ ".
                        // Do not the handle the statement in comments. This case is hard to determine.
                        if (rIndex < statement.Length && statement[rIndex] == '\"')
                        {
                            do
                            {
                                rIndex = statement.IndexOf('\"', rIndex + 1);
                                if (rIndex < 0)
                                {
                                    throw new Exception();
                                }
                                // repeat finding the double quote
                                if (statement[rIndex - 1] == '\\')
                                {
                                    continue;
                                }
                                // find correct double quote
                                else
                                {
                                    if (rIndex + 1 == statement.Length || statement[rIndex + 1] != '\"')
                                    {
                                        break;
                                    }
                                    rIndex += 1; // to assure the double quotes in the end of statement are parsed correctly.
                                }
                            }
                            while (true);
                        }
                        else if (rIndex < statement.Length && (statement[rIndex] == ' ' || statement[rIndex] == '\t'))
                        {
                            break;
                        }
                    }
                    // rIndex is at the delimiter or at the end, so that character is left out.
                    line = statement.Substring(lIndex, rIndex - lIndex);
                    line = line.TrimEnd();
                }
                statementItems.Add(line);

                // jump to the right index as soon as finding a item
                if (rIndex >= statement.Length)
                {
                    // trim the list of item
                    statementItems.TrimExcess();
                    break;
                }
                else
                {
                    // Skips the single delimiter; further spaces are skipped at the top of the
                    // loop.
                    lIndex = rIndex + 1;
                }
            }

            return statementItems;
        }
        /// <summary>
        /// Get the sfc step No by using the plane number and step number.
        /// </summary>
        /// <param name="planeNo">Plane no.</param>
        /// <param name="stepNo">Step no</param>
        /// <returns>String of SFC login information.</returns>
        protected string GetSFCStepNo(string planeNo, string stepNo)
        {
            int planeNumber = 0;
            string sfcStepNo = string.Empty;
            try
            {
                planeNumber = int.Parse(planeNo);
            }
            catch (OverflowException e)
            {
                string logMessage = string.Format("There is exception is occured in converting plane number: {0}.", e.ToString());
                Logger.SetLog(LogType.LOGTYPE_ERROR, 0, this.GetType().Name, logMessage);
            }
            // make SFC login information according to plane no and step no
            if (planeNumber > 0)
            {
                planeNumber--;
            }
            sfcStepNo = string.Format("{0}-{1}", planeNumber, stepNo);

            return sfcStepNo;
        }

        /// <summary>
        /// Delete comment in the end of one sebol statement, if havself.
        /// For example: deleting "!" comment. "assign "ABC" to WA001_PV  !  Test comment "
        /// to "assign "ABC" to WA001_PV";
        /// </summary>
        /// <param name="line">One sebol statement possibly containing comment at end. The output parameter.</param>
        /// <returns>True if the line is replaced by the statement without comment, otherwise false.</returns>
        protected bool DeleteCommentAtEndOfStatement(ref string line)
        {
            bool isDeleted = false;
            List<string> items = new List<string>();

            // Delete comment of end of each have comment line
            if (string.IsNullOrEmpty(line))
            {
                return isDeleted;
            }
            try
            {
                items = GetStatementItems(line);
            }
            catch (Exception)
            {
                return true; // maybe string is without right double quote.
            }

            // delete the the statement which is start with comment character.
            string validLine = string.Empty;
            foreach (string item in items)
            {
                int foundIndex = item.IndexOf(Misc.COMMENT_CHARACTER);
                // 1. there is no comment character found
                if (foundIndex < 0)
                {
                    validLine += item + " ";
                }
                else
                {
                    // 2. this statement start with ! charaacter and will be ignored
                    if (foundIndex == 0)
                    {
                        break;
                    }
                    // 3. the statemnt have comment inside, but is in double quote. add this item and continue anlyzingg
                    else if(item.StartsWith(Misc.DOUBLE_QUOTE))
                    {
                        validLine += item + " ";
                        continue;
                    }
                    //  4. normal case, add the valid characters to valid first.
                    else
                    {
                        // The part of the word before '!' is kept, and everything after it is
                        // dropped.
                        validLine += item.Substring(0, foundIndex) + " ";
                        break;
                    }
                }
            }

            // A line that is only a comment gives an empty result. It is left unchanged and false
            // is returned.
            if (validLine.Trim().Length > 0)
            {
                line = validLine.Trim();
                isDeleted = true;
            }

            return isDeleted;
        }

    }
}
