/*
 * Wraps one SFC block operation tag as a cross-check key. The constructor validates the key file,
 * obtains an SFCBlockOperationTag object from the AnalyserManager singleton, and copies the
 * object's comment, instrument type, drawing name, station name and updated date into fields.
 * Execute hands the actual check to that object, which writes into the CheckResult and
 * GenericNameInstrumentTypeCheckResult tables of ActionResult. AppendKeyXmlNode and
 * GetValueOfColumn report the copied fields as the key's XML items and output columns.
 */
using System;
using System.Xml;
using System.IO;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;


namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    internal class SfcBlockTagCrossChecker : BaseActionKey
    {
        /// <summary>
        /// Created once in the constructor. Execute depends on it, and construction throws instead
        /// of leaving it null.
        /// </summary>
        private SFCBlockOperationTag sfcBlockTagObj;

        private string fcsName = string.Empty;
        private string fullPath = string.Empty;
        private string comment = string.Empty;
        private string instrumentType = string.Empty;
        private string drawingName = string.Empty;
        private string stationName = string.Empty;
        private string updatedDate = string.Empty;

        /// <summary>
        /// Expects an object array of project name, FCS name, full path and BKETagTblInfo. A path
        /// entry that is not a string becomes null through "as"; File.Exists then returns false and
        /// the missing-file exception is thrown.
        /// </summary>
        public SfcBlockTagCrossChecker(object args)
		{
            // 1. 根据isnpector模式获取访问该object的参数
            Object[] arguments = args as Object[];
            projectName = arguments[0] as string;
            fcsName = arguments[1] as string;
            fullPath = arguments[2] as string;

            BKETagTblInfo tagInfo = arguments[3] as BKETagTblInfo;

            if (!File.Exists(fullPath))
            {
                string logStr = "Can not find the Key file :" + fullPath + ".";
                Logger.SetLog(LogType.ERROR, 0, GetType().Name, logStr);
                throw new Exception("Can not find the Key file.");
            }

            try
            {
                FileInfo fileInfo = new FileInfo(fullPath);
                // keyName is the file name up to its first dot; a name without a dot makes
                // Substring throw, and that exception is logged and rethrown.
                keyName = fileInfo.Name.Substring(0, fileInfo.Name.IndexOf('.'));
            }
            catch (Exception e)
            {
                string logStr = "Key object(" + fullPath + ") made error:" + e.Message.ToString();
                Logger.SetLog(LogType.ERROR, 0, GetType().Name, logStr);
                throw;
            }

            ActionResult = new ActionOutcome(KeyType.SfcBlock);

            // 2. 实例化真实的object目标,并作为inspector的自身属性.(object中读文件如出问题或许会产生异常)
            sfcBlockTagObj = (SFCBlockOperationTag)AnalyserManager.GetInstatnce().GetObject(AnalyserType.SFCBlockOperationTag, fullPath, string.Empty, tagInfo);
            if (sfcBlockTagObj == null)
            {
                string logStr = "Key object(" + fullPath + ") made error: Can not make SFC Block Tag object correctly.";
                Logger.SetLog(LogType.ERROR, 0, GetType().Name, logStr);
                throw new Exception("Can not make the Key object.");
            }

            // These captured values are what the XML items and output columns report for this key.
            comment = sfcBlockTagObj.Comment;
            updatedDate = sfcBlockTagObj.UpdatedDate;
            instrumentType = sfcBlockTagObj.InstrumentType;
            drawingName = sfcBlockTagObj.DrawingName;
            stationName = sfcBlockTagObj.StationName;
        }

        // 对于像FCSTagInspector这样作为inspector的某些应用场合，在独立使用时可被调用来执行完成相应的功能,结果放到信道为CheckResult.TableTypeName的ResultTable中
        public override bool Execute()
        {
            // Both tables are passed by ref, so Check writes its rows directly into ActionResult.
            OutcomeTable checkResultTable = ActionResult.OutcomeTableCollection[CheckResult.TableTypeName];
            OutcomeTable genericNameInstTypeTable = ActionResult.OutcomeTableCollection[GenericNameInstrumentTypeCheckResult.TableTypeName];

            if(sfcBlockTagObj == null || !sfcBlockTagObj.Check(ref checkResultTable, ref genericNameInstTypeTable))
            {
                return false;
            }

            return true;
        }
        
        // 完成ActionKey的XML配置(将itemNames添加在当前节点下,实现SfcBlockTagCrossChecker时请注意子节点的派生类是否重复调用基类的AppendKeyXmlNode())
        public override bool AppendKeyXmlNode(ref XmlNode node)
        {
            // Five values in a fixed order: key name, comment, instrument type, drawing name,
            // updated date. That order must match SFC_BLOCK_COLUMN_NAMES.
            string[] itemValueList = new string[Misc.SFC_BLOCK_COLUMN_NAMES.Length];
            itemValueList[0] = keyName;
            itemValueList[1] = comment;
            itemValueList[2] = instrumentType;
            itemValueList[3] = drawingName;
            itemValueList[4] = updatedDate;

            XmlNode xmlNodeOfItem;
            foreach (string v in itemValueList)
            {
                xmlNodeOfItem = node.OwnerDocument.CreateNode(XmlNodeType.Element, "Item", "");
                xmlNodeOfItem.InnerText = v;
                node.AppendChild(xmlNodeOfItem);
            }

            return true;
        }

        // 输出文件时为获取对应key的相应列名所在的值
        protected override string GetValueOfColumn(string columnName)
        {
            // The recipe columns are always empty for this key type. "Station No." reports the
            // station name read from the tag object rather than the FCS name, and unknown headers
            // yield an empty string.
            string returnStr;
            switch (columnName)
            {
                case "Type":
                    returnStr = Misc.KEY_TYPE[this.GetType()];
                    break;
                case "Type of Key":
                    returnStr = Misc.KEY_TYPE[this.GetType()];
                    break;
                case "Recipe Group Name":
                    returnStr = string.Empty;
                    break;
                case "Recipe Group Comment":
                    returnStr = string.Empty;
                    break;
                case "Recipe No.":
                    returnStr = string.Empty;
                    break;
                case "Recipe Name":
                    returnStr = string.Empty;
                    break;
                case "Recipe Comment":
                    returnStr = string.Empty;
                    break;
                case "Unit Recipe No.":
                    returnStr = string.Empty;
                    break;
                case "Unit Recipe Comment":
                    returnStr = string.Empty;
                    break;
                case "Tag Name":
                    returnStr = KeyName;
                    break;
                case "Tag Name of Key":
                    returnStr = KeyName;
                    break;
                case "Tag Comment":
                    returnStr = comment;
                    break;
                case "Station No.":
                    returnStr = stationName;
                    break;
                case "Drawing Name":
                    returnStr = drawingName;
                    break;
                case "Updated Date":
                    returnStr = updatedDate;
                    break;
                default:
                    returnStr = string.Empty;
                    break;
            }

            return returnStr;
        }
    }
}
