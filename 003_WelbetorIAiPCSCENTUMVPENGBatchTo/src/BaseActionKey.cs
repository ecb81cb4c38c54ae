/*
 * Base for one unit of cross-reference work. Subclasses run the work in Execute, fill ActionResult
 * and supply per-key column values through GetValueOfColumn, and this class turns the results into
 * a DataSet for export. Export builds a one-row key-list table from KEY_LIST_NAME and
 * KEY_LIST_COLUMNS for the key's category, then one projected table for each outcome table whose
 * item type has a name in OUTPUT_FILE_NAME, with the key-level columns merged in first. The
 * category depends only on the exact runtime type. GetActionOutcomeListDataSet probes the same
 * Monitor that ActionController holds while a key runs.
 */
using System;
using System.Xml;
using System.Data;
using System.Threading;
using Welbetor.IA.iPCS.Platform.Infra.Common;


namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// 相互チェッカーのキーオブジェクトの抽象クラス
    /// </summary>
    internal abstract class BaseActionKey
    {
        // プロジェクト名
        protected String projectName;

        // キー名
        protected String keyName;

        // 処理結果
        protected ActionOutcome ActionResult;

        // キーの抽出対象かどうか
        protected Boolean checkedStatus;

        /// @brief キー名
        /// @return キー名
        public String KeyName
        {
            get
            {
                // A null name reads as an empty string, so the DataSet name and log text never
                // receive null.
                if (this.keyName != null)
                {
                    return this.keyName;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// @brief 抽出の対象かどうか
        /// @return 抽出対象=true /抽出対象外=false
        public Boolean CheckedStatus
        {
            get
            {
                return this.checkedStatus;
            }
            set
            {
                this.checkedStatus = value;
            }
        }

        /// <summary>
        /// Keys start out selected for extraction.
        /// </summary>
        public BaseActionKey()
        {
            // デフォルトで抽出対象とする
            this.checkedStatus = true;
        }

        /// @brief キー単位の処理を実行する
        /// @retval 成功=true /失敗=false
        abstract public Boolean Execute();

        /// @brief 処理実行後のデータをキー単位でDataSetにまとめて返す
        /// @return 処理実行後のデータ
        public DataSet Export()
        {
            DataSet rtn = new DataSet(this.KeyName);
            DataTable keyList;

            try
            {
                keyList = this.CreateKeyListTable();
                if (keyList != null)
                {
                    rtn.Tables.Add(keyList);
                }
            }
            catch (DuplicateNameException ex)
            {
                Logger.SetExceptionLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, this.GetType().FullName, ex);
                // If adding the key list raises a duplicate name, the DataSet is returned as it
                // stands, without any outcome tables.
                return rtn;
            }

            // An outcome table is skipped when its item type has no configured name, the name is
            // empty, or a table with that name is already in the set; two outcome tables sharing a
            // name therefore export only one of them.
            if (this.ActionResult != null && this.ActionResult.OutcomeTableCollection != null)
            {
                foreach (OutcomeTable table in this.ActionResult.OutcomeTableCollection.Values)
                {
                    // テーブル名の取得
                    String tableName = String.Empty;
                    Type type = table.ItemType;
                    if (Misc.OUTPUT_FILE_NAME.TryGetValue(type, out tableName))
                    {
                        if(!String.IsNullOrEmpty(tableName))
                        {
                            if (!rtn.Tables.Contains(tableName))
                            {
                                DataTable exportTable = table.ToDataTable(tableName);
                                if (exportTable != null)
                                {
                                    // Key単位で共通なカラムの値を付与
                                    String[] additionalColumnName;
                                    // The key-level columns are added with a DefaultValue taken
                                    // from the subclass, so every row of the outcome table carries
                                    // the key's value for those columns.
                                    if (Misc.OUTPUT_FILE_ADDITIONAL_COLUMNS.TryGetValue(type, out additionalColumnName)
                                        && additionalColumnName != null
                                        && additionalColumnName.Length > 0)
                                    {
                                        foreach (String additionalName in additionalColumnName)
                                        {
                                            if (!String.IsNullOrEmpty(additionalName))
                                            {
                                                DataColumn addColumn = new DataColumn(additionalName);
                                                addColumn.DataType = typeof(String);
                                                addColumn.DefaultValue = this.GetValueOfColumn(additionalName);
                                                try
                                                {
                                                    exportTable.Columns.Add(addColumn);
                                                }
                                                catch (DuplicateNameException ex)
                                                {
                                                    // A name already present in the outcome table is
                                                    // logged as information, and the existing column is
                                                    // kept.
                                                    Logger.SetExceptionLog(LogType.INFORM, CommonValue.MSGNO_ERR_NONE, GetType().FullName, ex);
                                                }
                                            }
                                        }
                                    }
                                    
                                    // DataTableの指定項目のコピーを作成
                                    String[] columnName = null;
                                    // The lookup result is ignored; a missing entry leaves
                                    // columnName null for the merge below.
                                    Misc.OUTPUT_FILE_COLUMNS.TryGetValue(type, out columnName);

                                    // Key単位フィールドを先頭に追加
                                    columnName = Misc.MergeStringArray(additionalColumnName, columnName);
                                    
                                    // If the merged list is null or empty, no table is added for
                                    // this item type.
                                    if (columnName != null && columnName.Length > 0)
                                    {
                                        try
                                        {
                                            // ToTable copies every row of the default view,
                                            // keeping duplicates, with only the listed columns in
                                            // the listed order.
                                            DataTable reductionTable = exportTable.DefaultView.ToTable(tableName, false, columnName);
                                            rtn.Tables.Add(reductionTable);
                                        }
                                        catch (DuplicateNameException ex)
                                        {
                                            Logger.SetExceptionLog(LogType.INFORM, CommonValue.MSGNO_ERR_NONE, GetType().FullName, ex);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            return rtn;
        }

        // エクスポート先のキー一覧列の値をここで取得しdatatableを作成する
        protected virtual DataTable CreateKeyListTable()
        {
            String tableName = null;
            String[] columnNames = null;
            // Both lookups use the category. A None category or a missing or empty entry is logged
            // and returns null, and Export then adds no key list.
            if (!Misc.KEY_LIST_NAME.TryGetValue(this.GetKeyCategory(), out tableName)
                || !Misc.KEY_LIST_COLUMNS.TryGetValue(this.GetKeyCategory(), out columnNames)
                || String.IsNullOrEmpty(tableName)
                || columnNames.Length == 0)
            {
                Logger.SetLog(LogType.ERROR, CommonValue.MSGNO_ERR_NONE, GetType().FullName, "Wrong table defination in misc file.");
                return null;
            }

            // Each column's DefaultValue is fetched once from the subclass, so the single row
            // added below holds those values; for a matrix key, "Name" gets its KeyName.
            DataTable rtn = new DataTable(tableName);
            foreach (String name in columnNames)
            {
                if (!String.IsNullOrEmpty(name))
                {
                    DataColumn column = new DataColumn(name);
                    column.DataType = typeof(String);
                    column.DefaultValue = this.GetValueOfColumn(name);
                    rtn.Columns.Add(column);
                }
            }

            // デフォルト値を利用するためにここでみ作成
            rtn.Rows.Add(rtn.NewRow());

            return rtn;
        }

        /// @brief 処理実行後、処理結果を含めたXmlNodeを生成する
        /// @param[in] node 子ノードを追加する XmlNode
        /// @retval true=成功 / false=失敗
        abstract public Boolean AppendKeyXmlNode(ref XmlNode node);

        /// @brief キーのカテゴリを返す
        /// @retval キーのカテゴリ
        public KeyCategory GetKeyCategory()
        {
            // Types are compared exactly, so a class derived from one of these would fall into
            // None.
            KeyCategory rtn = KeyCategory.None;
            Type type = this.GetType();
            if (type == typeof(MatrixRefSearcher)
                || type == typeof(SebolIncludeFileRefSearcher)
                || type == typeof(RcpOpRefSearcher)
                || type == typeof(SfcSequenceRefSearcher)
                || type == typeof(UnitProcedureRefSearcher)
                || type == typeof(SebolUserFuncRefSearcher))
            {
                rtn = KeyCategory.Searcher;
            }
            else if(type == typeof(SfcBlockTagCrossChecker)
                || type == typeof(RecipeCrossChecker)
                || type == typeof(ResidentUnitInstTagCrossChecker))
            {
                rtn = KeyCategory.Checker;
            }
            else
            {
                rtn = KeyCategory.None;
            }
            return rtn;
        }

        /// @brief 処理実行後のキー単位の状態
        /// @param[in] isSuccessful 正常終了かどうか
        /// @retval 処理実行後のキー単位の状態 
        public NodeDisplayStatus GetOutcomeStatus(Boolean isSuccessful)
        {
            // For a None category the status stays null. It is handed to ActionResult by ref
            // either way, so ActionResult can adjust or replace it.
            NodeDisplayStatus rtn = null;
            if (this.GetKeyCategory() == KeyCategory.Checker)
            {
                rtn = new NodeDisplayStatus(isSuccessful ? NodeDisplayStatusType.CheckSuccess : NodeDisplayStatusType.CheckException);
            }
            else if (this.GetKeyCategory() == KeyCategory.Searcher)
            {
                rtn = new NodeDisplayStatus(isSuccessful ? NodeDisplayStatusType.SearchComplete : NodeDisplayStatusType.SearchException);
            }
            this.ActionResult.GetOutcomeStatus(ref rtn);
            return rtn;
        }

        /// @brief ActionOutComeの初期化
        public void ClearOutcome()
        {
            // This relies on the subclass constructor having set ActionResult.
            this.ActionResult.ClearAll();
        }

        /// @brief 指定カラムの値を返す
        /// @param[in] columnName　カラム名
        /// @return 指定カラムの値
        abstract protected String GetValueOfColumn(String columnName);

        /// @brief ActionOutcomeの取得
        /// @param[in] actionOutcomeDataSet テーブルを作成するデータセット
        /// @retval 　成功=true /失敗=false
        public Boolean GetActionOutcomeListDataSet(ref DataSet actionOutcomeDataSet)
        {
            // TryEnter fails only while another thread holds the key, for example ActionController
            // during Execute or Export. The second argument to GetOutcomeDataSet is true exactly
            // in that case.
            if (Monitor.TryEnter(this))
            {
                this.ActionResult.GetOutcomeDataSet(ref actionOutcomeDataSet, false);
                Monitor.Exit(this);
            }
            else
            {
                this.ActionResult.GetOutcomeDataSet(ref actionOutcomeDataSet, true);
            }
            // Always returns true.
            return true;
        }
    }

}
