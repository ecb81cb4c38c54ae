// Stand-in for the native engineering database libraries: one row of the engineering reference table.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// One reference: the item "from" refers to the item "to".
    /// </summary>
    public class BKEEngRefQueryInfo
    {
        public string strFromID;
        public string strFromName;
        public string strToID;
        public string strToName;
    }
}
