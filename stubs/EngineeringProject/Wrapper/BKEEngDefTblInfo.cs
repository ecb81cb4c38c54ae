// Stand-in for the native engineering database libraries: one row of the engineering definition table.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// One defined item of a station.
    /// </summary>
    public class BKEEngDefTblInfo
    {
        public string strID;
        public string strName;
    }
}
