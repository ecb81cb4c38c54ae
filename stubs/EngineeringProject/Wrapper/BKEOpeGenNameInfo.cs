// Stand-in for the native engineering database libraries: an operation generic name query.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Operation generic names of one unit instrument.
    /// </summary>
    public class BKEOpeGenNameInfo
    {
        public string strUnitName;
        public string[] aryOpeGenName;
    }
}
