namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Formula common block check row, created only for the Recipe key. The blank line between
    /// fields does not matter: all sixteen fields map to columns by position.
    /// </summary>
    class FormulaCommonBlockCheckResult
    {
        public string commonBlockName;
        public string dataItemName;
        public string array1;
        public string array2;
        public string value;

        public string formulaComment;
        public string definition;
        public string dataType;
        public string array1Size;
        public string array2Size;
        public string comment;
        public string securityLevel;
        public string initialValue;
        public string highLimitValue;
        public string lowLimitValue;
        

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string TableTypeName
        {
            get
            {
                // This string is the dictionary key of the table in ActionOutcome.
                return "FormulaCommonBlockCheckResult";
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
                // sixteen fields.
                return Misc.TABLE_COLUMNS_OF_FORMULA_COMMON_BLOCK_CHECK;
            }
        }

        /// <summary>
        /// Get the title of this result item.
        /// </summary>
        public static string TableTitle
        {
            get
            {
                return LocalizableResource.FormulaCommonBlockCheckTableName;
            }
        }
    }
}
