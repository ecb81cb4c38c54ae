namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Row of the include file search. Fields are copied into columns by position, so field order
    /// must match the column lists. Every field must stay a string.
    /// </summary>
    class SebolIncludeFileSearchResult
    {
        public string type;
        public string name;
        public string comment;
        public string instrumentType;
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
                return "SebolIncludeFileSearchResult";
            }
        }


        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string[] ColumnNames
        {
            // Found by name through reflection, so do not rename it. The list must cover all seven
            // fields.
            get
            {
                return Misc.TABLE_COLUMNS_OF_SEBOL_INCLUDE_FILE_SEARCH;
            }
        }

        /// <summary>
        /// Get the title of this result item's table.
        /// </summary>
        public static string TableTitle
        {
            get
            {
                return LocalizableResource.SebolIncludeFileSearchTableName;
            }
        }
    }
}
