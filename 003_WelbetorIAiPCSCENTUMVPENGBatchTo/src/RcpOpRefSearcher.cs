using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Key action that finds every unit recipe calling the recipe operation named by the key file,
    /// and writes one result row per unit instrument and distinct step.
    /// </summary>
    internal class RcpOpRefSearcher : BaseActionKey
    {
        #region Constructors

        /// <summary>
        /// args must be a string array of project name, recipe folder, and key file path; a shorter
        /// array or another type fails here before any logging.
        /// </summary>
        public RcpOpRefSearcher(Object args)
        {
            String[] argArray = args as String[];
            this.projectName = argArray[0];
            this.recipeFolderDir = argArray[1];
            this.ActionResult = new ActionOutcome(KeyType.RecipeOperation);
            // Check if the key file is exsit
            if (!File.Exists(argArray[2]))
            {
                String errStr = "Can not find the Key file :" + argArray[2] + ".";
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                // While error occurs in parsing the input of action at the special line of excel file, this exception will
                // stop this action to do anything.
                throw new Exception("Can not find the Key file.");
            }
            try
            {
                FileInfo fileInfo = new FileInfo(argArray[2]);
                // The key name is the file name up to the first dot, so "OP1.A.rcp" gives "OP1"; a
                // name with no dot makes IndexOf return -1 and Substring throw, which is logged
                // and rethrown.
                this.keyName = fileInfo.Name.Substring(0, fileInfo.Name.IndexOf('.'));
            }
            catch (Exception err) 
            {
                String errStr = String.Format("Error occurded in constructing Key object({0}): {1}", argArray[2], err.ToString());
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                // While error occurs in parsing the input of action at the special line of excel file, this exception will
                // stop this action to do anything.
                throw;
            }
            // Comment and updated date are read from the key file now, so a read failure stops
            // construction rather than showing up later during Execute.
            GetItemsValueFromEdfFileContents(argArray[2]);
        }

        #endregion


        /// <summary>
        /// Returns false if the recipe folder cannot be listed at all; a failure on a single unit
        /// recipe only clears the result flag and the search goes on with the next one.
        /// </summary>
        public override Boolean Execute()
        {
            // Initialize the return value
            Boolean funcRet = true;

            // Get all unit recipe information from recipe folder
            List<UnitRcpInfo> unitRcpList = null;
            if (!GetAllUnitRcpList(ref unitRcpList))
            {
                return(false);
            }

            // Checking unit recipe one by one
            foreach(UnitRcpInfo unitRcpInfo in unitRcpList)
            {
                // Get step information of specified recipe operation from unit recipe
                List<StepInfo> stepInfoList = null;
                // A null analyser object or a failed step lookup skips the unit recipe without
                // clearing the result flag, so a recipe that does not use the operation is not
                // treated as an error.
                UnitRcpProcedure unitRcpProcedureObj =
                    (UnitRcpProcedure)AnalyserManager.GetInstatnce().GetObject(AnalyserType.UnitRcpProcedure, unitRcpInfo.unitRcpPath, String.Empty, null);
                if ((null != unitRcpProcedureObj) && unitRcpProcedureObj.GetSpecifiedRcpOpStepInfo(keyName, ref stepInfoList))
                {
                    // Delete duplicated step information to improve efficency
                    List<StepInfo> noDuplicateStepInfoList = new List<StepInfo>();
                    // Steps that match on operation file name, type and name would give identical
                    // rows, so only the first of each is kept.
                    DeleteDuplicateRcpOpStepInfoInList(stepInfoList, ref noDuplicateStepInfoList);

                    if (noDuplicateStepInfoList.Count > 0)
                    {
                        // get recipe header analyser object
                        RecipeHeader rcpHeader = null;
                        if (!GetRecipeHeader(unitRcpInfo.unitRcpPath, ref rcpHeader))
                        {
                            funcRet = false;
                            continue;
                        }

                        // get all unit instruments in specified unit recipe
                        List<String> unitInstList = null;
                        if (!GetUnitInstListByUnitRcpInfo(unitRcpInfo.unitRcpNo, rcpHeader, ref unitInstList))
                        {
                            funcRet = false;
                            continue;
                        }

                        // get last update information of unit recipe EDF and OBJ file
                        String edfFileModifyTime = GetFileModifyTime(unitRcpInfo.unitRcpPath);
                        // This is empty when the OBJ file does not exist, so the date column stays
                        // blank rather than failing the record.
                        String objFileModifyTime = GetObjFileModifyTimeOfUnitRcp(unitRcpInfo.unitRcpPath);

                        // foreach (unit instrument in unit instrument list of specified unit recipe)
                        if (unitInstList.Count > 0)
                        {
                            // Each unit instrument is crossed with every distinct step, so 2
                            // instruments and 3 steps give 6 rows.
                            foreach (String unitInstName in unitInstList)
                            {
                                // get tag base information of unit instrument
                                TagBaseInfo unitInstInfo = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(null, unitInstName);

                                // foreach (step information in noDuplicateStepInfoList)
                                foreach (StepInfo stepInfo in noDuplicateStepInfoList)
                                {
                                    // Make a record about: Recipe Name/Recipe Comment/Unit Recipe Comment/Recipe Group Name/
                                    // Recipe No./Unit Recipe No./Non Resident Unit Instrument Name/Non Resident Unit Instrument
                                    // Drawing Name/Non Resident Unit Instrument Station No./Unit Operation Name/Unit Operation
                                    // Generic Name/Unit Operation Drawing Name/Unit Operation Station No./Recipe EDF Updated date
                                    // Recipe OBJ Updated date in search result
                                    RecipeOperationSearchResult searchResult = new RecipeOperationSearchResult();
                                    // MakeOneResultRecord always returns true as written, so every
                                    // built row is added.
                                    if (MakeOneResultRecord(unitRcpInfo, rcpHeader, unitInstInfo, stepInfo, edfFileModifyTime, objFileModifyTime, ref searchResult))
                                    {
                                        this.ActionResult.OutcomeTableCollection[RecipeOperationSearchResult.TableTypeName].Add(searchResult);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In this case, we do not get unit instrument information from unit recipe
                            // just make the search result of all step information by empty unit instrument
                            TagBaseInfo emptyUnitInstInfo = new TagBaseInfo();

                            // foreach (step information in noDuplicateStepInfoList)
                            foreach (StepInfo stepInfo in noDuplicateStepInfoList)
                            {
                                // Make a record about: Recipe Name/Recipe Comment/Unit Recipe Comment/Recipe Group Name/
                                // Recipe No./Unit Recipe No./Non Resident Unit Instrument Name/Non Resident Unit Instrument
                                // Drawing Name/Non Resident Unit Instrument Station No./Unit Operation Name/Unit Operation
                                // Generic Name/Unit Operation Drawing Name/Unit Operation Station No./Recipe EDF Updated date
                                // Recipe OBJ Updated date in search result
                                RecipeOperationSearchResult searchResult = new RecipeOperationSearchResult();
                                if (MakeOneResultRecord(unitRcpInfo, rcpHeader, emptyUnitInstInfo, stepInfo, edfFileModifyTime, objFileModifyTime, ref searchResult))
                                {
                                    this.ActionResult.OutcomeTableCollection[RecipeOperationSearchResult.TableTypeName].Add(searchResult);
                                }
                            }
                        }
                    }
                }
            }

            return(funcRet);
        }

        public override Boolean AppendKeyXmlNode(ref XmlNode node)
        {
            // The array is sized to the column name list but only the first three slots are
            // filled; the rest stay null and become empty Item elements.
            String[] items = new String[Misc.RECIPE_OPERATION_COLUMN_NAMES.Length];
            items[0] = this.keyName;
            items[1] = this.comment;
            items[2] = this.updateTime;

            foreach (String item in items)
            {
                // One Item element is written per column, in column order, so readers rely on
                // position rather than on element names.
                XmlNode attrNode = node.OwnerDocument.CreateNode(XmlNodeType.Element, "Item", "");
                attrNode.InnerText = item;
                node.AppendChild(attrNode);
            }

            return (true);
        }

        #region Private Functions
        /// <summary>
        /// Get all infomation about unit recipe from recipe folder.
        /// </summary>
        /// <param name="unitRcpInfoList">[OUT] List of unit recipe information</param>
        /// <returns>
        /// Return succeed if successfully and failed otherwise.
        /// </returns>
        private Boolean GetAllUnitRcpList(ref List<UnitRcpInfo> unitRcpInfoList)
        {
            unitRcpInfoList = new List<UnitRcpInfo>();

            String errStr = String.Empty;
            String[] recGrpDirList = null;
            // Only the top level of the recipe folder is searched; the regex below then filters
            // names that the wildcard pattern lets through.
            if (!GetDirectoryList(recipeFolderDir, Misc.FORMAT_RECIPE_GROUP, SearchOption.TopDirectoryOnly, ref recGrpDirList))
            {
                errStr = String.Format("Fail to get the recipe group folders directory in {0}.", recipeFolderDir);
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                // Just return false since we do not hope to dispose this exception to print error message to log
                return (false);
            }

            foreach (String recGrpDir in recGrpDirList)
            {
                DirectoryInfo recGrpInfo = new DirectoryInfo(recGrpDir);
                // Parse the name of this directory to check if matchs the pattern of recipe group name.
                if (Regex.IsMatch(recGrpInfo.Name, Misc.PATTERN_OF_RECIPE_GROUP, RegexOptions.IgnoreCase))
                {
                    String recGrpName = recGrpInfo.Name;

                    // Get diretory list of all recipes in this recipe group
                    String[] rcpDirList = null;
                    // A recipe group that cannot be listed is skipped; its error has already been
                    // logged inside GetDirectoryList.
                    if (!GetDirectoryList(recGrpDir, Misc.FORMAT_RECIPE, SearchOption.TopDirectoryOnly, ref rcpDirList))
                    {
                        continue;
                    }

                    foreach (String rcpDir in rcpDirList)
                    {
                        DirectoryInfo rcpInfo = new DirectoryInfo(rcpDir);
                        // Parse the name of this directory to check if matchs the pattern of recipe name.
                        if (Regex.IsMatch(rcpInfo.Name, Misc.PATTERN_OF_RECIPE, RegexOptions.IgnoreCase))
                        {
                            // convert the name of this directory to recipe number
                            int rcpNo = Misc.GetRcpNoFromRcpName(rcpInfo.Name);

                            // get unit recipe information list in this recipe and insert into unit recipe information
                            // list returned
                            GetUnitRecipeListByRecipe(recGrpName, rcpNo, rcpDir, ref unitRcpInfoList);
                        }
                    }
                }
            }

            return(true);
        }

        /// <summary>
        /// Appends to the caller's list instead of replacing it, so results from every recipe build
        /// up in one list.
        /// </summary>
        private Boolean GetUnitRecipeListByRecipe(String recipeGroupName, int recipeNo, String recipeDiretory, ref List<UnitRcpInfo> unitRcpInfoList)
        {
            // Get all files match the format of EDF file (.rcp) in specified directory
            String[] edfFileFullPathList = null;
            String errStr = String.Empty;
            try
            {
                edfFileFullPathList = Directory.GetFiles(recipeDiretory, Misc.FORMAT_UNIT_RECIPE, SearchOption.TopDirectoryOnly);
            }
            catch (UnauthorizedAccessException err)
            {
                errStr = String.Format("There is exception occured in getting unit recipe list: {0}.", err.ToString());
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                // Just return false since we do not hope to dispose this exception to print error message to log
                return(false);
            }
            catch (ArgumentException err)
            {
                errStr = String.Format("There is exception occured in getting unit recipe list: {0}.", err.ToString());
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                // Just return false since we do not hope to dispose this exception to print error message to log
                return(false);
            }
            catch (IOException err)
            {
                errStr = String.Format("There is exception occured in getting unit recipe list: {0}.", err.ToString());
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                // Just return false since we do not hope to dispose this exception to print error message to log
                return(false);
            }

            // DirectoryInfo is used only to get the file name; the text before the first dot is
            // matched against the unit procedure pattern.
            foreach (String edfFile in edfFileFullPathList)
            {
                DirectoryInfo urInfo = new DirectoryInfo(edfFile);
                String edfFileNameWithoutSuffix = urInfo.Name.Substring(0,urInfo.Name.IndexOf('.'));
                // Parse the name of this directory to check if matchs the pattern of unit recipe name.
                if (Regex.IsMatch(edfFileNameWithoutSuffix, Misc.PATTERN_OF_RECIPE_UNIT_PROCEDURE, RegexOptions.IgnoreCase))
                {
                    // convert the name of this directory to unit recipe number
                    int unitRcpNo = Misc.GetUnitRcpNoFromUnitRcpName(edfFileNameWithoutSuffix);

                    // Assembling the unit recipe informationgot above
                    UnitRcpInfo info = new UnitRcpInfo();
                    info.recipeGroupName = recipeGroupName;
                    info.recipeNo = recipeNo;
                    info.unitRcpNo = unitRcpNo;
                    info.unitRcpPath = edfFile;
                    unitRcpInfoList.Add(info);
                }
            }

            return (true);
        }

        /// <summary>
        /// Returns false and leaves directories unchanged on access, argument or IO errors; other
        /// exception types propagate to the caller.
        /// </summary>
        private Boolean GetDirectoryList(String path, String pattern, SearchOption option, ref String[] directories)
        {
            Boolean funcRet = false;
            String errStr = String.Empty;

            try
            {
                directories = Directory.GetDirectories(path, pattern, option);
                funcRet = true;
            }
            catch (UnauthorizedAccessException err)
            {
                errStr = String.Format("There is exception occured in getting directories in {0}: {1}.", path, err.ToString());
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                // Just return false since we do not hope to dispose this exception to print error message to log
            }
            catch (ArgumentException err)
            {
                errStr = String.Format("There is exception occured in getting directories in {0}: {1}.", path, err.ToString());
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                // Just return false since we do not hope to dispose this exception to print error message to log
            }
            catch (IOException err)
            {
                errStr = String.Format("There is exception occured in getting directories in {0}: {1}.", path, err.ToString());
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                // Just return false since we do not hope to dispose this exception to print error message to log
            }

            return (funcRet);
        }

        private Boolean GetUnitInstListByUnitRcpInfo(int unitRcpNo, RecipeHeader rcpHeader, ref List<String> unitInstList)
        {
            Boolean funcRet = false;

            if ((null != rcpHeader) &&
                (rcpHeader.GetUnitInstListByUnitRecipeNo(unitRcpNo, ref unitInstList)))
            {
                funcRet = true;
            }

            return (funcRet);
        }

        private Boolean GetRecipeHeader(String unitRecipePath, ref RecipeHeader recipeHeader)
        {
            String rcpHeaderPath = String.Empty;
            String errStr = String.Empty;

            // Create the path of recipe header from path of unit recipe
            rcpHeaderPath = unitRecipePath.Substring(0, unitRecipePath.LastIndexOf(Path.DirectorySeparatorChar) + 1) + Misc.NAME_RECIPE_HEADER;

            // Get recipe header analyser object
            recipeHeader = (RecipeHeader)AnalyserManager.GetInstatnce().GetObject(AnalyserType.RecipeHeader, rcpHeaderPath, String.Empty, null);
            if (null == recipeHeader)
            {
                errStr = String.Format("Fail to get the analyser object of recipe header {0}.", rcpHeaderPath);
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                // Just return false since we do not hope to dispose this exception to print error message to log
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Order is kept, with the first occurrence winning; the cost is quadratic, which stays
        /// small for one recipe's steps.
        /// </summary>
        private void DeleteDuplicateRcpOpStepInfoInList(List<StepInfo> allRcpOpStepInfoList, ref List<StepInfo> noDuplicateRcpOpStepInfoList)
        {
            Boolean existedFlag = false;

            foreach(StepInfo allStepInfo in allRcpOpStepInfoList)
            {
                existedFlag = false;
                foreach (StepInfo noDuplStepInfo in noDuplicateRcpOpStepInfoList)
                {
                    // A null recipeOperationFileName or operationName on a kept entry would throw
                    // on Equals here.
                    if ((noDuplStepInfo.recipeOperationFileName.Equals(allStepInfo.recipeOperationFileName)) &&
                        (noDuplStepInfo.operationType == allStepInfo.operationType) &&
                        (noDuplStepInfo.operationName.Equals(allStepInfo.operationName)))
                    {
                        existedFlag = true;
                        break;
                    }
                }

                if (!existedFlag)
                {
                    noDuplicateRcpOpStepInfoList.Add(allStepInfo);
                }
            }
        }

        private Boolean MakeOneResultRecord(UnitRcpInfo unitRecipeInfo, // in
                                            RecipeHeader rcpHeader, // in
                                            TagBaseInfo unitInstInfo, // in
                                            StepInfo stepInfo, // in
                                            String edfFileModifyTime, // in
                                            String objFileModifyTime,  // in
                                            ref RecipeOperationSearchResult searchResult) // in/out
        {
            if (null != rcpHeader)
            {
                searchResult.recipeName = rcpHeader.RcpName;
                searchResult.recipeComment = rcpHeader.RcpComment;
                searchResult.unitRecipeComment = rcpHeader.GetUnitRecipeComment(unitRecipeInfo.unitRcpNo);
            }
            searchResult.recipeGroup = unitRecipeInfo.recipeGroupName;
            searchResult.recipeNo = unitRecipeInfo.recipeNo.ToString();
            searchResult.unitRecipeNo = unitRecipeInfo.unitRcpNo.ToString();
            searchResult.nonResidentUnitInstrumentTagName = unitInstInfo.tagName;
            searchResult.nonResidentUnitInstrumentTagDrawingName = unitInstInfo.drawingName;
            searchResult.nonResidentUnitInstrumentTagStationNo = unitInstInfo.stationName;
            String unitOperationTagName = String.Empty;
            // A generic operation name must be resolved to a tag through the unit instrument; with
            // no instrument or no match the tag stays empty, only a log line is written, and the
            // generic name is still reported.
            if (OperationType.Type_Gen == stepInfo.operationType)
            {
                if (String.IsNullOrEmpty(unitInstInfo.tagName) ||
                    (!ConvertGenericNameToTagName(unitInstInfo.tagName, stepInfo.operationName, ref unitOperationTagName)))
                {
                    String errStr = String.Format("Can not find corresponding tag of the generic name {0} in unit instrument tag {1}.",
                        stepInfo.operationName, unitInstInfo.tagName);
                    Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                }

                searchResult.unitOperationGenericName = stepInfo.operationName;
            }
            else
            {
                unitOperationTagName = stepInfo.operationName;
            }
            searchResult.unitOperationTagName = unitOperationTagName;
            // The drawing and station lookup runs only for a known tag name, so rows with
            // unresolved generic names leave those two fields unset.
            if (unitOperationTagName != String.Empty)
            {
                // The search is scoped by the instrument's station, which is null or empty for the
                // blank instrument used when a recipe lists none.
                TagBaseInfo unitOperationTagInfo = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(unitInstInfo.stationName, unitOperationTagName);
                searchResult.unitOperationTagDrawingName = unitOperationTagInfo.drawingName;
                searchResult.unitOperationTagStationNo = unitOperationTagInfo.stationName;
            }
            searchResult.EDFFileUpdatedDate = edfFileModifyTime;
            searchResult.objectFileUpdatedDate = objFileModifyTime;

            return (true);
        }

        /// <summary>
        /// Sends a single unit and generic name pair and takes only the first returned tag; any
        /// non-success code or empty reply yields false with tagName emptied.
        /// </summary>
        private Boolean ConvertGenericNameToTagName(String unitInstName, String genericName, ref String tagName)
        {
            if (null == EdaWrapperDBIF.BatchEpaPrcMng)
            {
                return false;
            }

            UInt32 dwRet = 0;
            Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper.BKEOpeGenNameInfo[] aryTgtInfo = new Wrapper.BKEOpeGenNameInfo[1];
            aryTgtInfo[0] = new Wrapper.BKEOpeGenNameInfo();
            aryTgtInfo[0].strUnitName = unitInstName;
            aryTgtInfo[0].aryOpeGenName = new String[1];
            aryTgtInfo[0].aryOpeGenName[0] = genericName;
            Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper.BKEOpeTagNameInfo[] bkeOpeTagNameInfo = null;
            dwRet = EdaWrapperDBIF.BatchEpaPrcMng.ConvGenToTag(aryTgtInfo, ref bkeOpeTagNameInfo);
            if ((Misc.SUCCEED != dwRet) || (null == bkeOpeTagNameInfo) || (bkeOpeTagNameInfo.Length <= 0) ||
                (null == bkeOpeTagNameInfo[0].aryTagName) || (bkeOpeTagNameInfo[0].aryTagName.Length <= 0))
            {
                tagName = String.Empty;
                return false;
            }

            tagName = bkeOpeTagNameInfo[0].aryTagName[0];
            return true;
        }
        private String GetFileModifyTime(String edfFilePath)
        {
            String updatedDate = String.Empty;
            try
            {
                BaseFileContents fileContents = new BaseFileContents(edfFilePath);
                updatedDate = fileContents.GetUpdatedDate();
            }
            catch (IOException err)
            {
                String errStr = String.Format("Call BaseFileContents() err: " + err.Message.ToString() + ".");
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
            }

            return (updatedDate);
        }

        private String GetObjFileModifyTimeOfUnitRcp(String unitRcpEdfFilePath)
        {
            String objFileUpdatedDate = String.Empty;

            // The OBJ path swaps everything from the last dot onward for the OBJ suffix, so
            // "U001.rcp" becomes "U001" plus that suffix.
            String objFilePath = unitRcpEdfFilePath.Substring(0, unitRcpEdfFilePath.LastIndexOf('.')) + Misc.SUFFIX_OBJ_FILE;
            if (File.Exists(objFilePath))
            {
                objFileUpdatedDate = GetFileModifyTime(objFilePath);
            }

            return (objFileUpdatedDate);
        }

        /// <summary>
        /// Unlike GetFileModifyTime, an IO error here is rethrown so the key cannot be built with
        /// missing details.
        /// </summary>
        private void GetItemsValueFromEdfFileContents(String filePath)
        {
            try
            {
                RecipeOperationContents fileContents = new RecipeOperationContents(filePath);
                this.comment = fileContents.GetRecipeOperationComment();
                this.updateTime = fileContents.GetUpdatedDate();
            }
            catch (IOException err)
            {                
                String errStr = String.Format("Call BaseFileContents() err: " + err.Message.ToString() + ".");
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                throw;
            }

        }

        /// <summary>
        /// Column names without a value for this key type fall to default and yield an empty
        /// string; "Station Name" is always empty for this key type.
        /// </summary>
        protected override String GetValueOfColumn(String columnName)
        {
            String itemValue;
            switch(columnName)
            {
                case "Type":
                    itemValue = Misc.KEY_TYPE[this.GetType()];
                    break;
                case "Name":
                    itemValue = this.KeyName;
                    break;
                case "Comment":
                    itemValue = this.comment;
                    break;
                case "Station Name":
                    itemValue = String.Empty;
                    break;
                case "Updated Date":
                    itemValue = this.updateTime;
                    break;
                case "Type of Key":
                    itemValue = Misc.KEY_TYPE[this.GetType()];
                    break;
                case "Recipe Operation Name":
                    itemValue = this.KeyName;
                    break;
                case "Recipe Operation Updated Date":
                    itemValue = this.updateTime;
                    break;
                default:
                    itemValue = String.Empty;
                    break;
            }

            return (itemValue);
        }
        #endregion


        #region Private Attribute
        private String recipeFolderDir = String.Empty;
        private String comment = String.Empty;
        private String updateTime = String.Empty;

        #endregion
    }
}
