// Stand-in for the native engineering database libraries: the condition of an engineering reference query.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Condition of an engineering reference query; a null or empty member matches everything.
    /// </summary>
    public class BKEEngRefTblInfo
    {
        public string strFromID;
        public string strFromName;
        public string strToID;
        public string strToName;
    }
}
