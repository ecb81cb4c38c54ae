namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Row of the unit procedure search, filled by UnitProcedureRefSearcher. Fields are copied into
    /// columns by position, so field order must match the column lists.
    /// </summary>
    class UnitProcedureSearchResult
    {
        public string tagName;
        public string tagComment;
        public string instrumentType;
        public string unitProcedureName;
        public string initializeOperation;
        public string monitoringOperation1;
        public string monitoringOperation2;
        public string stationName;
        public string drawingName;
        public string EDFFileUpdatedDate;

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string TableTypeName
        {
            // This string is the dictionary key under which UnitProcedureRefSearcher adds its
            // rows.
            get
            {
                return "UnitProcedureSearchResult";
            }
        }

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string[] ColumnNames
        {
            // Found by name through reflection, so do not rename it. The list must cover all ten
            // fields.
            get
            {
                return Misc.TABLE_COLUMNS_OF_UNIT_PROCEDURE_SEARCH;
            }
        }

        /// <summary>
        /// Get the title of this result item's table.
        /// </summary>
        public static string TableTitle
        {
            get
            {
                return LocalizableResource.UnitProcedureSearchTableName;
            }
        }
    }
}
