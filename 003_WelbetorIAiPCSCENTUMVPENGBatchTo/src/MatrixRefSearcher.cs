/*
 * Finds the unit instruments that reference one matrix file. The constructor takes a project name
 * and a file path, names the key after the file, and reads the comment and update date from the
 * file's contents. Execute lists the project's FCSs, asks the reference database for the tags
 * under each FCS tied to this matrix, and adds one MatrixSearchResult per tag to ActionResult; the
 * database must already be open, as ExecuteAction does before the loop. AppendKeyXmlNode and
 * GetValueOfColumn expose the key's name, comment and date to the tree view and the export.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using System.IO;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    internal class MatrixRefSearcher : BaseActionKey
    {
        // FCSリスト
        private String[] fcsNameList;

        // マトリックスファイルフルパス
        private String fullPath = String.Empty;

        // キーコメント
        private String comment = String.Empty;

        // 更新日時
        private String updatedDate = String.Empty;

        /// @brief コンストラクタ
        /// @param[in] args 渡された引数
        public MatrixRefSearcher(Object args)
        {
            // args must be a String[] with at least two items, project name then full path.
            // Anything else makes the constructor throw, and ActionKeyFactory then returns null.
            String[] argsArray = args as String[];
            this.projectName = argsArray[0];
            this.fullPath = argsArray[1];

            // A missing file is logged with its path and thrown, so no key is created.
            if (!System.IO.File.Exists(this.fullPath))
            {
                String message = "Can not find the Key file :" + this.fullPath + ".";
                Logger.SetLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, this.GetType().Name, message);
                throw new Exception("Can not find the Key file.");
            }

            try
            {
                FileInfo fileInfo = new FileInfo(this.fullPath);
                // The key name is the file name up to the first dot: "ABC.x.y" gives "ABC". A name
                // with no dot makes Substring throw, which is logged and rethrown.
                this.keyName = fileInfo.Name.Substring(0, fileInfo.Name.IndexOf('.'));
            }
            catch (Exception e)
            {
                String message = "Key object(" + this.fullPath + ") made error:" + e.Message.ToString();
                Logger.SetLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, this.GetType().Name, message);
                throw;
            }

            // The outcome is created for KeyType.Matrix; MakeResultRecordsOfFcs later indexes its
            // collection by MatrixSearchResult.TableTypeName.
            this.ActionResult = new ActionOutcome(KeyType.Matrix);
            this.GetItemsValueFromEdfFileContents();
        }


        /// @brief EdfFileContents情報から基本情報を取得する
        /// @return 成功:true
        private Boolean GetItemsValueFromEdfFileContents()
        {
            try
            {
                // Only IOException is caught, and it is logged and rethrown so that construction
                // fails; otherwise the method returns true.
                MatrixFileContents matrixFileContents = new MatrixFileContents(this.fullPath);
                this.comment = matrixFileContents.GetComment();
                this.updatedDate = matrixFileContents.GetUpdatedDate();
            }
            catch (IOException e)
            {
                String logMessage = "Call BaseFileContents() err: " + e.Message.ToString() + ".";
                Logger.SetLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, this.GetType().Name, logMessage);
                throw;
            }
            return true;
        }


        /// @brief マトリックス参照チェック処理の実行
        /// @retval 成功=true /失敗=false
        public override bool Execute()
        {
            //ファイルの検索を実施
            if (!this.GetFcsNameList() || this.fcsNameList == null)
            {
                return false;
            }

            // Once the FCS list is read, every FCS is processed even after one fails, and the
            // result is false if any of them failed.
            Boolean rtn = true;
            //FCSごとの結果レコード作成
            for (int j = 0; j < fcsNameList.Length; j++)
            {
                if (!this.MakeResultRecordsOfFcs(fcsNameList[j]))
                {
                    rtn = false;
                }
            }

            return rtn;
        }


        /// <summary>
        /// FCS1つ分の処理を行い、blockList等のテーブルにデータを追記する
        /// </summary>
        private Boolean MakeResultRecordsOfFcs(String currentFCSName)
        {
            List<String> tagNameList = null;
            // A failed lookup adds no records for this FCS and marks it as failed.
            if (!EdaWrapperDBIF.GetNameListByEngRefTblList(ProcessDistinguish.FromReferencedMatrixToUnitInstList, currentFCSName, this.keyName, ref tagNameList))
            {
                return false;
            }

            Boolean rtn = true;

            //ユニットインスタンスのループ
            foreach (String tagName in tagNameList)
            {
                //コメント、図面名、局名の取得
                TagBaseInfo tagBaseInfo = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(currentFCSName, tagName);
                // The full path built from the FCS, drawing and tag names is handed to
                // UnitInstrumentFileContents.
                String label = Misc.MakeTagFullPathByFCSName(currentFCSName, tagBaseInfo.drawingName, tagName);

                UnitInstrumentFileContents fileContents = null;
                try
                {
                    fileContents = new UnitInstrumentFileContents(label);
                }
                catch (IOException e)
                {
                    String logMessage = "Call BaseFileContents() err: " + e.Message.ToString() + ".";
                    Logger.SetLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, this.GetType().Name, logMessage);
                    // An unreadable instrument file marks the FCS as failed, but the tag is still
                    // recorded: fileContents stays null, so the record holds only the database
                    // fields.
                    rtn = false;
                }

                MatrixSearchResult searchMatrix = this.MakeOneResultRecord(tagName, tagBaseInfo, fileContents);
                // Records accumulate in ActionResult across every FCS; this method never clears
                // them.
                this.ActionResult.OutcomeTableCollection[MatrixSearchResult.TableTypeName].Add(searchMatrix);
            }
            return rtn;
        }


        /// @brief MatrixResultの作成
        /// @param[in] tagName タグ名
        /// @param[in] tagBaseInfo タグの基本情報
        /// @param[in] tagFileContents タグのファイル内容
        /// @return 作成したマトリックス参照結果
        private MatrixSearchResult MakeOneResultRecord(String tagName, TagBaseInfo tagBaseInfo, UnitInstrumentFileContents tagFileContents)
        {
            MatrixSearchResult rtn = new MatrixSearchResult();

            rtn.tagName = tagName;
            rtn.tagComment = tagBaseInfo.comment;
            if (tagFileContents != null)
            {
                rtn.instrumentType = tagFileContents.GetInstrumentName();
                rtn.initializeOperation = tagFileContents.GetInitializeOperation();
                rtn.monitoringOperation1 = tagFileContents.GetMonitoringOperation1();
                rtn.monitoringOperation2 = tagFileContents.GetMonitoringOperation2();
                rtn.EDFFileUpdatedDate = tagFileContents.GetUpdatedDate();
            }
            rtn.stationName = tagBaseInfo.stationName;
            rtn.drawingName = tagBaseInfo.drawingName;

            return rtn;
        }


        /// @brief FCSリストの取得
        /// @retval 成功=true /失敗=false
        private Boolean GetFcsNameList()
        {
            //FCSオブジェクトの検索(インスタンス化&初期化&FCS名の取得)
            CBKEEdaSysObjWrapper edaSysObjWrapper = new CBKEEdaSysObjWrapper();
            // Init must succeed before FCSList is called. Either failure is logged and returns
            // false.
            UInt32 ret = edaSysObjWrapper.Init(this.projectName);
            if (ret != Misc.SUCCEED)
            {
                String logMessage = "Can not get the FCSs' name list by edaSysObjWrapper.Init().";
                Logger.SetLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, this.GetType().Name, logMessage);
                return false;
            }

            // The list is filled by ref into the field. Execute also treats a null list as
            // failure.
            ret = edaSysObjWrapper.FCSList(ref this.fcsNameList);
            if (ret != Misc.SUCCEED)
            {
                String logMessage = "Can not get the FCSs' name list by edaSysObjWrapper.FCSList().";
                Logger.SetLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, this.GetType().Name, logMessage);
                return false;
            }

            return true;
        }

        /// @brief 処理実行後、処理結果を含めたXmlNodeを生成する
        /// @param[in] node 子ノードを追加する XmlNode
        /// @retval 成功=true
        public override Boolean AppendKeyXmlNode(ref XmlNode node)
        {
            // Only the first three slots are set. Every slot, set or not, becomes one Item
            // element, in array order.
            String[] resultArray = new String[Misc.MATRIX_COLUMN_NAMES.Length];
            resultArray[0] = this.keyName;
            resultArray[1] = this.comment;
            resultArray[2] = this.updatedDate;

            // 各項目のノード追加
            foreach (String item in resultArray)
            {
                // The node must belong to a document, because the new elements are created through
                // its OwnerDocument.
                XmlNode itemNode = node.OwnerDocument.CreateNode(XmlNodeType.Element, "Item", "");
                itemNode.InnerText = item;
                node.AppendChild(itemNode);
            }
            return true;
        }

        /// @brief 指定カラムの値を返す
        /// @param[in] columnName　カラム名
        /// @return 指定カラムの値
        protected override string GetValueOfColumn(string columnName)
        {
            String rtn;
            switch (columnName)
            {
                // "Type" and "Type of Key" index KEY_TYPE by the runtime type, and the indexer
                // throws if that type is absent. The matrix aliases repeat the name and date,
                // while "Station Name" and any unknown column give an empty string.
                case "Type": rtn = Misc.KEY_TYPE[this.GetType()];
                    break;
                case "Name": rtn = this.KeyName;
                    break;
                case "Comment": rtn = this.comment;
                    break;
                case "Station Name": rtn = String.Empty;
                    break;
                case "Updated Date": rtn = this.updatedDate;
                    break;
                case "Type of Key": rtn = Misc.KEY_TYPE[this.GetType()];
                    break;
                case "Matrix Name": rtn = this.KeyName;
                    break;
                case "Matrix Updated Date": rtn = this.updatedDate;
                    break;
                default: rtn = String.Empty;
                    break;
            }
            return rtn;
        }
    }
}
