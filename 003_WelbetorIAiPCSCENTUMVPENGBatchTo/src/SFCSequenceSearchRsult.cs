using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary;
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Row of the SFC sequence search, filled by SfcSequenceRefSearcher. Fields are copied into
    /// columns by position, so field order must match the column lists.
    /// </summary>
    class SFCSequenceSearchRsult
    {
        public string tagName;
        public string tagComment;
        public string instrumentType;
        public string SFCSequenceName;
        public string stationName;
        public string drawingName;
        public string EDFFileUpdatedDate;

        /// <summary>
        /// Get the item list of this result item.
        /// </summary>
        public static string TableTypeName
        {
            get
            {
                // This string is the dictionary key under which SfcSequenceRefSearcher adds its
                // rows. It must stay identical wherever it is used.
                return "SFCSequenceSearchRsult";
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
                // seven fields.
                return Misc.TABLE_COLUMNS_OF_SFC_SEQUENCE_SEARCH;
            }
        }

        /// <summary>
        /// Get the title of this result item's table.
        /// </summary>
        public static string TableTitle
        {
            get
            {
                return LocalizableResource.SfcSequenceSearchTableName;
            }
        }
    }
}
