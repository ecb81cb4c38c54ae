// Stand-in for the native engineering database libraries: an operation generic name answer.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// Operation tag names found for the generic names of one unit instrument.
    /// </summary>
    public class BKEOpeTagNameInfo
    {
        public string strUnitName;
        public string[] aryTagName;
    }
}
