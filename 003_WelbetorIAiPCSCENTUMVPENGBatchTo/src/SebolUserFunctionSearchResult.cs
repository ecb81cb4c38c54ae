namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Row of the user function search. Fields are copied into columns by position, and that
    /// includes the sixteen No fields below. The column lists must therefore cover all 24 fields in
    /// this order.
    /// </summary>
    class SebolUserFunctionSearchResult
    {
        public string type;
        public string name;
        public string comment;
        public string instrumentType;
        public string SFCSequenceName;
        public string stationName;
        public string drawingName;
        public string EDFFileUpdatedDate;

        // Resource.
        public string No0Type;
        public string No0;
        public string No1Type;
        public string No1;
        public string No2Type;
        public string No2;
        public string No3Type;
        public string No3;
        public string No4Type;
        public string No4;
        public string No5Type;
        public string No5;
        public string No6Type;
        public string No6;
        public string No7Type;
        public string No7;

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string TableTypeName
        {
            // This string is the dictionary key of the table in ActionOutcome.
            get
            {
                return "SebolUserFunctionSearchResult";
            }
        }

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string[] ColumnNames
        {
            // Found by name through reflection, so do not rename it.
            get
            {
                return Misc.TABLE_COLUMNS_OF_SEBOL_USER_FUNCTION_SEARCH;
            }
        }

        /// <summary>
        /// Get the title of this result item's table.
        /// </summary>
        public static string TableTitle
        {
            get
            {
                return LocalizableResource.SebolUserFunctionSearchTableName;
            }
        }
    }
}
