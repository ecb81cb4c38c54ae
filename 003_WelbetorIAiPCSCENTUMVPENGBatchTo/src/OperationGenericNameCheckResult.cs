namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Operation generic name check row. It holds two groups of unit recipe fields, and the second
    /// group uses the "2" suffix. All fifteen fields map to columns by position, so field order
    /// must match the column lists.
    /// </summary>
    class OperationGenericNameCheckResult
    {
        public string unitRecipeNo;
        public string unitRecipeComment;
        public string unitInstrumentTagName;
        public string operationGenericName;
        public string tagName;
        public string instrumentType;
        public string tagComment;
        public string SFCSequenceName;

        public string recipeGroup;
        public string recipeNo;
        public string recipeName;
        public string unitRecipeNo2;
        public string unitRecipeComment2;
        public string unitProcedureName;
        public string unitProcedureComment;

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string TableTypeName
        {
            get
            {
                // This string is the dictionary key of the table in ActionOutcome.
                return "OperationGenericNameCheckResult";
            }
        }

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string[] ColumnNames
        {
            get
            {
                // Found by name through reflection, so do not rename it.
                return Misc.TABLE_COLUMNS_OF_OPERATION_GENERIC_NAME_CHECK;
            }
        }

        /// <summary>
        /// Get the title of this result item.
        /// </summary>
        public static string TableTitle
        {
            get
            {
                return LocalizableResource.OperationGenericNameCheckTableName;
            }
        }
    }
}
