namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Row of the recipe operation search. OutcomeTable copies the public fields into columns by
    /// the order GetFields returns them, so field order must match the column lists. Every field
    /// must stay a string, because other types are read as null.
    /// </summary>
    class RecipeOperationSearchResult
    {
        public string recipeGroup;
        public string recipeNo;
        public string recipeName;
        public string recipeComment;
        public string unitRecipeNo;
        public string unitRecipeComment;
        public string nonResidentUnitInstrumentTagName;
        public string nonResidentUnitInstrumentTagStationNo;
        public string nonResidentUnitInstrumentTagDrawingName;
        public string unitOperationTagName;
        public string unitOperationTagStationNo;
        public string unitOperationTagDrawingName;
        public string unitOperationGenericName;
        public string EDFFileUpdatedDate;
        public string objectFileUpdatedDate;

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string TableTypeName
        {
            // This string is the dictionary key of the table in ActionOutcome.
            get
            {
                return "RecipeOperationSearchResult";
            }
        }

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string[] ColumnNames
        {
            // Found by name through reflection in OutcomeTable. Renaming this property makes table
            // creation fail, and the list needs at least as many entries as there are fields.
            get
            {
                return Misc.TABLE_COLUMNS_OF_RECIPE_OPERATION_SEARCH;
            }
        }

        /// <summary>
        /// Get the title of this result item's table.
        /// </summary>
        public static string TableTitle
        {
            get
            {
                return LocalizableResource.RecipeOperationSearchTableName;
            }
        }
    }
}
