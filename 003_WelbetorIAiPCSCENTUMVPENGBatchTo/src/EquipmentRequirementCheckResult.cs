namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Equipment requirement check row, created only for the Recipe key. Fields are copied into
    /// columns by position, so field order must match the column lists.
    /// </summary>
    class EquipmentRequirementCheckResult
    {
        public string unitRecipeNo;
        public string unitRecipeComment;
        public string recipeOperationDefinition;
        public string train;
        public string path;
        public string unitName;
        public string instrumentType;
        public string tagComment;
        public string stationName;
        public string drawingName;

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string TableTypeName
        {
            get
            {
                // This string is the dictionary key of the table in ActionOutcome.
                return "EquipmentRequirementCheckResult";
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
                // ten fields.
                return Misc.TABLE_COLUMNS_OF_EQUIPMENT_REQUIREMENT_CHECK;
            }
        }

        /// <summary>
        /// Get the title of this result item.
        /// </summary>
        public static string TableTitle
        {
            get
            {
                return LocalizableResource.EquipmentRequirementCheckTableName;
            }
        }
    }
}
