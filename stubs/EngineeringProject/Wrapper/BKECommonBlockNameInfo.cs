// Stand-in for the native engineering database libraries: one common block of the batch database.

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper
{
    /// <summary>
    /// One common block: its file number and name.
    /// </summary>
    public class BKECommonBlockNameInfo
    {
        public uint nFileNumber;
        public string strName;
    }
}
