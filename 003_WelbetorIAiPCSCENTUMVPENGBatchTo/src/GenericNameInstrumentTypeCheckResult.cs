/*
 * Defines one row of the generic name and instrument type check table. ActionOutcome creates this
 * table for Recipe, ResidentUnitInstrument and SfcBlock keys. OutcomeTable reads the public string
 * fields by reflection, and the static properties give the table's dictionary key, display column
 * names and localized title.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    class GenericNameInstrumentTypeCheckResult
    {
        /// <summary>
        /// The fields are matched by position to the output column lists, so their declared order
        /// must stay aligned with Misc.TABLE_COLUMNS_OF_GENERIC_NAME_INSTRUMENT_TYPE_CHECK and the
        /// output column entry for this type.
        /// </summary>
        public string unitRecipeNo;
        public string unitRecipeComment;
        public string unitInstrumentTagName;
        public string operationTagName;
        public string SFCSequenceName;
        public string sebolUserFunctionName;
        public string instrumentType;
        public string genericName;
        public string existenceofTagGenericNameTable;
        public string instrumentTypeofTagGenericNameTable;
        public string model;
        public string declaration;
        public string aliasName;
        public string tagName;
        public string assignVariable;
        public string instrumentTypeofTag;
        public string tagComment;
        public string stationName;
        public string drawingname;

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string TableTypeName
        {
            get
            {
                return "GenericNameInstrumentTypeCheckResult";
            }
        }

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string[] ColumnNames
        {
            get
            {
                return Misc.TABLE_COLUMNS_OF_GENERIC_NAME_INSTRUMENT_TYPE_CHECK;
            }
        }

        /// <summary>
        /// Get the title of this result item.
        /// </summary>
        public static string TableTitle
        {
            get
            {
                return LocalizableResource.GenericNameInstrumentTypeCheckTableName;
            }
        }
    }
}
