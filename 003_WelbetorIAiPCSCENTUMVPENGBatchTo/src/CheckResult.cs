/*
 * Defines one row of the CheckResult table, which the recipe, unit instrument and SFC block
 * outcomes all create. OutcomeTable reads the public string fields by reflection and matches them
 * to columns by position. The static TableTypeName gives the dictionary key, ColumnNames gives the
 * display columns and TableTitle gives the display title.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    class CheckResult
    {
        /// <summary>
        /// The field order matters because OutcomeTable writes field i to column i, so adding or
        /// moving a field shifts every later column.
        /// </summary>
        public string recipeGroup;
        public string recipeNo;
        public string recipeName;
        public string unitRecipeNo;
        public string unitInstrumentTagName;
        public string unitProcedureName;
        public string stationName;
        public string drawingName;
        public string unitStepNo;
        public string recipeOperationName;
        public string operationStepNo;
        public string transitionConditionXCoordinate;
        public string transitionConditionYCoordinate;
        public string operationTagName;
        public string operationGenericName;
        public string SFCBlockTagName;
        public string SFCSequenceName;
        public string SFCStepNo;
        public string sebolUserFunctionName;
        /// <summary>
        /// GetOutcomeStatus turns rows whose value is exactly "ERROR" or "WARNING" into check error
        /// or warning status. Any other value is displayed but does not affect status.
        /// </summary>
        public string errorType;
        public string errorCode;
        public string message;

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string TableTypeName
        {
            get
            {
                return "CheckResult";
            }
        }

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string[] ColumnNames
        {
            get
            {
                return Misc.TABLE_COLUMNS_OF_CHECK;
            }
        }

        /// <summary>
        /// Get the title of this result item.
        /// </summary>
        public static string TableTitle
        {
            get
            {
                return LocalizableResource.CheckTableName;
            }
        }
    }
}
