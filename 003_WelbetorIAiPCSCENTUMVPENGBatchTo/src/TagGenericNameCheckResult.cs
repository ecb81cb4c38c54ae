namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Tag generic name check row. Fields are copied into columns by position, so field order must
    /// match the column lists. Every field must stay a string.
    /// </summary>
    class TagGenericNameCheckResult
    {
        public string unitRecipeNo;
        public string unitRecipeComment;
        public string unitInstrumentTagName;
        public string tagGenericName;
        public string tagName;
        public string instrumentType;
        public string tagComment;
        public string stationName;
        public string drawingName;
        public string operationTagName;
        public string SFCSequenceName;

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string TableTypeName
        {
            get
            {
                // This string is the dictionary key of the table in ActionOutcome.
                return "TagGenericNameCheckResult";
            }
        }

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string[] ColumnNames
        {
            get
            {
                // Found by name through reflection, so do not rename it. The list must cover all
                // eleven fields.
                return Misc.TABLE_COLUMNS_OF_TAG_GENERIC_NAME_CHECK;
            }
        }

        /// <summary>
        /// Get the title of this result item.
        /// </summary>
        public static string TableTitle
        {
            get
            {
                return LocalizableResource.TagGenericNameCheckTableName;
            }
        }
    }
}
