namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Unit procedure transition condition check row. Fields are copied into columns by position,
    /// so field order must match the column lists. Every field must stay a string.
    /// </summary>
    class UnitProcedureTransitionConditionCheckResult
    {
        public string unitRecipeNo;
        public string unitRecipeComment;
        public string unitInstrumentTagName;
        public string unitProcedureName;
        public string recipeOperationName;
        public string XCoordinate;
        public string YCoordinate;
        public string transitionConditionComment;
        public string transitionCondition;
        public string operandType;
        public string operand;
        public string operationTagNamewithGenericName;
        public string SFCSequenceNamewithGenericName;

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string TableTypeName
        {
            get
            {
                // This string is the dictionary key of the table in ActionOutcome.
                return "UnitProcedureTransitionConditionCheckResult";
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
                // thirteen fields.
                return Misc.TABLE_COLUMNS_OF_UNIT_PROCEDURE_TRANSITION_CONDITION_CHECK;
            }
        }

        /// <summary>
        /// Get the title of this result item.
        /// </summary>
        public static string TableTitle
        {
            get
            {
                return LocalizableResource.UnitProcedureTransitionConditionCheckTableName;
            }
        }
    }
}
