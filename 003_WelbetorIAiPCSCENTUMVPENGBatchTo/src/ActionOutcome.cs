/*
 * Collects the typed result rows for one cross-reference key and turns them into DataTables. An
 * ActionOutcome is built for a KeyType and creates a dictionary of OutcomeTables, each keyed by
 * its row class's TableTypeName. Searchers then add rows through OutcomeTableCollection. Each
 * OutcomeTable accepts only objects of its exact item type, and it uses reflection to read the row
 * class's static TableTitle, ColumnNames or TableTypeName and its public fields when it fills a
 * DataTable. GetOutcomeDataSet gathers one table per entry into a DataSet, GetOutcomeStatus folds
 * the ERROR and WARNING rows of the CheckResult table into a NodeDisplayStatus, and ClearAll
 * empties every table so the outcome can be reused.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using System.Data;

using Welbetor.IA.iPCS.Platform.Infra.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// One of table's collection.
    /// </summary>
    class OutcomeTable
    {
        // Item data type.
        private Type itemType;

        // Holds all types of the specified item.
        private List<Object> table;

        /// <summary>
        /// The specified item data type of table.
        /// </summary>
        public Type ItemType
        {
            get
            {
                return itemType;
            }
        }

        /// <summary>
        /// Number of the specified item.
        /// </summary>
        public int Count
        {
            get
            {
                return table.Count;
            }
        }

        /// <summary>
        /// Indexer for retrieving the in table item.
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public Object this[int i]
        {
            get
            {
                // Positions follow insertion order through Add. An index outside 0 to Count-1
                // throws from the underlying list.
                return table[i];
            }
        }

        /// <summary>
        /// Constructor to initialize a new OutcomeTable Class instance, and new empty list.
        /// </summary>
        /// <param name="type"></param>
        public OutcomeTable(Type type)
        {
            // The type is fixed for the life of the table. Every added item must have exactly this
            // runtime type, and this is the class whose static properties and public fields the
            // conversion methods read.
            itemType = type;
            table = new List<Object>();
        }

        /// <summary>
        /// Adding an item to table.
        /// </summary>
        /// <param name="item"></param>
        public void Add(Object item)
        {
            // Argument check.
            if (item == null)
            {
                // Null is refused first because the type check below needs item.GetType().
                throw new ArgumentNullException();
            }

            // Check data type.
            if (itemType != item.GetType())
            {
                // Log type.
                Welbetor.IA.iPCS.Platform.Infra.Common.Logger.SetLog(
                    LogType.ERROR,
                    (UInt64)Constants.Tools.CrossReference,
                    "OutcomeTable",
                    string.Format("Try to insert item of {0} into table of {1}.", item.GetType().Name, itemType.Name));
                // Exception.
                string errString = "Type error : " + itemType.ToString();
                // The comparison is exact type equality, so an instance of a subclass is refused
                // as well. On a mismatch the error is logged, the exception is thrown and the list
                // is left unchanged.
                throw new ArgumentException(errString);
            }
            table.Add(item);
        }

        /// <summary>
        /// Get dataset of the table for displaying in window.
        /// </summary>
        /// <param name="tableRootNode"></param>
        /// <returns></returns>
        public bool CreateTabDataSet(ref DataTable tableRootNode, bool emptyTableFalg)
        {
            string tableTitle = string.Empty;

            // Get table title.
            PropertyInfo titlePropertyInfo = itemType.GetProperty("TableTitle");
            if (titlePropertyInfo == null)
            {
                // Log type.
                Welbetor.IA.iPCS.Platform.Infra.Common.Logger.SetLog(
                    LogType.ERROR,
                    (UInt64)Constants.Tools.CrossReference,
                    "OutcomeTable",
                    string.Format("Class of {0} has no property of TableTitle", itemType.Name));
                return false;
            }
            // TableTitle is read as a static property, so the target argument is not used by the
            // getter. A title that is null or empty is handled the same way as a missing property.
            tableTitle = titlePropertyInfo.GetValue(itemType, null) as string;
            if (string.IsNullOrEmpty(tableTitle))
            {
                // Log type.
                Welbetor.IA.iPCS.Platform.Infra.Common.Logger.SetLog(
                    LogType.ERROR,
                    (UInt64)Constants.Tools.CrossReference,
                    "OutcomeTable",
                    string.Format("Class of {0} has no property of TableTitle", itemType.Name));
                return false;
            }
            // The name is set before the ColumnNames check. A false return from that check
            // therefore leaves a named table with no columns.
            tableRootNode.TableName = tableTitle;

            // Get colunm names.
            PropertyInfo colunmNamesPropertyInfo = itemType.GetProperty("ColumnNames");
            if (colunmNamesPropertyInfo == null)
            {
                // Log type.
                Welbetor.IA.iPCS.Platform.Infra.Common.Logger.SetLog(
                    LogType.ERROR,
                    (UInt64)Constants.Tools.CrossReference,
                    "OutcomeTable",
                    string.Format("Class of {0} has no property of ColumnNames", itemType.Name));
                return false;
            }
            string[] colunmNames = null;
            // ColumnNames is expected to yield a string array, and every column it names is
            // created with the string type.
            colunmNames = colunmNamesPropertyInfo.GetValue(itemType, null) as string[];
            foreach (string colunmName in colunmNames)
            {
                tableRootNode.Columns.Add(colunmName, typeof(string));
            }

            // Add all items to table.
            if (emptyTableFalg == false)
            {
                // Rows are filled only when emptyTableFalg is false. When it is true, the caller
                // gets the titled table with its columns and no rows.
                foreach (Object item in table)
                {
                    List<string> oneItemValue = new List<string>();
                    // A row is built from the public fields in the order GetFields returns them,
                    // and each value is cast to string. The values are matched to the columns by
                    // position, so for CheckResult the recipeGroup field fills the first column.
                    foreach (MemberInfo itemMemberInfo in itemType.GetFields())
                    {
                        string itemMemberString = itemType.GetField(itemMemberInfo.Name).GetValue(item) as string;
                        oneItemValue.Add(itemMemberString);
                    }
                    // The object array fills the columns left to right.
                    tableRootNode.Rows.Add(oneItemValue.ToArray());
                }
            }
            // True means the schema was built. A table that has no items also returns true.
            return true;
        }

        /// <summary>
        /// Converts the table to the DataTable.
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataTable ToDataTable(string tableName)
        {
            string[] columns = null;
            // The output column set comes from Misc.OUTPUT_FILE_COLUMNS, keyed by the item type,
            // and not from the class's ColumnNames. A missing or empty entry is logged and null is
            // returned.
            Misc.OUTPUT_FILE_COLUMNS.TryGetValue(itemType, out columns);
            if (columns == null || columns.Length <= 0)
            {
                Logger.SetLog(LogType.ERROR, (UInt64)Constants.Tools.CrossReference, "OutcomeTable",
                    string.Format("Property of ColumnNames in {0} is wrong.", itemType.Name));
                return null;
            }

            // An empty name falls back to the type's static TableTypeName. If the type has no such
            // property, the name stays as it was passed.
            if (string.IsNullOrEmpty(tableName))
            {
                PropertyInfo info = itemType.GetProperty("TableTypeName");
                if (info != null)
                {
                    tableName = info.GetValue(itemType, null) as string;
                }
            }

            DataTable table = new DataTable(tableName);
            foreach (string column in columns)
            {
                // Columns added by name alone get the string data type.
                table.Columns.Add(column);
            }

            foreach (object item in this.table)
            {
                DataRow row = table.NewRow();
                // Field i is written to column i, so the output column list must have at least as
                // many entries as the type has public fields. For example, a row class with 10
                // fields needs at least 10 output columns.
                for (int i = 0; i < itemType.GetFields().Length; i++)
                {
                    FieldInfo fieldInfo = itemType.GetFields()[i];
                    string itemString = itemType.GetField(fieldInfo.Name).GetValue(item) as string;
                    row[i] = itemString;
                }
                table.Rows.Add(row);
            }

            // A new DataTable is returned each time, and the items stay in this OutcomeTable.
            return table;
        }

        /// <summary>
        /// Clears all elements from the table.
        /// </summary>
        public void Clear()
        {
            // Only the items are removed. The itemType is kept, so the table can be filled again.
            if (table != null)
            {
                table.Clear();
            }
        }
    }

    /// <summary>
    /// ActionOutcome's element.
    /// </summary>
    class ActionOutcome
    {
        // Type of the key this outcome belongs to.
        KeyType outcomeType;

        // DataBase table collection.
        // Common table : Basic table(CheckItem), Image file table(UnitPrecedure),
        // Sql execute table(SearchUnitInstrument), User defined table (User defined structure).
        private Dictionary<string, OutcomeTable> outcomeTableCollection;

        /// <summary>
        /// Assessor for retrieving the database table.
        /// </summary>
        public Dictionary<string, OutcomeTable> OutcomeTableCollection
        {
            get
            {
                return outcomeTableCollection;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type"></param>
        public ActionOutcome(KeyType type)
        {
            // Each KeyType gets a fixed set of tables keyed by the row classes' TableTypeName
            // values. Searchers index OutcomeTableCollection by those same names, so the KeyType
            // passed here must create the table that the caller later adds to.
            outcomeType = type;
            outcomeTableCollection = new Dictionary<string, OutcomeTable>();
            OutcomeTable table = null;

            // A KeyType with no case here leaves the collection empty. GetOutcomeDataSet then
            // returns a DataSet with no tables, and indexing by any table name throws.
            switch (type)
            {
                // Recipe Operation Search.
                case KeyType.RecipeOperation:
                    table = new OutcomeTable(typeof(RecipeOperationSearchResult));
                    outcomeTableCollection.Add(RecipeOperationSearchResult.TableTypeName, table);
                    break;

                // Matrix Search.
                case KeyType.Matrix:
                    table = new OutcomeTable(typeof(MatrixSearchResult));
                    outcomeTableCollection.Add(MatrixSearchResult.TableTypeName, table);
                    break;

                // Sebol Inculde File Search.
                case KeyType.IncludeFile:
                    table = new OutcomeTable(typeof(SebolIncludeFileSearchResult));
                    outcomeTableCollection.Add(SebolIncludeFileSearchResult.TableTypeName, table);
                    break;

                // Unit Procedure Search.
                case KeyType.UnitProcedure:
                    table = new OutcomeTable(typeof(UnitProcedureSearchResult));
                    outcomeTableCollection.Add(UnitProcedureSearchResult.TableTypeName, table);
                    break;

                // Sebol User Function Search.
                case KeyType.Sebol:
                    table = new OutcomeTable(typeof(SebolUserFunctionSearchResult));
                    outcomeTableCollection.Add(SebolUserFunctionSearchResult.TableTypeName, table);
                    break;

                // SFC Sequence Search.
                case KeyType.SfcSequence:
                    table = new OutcomeTable(typeof(SFCSequenceSearchRsult));
                    outcomeTableCollection.Add(SFCSequenceSearchRsult.TableTypeName, table);
                    break;

                // Recipe Check.
                case KeyType.Recipe:
                    // Create tables.
                    table = new OutcomeTable(typeof(CheckResult));
                    // A recipe check gets seven tables, the most of any case. The
                    // ResidentUnitInstrument case below omits the formula common block and
                    // equipment requirement tables, and the SfcBlock case keeps only CheckResult
                    // and GenericNameInstrumentTypeCheckResult.
                    outcomeTableCollection.Add(CheckResult.TableTypeName, table);
                    table = new OutcomeTable(typeof(FormulaCommonBlockCheckResult));
                    outcomeTableCollection.Add(FormulaCommonBlockCheckResult.TableTypeName, table);
                    table = new OutcomeTable(typeof(EquipmentRequirementCheckResult));
                    outcomeTableCollection.Add(EquipmentRequirementCheckResult.TableTypeName, table);
                    table = new OutcomeTable(typeof(OperationGenericNameCheckResult));
                    outcomeTableCollection.Add(OperationGenericNameCheckResult.TableTypeName, table);
                    table = new OutcomeTable(typeof(UnitProcedureTransitionConditionCheckResult));
                    outcomeTableCollection.Add(UnitProcedureTransitionConditionCheckResult.TableTypeName, table);
                    table = new OutcomeTable(typeof(TagGenericNameCheckResult));
                    outcomeTableCollection.Add(TagGenericNameCheckResult.TableTypeName, table);
                    table = new OutcomeTable(typeof(GenericNameInstrumentTypeCheckResult));
                    outcomeTableCollection.Add(GenericNameInstrumentTypeCheckResult.TableTypeName, table);
                    break;

                // Unit Instrument Check.
                case KeyType.ResidentUnitInstrument:
                    // Create tables.
                    table = new OutcomeTable(typeof(CheckResult));
                    outcomeTableCollection.Add(CheckResult.TableTypeName, table);
                    table = new OutcomeTable(typeof(OperationGenericNameCheckResult));
                    outcomeTableCollection.Add(OperationGenericNameCheckResult.TableTypeName, table);
                    table = new OutcomeTable(typeof(UnitProcedureTransitionConditionCheckResult));
                    outcomeTableCollection.Add(UnitProcedureTransitionConditionCheckResult.TableTypeName, table);
                    table = new OutcomeTable(typeof(TagGenericNameCheckResult));
                    outcomeTableCollection.Add(TagGenericNameCheckResult.TableTypeName, table);
                    table = new OutcomeTable(typeof(GenericNameInstrumentTypeCheckResult));
                    outcomeTableCollection.Add(GenericNameInstrumentTypeCheckResult.TableTypeName, table);
                    break;

                // SFC Block Check.
                case KeyType.SfcBlock:
                    // Create tables.
                    table = new OutcomeTable(typeof(CheckResult));
                    outcomeTableCollection.Add(CheckResult.TableTypeName, table);
                    table = new OutcomeTable(typeof(GenericNameInstrumentTypeCheckResult));
                    outcomeTableCollection.Add(GenericNameInstrumentTypeCheckResult.TableTypeName, table);
                    break;

                default:
                    break;
            }
        }

       
        /// <summary>
        /// Get dataset of the table for displaying in window.
        /// </summary>
        /// <param name="actionOutcomeDataSet"></param>
        /// <returns></returns>
        public bool GetOutcomeDataSet(ref DataSet actionOutcomeDataSet, bool emptyTableFlag)
        {
            // Aotion outcome.
            actionOutcomeDataSet = new DataSet();

            // Create dataset of each oucome table.
            DataTable tableRootNode;
            // The caller's DataSet reference is replaced with a new one. The result of
            // CreateTabDataSet is not checked, so a table is added even when its type lacks
            // TableTitle or ColumnNames, possibly without a name or columns. The method itself
            // returns true in every case.
            foreach (KeyValuePair<string, OutcomeTable> outcomeTable in outcomeTableCollection)
            {
                tableRootNode = new DataTable();
                outcomeTable.Value.CreateTabDataSet(ref tableRootNode, emptyTableFlag);
                actionOutcomeDataSet.Tables.Add(tableRootNode);
            }
            return true;
        }

        /// <summary>
        /// ClearAll keeps the dictionary and all its keys and only empties each table, so the same
        /// outcome can be refilled by a later search.
        /// </summary>
        public void ClearAll()
        {
            // Check outcometable collection null.
            if (outcomeTableCollection == null)
            {
                return;
            }

            foreach (KeyValuePair<string, OutcomeTable> item in outcomeTableCollection)
            {
                // Check value  null.
                if (item.Value != null)
                {
                    item.Value.Clear();
                }
            }
        }

        /// <summary>
        /// The caller's status is only ever combined, never reset. A null status is replaced by a
        /// default NodeDisplayStatus before anything is combined into it.
        /// </summary>
        public void GetOutcomeStatus(ref NodeDisplayStatus status)
        {
            // Check status null.
            if(null == status)
            {
                status = new NodeDisplayStatus();
            }
            
            // Only the CheckResult table affects the status. Outcomes without that table, such as
            // those built for search key types, return after status has been made non-null.
            if (!outcomeTableCollection.ContainsKey(CheckResult.TableTypeName) 
                || null == outcomeTableCollection[CheckResult.TableTypeName])
            {
                return;
            }
            for(int i = 0; i < outcomeTableCollection[CheckResult.TableTypeName].Count; i++)
            {
                CheckResult checkResult = outcomeTableCollection[CheckResult.TableTypeName][i] as CheckResult;
                // The errorType match is an exact, case-sensitive string comparison. For example,
                // rows with "ERROR", "WARNING" and "" combine CheckError and then CheckWarning
                // into the status through the & operator, and the third row changes nothing.
                if(null != checkResult && checkResult.errorType == "ERROR")
                {
                    status = status & new NodeDisplayStatus(NodeDisplayStatusType.CheckError);
                }
                else if (null != checkResult && checkResult.errorType == "WARNING")
                {
                    status = status & new NodeDisplayStatus(NodeDisplayStatusType.CheckWarning);
                }
            }
            
        }

    }
}
