/*
 * Checks one recipe folder and reports the results for it. The constructor reads the recipe header
 * through AnalyserManager and fetches the recipe group comment. Execute runs the header's formula
 * and equipment requirement checks, and the latter fills the list of unit recipe and unit
 * instrument pairs. For each pair, Execute loads the instrument tag and unit recipe procedure
 * objects and runs their checks into outcome tables shared with the header checks. It then stamps
 * recipe and unit recipe details onto only the records those checks appended, and saves one CSV
 * record for the pair. CreateKeyListTable turns those CSV records into rows, so Execute must run
 * first, or the table holds one row with only recipe-level values.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Xml;

using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Recipe key object. It fills the base members projectName, keyName and ActionResult, and
    /// keeps its own per-run state in the collections below.
    /// </summary>
    class RecipeCrossChecker : BaseActionKey
    {
        /// <summary>
        /// Taken from keyName by Misc.GetRcpNoFromRcpName, not from the header's recipe name.
        /// </summary>
        private int recipeNo = 0;
        private RecipeHeader recipeHeaderObj = null;
        private string recipeGroupName = string.Empty;
        private string fullPath = string.Empty;
        private string recipeGroupComment = string.Empty;
        private string recipeName = string.Empty;
        private string recipeComment = string.Empty;
        private string recipeHeaderUpdatedDate = string.Empty;
        /// <summary>
        /// Filled by the header's CheckInstReq during Execute; each entry drives one pass of the
        /// per-pair loop.
        /// </summary>
        private List<UnitRcpUnitInstPair> unitRcpUnitInstPairList = new List<UnitRcpUnitInstPair>();
        /// <summary>
        /// Unit recipe comment cache keyed by unit recipe number. The opeGenName and
        /// unitProcTranCond stamping helpers index it directly, so the key must be added before
        /// they run for any number above zero.
        /// </summary>
        private Dictionary<int, string> unitRcpNameComment = new Dictionary<int, string>();
        /// <summary>
        /// One entry per pair that got past the tag object load, including the pair whose check
        /// failure ends the loop.
        /// </summary>
        private List<CSVOutPutInfoForOneUnitRcpUnitInst> csvOutPutInfoListMadeByExcute = new List<CSVOutPutInfoForOneUnitRcpUnitInst>();

        /// <summary>
        /// Expects a string[] of at least four items: project, recipe group, key name and full
        /// recipe folder path. Anything else makes the as-cast yield null, and the indexing then
        /// throws.
        /// </summary>
        public RecipeCrossChecker(object args)
        {
            string[] inputValues  = args as string[];
            projectName = inputValues[0];
            recipeGroupName = inputValues[1];
            keyName = inputValues[2];
            // Must be set before GetRcpGroupComment runs, since that method reads it.
            fullPath = inputValues[3];

            ActionResult = new ActionOutcome(KeyType.Recipe);

            //Make Recipe Header object.
            string recipeHeaderPath = Path.Combine(fullPath, Misc.NAME_RECIPE_HEADER);

            // The recipe header file sits directly in the recipe folder under the name
            // Misc.NAME_RECIPE_HEADER.
            recipeHeaderObj = (RecipeHeader)AnalyserManager.GetInstatnce().GetObject(AnalyserType.RecipeHeader, recipeHeaderPath, string.Empty, null);
            if (recipeHeaderObj == null)
            {
                string logMsg = "Key object(" + fullPath + ") made error: Can not make Recipe Header object correctly.";
                Logger.SetLog(LogType.ERROR, Misc.PRINT_SRC_LINE_ID_AND_GET_FUN_NAME, GetType().Name, logMsg);
                // A missing header is fatal: the error is logged and the key is not built at all.
                throw new Exception("Can not make the Key object.");
            }

            //Get Recipe Group comment.
            recipeGroupComment = GetRcpGroupComment();

            recipeName = recipeHeaderObj.RcpName;
            recipeComment = recipeHeaderObj.RcpComment;
            recipeNo = Misc.GetRcpNoFromRcpName(keyName);
            recipeHeaderUpdatedDate = recipeHeaderObj.UpdatedDate;
        }

        /// <summary>
        /// Get Recipe Group comment of the folder that holds the recipe.
        /// </summary>
        private string GetRcpGroupComment()
        {
            // Stays empty when fullPath is empty or the wrapper call fails.
            string recipeGroupComment = string.Empty;

            if (!string.IsNullOrEmpty(fullPath))
            {
                // The group is the parent folder of the recipe folder; e.g. "A\\B\\R1" gives
                // "A\\B". A path with no directory separator makes LastIndexOf return -1 and Substring
                // throw.
                string folderPath = fullPath.Substring(0, fullPath.LastIndexOf(Path.DirectorySeparatorChar));

                BKERcpGroupDetail recipeGroupDetail = new BKERcpGroupDetail();
                // Only a return of Misc.SUCCEED is trusted; any other code leaves the comment
                // empty.
                uint ret = CBKERcpUtilWrapper.GetRecipeGroupInfo(folderPath, ref recipeGroupDetail);
                if (ret == Misc.SUCCEED)
                {
                    recipeGroupComment = recipeGroupDetail.Comment;
                }
            }

            return recipeGroupComment;
        }

        /// <summary>
        /// Returns false as soon as a formula, equipment requirement, tag or procedure check fails;
        /// no later pairs are checked after a failure.
        /// </summary>
        public override bool Execute()
        {
            // ret also gates the per-pair loop: it must still be true after the header checks for
            // any pair to run.
            bool ret = true;

            // Clearing the per-run collections keeps a repeated Execute from piling up duplicate
            // pairs, cached comments or CSV records. The outcome tables themselves are not cleared
            // here.
            if (unitRcpUnitInstPairList != null)
            {
                unitRcpUnitInstPairList.Clear();
            }

            if (unitRcpNameComment != null)
            {
                unitRcpNameComment.Clear();
            }

            if (csvOutPutInfoListMadeByExcute != null)
            {
                csvOutPutInfoListMadeByExcute.Clear();
            }
            

            //Get the Check outcome tabls.
            OutcomeTable tagCheckResultTab = ActionResult.OutcomeTableCollection[CheckResult.TableTypeName];

            OutcomeTable formulaCommonBlockCheckResultTab = ActionResult.OutcomeTableCollection[FormulaCommonBlockCheckResult.TableTypeName];

            OutcomeTable instTypeCheckResultTab = ActionResult.OutcomeTableCollection[EquipmentRequirementCheckResult.TableTypeName];

            OutcomeTable opeGenNameCheckResultTab = ActionResult.OutcomeTableCollection[OperationGenericNameCheckResult.TableTypeName];

            OutcomeTable unitProcTranCondCheckResultTab = ActionResult.OutcomeTableCollection[UnitProcedureTransitionConditionCheckResult.TableTypeName];

            OutcomeTable tagGenNameCheckResultTab = ActionResult.OutcomeTableCollection[TagGenericNameCheckResult.TableTypeName];

            OutcomeTable geneInsTypeCheckResultTab = ActionResult.OutcomeTableCollection[GenericNameInstrumentTypeCheckResult.TableTypeName];

            //Do the Recipe Header checking(Formula check and Equipment requirement check).
            if (recipeHeaderObj != null)
            {
                // The equipment requirement check runs only if the formula check passed; only it
                // fills unitRcpUnitInstPairList.
                ret = recipeHeaderObj.CheckFormula(ref tagCheckResultTab, ref formulaCommonBlockCheckResultTab);
                if (ret)
                {
                    ret = recipeHeaderObj.CheckInstReq(ref tagCheckResultTab, ref instTypeCheckResultTab, ref unitRcpUnitInstPairList);
                }

                // Starting at index 0 stamps recipe-level details on every tag record now in the
                // table, which covers the header's records. The unit recipe number column is left
                // as the checks set it.
                SetCommonInfosWithoutUnitRcpNoIntoTagCheckResultRecords(0, ref tagCheckResultTab);


                //Do the Unit Instrument Tag checking(Single procedure check) and Unit Recipe Procedure checking for each pair.
                if (ret && unitRcpUnitInstPairList != null)
                {
                    // Each count is the table size just before a pair's checks. Each helper then
                    // edits only the indexes from that count to the end. For example, a table
                    // holding 5 records that gains 3 gets indexes 5 to 7 stamped.
                    int preTagCheckResultCnt = 0;
                    int preOpeGenNameCheckResultCnt = 0;
                    int preUnitProcTranCondCheckResultCnt = 0;
                    int preTagGenNameCheckResultCnt = 0;
                    int preGeneInsTypeCheckResultCnt = 0;

                    foreach (UnitRcpUnitInstPair pair in unitRcpUnitInstPairList)
                    {
                        #region Operation of one Unit Recipe and one Unit Instrument Tag Pair

                        //Get the Unit Instrument Tag object.
                        string unitInstTagPath = Misc.MakeTagFullPathByTagName(pair.unitInstName);
                        // The unit recipe procedure file is the unit recipe name plus
                        // Misc.EDF_SUFFIX, inside the recipe folder.
                        string unitRcpComFilePath = Path.Combine(fullPath, pair.unitRcpName + Misc.EDF_SUFFIX);

                        UnitInstTag unitInstTagObj = null;
                        UnitRcpProcedure unitRcpProObj = null;

                        if (!string.IsNullOrEmpty(unitInstTagPath))
                        {
                            unitInstTagObj = (UnitInstTag)AnalyserManager.GetInstatnce().GetObject(AnalyserType.UnitInstTag, unitInstTagPath, string.Empty, null);
                        }

                        if (!string.IsNullOrEmpty(unitRcpComFilePath))
                        {
                            unitRcpProObj = (UnitRcpProcedure)AnalyserManager.GetInstatnce().GetObject(AnalyserType.UnitRcpProcedure, unitRcpComFilePath, string.Empty, null);
                        }


                        int unitRcpNo = Misc.GetUnitRcpNoFromUnitRcpName(pair.unitRcpName);
                        string unitRcpComment = string.Empty;

                        // The header is asked once per unit recipe number, and later pairs with
                        // the same number reuse the cached comment. Adding the key here also lets
                        // the stamping helpers below index the dictionary without a missing key.
                        if (!unitRcpNameComment.ContainsKey(unitRcpNo))                                
                        {
                            unitRcpComment = recipeHeaderObj.GetUnitRecipeComment(unitRcpNo);
                            unitRcpNameComment.Add(unitRcpNo, unitRcpComment);
                        }
                        else
                        {
                            unitRcpComment = unitRcpNameComment[unitRcpNo];
                        }


                        // Taken after the objects are loaded and just before any check, so only
                        // this pair's records fall past these marks.
                        preTagCheckResultCnt = tagCheckResultTab.Count;
                        preOpeGenNameCheckResultCnt = opeGenNameCheckResultTab.Count;
                        preUnitProcTranCondCheckResultCnt = unitProcTranCondCheckResultTab.Count;
                        preTagGenNameCheckResultCnt = tagGenNameCheckResultTab.Count;
                        preGeneInsTypeCheckResultCnt = geneInsTypeCheckResultTab.Count;


                        //Unit Instrument Tag checking
                        if (unitInstTagObj != null)
                        {
                            // The tag check runs even when no procedure object could be made; the
                            // null procedure is passed through.
                            ret = unitInstTagObj.CheckForNonResident(ref tagCheckResultTab,
                                 ref opeGenNameCheckResultTab, ref tagGenNameCheckResultTab, unitRcpProObj);
                        }
                        else
                        {
                            string logMsg = "The unitInstTagObj is null, UnitTagName=" + pair.unitInstName + ", UnitTagPath=" + unitInstTagPath + ".";
                            Logger.SetLog(LogType.ERROR, Misc.PRINT_SRC_LINE_ID_AND_GET_FUN_NAME, GetType().Name, logMsg);
                            // A pair without a tag object is skipped entirely: no procedure check,
                            // no stamping, no CSV record. ret keeps its true value, since a false
                            // one would already have broken the loop.
                            continue;
                        }


                        //Unit Recipe Procedure check
                        if (ret && unitRcpProObj != null)
                        {
                            // The procedure check needs both a passing tag check and a loaded
                            // procedure object.
                            ret = unitRcpProObj.Check(ref tagCheckResultTab, ref unitProcTranCondCheckResultTab, ref geneInsTypeCheckResultTab, recipeHeaderObj, unitInstTagObj);
                        }


                        //Set other information needed.
                        SetCommonInfosIntoTagCheckResultRecords(preTagCheckResultCnt, unitRcpNo, ref tagCheckResultTab);
                        // Stamping happens whether or not the checks passed, so the records from a
                        // failing pair still carry its unit recipe details.
                        SetCommonInfosIntoOpeGenNameCheckResultRecords(preOpeGenNameCheckResultCnt, unitRcpNo, pair.unitRcpName, ref opeGenNameCheckResultTab);
                        SetCommonInfosIntoUnitProcTranCondCheckResultRecords(preUnitProcTranCondCheckResultCnt, unitRcpNo, ref unitProcTranCondCheckResultTab);
                        SetCommonInfosIntoTagGenNameCheckResultRecords(preTagGenNameCheckResultCnt, unitRcpNo, pair.unitInstName, ref tagGenNameCheckResultTab, unitRcpComment);
                        SetCommonInfosIntoGeneInsTypeCheckResultRecords(preGeneInsTypeCheckResultCnt, unitRcpNo, pair.unitInstName, ref geneInsTypeCheckResultTab, unitRcpComment);


                        //Made record for CSV output.
                        MakeOneRecordForCSVOutputInfosOfOneUnitRcpUnitInstPair(unitRcpNo, unitRcpComment, unitRcpProObj, unitInstTagObj);


                        //Stop checking procedure which related to next Unit Recipe Procedure and next Instrument Tag if CUP has fatal errors.
                        if (!ret) break;

                        #endregion
                    }
                }
            }
            

            // Can only be true on the null-header path if recipeHeaderObj is null, which the
            // constructor prevents by throwing.
            return ret;
        }

        /// <summary>
        /// Unlike the tag, opeGenName and unitProcTranCond helpers, this always writes the number
        /// as text, so unit recipe 0 gives "0" rather than an empty string.
        /// </summary>
        private void SetCommonInfosIntoTagGenNameCheckResultRecords(int oldRecordsCnt, int unitRcpNo, string unitTagName, ref OutcomeTable tagGenNameCheckResultTab, string unitRcpComment)
        {
            if (tagGenNameCheckResultTab != null)
            {
                for (int i = oldRecordsCnt; i < tagGenNameCheckResultTab.Count; i++)
                {
                    ((TagGenericNameCheckResult)tagGenNameCheckResultTab[i]).unitRecipeNo = unitRcpNo.ToString();
                    ((TagGenericNameCheckResult)tagGenNameCheckResultTab[i]).unitRecipeComment = unitRcpComment;
                    ((TagGenericNameCheckResult)tagGenNameCheckResultTab[i]).unitInstrumentTagName = unitTagName;
                }
            }
        }


        /// <summary>
        /// Same stamping as the tag generic name helper: number, comment and instrument tag name go
        /// on each appended record, and 0 becomes "0".
        /// </summary>
        private void SetCommonInfosIntoGeneInsTypeCheckResultRecords(int oldRecordsCnt, int unitRcpNo, string unitTagName, ref OutcomeTable geneInsTypeCheckResultTab, string unitRcpComment)
        {
            if (geneInsTypeCheckResultTab != null)
            {
                for (int i = oldRecordsCnt; i < geneInsTypeCheckResultTab.Count; i++)
                {
                    ((GenericNameInstrumentTypeCheckResult)geneInsTypeCheckResultTab[i]).unitRecipeNo = unitRcpNo.ToString();
                    ((GenericNameInstrumentTypeCheckResult)geneInsTypeCheckResultTab[i]).unitRecipeComment = unitRcpComment;
                    ((GenericNameInstrumentTypeCheckResult)geneInsTypeCheckResultTab[i]).unitInstrumentTagName = unitTagName;
                }
            }
        }




        /// <summary>
        /// Used for header-level records, which belong to no unit recipe, so unitRecipeNo is left
        /// untouched.
        /// </summary>
        private void SetCommonInfosWithoutUnitRcpNoIntoTagCheckResultRecords(int oldRecordsCnt, ref OutcomeTable tagCheckResultTab)
        {
            if (tagCheckResultTab != null)
            {
                for (int i = oldRecordsCnt; i < tagCheckResultTab.Count; i++)
                {
                    ((CheckResult)tagCheckResultTab[i]).recipeGroup = recipeGroupName;
                    ((CheckResult)tagCheckResultTab[i]).recipeNo = recipeNo.ToString();
                    ((CheckResult)tagCheckResultTab[i]).recipeName = recipeName;
                }
            }
        }

        /// <summary>
        /// A unit recipe number of 0 or below is written as an empty string; for example, 3 gives
        /// "3" and 0 gives "".
        /// </summary>
        private void SetCommonInfosIntoTagCheckResultRecords(int oldRecordsCnt, int unitRcpNo, ref OutcomeTable tagCheckResultTab)
        {
            if (tagCheckResultTab != null)
            {
                string unitRcpNoStr = string.Empty;

                if (unitRcpNo > 0)
                {
                    unitRcpNoStr = unitRcpNo.ToString();
                }

                for (int i = oldRecordsCnt; i < tagCheckResultTab.Count; i++)
                {
                    ((CheckResult)tagCheckResultTab[i]).recipeGroup = recipeGroupName;
                    ((CheckResult)tagCheckResultTab[i]).recipeNo = recipeNo.ToString();
                    ((CheckResult)tagCheckResultTab[i]).recipeName = recipeName;
                    ((CheckResult)tagCheckResultTab[i]).unitRecipeNo = unitRcpNoStr;
                }
            }
        }

        /// <summary>
        /// The first unit recipe fields are always set. The recipe and second unit recipe fields
        /// are filled only on records whose unitRecipeNo2 equals Misc.MARK_TO_REPLACE, and any
        /// other record keeps the values its check wrote.
        /// </summary>
        private void SetCommonInfosIntoOpeGenNameCheckResultRecords(int oldRecordsCnt, int unitRcpNo, string unitRcpName, ref OutcomeTable opeGenNameCheckResultTab)
        {
            if (opeGenNameCheckResultTab != null)
            {
                string unitRcpNoStr = string.Empty;
                string unitRcpCommentStr = string.Empty;

                if (unitRcpNo > 0)
                {
                    unitRcpNoStr = unitRcpNo.ToString();
                    // Throws if the number is missing from the cache; Execute adds it before
                    // calling this.
                    unitRcpCommentStr = unitRcpNameComment[unitRcpNo];
                }

                for (int i = oldRecordsCnt; i < opeGenNameCheckResultTab.Count; i++)
                {
                    ((OperationGenericNameCheckResult)opeGenNameCheckResultTab[i]).unitRecipeNo = unitRcpNoStr;
                    ((OperationGenericNameCheckResult)opeGenNameCheckResultTab[i]).unitRecipeComment = unitRcpCommentStr;

                    if (Misc.MARK_TO_REPLACE.Equals(((OperationGenericNameCheckResult)opeGenNameCheckResultTab[i]).unitRecipeNo2))
                    {
                        ((OperationGenericNameCheckResult)opeGenNameCheckResultTab[i]).recipeGroup = recipeGroupName;
                        ((OperationGenericNameCheckResult)opeGenNameCheckResultTab[i]).recipeNo = recipeNo.ToString();
                        ((OperationGenericNameCheckResult)opeGenNameCheckResultTab[i]).recipeName = recipeName;

                        ((OperationGenericNameCheckResult)opeGenNameCheckResultTab[i]).unitRecipeNo2 = unitRcpNoStr;
                        ((OperationGenericNameCheckResult)opeGenNameCheckResultTab[i]).unitRecipeComment2 = unitRcpCommentStr;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the opeGenName helper without the second fields: number and cached
        /// comment, both empty when the number is 0 or below.
        /// </summary>
        private void SetCommonInfosIntoUnitProcTranCondCheckResultRecords(int oldRecordsCnt, int unitRcpNo, ref OutcomeTable unitProcTranCondCheckResultTab)
        {
            if (unitProcTranCondCheckResultTab != null)
            {
                string unitRcpNoStr = string.Empty;
                string unitRcpCommentStr = string.Empty;

                if (unitRcpNo > 0)
                {
                    unitRcpNoStr = unitRcpNo.ToString();
                    unitRcpCommentStr = unitRcpNameComment[unitRcpNo];
                }

                for (int i = oldRecordsCnt; i < unitProcTranCondCheckResultTab.Count; i++)
                {
                    ((UnitProcedureTransitionConditionCheckResult)unitProcTranCondCheckResultTab[i]).unitRecipeNo = unitRcpNoStr;
                    ((UnitProcedureTransitionConditionCheckResult)unitProcTranCondCheckResultTab[i]).unitRecipeComment = unitRcpCommentStr;
                }
            }
        }

        /// <summary>
        /// Writes one Item child per slot, in order: key name, recipe name, recipe comment, header
        /// updated date. Any extra slots in Misc.RECIPE_COLUMN_NAMES stay null, and fewer than four
        /// slots would make the array indexing throw.
        /// </summary>
        public override bool AppendKeyXmlNode(ref XmlNode node)
        {
            string[] values = new string[Misc.RECIPE_COLUMN_NAMES.Length];
            values[0] = keyName;
            values[1] = recipeName;
            values[2] = recipeComment;
            values[3] = recipeHeaderUpdatedDate;

            foreach (string value in values)
            {
                // The node must belong to a document, because the new element is created through
                // its OwnerDocument.
                XmlNode itemNode = node.OwnerDocument.CreateNode(XmlNodeType.Element, "Item", "");
                itemNode.InnerText = value;
                node.AppendChild(itemNode);
            }

            return true;
        }

        /// <summary>
        /// Fields whose source object is null keep their default values. The station name goes into
        /// stationName, which the "Station No." column reads.
        /// </summary>
        private void MakeOneRecordForCSVOutputInfosOfOneUnitRcpUnitInstPair(int unitRcpNo, string unitRcpComment, UnitRcpProcedure unitRcpProObj, UnitInstTag unitInstTagObj)
        {
            CSVOutPutInfoForOneUnitRcpUnitInst record = new CSVOutPutInfoForOneUnitRcpUnitInst();
            record.unitRcpNo = unitRcpNo.ToString();
            record.unitRcpComment = unitRcpComment;

            if (unitRcpProObj != null)
            {
                record.unitRcpUpdatedDate = unitRcpProObj.UpdatedDate;
            }

            if (unitInstTagObj != null)
            {
                record.tagName = unitInstTagObj.TagName;
                record.tagComment = unitInstTagObj.Comment;
                record.stationName = unitInstTagObj.StationName;
                record.drawingName = unitInstTagObj.DrawingName;
            }

            csvOutPutInfoListMadeByExcute.Add(record);
        }

        /// <summary>
        /// The table name and column list are looked up by key category in Misc. A missing or empty
        /// definition is logged and yields null, not an empty table.
        /// </summary>
        protected override DataTable CreateKeyListTable()
        {
            string tableName = null;
            string[] tableColumnHeaders = null;
            if (false == Misc.KEY_LIST_NAME.TryGetValue(GetKeyCategory(), out tableName) || //recipe type name
                false == Misc.KEY_LIST_COLUMNS.TryGetValue(GetKeyCategory(), out tableColumnHeaders) || //recipe column header
                string.IsNullOrEmpty(tableName) || tableColumnHeaders.Length == 0)
            {
                Logger.SetLog(LogType.ERROR, Misc.PRINT_SRC_LINE_ID_AND_GET_FUN_NAME, this.GetType().FullName, "Wrong table defination in misc file.");
                return null;
            }
            DataTable table = new DataTable(tableName);

            foreach (string columnName in tableColumnHeaders)
            {
                // Empty header names add no column, and AddRecordToDataTable skips them too, so
                // each row holds one value per table column.
                if (!string.IsNullOrEmpty(columnName))
                {
                    DataColumn column = new DataColumn(columnName);
                    column.DataType = typeof(string);
                    table.Columns.Add(column);
                }
            }

            // With no CSV records, either because Execute has not run or because no pair produced
            // one, a single row is still emitted. It holds recipe-level values, and its unit-level
            // cells come from an empty record.
            if (csvOutPutInfoListMadeByExcute.Count == 0)
            {
                CSVOutPutInfoForOneUnitRcpUnitInst record = new CSVOutPutInfoForOneUnitRcpUnitInst();
                AddRecordToDataTable(tableColumnHeaders, table, ref record);
            }
            else
            {
                for (int i = 0; i < csvOutPutInfoListMadeByExcute.Count; i++)
                {
                    CSVOutPutInfoForOneUnitRcpUnitInst record = csvOutPutInfoListMadeByExcute[i];
                    AddRecordToDataTable(tableColumnHeaders, table, ref record);
                }
            }

            return table;
        }

        /// <summary>
        /// Values follow header order and skip empty names exactly as CreateKeyListTable does, so
        /// the value count matches the column count.
        /// </summary>
        private void AddRecordToDataTable(string[] tableColumnNames, DataTable dataTable, ref CSVOutPutInfoForOneUnitRcpUnitInst record)
        {
            List<string> dataRow = new List<string>();
            foreach (string columnName in tableColumnNames)
            {
                if (string.IsNullOrEmpty(columnName))
                {
                    continue;
                }
                string value = GetRowCellValue(ref record, columnName);
                dataRow.Add(value);
            }
            dataTable.Rows.Add(dataRow.ToArray());
        }

       
        /// <summary>
        /// Recipe-level columns come from this key's fields and unit-level columns from the record;
        /// an unknown header yields an empty cell. "Updated Date" reports the recipe header's date
        /// for every row.
        /// </summary>
        private string GetRowCellValue(ref CSVOutPutInfoForOneUnitRcpUnitInst record, string columnName)
        {
            string title = string.Empty;

            switch (columnName)
            {
                case "Type":
                    title = Misc.KEY_TYPE[GetType()];
                    break;
                case "Recipe Group Name":
                    title = recipeGroupName;
                    break;
                case "Recipe Group Name of Key":
                    title = recipeGroupName;
                    break;
                case "Recipe Group Comment":
                    title = recipeGroupComment;
                    break;
                case "Recipe No.":
                    title = recipeNo.ToString();
                    break;
                case "Recipe Name":
                    title = recipeName;
                    break;
                case "Recipe Comment":
                    title = recipeComment;
                    break;
                case "Unit Recipe No.":
                    title = record.unitRcpNo;
                    break;
                case "Unit Recipe Comment":
                    title = record.unitRcpComment;
                    break;
                case "Tag Name":
                    title = record.tagName;
                    break;
                case "Tag Comment":
                    title = record.tagComment;
                    break;
                case "Station No.":
                    title = record.stationName;
                    break;
                case "Drawing Name":
                    title = record.drawingName;
                    break;
                case "Updated Date":
                    title = recipeHeaderUpdatedDate;
                    break;
                default:
                    title = string.Empty;
                    break;
            }

            return title;
        }
       

        /// <summary>
        /// Answers by column name with recipe-level values only. The unit recipe and tag columns of
        /// a key are empty because a recipe key has neither, and unknown names also give empty.
        /// </summary>
        protected override string GetValueOfColumn(string columnName)
        {

            switch (columnName)
            {
                case "Type of Key":
                    return Misc.KEY_TYPE[GetType()];
                case "Recipe Group Name":
                    return recipeGroupName;
                case "Recipe Group Name of Key":
                    return recipeGroupName;
                case "Recipe No.":
                    return recipeNo.ToString();
                case "Recipe No. of Key":
                    return recipeNo.ToString();
                case "Recipe Name":
                    return recipeName;
                case "Recipe Name of Key":
                    return recipeName;
                case "Unit Recipe No. of Key":
                    return string.Empty;
                case "Tag Name of Key":
                    return string.Empty;
                case "Updated Date":
                    return recipeHeaderUpdatedDate;
                default:
                    return string.Empty;
            }
        }
       
    }
}
