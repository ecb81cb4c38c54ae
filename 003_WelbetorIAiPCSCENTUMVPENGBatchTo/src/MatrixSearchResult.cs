namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Row of the matrix search. Fields are copied into columns by the order GetFields returns
    /// them, so field order must match the column lists. Every field must stay a string.
    /// </summary>
    class MatrixSearchResult
    {
        public string tagName;
        public string tagComment;
        public string instrumentType;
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
            // This string is the dictionary key of the table in ActionOutcome.
            get
            {
                return "MatrixSearchResult";
            }
        }

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string[] ColumnNames
        {
            // Found by name through reflection, so do not rename it. The list must cover all nine
            // fields.
            get
            {
                return Misc.TABLE_COLUMNS_OF_MATRIX_SEARCH;
            }
        }

        /// <summary>
        /// Get the title of this result item's table.
        /// </summary>
        public static string TableTitle
        {
            get
            {
                return LocalizableResource.MatrixSearchTableName;
            }
        }
    }
}
