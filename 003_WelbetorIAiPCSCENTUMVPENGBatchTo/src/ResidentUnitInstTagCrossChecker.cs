/*
 * Wraps one resident unit instrument tag file as a cross-check key. The constructor checks that
 * the file exists, takes the key name from the file name, asks the shared AnalyserManager for a
 * UnitInstTag analyser of that file, and reads the analyser's display values into fields once.
 * Execute then passes five outcome tables taken from ActionResult to the analyser's resident
 * check. AppendKeyXmlNode and GetValueOfColumn serve the stored values as XML items or as single
 * column lookups.
 */
using System;
using System.Xml;
using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    class ResidentUnitInstTagCrossChecker : BaseActionKey
    {
        #region Constructor
        public ResidentUnitInstTagCrossChecker(Object args)
        {
            
            // args must be an Object[] with at least four entries: project name, fcsName, file
            // path and a BKETagTblInfo. The "as" casts give null on a wrong element type, and a
            // null tag table info is passed on to the analyser unchanged.
            Object[] objs = args as Object[];
            this.projectName = objs[0] as String;
            this.fcsName = objs[1] as String;
            this.fullPath = objs[2] as String;
            Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper.BKETagTblInfo tagTblInfo = objs[3] as Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper.BKETagTblInfo;

            
            // The existence test runs before the key name is derived, so a missing file throws
            // here and stops this action before any other state is set.
            if (!System.IO.File.Exists(this.fullPath))
            {
                String errStr = "Can not find the Key file :" + this.fullPath + ".";
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                // While error occurs in parsing the input of action at the special line of excel file, this exception will
                // stop this action to do anything.
                throw new Exception("Can not find the Key file.");
            }
            try
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(this.fullPath);
                // The key name is the file name up to its first dot, so "ABC.x.y" gives "ABC". A
                // name without a dot makes IndexOf return -1 and Substring throw, which the catch
                // below logs and rethrows.
                this.keyName = fileInfo.Name.Substring(0, fileInfo.Name.IndexOf('.'));
            }
            catch(Exception errObj)
            {
                String errStr = "Key object(" + this.fullPath + ") made error:" + errObj.Message.ToString();
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                // While error occurs in making unit instrument key, this exception will stop
                // this action to do anything.
                throw;
            }
            // Execute later reads its result tables from this outcome by table type name, so the
            // outcome type fixed here decides which tables exist.
            this.ActionResult = new ActionOutcome(KeyType.ResidentUnitInstrument);
            // The tag table info from the arguments is handed to the analyser lookup together with
            // the file path.
            this.unitInstTagObj = (UnitInstTag)AnalyserManager.GetInstatnce().GetObject(AnalyserType.UnitInstTag,
                                    this.fullPath, String.Empty, tagTblInfo);
            // Because a null analyser throws, every constructed checker holds a non-null
            // unitInstTagObj.
            if (null == this.unitInstTagObj)
            {
                String errStr = "Key object(" + this.fullPath + ") made error: Can not make Unit Instrument Tag object correctly.";
                Logger.SetLog(LogType.SYSTEM, 0, GetType().Name, errStr);
                // While unit instrument key is made error, this function will be notified using exception.
                throw new Exception("Can not make the Key object.");
            }

            // Mapping the item of unit instrument key for display function
            this.comment = this.unitInstTagObj.Comment;
            this.instrumentType = this.unitInstTagObj.InstrumentType;
            this.drawingName = this.unitInstTagObj.DrawingName;
            this.stationName = this.unitInstTagObj.StationName;
            this.unitProcedureName = this.unitInstTagObj.UnitProcedureName;
            this.initializeOperation = this.unitInstTagObj.InitializeOperation;
            this.monitoringOperation1 = this.unitInstTagObj.MonitoringOperation1;
            this.monitoringOperation2 = this.unitInstTagObj.MonitoringOperation2;
            this.updatedDate = this.unitInstTagObj.UpdatedDate;
        }
        #endregion

        #region Function
        /// <summary>
        /// The result is true only when the analyser exists and its resident check reports success.
        /// Findings go into tables owned by ActionResult, so callers read them there rather than
        /// from the return value.
        /// </summary>
        public override Boolean Execute()
        {
            OutcomeTable checkResultTable = this.ActionResult.OutcomeTableCollection[CheckResult.TableTypeName];
            OutcomeTable operationGenericNameCheckResultTable = this.ActionResult.OutcomeTableCollection[OperationGenericNameCheckResult.TableTypeName];
            OutcomeTable unitProcedureTransitionConditionCheckResultTable = this.ActionResult.OutcomeTableCollection[UnitProcedureTransitionConditionCheckResult.TableTypeName];
            OutcomeTable tagGenericNameCheckTable = this.ActionResult.OutcomeTableCollection[TagGenericNameCheckResult.TableTypeName];
            OutcomeTable genericNameInstrumentTypeCheckTable = this.ActionResult.OutcomeTableCollection[GenericNameInstrumentTypeCheckResult.TableTypeName];
            // The null test also guards the case where the constructor threw after setting only
            // part of the state.
            if ((null == this.unitInstTagObj) || (!this.unitInstTagObj.CheckForResident(ref checkResultTable, ref operationGenericNameCheckResultTable, ref unitProcedureTransitionConditionCheckResultTable, ref tagGenericNameCheckTable, ref genericNameInstrumentTypeCheckTable)))
            {
                return false;
            }

            return true;
        }

        public override Boolean AppendKeyXmlNode(ref XmlNode node)
        {
            // The array is sized by the resident unit instrument column list but filled in fixed
            // order at indexes 0 to 8, so that list must have at least nine entries and its order
            // must match these slots.
            String[] items = new String[Misc.RESIDENT_UNIT_INSTRUMENT_COLUMN_NAMES.Length];
            items[0] = this.keyName;
            items[1] = this.comment;
            items[2] = this.instrumentType;
            items[3] = this.drawingName;
            items[4] = this.unitProcedureName;
            items[5] = this.initializeOperation;
            items[6] = this.monitoringOperation1;
            items[7] = this.monitoringOperation2;
            items[8] = this.updatedDate;

            // Each slot becomes one "Item" element appended under node in array order. The
            // elements are created through node.OwnerDocument, so node must already belong to a
            // document.
            foreach (String item in items)
            {
                XmlNode attrNode = node.OwnerDocument.CreateNode(XmlNodeType.Element, "Item", "");
                attrNode.InnerText = item;
                node.AppendChild(attrNode);
            }

            return (true);
        }

        /// <summary>
        /// Maps a column header to this key's value. Recipe columns and any name not listed return
        /// an empty string, and "Type" and "Type of Key" give the same lookup on the runtime type.
        /// </summary>
        protected override String GetValueOfColumn(String columnName)
        {
            String itemValue;
            switch (columnName)
            {
                case "Type":
                    itemValue = Misc.KEY_TYPE[this.GetType()];
                    break;
                case "Type of Key":
                    itemValue = Misc.KEY_TYPE[this.GetType()];
                    break;
                case "Recipe Group Name":
                    itemValue = String.Empty;
                    break;
                case "Recipe Group Comment":
                    itemValue = String.Empty;
                    break;
                case "Recipe No.":
                    itemValue = String.Empty;
                    break;
                case "Recipe Name":
                    itemValue = String.Empty;
                    break;
                case "Recipe Comment":
                    itemValue = String.Empty;
                    break;
                case "Unit Recipe No.":
                    itemValue = String.Empty;
                    break;
                case "Unit Recipe Comment":
                    itemValue = String.Empty;
                    break;
                case "Tag Name":
                    // Both tag name columns return the key name, which is the file name before its
                    // first dot.
                    itemValue = this.KeyName;
                    break;
                case "Tag Name of Key":
                    itemValue = this.KeyName;
                    break;
                case "Tag Comment":
                    itemValue = this.comment;
                    break;
                case "Station No.":
                    itemValue = this.stationName;
                    break;
                case "Drawing Name":
                    itemValue = this.drawingName;
                    break;
                case "Updated Date":
                    itemValue = this.updatedDate;
                    break;
                default:
                    itemValue = String.Empty;
                    break;
            }

            return (itemValue);
        }
        #endregion

        #region Attribute
        /// <summary>
        /// Set only in the constructor. The string fields below hold the analyser values as read at
        /// construction, and AppendKeyXmlNode and GetValueOfColumn use these stored values.
        /// </summary>
        UnitInstTag unitInstTagObj = null;
        private String fcsName = String.Empty;
        private String fullPath = String.Empty;
        private String comment = String.Empty;
        private String instrumentType = String.Empty;
        private String drawingName = String.Empty;
        private String stationName = String.Empty;
        private String unitProcedureName = String.Empty;
        private String initializeOperation = String.Empty;
        private String monitoringOperation1 = String.Empty;
        private String monitoringOperation2 = String.Empty;
        private String updatedDate = String.Empty;
        #endregion
    }
}
