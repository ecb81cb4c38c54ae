/*
 * Finds the unit instruments that use one unit procedure and records one result row for each. The
 * constructor takes the project, station and key file path, checks that the file exists, derives
 * the key name from the file name and reads the procedure's comment and updated date. Execute asks
 * the database for the referencing tags, opens each unit instrument's file and adds a
 * UnitProcedureSearchResult row to the outcome. AppendKeyXmlNode and GetValueOfColumn expose the
 * key's own name, comment, station and date.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;

using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// UnitProcedureRefSearcher.
    /// </summary>
    class UnitProcedureRefSearcher : BaseActionKey
    {
        private string fcsName = string.Empty;
        private string fullPath = string.Empty;
        private string comment = string.Empty;
        private string updatedDate = string.Empty;
  
        /// <summary>
        /// args must be a string array holding the project name, station name and full key file
        /// path, in that order.
        /// </summary>
        public UnitProcedureRefSearcher(object args)
        {
            string[] inputArg = args as string[];
            projectName = inputArg[0];
            fcsName = inputArg[1];
            fullPath = inputArg[2];
            
            // Key file confirm.
            if (!File.Exists(fullPath))
            {
                string errorString = "Can not find the Key file :" + fullPath + ".";
                Logger.SetLog(LogType.ERROR, (UInt64)Constants.Tools.CrossReference, GetType().Name, errorString);
                throw new Exception("Can not find the Key file.");
            }
            // Getting file name.
            try
            {
                FileInfo keyFileInfo = new FileInfo(fullPath);
                // The key name is the file name cut at its first dot, so "UP001.edf" gives
                // "UP001". A file name without a dot makes Substring throw, and the catch logs and
                // rethrows that error.
                keyName = keyFileInfo.Name.Substring(0, keyFileInfo.Name.IndexOf('.'));
            }
            catch (Exception e)
            {
                string errorString = "Key object(" + fullPath + ") made error:" + e.Message.ToString();
                Logger.SetLog(LogType.ERROR, (UInt64)Constants.Tools.CrossReference, GetType().Name, errorString);
                throw;
            }

            // The UnitProcedure outcome holds exactly the UnitProcedureSearchResult table, which
            // Execute indexes by name.
            ActionResult = new ActionOutcome(KeyType.UnitProcedure);
            GetItemsValueFromEdfFileContents();
        }

        /// <summary>
        /// Runs once during construction. An IOException while reading the procedure file is logged
        /// and rethrown, so the searcher is never created without its comment and date.
        /// </summary>
        private bool GetItemsValueFromEdfFileContents()
        {
            try
            {
                UnitProcedureFileContents fc = new UnitProcedureFileContents(fullPath);

                comment = fc.GetComment();
                updatedDate = fc.GetUpdatedDate();
            }
            catch (IOException e)
            {
                string errorString = string.Format("Call BaseFileContents() err: " + e.Message.ToString() + ".");
                Logger.SetLog(LogType.ERROR, (UInt64)Constants.Tools.CrossReference, GetType().Name, errorString);
                throw;
            }
            return true;
        }

        /// <summary>
        /// Scan Unit Procedure referenced information.
        /// </summary>
        /// <returns></returns>
        public override bool Execute()
        {
            // Get Reference List.
            List<string> nameList = null;
            // If the lookup of unit instruments referencing this procedure fails, false is
            // returned and no rows are added.
            if (EdaWrapperDBIF.GetNameListByEngRefTblList(ProcessDistinguish.FromProcToUnitInstList, fcsName, keyName, ref nameList) == false)
            {
                return false;
            }
            // Add each result to the searching reference's result table.
            bool allExecuteNormalFlag = true;
            // Each call appends rows to the outcome and does not clear it first, so a second run
            // without ActionResult.ClearAll repeats every tag.
            foreach (string tagName in nameList)
            {
                TagBaseInfo tagBaseInfo = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(fcsName, tagName);

                // Get the EDF file path.
                string UnitInstrumentPath = Misc.MakeTagFullPathByPath(fullPath, fcsName, tagBaseInfo.drawingName, tagName);
                
                // Make contents class of the target tag's EDF file item value collections.
                UnitInstrumentFileContents tagFileContents = null;
                try
                {
                    tagFileContents = new UnitInstrumentFileContents(UnitInstrumentPath);
                }
                catch (IOException e)
                {
                    string errString = string.Format("Call BaseFileContents() err: " + e.Message.ToString() + ".");
                    Logger.SetLog(LogType.ERROR, (UInt64)Constants.Tools.CrossReference, GetType().Name, errString);
                    // An unreadable unit instrument file does not stop the loop. The tag still
                    // gets a row built from its database info, and Execute returns false at the
                    // end.
                    allExecuteNormalFlag = false;
                }

                // Make one result item.
                UnitProcedureSearchResult oneResultItem = MakeOneResultRecord(tagName, tagBaseInfo, tagFileContents);
                ActionResult.OutcomeTableCollection[UnitProcedureSearchResult.TableTypeName].Add(oneResultItem);
            }
            return allExecuteNormalFlag;
        }

        /// <summary>
        /// With a null tagFileContents, the six fields taken from the file stay unset:
        /// instrumentType, unitProcedureName, initializeOperation, both monitoring operations and
        /// EDFFileUpdatedDate. The tag name, comment, station and drawing always come from the
        /// database info.
        /// </summary>
        private UnitProcedureSearchResult MakeOneResultRecord(string tagName, TagBaseInfo tagBaseInfo, UnitInstrumentFileContents tagFileContents)
        {
            UnitProcedureSearchResult sebolUserFunctionResult = new UnitProcedureSearchResult();
            sebolUserFunctionResult.tagName = tagName;
            sebolUserFunctionResult.tagComment = tagBaseInfo.comment;
            if (tagFileContents != null)
            {
                sebolUserFunctionResult.instrumentType = tagFileContents.GetInstrumentName();
                sebolUserFunctionResult.unitProcedureName = tagFileContents.GetUnitProcedure();
                sebolUserFunctionResult.initializeOperation = tagFileContents.GetInitializeOperation();
                sebolUserFunctionResult.monitoringOperation1 = tagFileContents.GetMonitoringOperation1();
                sebolUserFunctionResult.monitoringOperation2 = tagFileContents.GetMonitoringOperation2();
                sebolUserFunctionResult.EDFFileUpdatedDate = tagFileContents.GetUpdatedDate();
            }
            sebolUserFunctionResult.stationName = tagBaseInfo.stationName;
            sebolUserFunctionResult.drawingName = tagBaseInfo.drawingName;
            return sebolUserFunctionResult;
        }
        
        public override bool AppendKeyXmlNode(ref XmlNode node)
        {
            // The array length follows the unit procedure key column list, which must have at
            // least three entries. The first three slots take the key name, comment and updated
            // date, and any further slots are appended as "Item" elements without a value being
            // set.
            string[] keyInfo = new string[Misc.UNIT_PROCEDURE_COLUMN_NAMES.Length];
            keyInfo[0] = keyName;
            keyInfo[1] = comment;
            keyInfo[2] = updatedDate;

            foreach (string item in keyInfo)
            {
                XmlNode newNode = node.OwnerDocument.CreateNode(XmlNodeType.Element, "Item", "");
                newNode.InnerText = item;
                node.AppendChild(newNode);
            }
            return true;
        }

        /// <summary>
        /// Maps a column label to this key's value. The general labels and the "of Key" or "Unit
        /// Procedure" labels return the same data, and any other label returns an empty string.
        /// </summary>
        protected override string GetValueOfColumn(string columnName)
        {
            string columnValue;
            switch (columnName)
            {
                case "Type":
                    columnValue = Misc.KEY_TYPE[this.GetType()];
                    break;
                case "Name":
                    columnValue = this.KeyName;
                    break;
                case "Comment":
                    columnValue = comment;
                    break;
                case "Station Name":
                    columnValue = fcsName;
                    break;
                case "Updated Date":
                    columnValue = updatedDate;
                    break;
                case "Type of Key":
                    columnValue = Misc.KEY_TYPE[this.GetType()];
                    break;
                case "Station Name of Key":
                    columnValue = fcsName;
                    break;
                case "Unit Procedure Name of Key":
                    columnValue = this.KeyName;
                    break;
                case "Unit Procedure Updated Date":
                    columnValue = updatedDate;
                    break;
                default:
                    columnValue = string.Empty;
                    break;
            }
            return columnValue;
        }
    }
}
